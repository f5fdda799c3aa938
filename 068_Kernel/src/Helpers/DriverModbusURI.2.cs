/*
 * Presents a Modbus point address, held as '¨'-separated fields in the inherited Item string, as
 * typed properties read and written through StringLine. Field 1 holds the I/O area as an eDriverIO
 * name, field 2 the address, field 3 the data type as an eDriverType name and field 4 the length.
 * Each setter compares against its getter and calls SetChanged with the property name only when
 * the value differs.
 */
using System;
using System.Linq;
using System.Runtime.ExceptionServices;

namespace Kernel.Helpers
{
      /// <summary>
      /// Summary description for DriverModbusURI.
      /// </summary>
      public class DriverModbusURI : CommURI, IDriverModbusURI
      {
            #region C'tors and Dtor

            /// <summary>
            /// Constructor of the Class how represents a DriverModbusURI, that is an object of type <seealso cref="DriverModbusURI"/>.
            /// </summary>
            /// <param name="uri">String that represents the URI.</param>
            public DriverModbusURI(string uri)
            : base(uri)
            {
            }
            #endregion

            /// <summary>
            /// Gets or sets the address
            /// </summary>
            public string Address
            {
                  get
                  {
                        // Field 2 is kept as raw text, with no parsing or checks.
                        return StringLine.GetElement(Item, 2, '¨');
                  }
                  set
                  {
                        if (Address != value)
                        {
                              Item = StringLine.SetElement(Item, 2, value, '¨');
                              SetChanged("Address");
                        }
                  }
            }

            /// <summary>
            /// Gets or sets the I/O area index
            /// </summary>
            public int IOIndex
            {
                  get
                  {
                        // Field 1 holds an eDriverIO member name, and its position in
                        // Enum.GetNames order is returned; an unknown or missing name reads as 0.
                        string s = StringLine.GetElement(Item, 1, '¨');
                        int i = Enum.GetNames(typeof(eDriverIO)).ToList().IndexOf(s);
                        if (i < 0)
                              return (0);
                        else
                              return i;
                  }
                  set
                  {
                        if (IOIndex != value)
                        {
                              // Writes the name at index value, so value must lie within the
                              // eDriverIO member count or the array lookup throws.
                              Item = StringLine.SetElement(Item, 1, Enum.GetNames(typeof(eDriverIO))[value], '¨');
                              SetChanged("IOIndex");
                        }
                  }
            }

            /// <summary>
            /// Gets or sets the data type index
            /// </summary>
            public int TypeIndex
            {
                  get
                  {
                        // Uses the same scheme as IOIndex, applied to field 3 with eDriverType
                        // names.
                        string s = StringLine.GetElement(Item, 3, '¨');
                        int i = Enum.GetNames(typeof(eDriverType)).ToList().IndexOf(s);
                        if (i < 0)
                              return (0);
                        else
                              return i;
                  }
                  set
                  {
                        if (TypeIndex != value)
                        {
                              // Value must index an eDriverType name; the name, not the number, is
                              // stored.
                              Item = StringLine.SetElement(Item, 3, Enum.GetNames(typeof(eDriverType))[value], '¨');
                              SetChanged("TypeIndex");
                        }
                  }
            }


            /// <summary>
            /// Gets or sets the length, at least 1
            /// </summary>
            public int Length
            {
                  get
                  {
                        int iTmp;
                        iTmp = StringLine.GetElementInt(Item, 4, '¨');
                        // Stored values below 1 read as 1, so "0" and "-3" both give a length of
                        // 1.
                        if (iTmp < 1)
                              return 1;
                        else
                              return iTmp;
                  }
                  set
                  {
                        if (Length != value)
                        {
                              // The value is stored unchecked, so 0 is written but reads back as
                              // 1; because the comparison uses the clamped getter, assigning 1
                              // over a stored 0 writes nothing.
                              Item = StringLine.SetElementInt(Item, 4, value, '¨');
                              SetChanged("Length");
                        }
                  }
            }
      }
}
