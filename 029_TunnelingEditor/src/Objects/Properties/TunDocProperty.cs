/*
 * Document property for a TunDocument, passed unchanged to the shared base; the attribute supplies
 * the display-name key DisplayName_TunDocument.
 */
namespace TunnelingEditor.Objects.Properties
{
    #region Using directives

    using AvalonDock;
    using ConfigSuite.AttributeHelper;

    #endregion

    [AttributeDisplayName("DisplayName_TunDocument")]
    public class TunDocProperty : GenericDocProperty
    {
        #region Public constructor

        public TunDocProperty(TunDocument doc) :
            base(doc)
        { }

        #endregion
    }
}
