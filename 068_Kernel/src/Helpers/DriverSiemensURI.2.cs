using System;
using System.Runtime.ExceptionServices;

namespace Kernel.Helpers
{
      /// <summary>
      /// Summary description for DriverSiemensURI.
      /// </summary>
      public class DriverSiemensURI : CommURI, IDriverSiemensURI
      {
            #region C'tors and Dtor
            /// <summary>
            /// Constructor of the Class how represents a DriverSiemensURI, 
            /// that is an object of type <seealso cref="DriverSiemensURI"/>.
            /// </summary>
            /// <param name="uri">String that represents the URI.</param>
            public DriverSiemensURI(string uri)
            : base(uri)
            {
            }
            #endregion

            /// <summary>
            /// Gets or sets Tag Address
            /// </summary>
            public string Address
            {
                  // Field 0 holds the tag address as free text; no format is checked here.
                  get
                  {
                        return StringLine.GetElement(Item, 0, '¨');
                  }
                  set
                  {
                        // Only a changed address rewrites Item and raises a notification.
                        if (Address != value)
                        {
                              Item = StringLine.SetElement(Item, 0, value, '¨');
                              // The notification is raised under the name "TagName", not
                              // "Address".
                              SetChanged("TagName");
                        }
                  }
            }


            /// <summary>
            /// Gets or sets Data type
            /// </summary>
            public int DataTypeIndex
            {
                  get
                  {
                        // Field 1 is a plain integer data type index, not an enum name.
                        return StringLine.GetElementInt(Item, 1, '¨');
                  }
                  set
                  {
                        // Compares the decoded value, so equal values leave Item untouched.
                        if (DataTypeIndex != value)
                        {
                              Item = StringLine.SetElementInt(Item, 1, value, '¨');
                              SetChanged("DataTypeIndex");
                        }
                  }
            }


            /// <summary>
            /// Gets or sets simulation type 
            /// </summary>
            public int SimulationTypeIndex
            {
                  get
                  {
                        // Field 2 is the simulation type index, stored as a plain integer.
                        return StringLine.GetElementInt(Item, 2, '¨');
                  }
                  set
                  {
                        // Only a changed value rewrites Item and raises a notification.
                        if (SimulationTypeIndex != value)
                        {
                              Item = StringLine.SetElementInt(Item, 2, value, '¨');
                              SetChanged("SimulationTypeIndex");
                        }
                  }
            }
      }
}
