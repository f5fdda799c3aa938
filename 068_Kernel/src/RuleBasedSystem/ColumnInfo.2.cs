using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Kernel.RuleBasedSystem
{
    /// <summary>
    /// The contract name and namespace set the serialized form, so renaming them breaks reading
    /// saved data.
    /// </summary>
    [DataContract(Name = "ColumnInfo", Namespace = "RuleBasedSystemEditor.Properties")]
    public class ColumnInfo : INotifyPropertyChanged
    {
        [DataMember(Name = "Name")]
        private string _Name;

        /// <summary>
        /// Name of the column
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; SetChanged("Name"); }
        }

        [DataMember(Name = "Type")]
        private string _Type;

        /// <summary>
        /// Type of the column, must be defined in the Types list.
        /// </summary>
        public string Type
        {
            get { return _Type; }
            set { _Type = value; SetChanged("Type"); }
        }

        [DataMember(Name = "TypeIndex")]
        private int _TypeIndex;

        /// <summary>
        /// Keep an index of the type in the Types list to get the type string
        /// </summary>
        public int TypeIndex
        {
            get { return _TypeIndex; }
            set
            {
                // An out-of-range index, including the -1 the constructor gets for an unknown
                // type, leaves Type unchanged but is still stored.
                if (value >= 0 && Types.Count > value)
                {
                    Type = Types[value];
                }
                _TypeIndex = value;
                SetChanged("TypeIndex");
            }
        }

        private List<string> _Types;

        /// <summary>
        /// List of all possible types
        /// </summary>
        public List<string> Types
        {
            get
            {
                // Deserialization skips the constructor, and _Types is not a data member, so the
                // default list is rebuilt here on first read.
                if (_Types == null)
                {
                    _Types = new List<string>() { "int", "string", "float", "bool", "DateTime" };
                }
                return _Types;
            }
            set
            {
                _Types = value;
            }
        }

        /// <summary>
        /// Initialize a new instance of ColumnInfo
        /// </summary>
        /// <param name="name">Name of the column</param>
        /// <param name="type">Type of the column, must be defined in the Types list.</param>
        public ColumnInfo(string name, string type)
        {
            // The list is assigned before TypeIndex is set, since that setter reads Types to map
            // the index back to a type string.
            Types = new List<string>() { "int", "string", "float", "bool", "DateTime" };
            Name = name;
            Type = type;
            // Set after Type, so a known type maps to the same string; an unknown type gives -1
            // and keeps the given Type.
            TypeIndex = Types.IndexOf(type);
        }

        /// <summary>
        /// Is the column type from basic type (int, string, float, bool, DateTime) ?
        /// </summary>
        public bool IsBasicType()
        {
            if (string.IsNullOrEmpty(Type))
            {
                return false;
            }
            if (Types == null)
            {
                Types = new List<string>() { "int", "string", "float", "bool", "DateTime" };
            }
            // The match ignores case, so "INT" counts as basic while IndexOf in the constructor is
            // case-sensitive and yields -1 for it.
            return Types.Exists(t => string.Equals(t, Type, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// PropertyChanged event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invoke delegates when a property is changed.
        /// </summary>
        protected void SetChanged(string prop)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }

        /// <summary>
        /// Register a new delegate to invoke on each property changed.
        /// </summary>
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            this.PropertyChanged += handler;
        }

        /// <summary>
        /// Remove a delegate to invoke on each property changed.
        /// </summary>
        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (PropertyChanged != null)
            {
                var delegats = PropertyChanged.GetInvocationList();
                for (int i = 0; i < delegats.Length; i++)
                {
                    // Handlers are matched by method and target; only the first match goes.
                    if (delegats[i].Method == handler.Method && ReferenceEquals(delegats[i].Target, handler.Target))
                    {
                        PropertyChanged -= (PropertyChangedEventHandler)delegats[i];
                        break;
                    }
                }
            }
        }
    }
}
