using System.Collections.Generic;

namespace DorvaRex
{
    /// <summary>
    /// One tag to read or write: where it lives, its type, its length, the values moved and a
    /// status.
    /// </summary>
    public class DriverItem
    {
        string _register = "DM.10";
        string _address = "Address.Int16";
        string _type = "Int16";
        ushort _length = 1;
        List<object> _values = new List<object>();
        int _status = 0;

        public string Register
        {
            get { return _register; }
            set { _register = value; }
        }

        /// <summary>
        /// Tag to read/write data.
        /// CONTRACT - parse inside OmronFins drive.
        /// </summary>
        /// <remarks>
        /// The possible types are:
        ///  hex; 
        ///  Boolean (or bit);
        ///  SByte;Byte;Int16(or Int);Int32(or Int32);UInt16(or UInt);UInt32;Int64(or long);
        ///  Float(or single);Double;
        ///  Char(or char);String;
        /// </remarks>
        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        /// <summary>
        /// Type of variable
        /// </summary>
        /// <remarks>
        /// The possible types are:
        ///  hex; 
        ///  Boolean (or bit);
        ///  SByte;Byte;Int16(or Int);Int32(or Int32);UInt16(or UInt);UInt32;Int64(or long);
        ///  Float(or single);Double;
        ///  Char(or char);String;
        /// </remarks>
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Length of tag
        /// </summary>
        /// <remarks>
        /// For bits use the "Bit"
        /// For Words use the "Word"
        /// </remarks>
        public ushort Length
        {
            // Defaults to 1, a single element.
            get { return _length; }
            set { _length = value; }
        }

        /// <summary>
        /// Value of tag
        /// </summary>
        public List<object> Values
        {
            // The setter swaps the whole list, so a reference to the previous list no longer
            // tracks this item.
            get { return _values; }
            set { _values = value; }
        }

        /// <summary>
        /// Starts at 0, before any read or write has set it.
        /// </summary>
        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }


    }
}
