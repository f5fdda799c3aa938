/*
 * Holds the settings of one alarm entry: the tag and its description, history retention in days, a
 * never-delete flag, the alarm fields and an identifier, plus a group, an alarm type and a
 * database connection. Only the first six are data members, so DataContract serialization stores
 * those alone. Group, alarm type and connection come back as defaults after a round trip.
 * GetOptions derives database logging from type and connection, Clone copies every property into a
 * new item, and Dispose clears the strings and the id.
 */
using System;
using System.Runtime.Serialization;

using Kernel;
using Kernel.Tag;
using Kernel.Alarm;
using Kernel.Messages;

namespace AlarmsEditor
{
    /// <summary>
    /// The stored element names come from these Name strings, not from the private field names, so
    /// fields can be renamed freely but changing a Name breaks reading older data.
    /// </summary>
    [DataContract(Name = "AlarmItem", Namespace = "AlarmsEditor")]
    public class AlarmItem : IReferencedObject, ICloneable, IDisposable
    {
        [DataMember(Name = "NeverDeleteHistory")]
        private bool neverdeletehistory;
        [DataMember(Name = "Days")]
        private int days;
        [DataMember(Name = "Tag")]
        private string tag;
        [DataMember(Name = "TagDescription")]
        private string tagdescription;
        [DataMember(Name = "Fields")]
        private AlarmFields fields;
        [DataMember(Name = "Id")]
        private Guid id;
        /// <summary>
        /// These four fields have no DataMember, so after deserialization they hold null, 0 and
        /// false.
        /// </summary>
        private string group;
        private int alarmtype;
        private string databaseconnection;
        private bool disposed;


        /// <summary>
        /// DataContractSerializer does not run this constructor, so a deserialized item takes Days
        /// and Id only from the stored data.
        /// </summary>
        public AlarmItem()
        {
            this.days = 1;
            this.id = Guid.NewGuid();
        }

        public bool NeverDeleteHistory
        {
            get
            {
                return this.neverdeletehistory;
            }
            set
            {
                this.neverdeletehistory = value;
            }
        }

        public int Days
        {
            get
            {
                return days;
            }
            set
            {
                this.days = value;
            }
        }

        public string Tag
        {
            get
            {
                return this.tag;
            }
            set
            {
                this.tag = value;
            }
        }

        public string TagDescription
        {
            get
            {
                return this.tagdescription;
            }
            set
            {
                this.tagdescription = value;
            }
        }

        public AlarmFields Fields
        {
            get
            {
                return this.fields;
            }
            set
            {
                this.fields = value;
            }
        }

        public Guid Id
        {
            set
            {
                this.id = value;
            }
            get
            {
                return this.id;
            }
        }

        public string Group
        {
            get
            {
                return this.group;
            }
            set
            {
                this.group = value;
            }
        }

        public int AlarmType
        {
            set
            {
                this.alarmtype = value;
            }
            get
            {
                return this.alarmtype;
            }
        }

        public string DatabaseConnection
        {
            get
            {
                return this.databaseconnection;
            }
            set
            {
                this.databaseconnection = value;
            }
        }

        public Exception DeactivateAlarmItem()
        {
            return null;
        }

        public Exception ActivateAlarmItem()
        {
            return null;
        }

        /// <summary>
        /// The logging options of the item: DataBaseLogging when its history goes to a database table
        /// (alarm type 1 with a connection).
        /// </summary>
        public AlarmItemOptions GetOptions()
        {
            // Example: AlarmType 1 with a non-empty connection gives true; type 1 with a null or
            // empty connection, or type 2 with any connection, gives false.
            return new AlarmItemOptions { DataBaseLogging = AlarmType == 1 && !string.IsNullOrEmpty(DatabaseConnection) };
        }

        public EditorReference GetEditorReference()
        {
            return new AlarmEditorReference(this.Id);
        }

        public EditorReference GetEditorReference(string docName)
        {
            // This overload builds the reference from the document name alone and ignores the
            // item's own Id.
            return new AlarmEditorReference(docName);
        }

        public object Clone()
        {
            // The copy is shallow: both items share the same AlarmFields object, so editing one's
            // fields changes the other's.
            AlarmItem si = new AlarmItem();
            si.Days = Days;
            si.Fields = Fields;
            si.Tag = Tag;
            si.TagDescription = TagDescription;
            si.NeverDeleteHistory = NeverDeleteHistory;
            // Copying Id replaces the fresh Guid from the constructor, so clone and original carry
            // the same identity.
            si.Id = Id;
            si.Group = Group;
            si.AlarmType = AlarmType;
            si.DatabaseConnection = DatabaseConnection;
            return si;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag makes a second Dispose call do nothing.
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Id is reset only on the Dispose() path, while the strings are cleared in
                    // both cases; Days, the flag and Fields keep their values.
                    this.id = System.Guid.Empty;
                }

                this.tag = null;
                this.tagdescription = null;
                this.group = null;
                this.databaseconnection = null;
                this.disposed = true;
            }
        }
    }
}
