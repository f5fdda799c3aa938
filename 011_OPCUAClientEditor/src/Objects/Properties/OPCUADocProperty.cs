using AvalonDock;

namespace OPCUAClientEditor.Objects.Properties
{
    /// <summary>
    /// The property grid entry of an OPC UA client document (OPCUAView.getPropertyForDoc); all behaviour comes from
    /// GenericDocProperty.
    /// </summary>
    public class OPCUADocProperty : GenericDocProperty
    {
        public OPCUADocProperty(OPCUADocument doc)
            : base(doc)
        {
        }
    }
}
