/*
 * Holds the alarm definition the editor stores, plus a plain holder that pairs an item with an
 * alarm type and connection string. AlarmItem keeps its state in private fields, and only those
 * marked as data members are written by a DataContract serializer. Group, alarm type and database
 * connection live only in memory. Each new item starts with one day to live and a fresh non-empty
 * Id. Clone copies every property, Id included, and Dispose clears the string fields and Id once.
 */
using Editors;
using System;
using System.Runtime.Serialization;
using WPFHelpers;
using ConfigSuite;
using Kernel;
using Kernel.Messages;
using System.Reflection.Emit;
using System.IO.Pipes;
using Kernel.Tag;
using Memento;
using Kernel.Alarm;


namespace AlarmsEditor
{
    /// <summary>
    /// The contract name and namespace here, and the member names below, fix the serialized form,
    /// so the C# fields can be renamed without changing stored data as long as these names stay.
    /// </summary>
    [DataContract(Name = "AlarmItem", Namespace = "AlarmsEditor")]
    public class AlarmItem : IReferencedObject, ICloneable, IDisposable
    {
        [DataMember(Name = "NeverDeleteHistory")]
        private bool _neverDeleteHistory;

        [DataMember(Name = "Days")]
        private int _days;

        [DataMember(Name = "Tag")]
        private string _tag;

        [DataMember(Name = "TagDescription")]
        private string _tagDescription;

        [DataMember(Name = "Fields")]
        private AlarmFields _fields;

        [DataMember(Name = "Id")]
        private System.Guid _id;
        
        /// <summary>
        /// None of these fields has a DataMember attribute, so after a DataContract round trip
        /// Group and DatabaseConnection are null and AlarmType is zero.
        /// </summary>
        private string _group;
        private int _alarmType;
        private string _databaseConnection;
        private bool isDisposed;
        /// <summary>
        /// DataContractSerializer does not run this constructor when it deserializes, so the
        /// one-day default and the new Id apply only to items created in code.
        /// </summary>
        public AlarmItem()
        {
            Days = 1;
            // The loop repeats until NewGuid gives something other than Guid.Empty, so a new item
            // never starts with the empty Id that Dispose writes back.
            do
            {
                Id = System.Guid.NewGuid();
            }
            while (Id == System.Guid.Empty);
        }

        public bool NeverDeleteHistory
        {
            get
            {
                return _neverDeleteHistory;
            }
            set
            {
                _neverDeleteHistory = value;
            }
        }

        /// <summary>
        /// Number of days to live
        /// </summary>
        public int Days
        {
            get
            {
                return _days;
            }
            set
            {
                if (_days != value)
                {
                    _days = value;
                }
            }
        }

        public string Tag
        {
            get
            {
                return _tag;
            }
            set
            {
                if (_tag != value)
                {
                    _tag = value;
                }
            }
        }

        public string TagDescription
        {
            get
            {
                return _tagDescription;
            }
            set
            {
                if (_tagDescription != value)
                {
                    _tagDescription = value;
                }
            }
        }
        public System.Guid Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string Group
        {
            get
            { return _group; }
            set { _group = value; }
        }

        /// <summary>
        /// Alarm fields information
        /// </summary>
        public AlarmFields Fields
        {
            get
            {
                return _fields;
            }
            set
            {
                if (this._fields != value)
                {
                    _fields = value;
                }
            }
        }

        public int AlarmType
        {
            get
            {
                return _alarmType;
            }
            set
            {
                if (_alarmType != value)
                {
                    _alarmType = value;
                }
            }
        }

        public string DatabaseConnection
        {
            get
            {
                return _databaseConnection;
            }
            set
            {
                if (_databaseConnection != value)
                {
                    _databaseConnection = value;
                }
            }
        }

        #region Members
        public Exception DeactivateAlarmItem()
        {
            return null;
        }

        public Exception ActivateAlarmItem()
        {
            return null;
        }

        #endregion
        /// <summary>
        /// This overload builds the reference from the item's Id, while the overload below builds
        /// it from a document name instead.
        /// </summary>
        public EditorReference GetEditorReference()
        {
            return new AlarmEditorReference(Id);
        }

        public EditorReference GetEditorReference(string docName)
        {
            return new AlarmEditorReference(docName);
        }

        public object Clone()
        {
            // The constructor gives the clone its own random Id, but the copy of Id below
            // overwrites it, so clone and original end up sharing one Id.
            AlarmItem clone = new AlarmItem();

            clone.Days = Days;
            clone.Fields = Fields;
            clone.Tag = Tag;
            clone.TagDescription = TagDescription;
            clone.NeverDeleteHistory = NeverDeleteHistory;
            clone.Id = Id;
            clone.Group = Group;
            clone.AlarmType = AlarmType;
            clone.DatabaseConnection = DatabaseConnection;
            return clone;
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
            Dispose(true);
        }
        protected virtual void Dispose(bool disposing)
        {

            // The flag makes any later Dispose call return at once, and when disposing is false
            // only the flag is set and no field is cleared.
            if (isDisposed) return;
            isDisposed = true;
            if (disposing)
            {
                _tag = null;
                _tagDescription = null;
                _id = System.Guid.Empty;
                _group = null;
                _databaseConnection = null;
            }
        }
    }

}

namespace AlarmsEditor
{
    /// <summary>
    /// Carries an AlarmItem alongside a separate alarm type and database connection string, with no
    /// logic. These two values are kept apart from the item's own AlarmType and DatabaseConnection
    /// properties and are not synced with them.
    /// </summary>
    public class AlarmItemConvertion
    {
        private AlarmItem _alarmItem;
        private int _alarmType;
        private string _databaseConnection;

        public AlarmItem AlarmItem
        {
            get { return _alarmItem; }
            set { _alarmItem = value; }
        }

        public int AlarmType
        {
            get { return _alarmType; }
            set { _alarmType = value; }
        }

        public string DatabaseConnection
        {
            get { return _databaseConnection; }
            set { _databaseConnection = value; }
        }
    }
}
