using System;
using System.Runtime.ExceptionServices;

namespace Kernel.Helpers
{
      /// <summary>
      /// Summary description for DriverGESrtpURI.
      /// </summary>
      public class DriverGESrtpURI : CommURI, IDriverGESrtpURI
      {
            #region C'tors and Dtor
            /// <summary>
            /// Constructor of the Class how represents a DriverGESrtpURI, that is an object of type <seealso cref="DriverGESrtpURI"/>.
            /// </summary>
            /// <param name="uri">String that represents the URI.</param>
            public DriverGESrtpURI(string uri)
            : base(uri)
            {
            }
            #endregion

            /// <summary>
            /// Gets or sets Tag Name
            /// </summary>
            public string TagName
            {
                  // Field 0 of the delimited Item holds the tag name; fields 1 and 2 hold the
                  // format and simulation indexes.
                  get
                  {
                        return StringLine.GetElement(Item, 0, '¨');
                  }
                  set
                  {
                        // Only an actual change rewrites Item and raises the notification, so
                        // assigning the same name is a no-op.
                        if (TagName != value)
                        {
                              Item = StringLine.SetElement(Item, 0, value, '¨');
                              SetChanged("TagName");
                        }
                  }
            }

            /// <summary>
            /// Index of the Data Format.
            /// </summary>
            public int DataFormatIndex
            {
                  get
                  {
                        // Field 1 is stored as a plain integer, unlike the Modbus and BACnet
                        // indexes, which are stored as enum names.
                        return StringLine.GetElementInt(Item, 1, '¨');
                  }
                  set
                  {
                        // Compares against the decoded value, so an unparsable field and the value
                        // it decodes to count as equal and no notification is raised.
                        if (DataFormatIndex != value)
                        {
                              Item = StringLine.SetElementInt(Item, 1, value, '¨');
                              SetChanged("DataFormatIndex");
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
                        // Field 2 is the simulation type index, also stored as a plain integer.
                        return StringLine.GetElementInt(Item, 2, '¨');
                  }
                  set
                  {
                        if (SimulationTypeIndex != value)
                        {
                              Item = StringLine.SetElementInt(Item, 2, value, '¨');
                              SetChanged("SimulationTypeIndex");
                        }
                  }
            }
      }
}
