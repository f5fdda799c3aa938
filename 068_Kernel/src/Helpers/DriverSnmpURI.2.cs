/*
 * Exposes SNMP driver settings stored as separator-delimited fields of the inherited Item string,
 * with each property reading or writing one field chosen by an eDRSAcesso index through
 * StringLine. Version, Type and TypeTrap return a stored enum member name as its position in that
 * enum's name list, as a string, and return "0" when the name is not found. Setters compare the
 * new value with the current getter result and return early if they match. Otherwise they rewrite
 * Item and pass the property name to SetChanged.
 */
using System;
using System.Linq;

namespace Kernel.Helpers
{
    public class DriverSnmpURI : CommURI, IDriverSnmpURI
    {
        public DriverSnmpURI(string uri) : base(uri)
        {
        }

        public string Version
        {
            get
            {
                var name = StringLine.GetElement(Item, (int)eDRSAcesso.Version, Constants.cSeparator);
                // For example, a stored name that is the third entry returned by Enum.GetNames
                // gives "2"; an empty or unknown field gives "0", the same result as the first
                // name.
                var index = Enum.GetNames(typeof(eDriverSnmpVersion)).ToList().IndexOf(name);

                return ((index >= 0) ? index : 0).ToString();
            }
            set
            {
                // The setter stores value as given, while the getter returns an index string, so
                // the early return only happens when value equals that index text.
                if (Version == value) return;

                Item = StringLine.SetElement(Item,(int)eDRSAcesso.Version, value, Constants.cSeparator);
                SetChanged(nameof(Version));
            }
        }

        public bool Trap
        {
            get => StringLine.GetElementBool(Item, (int)eDRSAcesso.Trap, Constants.cSeparator);
            set
            {
                if (Trap == value) return;

                Item = StringLine.SetElementBool(Item, (int)eDRSAcesso.Trap, value, Constants.cSeparator);
                SetChanged(nameof(Trap));
            }
        }

        public string Type
        {
            get{            
                var name = StringLine.GetElement(Item, (int)eDRSAcesso.Type, Constants.cSeparator);
                var index = Enum.GetNames(typeof(eDriverSnmpType)).ToList().IndexOf(name);
    
                return ((index >= 0) ? index : 0).ToString();
            }
            set{            
                if (Type == value) return;

                Item = StringLine.SetElement(Item,(int)eDRSAcesso.Type, value, Constants.cSeparator);
                SetChanged(nameof(Type));
            }
        }

        public string TypeTrap
        {
            get{            
                var name = StringLine.GetElement(Item, (int)eDRSAcesso.TypeTrap, Constants.cSeparator);
                var index = Enum.GetNames(typeof(eDriverSnmpTrapType)).ToList().IndexOf(name);
    
                return ((index >= 0) ? index : 0).ToString();
            }
            set{            
                if (TypeTrap == value) return;

                Item = StringLine.SetElement(Item,(int)eDRSAcesso.TypeTrap, value, Constants.cSeparator);
                SetChanged(nameof(TypeTrap));
            }
        }

        public string Oid
        {
            get => StringLine.GetElement(Item, (int)eDRSAcesso.Oid, Constants.cSeparator);
            set
            {
                if (Oid == value) return;

                Item = StringLine.SetElement(Item, (int)eDRSAcesso.Oid, value, Constants.cSeparator);
                SetChanged(nameof(Oid));
            }
        }
    }
}
