using ConfigSuite.Configuration;
using ConfigSuite.Configuration.Environment;
using ConfigSuite.Internationalization;
using System.ComponentModel;

namespace ConfigSuite.AttributeHelper
{
    // Define the AttributeDescription object to be encapsulated in the PropertyModel (PropertyGroupMethods.cs) object to be displayed as tooltip on mouse over
    // Used to specify the description attribute of a name definition, such item are displayed as tooltip on mouse over (see WPF PropertyGridControl.cs)
    // @since 4.0.0.0

    /// <summary>
    /// Defines the AttributeDescription attribute
    /// </summary>
    public class AttributeDescription : DescriptionAttribute
    {
        /// <summary>
        /// This class adds nothing to DescriptionAttribute beyond these static accessors.
        /// </summary>
        internal static AttributeDescription instance = null;

        // Déterminer si l'instance de AttributeDescription est nulle
        // @since 4.0.0.5
        internal static bool IsInstanceNull() => instance == null;

        // Déterminer la valeur de l'instance de AttributeDescription
        // @since 4.0.0.5
        internal static AttributeDescription GetInstance() => instance;
    }
}
