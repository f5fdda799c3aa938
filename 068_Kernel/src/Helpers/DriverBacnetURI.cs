using System.Linq;
using System;
using Kernel.win;
using Kernel.Helpers;

namespace Kernel.Helpers
{
    /// <summary>
    /// A specific URI which contains the necessary information for the bacnet protocol
    /// </summary>
    public class DriverBacnetURI : CommURI, IDriverBacnetURI
    {
        /// <summary>
        /// Constructor which pases the uri given as parameter
        /// </summary>
        /// <param name="uri">The DriverBacnetURI which contains the necessary information for the bacnet protocol</param>
        public DriverBacnetURI(string uri) : base(uri) { }
        /// <summary>
        /// Getter/Setter of the property object index of the DriverBacnetURI
        /// </summary>
        public int ObjectIndex
        {
            get
            {
                // Element 1 holds an eDriverBacnetTypes name; its position in Enum.GetNames
                // (ordered by underlying value) is returned, or 0 if the name is absent or
                // unknown.
                string ss = Item.GetElement(1);
                int o = Enum.GetNames(typeof(eDriverBacnetTypes)).ToList<string>().IndexOf(ss);
                if (o >= 0)
                    return o;
                return 0;
            }
            set
            {
                // Compare before writing; after the write the getter would already see the new
                // value and never signal a change.
                bool b = ObjectIndex != value;
                Item = Item.SetElement(1, Enum.GetNames(typeof(eDriverBacnetTypes))[value]);
                if (b)
                    SetChanged("ObjectIndex");
            }
        }

        /// <summary>
        /// Getter/Setter of the property instance of the DriverBacnetURI
        /// </summary>
        public string Instance
        {
            get { return Item.GetElement(2); }
            set
            {
                bool b = Instance != value;
                Item = Item.SetElement(2, value);
                if (b)
                    SetChanged("Instance");
            }
        }

        /// <summary>
        /// Getter/Setter of the property property index of the DriverBacnetURI
        /// </summary>
        public int PropertyIndex
        {
            get
            {
                int o;
                // Numeric text is used directly; otherwise it must name a member of the enum
                // behind ObjectIndex's property list, or Enum.Parse throws.
                if (int.TryParse(Item.GetElement(3), out o))
                    return o;
                else
                    return (int)Enum.Parse((BacnetHelper.getObjectProperties(ObjectIndex) as Array).GetValue(0).GetType(), Item.GetElement(3));
            }
            set
            {
                bool b = PropertyIndex != value;
                Item = Item.SetElementInt(3, value);
                if (b)
                    SetChanged("PropertyIndex");
            }
        }
        /// <summary>
        /// Kept only in memory: not stored in Item and raises no change notification.
        /// </summary>
        object _PropertySource;
        public object PropertySource
        {
            get { return _PropertySource; }
            set { _PropertySource = value; }
        }

    }

}
