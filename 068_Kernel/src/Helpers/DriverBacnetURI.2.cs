/*
 * Presents a BACnet point address, held as '¨'-separated fields in the inherited Item string, as
 * typed properties. Getters read one field through StringLine. Setters rewrite that field and call
 * SetChanged with the property name, but only when the value differs. Field 1 holds the object
 * type name, field 2 the instance text and field 3 the property. PropertyIndex relies on
 * ObjectIndex to choose the enum used to read a property stored as a name.
 */
using System;
using System.Linq;
using System.Runtime.ExceptionServices;

namespace Kernel.Helpers
{
      /// <summary>
      /// Class that represents a BACnet driver URI, that is an object of type <seealso cref="DriverBacnetURI"/>.
      /// </summary>
      public class DriverBacnetURI : CommURI, IDriverBacnetURI
      {
            /// <summary>
            /// Kept only in memory: it is not part of Item, and assigning it raises no SetChanged.
            /// </summary>
            private object propertySource;

            /// <summary>
            /// Constructor of the Class that represents a BACnet driver URI, that is an object of type <seealso cref="DriverBacnetURI"/>.
            /// </summary>
            public DriverBacnetURI(string uri)
            : base(uri)
            {
            }

            /// <summary>
            /// Index of the BACnet object type.
            /// </summary>
            public int ObjectIndex
            {
                  get
                  {

                        // Field 1 holds an eDriverBacnetTypes member name, and the index returned
                        // is that name's position in Enum.GetNames order; a missing or unknown
                        // name reads as 0.
                        string s = StringLine.GetElement(Item, 1, '¨');
                        int i = Enum.GetNames(typeof(eDriverBacnetTypes)).ToList().IndexOf(s);
                        if (i < 0)
                              return (0);
                        else
                              return i;
                  }
                  set
                  {
                        // The comparison goes through the getter, so an unrecognized stored name,
                        // which reads as 0, is left as it is when 0 is assigned.
                        if (ObjectIndex != value)
                        {
                              // Stores the member name, not the number; value must lie between 0
                              // and the member count minus 1, or the array lookup throws.
                              Item = StringLine.SetElement(Item, 1, Enum.GetNames(typeof(eDriverBacnetTypes))[value], '¨');
                              SetChanged("ObjectIndex");
                        }
                  }
            }

            /// <summary>
            /// Returns  string of the parameters-> Instance.
            /// </summary>
            public string Instance
            {
                  get
                  {
                        return StringLine.GetElement(Item, 2, '¨');
                  }
                  set
                  {
                        if (Instance != value)
                        {
                              Item = StringLine.SetElement(Item, 2, value, '¨');
                              SetChanged("Instance");
                        }
                  }
            }

            /// <summary>
            /// Index of the parameters-> Property.
            /// </summary>
            public int PropertyIndex
            {
                  get
                  {
                        // Numeric text is returned directly ("85" gives 85). A member name is
                        // parsed against the enum type of the first item that BacnetHelper gives
                        // for the current ObjectIndex, so the object type must be right before a
                        // named property can be read.
                        if (int.TryParse(StringLine.GetElement(Item, 3, '¨'), out var intProperty))
                              return intProperty;
                        else
                              return (int)Enum.Parse((BacnetHelper.getObjectProperties(ObjectIndex) as Array).GetValue(0).GetType(), StringLine.GetElement(Item, 3, '¨'));
                  }
                  set
                  {
                        if (PropertyIndex != value)
                        {
                              // Always rewrites field 3 in numeric form, even where it held a name
                              // before.
                              Item = StringLine.SetElementInt(Item, 3, value, '¨');
                              SetChanged("PropertyIndex");
                        }
                  }
            }

            public object PropertySource
            {
                  get
                  {
                        return propertySource;
                  }
                  set
                  {
                        propertySource = value;
                  }
            }
      }
}
