using System.Linq;
using System;
using Kernel.win;
using Kernel.Helpers;

namespace Kernel.Helpers
{
    /// <summary>
    /// A specific URI which contains the necessary information for the Modbus protocol
    /// </summary>
    public class DriverModbusURI : CommURI, IDriverModbusURI
    {
        /// <summary>
        /// Constructor which pases the uri given as parameter
        /// </summary>
        /// <param name="uri">The DriverModbusURI which contains the necessary information for the modbus protocol</param>
        public DriverModbusURI(string uri) : base(uri) { }

        /// <summary>
        /// Getter/Setter of the property address of the DriverModbusURI
        /// </summary>
        public string Address
        {
            // The address sits in element 2, after the IO kind in element 1.
            get { return Item.GetElement(2); }
            set{ bool b = Address != value; 
                Item = Item.SetElement(2,value);
                if (b)
                    SetChanged("Address");
            }
        }

        /// <summary>
        /// Getter/Setter of the property IO index of the DriverModbusURI
        /// </summary>
        public int IOIndex
        {
            get
            {
                // Element 1 holds an eDriverIO name; the result is its position in Enum.GetNames,
                // or 0 when the name is absent or unknown.
                string ss = Item.GetElement(1);
                int o = Enum.GetNames(typeof(eDriverIO)).ToList<string>().IndexOf(ss);
                if (o < 0)
                    return 0;
                return o;
            }
            set
            {
                bool b = IOIndex != value;
                Item = Item.SetElement(1, Enum.GetNames(typeof(eDriverIO))[value]);
                if (b)
                    SetChanged("IOIndex");
            }
        }

        /// <summary>
        /// Getter/Setter of the property type index of the DriverModbusURI
        /// </summary>
        public int TypeIndex
        {
            get
            {
                // Same lookup as IOIndex, on element 3 against eDriverType.
                string ss = Item.GetElement(3);
                int o = Enum.GetNames(typeof(eDriverType)).ToList<string>().IndexOf(ss);
                if (o < 0)
                    return 0;
                return o;
            }
            set
            {
                bool b = TypeIndex != value;
                Item = Item.SetElement(3, Enum.GetNames(typeof(eDriverType))[value]);
                if (b)
                    SetChanged("TypeIndex");
            }
        }

        /// <summary>
        /// Getter/Setter of the property length of the DriverModbusURI
        /// </summary>
        public int Length
        {
            get
            {
                int o = Item.GetElementInt(4);
                // Any stored value below 1 reads as 1, so 0 or -3 gives 1.
                if (o < 1)
                    return 1;
                return o;
            }
            set
            {
                // Compared against the clamped value: with 0 stored, assigning 1 writes 1 but
                // raises no change.
                bool b = Length != value;
                Item = Item.SetElementInt(4, value);
                if (b)
                    SetChanged("Length");
            }
        }
    }

}
