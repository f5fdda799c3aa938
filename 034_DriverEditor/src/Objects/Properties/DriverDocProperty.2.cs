/*
 * Wraps a DriverDocument in the generic document property type, adding only a display-name
 * attribute.
 */
using AvalonDock;
using ConfigSuite.AttributeHelper;
using Editors;

namespace DriverEditor.Objects.Properties
{
    [AttributeDisplayName("DisplayName_DriverDocument")]
    public class DriverDocProperty : GenericDocProperty
    {
        public DriverDocProperty(DriverDocument doc) : base(doc)
        {
		}
    }
}
