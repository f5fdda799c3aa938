using AvalonDock;
using ConfigSuite.AttributeHelper;

namespace VXLEditor.Objects.Properties
{
    /// <summary>
    /// The property grid entry of a VXL document (VXLView.getPropertyForDoc); all behaviour comes from
    /// GenericDocProperty.
    /// </summary>
    [AttributeDisplayName("DisplayName_VXLDocument")]
    public class VXLDocProperty : GenericDocProperty
    {
        public VXLDocProperty(VXLDocument doc)
            : base(doc)
        {
        }
    }
}
