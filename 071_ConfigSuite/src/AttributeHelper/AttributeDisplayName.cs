using System.ComponentModel;

namespace ConfigSuite.AttributeHelper
{
    // Define the AttributeDisplayName object to be encapsulated in the PropertyModel (PropertyGroupMethods.cs) object (optional, used when no definition name is given)
    // Used to specified the display name when a name definition is not given (to support dual language descriptions)
    // @since 4.0.0.0

    /// <summary>
    /// Defines the AttributeDisplayName attribute
    /// </summary>
    public class AttributeDisplayName : DisplayNameAttribute
    {
        /// <summary>
        /// This class adds nothing to DisplayNameAttribute beyond these static accessors.
        /// </summary>
        private static AttributeDisplayName instance = null;

        // Déterminer si l'instance de AttributeDisplayName est nulle
        // @since 4.0.0.5
        internal static bool IsInstanceNull() => instance == null;

        // Déterminer la valeur de l'instance de AttributeDisplayName
        // @since 4.0.0.5
        internal static AttributeDisplayName GetInstance() => instance;
    }
}
