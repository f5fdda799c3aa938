using System.Collections.Generic;
using System.Linq;

namespace SvDrivers
{
    /// <summary>
    /// Item that acts like a bridge between the driver and the json document that the SCADA view create.
    /// </summary>
    public class DriverItem
    {
        /// <summary>
        /// address that exists in the plc
        /// </summary>
        private string address;
        /// <summary>
        /// address that exists in the plc
        /// </summary>
        public string Address { get => address; set { address = value; } }
        /// <summary>
        /// represents the type of the value that will be read
        /// </summary>
        private string tagType;
        /// <summary>
        /// represents the type of the value that will be read
        /// </summary>
        public string TagType { get => tagType; set { tagType = value; } }
        /// <summary>
        /// represents the number of count data that will be read from the plc when it's of an array type
        /// </summary>
        private string quantity;
        /// <summary>
        /// represents the number of count data that will be read from the plc when it's of an array type
        /// </summary>
        public string Quantity { get => quantity; set { quantity = value; } }
        /// <summary>
        /// list with the value readed from the plc
        /// </summary>
        private List<object> values;
        /// <summary>
        /// list with the value readed from the plc
        /// </summary>
        public List<object> Values
        {
            // Returns null until something assigns the list, because the field has no initializer.
            get { return values; }
            // Accepts any list, including null, with no check, so every reader of Values must
            // handle null and an empty list separately.
            set
            {
                // Stores the caller's list reference rather than a copy, so the driver and the
                // code that supplied the list share one instance. Items added or cleared on either
                // side are seen by the other. Replacing the whole list is the way to give readers
                // a new set of values without touching the one they already hold.
                values = value;
            }
        }
        /// <summary>
        /// status of value <br/>
        /// -1: unknow = Didn't try yet<br/>
        /// 2: Error on read<br/>
        /// 4: is reading<br/>
        /// 6: is writing<br/>
        /// 8: Readed sucessfully<br/>
        /// 10: Writed sucessfully<br/>
        /// 21: unknown error on read
        /// </summary>
        private int status;
        /// <summary>
        /// status of value <br/>
        /// -1: unknow = Didn't try yet<br/>
        /// 2: Error on read<br/>
        /// 4: is reading<br/>
        /// 6: is writing<br/>
        /// 8: Readed sucessfully<br/>
        /// 10: Writed sucessfully<br/>
        /// 21: unknown error on read
        /// </summary>
        public int Status { get { return status; } set { status = value; } }
        /// <summary>
        /// Indicates if a read process has tried to add the item to the queue
        /// </summary>
        public bool triedAddRead;
        /// <summary>
        /// Indicates if a write process has tried to add the item to the queue
        /// </summary>
        public bool triedAddWrite;
        /// <summary>
        /// Indicates how many times a failure happened dealing with this item.
        /// </summary>
        public int retryCount;
        /// <summary>
        /// values to be writed in the plc.
        ///
        /// Only use this with batch writing purposes
        ///
        /// So to write on screen, it's ideal to add the values that will be written in this property
        /// </summary>
        private Queue<object> valuesWrited;
        /// <summary>
        /// values to be writed in the plc.
        ///
        /// Only use this with batch writing purposes
        ///
        /// So to write on screen, it's ideal to add the values that will be written in this property
        /// </summary>
        public Queue<object> ValuesWrited { get => valuesWrited; set { valuesWrited = value; } }
        /// <summary>
        /// represents the type of the driver the SCADA uses to connect.
        ///
        /// You don't need to use this.
        /// </summary>
        private string svType;
        /// <summary>
        /// represents the type of the driver the SCADA uses to connect.
        ///
        /// You don't need to use this.
        /// </summary>
        public string SVType { get => svType; set { svType = value; } }
    }
}
