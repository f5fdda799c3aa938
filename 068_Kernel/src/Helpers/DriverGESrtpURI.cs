using Kernel.win;
using Kernel.Helpers;

namespace Kernel.Helpers
{
    /// <summary>
    /// A specific URI which contains the necessary information for the GE SRTP protocol
    /// </summary>
    public class DriverGESrtpURI : CommURI, IDriverGESrtpURI
    {
        /// <summary>
        /// Constructor which pases the uri given as parameter
        /// </summary>
        /// <param name="uri">The DriverGESrtpURI which contains the necessary information for the GE SRTP protocol</param>
        public DriverGESrtpURI(string uri) : base(uri) { }

        /// <summary>
        /// Getter/Setter of the property tag name of the DriverGESrtpURI
        /// </summary>
        public string TagName
        {
            get { return Item.GetElement(0); }
            set
            {
                // The old value is read before the write so SetChanged fires only on a real
                // change; assigning the same tag name still rewrites Item.
                bool b = TagName != value;
                Item = Item.SetElement(0, value);
                if (b)
                    SetChanged("TagName");
            }
        }

        /// <summary>
        /// Getter/Setter of the property data format index of the DriverGESrtpURI
        /// </summary>
        public int DataFormatIndex
        {
            // Element 1 is read as a plain integer; no enum-name lookup or range clamping is
            // applied.
            get { return Item.GetElementInt(1); }
            set
            {
                bool b = DataFormatIndex != value;
                Item = Item.SetElementInt(1, value);
                if (b)
                    SetChanged("DataFormatIndex");
            }
        }
        /// <summary>
        /// Getter/Setter of the property simulation type index of the DriverGESrtpURI
        /// </summary>
        public int SimulationTypeIndex
        {
            // Element 2, likewise a plain integer with no clamping.
            get { return Item.GetElementInt(2); }
            set
            {
                bool b = SimulationTypeIndex != value;
                Item = Item.SetElementInt(2, value);
                if (b)
                    SetChanged("SimulationTypeIndex");
            }
        }
    }

}
