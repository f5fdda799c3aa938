/*
 * Holds driver settings, per-item read and write state, and tag-tree node descriptions as plain
 * mutable data classes. Each property only reads or writes its private backing field, with no
 * validation and no links between the classes. Nothing here enforces rules on the values these
 * objects carry.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection.Emit;

namespace SvDrivers
{
    /// <summary>
    /// All four settings start at language defaults (null strings, zero Timeout, false AutoRead)
    /// until set; this class fixes no unit for Timeout.
    /// </summary>
    public class Configuration
    {
        string _ip;
        int _timeout;
        string _model;
        bool _autoRead;


        public string Ip { get => _ip; set => _ip = value; }
        public int Timeout { get => _timeout; set => _timeout = value; }
        public string Model { get => _model; set => _model = value; }
        public bool AutoRead { get => _autoRead; set => _autoRead = value; }
    }

    public class DriverItem
    {
        string _address;
        string _tagType;
        string _quantity;
        /// <summary>
        /// Values starts null, so a list must be assigned before anything is added to it.
        /// </summary>
        List<object> _values;
        int _status;
        /// <summary>
        /// These three are public fields beside the properties; they start at false, false and
        /// zero, and nothing in this class resets them.
        /// </summary>
        public bool triedAddRead = false;
        public bool triedAddWrite = false;
        public int retryCount = 0;
        /// <summary>
        /// ValuesWrited is also null until assigned; once set, the queue hands out entries in the
        /// order they were enqueued.
        /// </summary>
        Queue<object> _valuesWrited;
        string _svType;

        public string Address { get => _address; set => _address = value; }
        public string TagType { get => _tagType; set => _tagType = value; }
        /// <summary>
        /// Quantity is kept as a string, so any count it holds must be parsed by the reader.
        /// </summary>
        public string Quantity { get => _quantity; set => _quantity = value; }
        public List<object> Values { get => _values; set => _values = value; }
        public int Status { get => _status; set => _status = value; }
        public Queue<object> ValuesWrited { get => _valuesWrited; set => _valuesWrited = value; }
        public string SVType { get => _svType; set => _svType = value; }
    }

    public class DriverTagTreeNode
    {
        string _id;
        string _name;
        string _address;
        string _plc_type;
        string _sv_type;
        string _node_type;
        string _data_type_name;
        string _udt_id;
        bool _hasChildren;
        bool _isLeaf;
        string _tag_type;
        string _quantity;
        /// <summary>
        /// Dimension and Size1 to Size3 are independent ints that default to zero, and nothing here
        /// keeps them consistent with each other.
        /// </summary>
        int _dimension;
        int _size1;
        int _size2;
        int _size3;

        public string Id { get => _id; set => _id = value; }
        public string Name { get => _name; set => _name = value; }
        public string Address { get => _address; set => _address = value; }
        public string PlcType { get => _plc_type; set => _plc_type = value; }
        public string SVType { get => _sv_type; set => _sv_type = value; }
        public string NodeType { get => _node_type; set => _node_type = value; }
        public string DataTypeName { get => _data_type_name; set => _data_type_name = value; }
        public string UdtId { get => _udt_id; set => _udt_id = value; }
        public bool HasChildren { get => _hasChildren; set => _hasChildren = value; }
        public bool IsLeaf { get => _isLeaf; set => _isLeaf = value; }
        public string TagType { get => _tag_type; set => _tag_type = value; }
        public string Quantity { get => _quantity; set => _quantity = value; }
        public int Dimension { get => _dimension; set => _dimension = value; }
        public int Size1 { get => _size1; set => _size1 = value; }
        public int Size2 { get => _size2; set => _size2 = value; }
        public int Size3 { get => _size3; set => _size3 = value; }
    }
}
