using Kernel.win;
using Kernel.Helpers;

namespace Kernel.Helpers
{
    /// <summary>
    /// A specific URI which contains the necessary information for the siemens protocol
    /// </summary>
    public class DriverSiemensURI : CommURI, IDriverSiemensURI
    {
        /// <summary>
        /// Constructor which pases the uri given as parameter
        /// </summary>
        /// <param name="uri">The DriverSiemensURI which contains the necessary information for the siemens protocol</param>
        public DriverSiemensURI(string uri) : base(uri) { }

        /// <summary>
        /// Getter/Setter of the property address of the DriverSiemensURI
        /// </summary>
        public string Address
        {
            // Element 0 holds the address.
            get { return Item.GetElement(0); }
            set
            {
                // Read before the write so a change is signalled only when the text actually
                // differs.
                bool b = Address != value;
                Item = Item.SetElement(0, value);
                if (b)
                    SetChanged("TagName");
            }
        }

        /// <summary>
        /// Getter/Setter of the property data type index of the DriverSiemensURI
        /// </summary>
        public int DataTypeIndex
        {
            // Element 1 is read as a plain integer, with no enum-name lookup or clamping.
            get { return Item.GetElementInt(1); }
            set
            {
                bool b = DataTypeIndex != value;
                Item = Item.SetElementInt(1, value);
                if (b)
                    SetChanged("DataTypeIndex");
            }
        }
        /// <summary>
        /// Getter/Setter of the property simulation type index of the DriverSiemensURI
        /// </summary>
        public int SimulationTypeIndex
        {
            // Element 2 uses the same plain integer handling.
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
