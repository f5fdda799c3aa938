/*
 * Editor property object for an OPCHDADocument; the constructor only hands the document to
 * GenericDocProperty.
 */
using AvalonDock;
using ConfigSuite;
using Editors;

namespace OPCDAClientEditor.Objects.Properties
{
    [ConfigSuite.AttributeHelper.AttributeDisplayName("DisplayName_OPCHDADocument")]
    public class OPCHDADocProperty : GenericDocProperty
    {
		public OPCHDADocProperty(OPCHDAClientEditor.OPCHDADocument doc) : base(doc)
        {
        }
    }
}
