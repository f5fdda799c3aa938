/*
 * Keeps the item properties of one entry, read from a communication URI string plus a separate tag
 * name.
 */
namespace OPCHDAClientEditor.OPCHDAKernel
{
    public class OPCHDAItemProperties : AbstractOPCHDAItem, IOPCHDAItem, Kernel.Tag.IReferencedObject
    {        
        public OPCHDAItemProperties() : base()
        {}

        public OPCHDAItemProperties(string commURI, string tagName) : base()
        {
            // The string is parsed once by HdaURI, and every property below is copied from that
            // parsed object, except Tag.
            Kernel.Helpers.IHdaURI classCommURI = new Kernel.Helpers.HdaURI(commURI);
            
            this.Item = ((Kernel.Helpers.ICommURI)classCommURI).Item;
            this.ItemType = classCommURI.ItemType;
            this.Tag = tagName;

            this.NumValues = classCommURI.NumberOfValues;
            
            this.StartTime = classCommURI.StartDateTagName;
            this.EndTime = classCommURI.EndDateTagName;

            this.StartTimeDate = classCommURI.StartTime;
            this.EndTimeDate = classCommURI.EndTime;

            this.StartTimeIndex = classCommURI.IndexStartDate;
            this.EndTimeIndex = classCommURI.IndexEndDate;

            // Bounds and Sync are stored as text through ToString, not kept as their parsed types.
            this.Bounds = classCommURI.Bounds.ToString();

            this.Sync = classCommURI.Sync.ToString();
        }
    }
}
