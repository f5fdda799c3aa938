using AvalonDock;
using ConfigSuite.AttributeHelper;

namespace FunctionLibrary
{
    /// <summary>
    /// The property grid entry of a function library document (FunctionLibraryView.getPropertyForDoc); all behaviour
    /// comes from GenericDocProperty.
    /// </summary>
    [AttributeDisplayName("DisplayName_FunctionLibDocument")]
    public class FunctionLibDocProperty : GenericDocProperty
    {
        public FunctionLibDocProperty(FunctionLibraryDocument doc)
            : base(doc)
        {
        }
    }
}
