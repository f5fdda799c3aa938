using ConfigSuite.Internationalization;
using System.ComponentModel;

namespace ConfigSuite.AttributeHelper
{
    // Define the AttributeCategory object to be encapsulated in the PropertyModel (PropertyGroupMethods.cs) object
    // Used to specify a category under which a property or event falls when displayed alphabetically in a visual designer.
    // @since 4.0.0.0

    /// <summary>
    /// Defines the AttributeCategory attribute
    /// </summary>
    public class AttributeCategory : CategoryAttribute
    {
        /// <summary>
        /// This class adds nothing to CategoryAttribute beyond these static accessors.
        /// </summary>
        private static AttributeCategory instance = null;

        // Déterminer si l'instance de AttributeCategory est nulle
        // @since 4.0.0.5
        internal static bool IsInstanceNull() => instance == null;

        // Déterminer la valeur de l'instance de AttributeCategory
        // @since 4.0.0.5
        internal static AttributeCategory GetInstance() => instance;
    }
}
