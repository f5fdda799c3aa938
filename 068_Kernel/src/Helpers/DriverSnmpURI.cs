using System.Linq;
using System;
using Kernel.win;
using Kernel.Helpers;

namespace Kernel.Helpers
{
    /// <summary>
    /// A specific URI which contains the necessary information for the SNMP protocol
    /// </summary>
    public class DriverSnmpURI : CommURI, IDriverSnmpURI
    {
        /// <summary>
        /// Constructor which pases the uri given as parameter
        /// </summary>
        /// <param name="uri">The DriverSnmpURI which contains the necessary information for the snmp protocol</param>
        public DriverSnmpURI(string uri) : base(uri) { }

        /// <summary>
        /// Getter/Setter of the property version of the DriverSnmpURI
        /// </summary>
        public string Version
        {
            get
            {
                // Element 1 holds an eDriverSnmpVersion name; its position in Enum.GetNames is
                // returned as decimal text, so the second name gives "1", and an absent or unknown
                // name gives "0".
                string ss = Item.GetElement(1);
                int i = Enum.GetNames(typeof(eDriverSnmpVersion)).ToList<string>().IndexOf(ss);
                int o;
                if (i >= 0)
                    o = i;
                else
                    o = 0;
                return o.ToString();
            }
            set
            {
                // The change test compares value with that position text, while the element stores
                // value unchanged.
                bool b = Version != value;
                Item = Item.SetElement(1, value);
                if (b)
                    SetChanged("Version");
            }
        }

        /// <summary>
        /// Getter/Setter of the property trap of the DriverSnmpURI
        /// </summary>
        public bool Trap
        {
            // Element 2 is read and written as a boolean.
            get { return Item.GetElementBool(2); }
            set
            {
                bool b = Trap != value;
                Item = Item.SetElementBool(2, value);
                if (b)
                    SetChanged("Trap");
            }
        }

        /// <summary>
        /// Getter/Setter of the property type of the DriverSnmpURI
        /// </summary>
        public string Type
        {
            get
            {
                string ss = Item.GetElement(3);
                int t= Enum.GetNames(typeof(eDriverSnmpType)).ToList<string>().IndexOf(ss);
                int o;
                // An empty or unrecognised element 3 gives "0"; otherwise the eDriverSnmpType
                // position is returned as text.
                if ((t < 0) || (ss == ""))
                    o= 0;
                else
                    o= t;
                return o.ToString() ;
            }
            set
            {
                bool b = Type != value;
                Item = Item.SetElement(3, value);
                if (b)
                    SetChanged("Type");
            }
        }
        
        /// <summary>
        /// Getter/Setter of the property type trap of the DriverSnmpURI
        /// </summary>
        public string TypeTrap
        {
            get
            {
                // Element 4 is looked up in eDriverSnmpTrapType the same way; an unknown name
                // gives "0".
                string ss = Item.GetElement(4);
                int t = Enum.GetNames(typeof(eDriverSnmpTrapType)).ToList<string>().IndexOf(ss);
                int o;
                if (t < 0)
                    o= 0;
                else
                    o= t;
                return o.ToString();
            }
            set
            {
                bool b = TypeTrap != value;
                Item = Item.SetElement(4, value);
                if (b)
                    SetChanged("TypeTrap");
            }
        }

        /// <summary>
        /// Getter/Setter of the property object identifier of the DriverSnmpURI
        /// </summary>
        public string Oid
        {
            // Element 5 holds the OID text as stored, with no parsing or validation.
            get { return Item.GetElement(5); }
            set{bool b = Oid != value;
                Item = Item.SetElement(5,value);
                if (b)
                    SetChanged("Oid");
            }
        }
    }
}
