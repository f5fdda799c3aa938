using System.Runtime.Serialization;

namespace RecipeEditor.Objects.Properties
{
    /// <summary>
    /// The smart-recipe settings of a recipe document, as the Linux runtime holds them. They are set up and edited
    /// only by the Windows editor (049, a WPF property container); the runtime creates an empty one for a new
    /// document and carries a stored one through load and save unchanged (its members stay in ExtensionData).
    /// </summary>
    [DataContract(Name = "SmartConfig", Namespace = "RecipeEditor.Objects.Properties")]
    public class SmartConfig : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
