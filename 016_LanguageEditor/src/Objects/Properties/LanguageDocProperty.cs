/*
 * Property object for a LanguageDocument, displayed under the DisplayName_Language attribute key,
 * whose getIndex returns the fixed name Language.html.
 */
using ConfigSuite.AttributeHelper;

namespace LanguageEditor.Objects.Properties
{
    [AttributeDisplayName("DisplayName_Language")]
    public class LanguageDocProperty : AvalonDock.GenericDocProperty
    {
        public LanguageDocProperty(LanguageDocument doc)
            : base(doc)
        {
        }

        public override string getIndex()
        {
            return "Language.html";
        }
    }
}
