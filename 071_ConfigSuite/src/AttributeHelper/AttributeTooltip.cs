using System;

namespace ConfigSuite.AttributeHelper
{
    // Define the AttributeTooltip object to be encapsulated in the PropertyModel (PropertyGroupMethods.cs) object to be displayed on the help text panel
    // Used to set an attribute in a convenient way to access it (see PropertyGroup.cs)
    // @since 4.0.0.0

    /// <summary>
    /// Defines the AttributeTooltip attribute
    /// </summary>
    public class AttributeTooltip : Attribute
    {
        /// <summary>
        /// This holds the localized text, not the resource key passed to the constructor.
        /// </summary>
        private readonly string description;

        private static AttributeTooltip instance = null;

        /// <summary>
        /// Initializes a new instance of the AttributeTooltip class.
        /// </summary>
        /// <param name="description">The description.</param>
        public AttributeTooltip(string description)
        {
            // The argument is a resource key, not display text. It is resolved once, with the
            // ResourceManager's current UI culture when the attribute is constructed. A missing
            // key leaves Tooltip null, and a non-string resource makes the cast throw
            // InvalidCastException.
            this.description = (string)Internationalization.StringTable.ResourceManager.GetObject(description);
        }

        /// <summary>
        /// Gets the tooltip.
        /// </summary>
        public string Tooltip => description;

        // Déterminer si l'instance de AttributeTooltip est nulle
        // @return Retourner une valeur logique indiquant sil'instance de AttributeTooltip est nulle
        // @since 4.0.0.5
        internal static bool IsInstanceNull() => instance == null;

        // Déterminer la valeur de l'instance de AttributeTooltip
        // @return Retourner l'instance de AttributeTooltip
        // @since 4.0.0.5
        internal static AttributeTooltip GetInstance() => instance;
    }
}
