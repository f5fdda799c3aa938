/*
 * Exposes a RecipeDocument through GenericDocProperty, adding only a display-name attribute.
 */
using AvalonDock;
using ConfigSuite;
using Editors;

namespace RecipeEditor.Objects.Properties
{
    [ConfigSuite.AttributeHelper.AttributeDisplayName("DisplayName_RecipeDocument")]
    public class RecipeDocProperty : GenericDocProperty
    {
        /// <summary>
        /// The base constructor does all handling of the document.
        /// </summary>
        public RecipeDocProperty(RecipeDocument doc)
            : base(doc)
        {
        }
    }
}
