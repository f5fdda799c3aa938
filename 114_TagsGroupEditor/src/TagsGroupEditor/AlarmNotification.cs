/*
 * Keeps a serializable, observable list of notification items, along with an index that is reset
 * to -1 when the object is built or deserialized. Clone builds a fresh instance and fills it with
 * a copy of each item. CheckAlias tests a proposed alias against the aliases already in the list.
 * Dispose clears the list and drops it.
 */
using System;
using System.Runtime.Serialization;

namespace TagsGroupEditor
{
    [DataContract(Name = "AlarmNotification", Namespace = "TagsGroupEditor")]
    public class AlarmNotification : ICloneable, IDisposable
    {
        #region private fields

        /// <summary>
        /// Only the item list is serialized; RemovingItemIndex is not.
        /// </summary>
        [DataMember(Name = "AlarmNotificationItems")]
        private Kernel.Collections.PHIObservableCollection<AlarmNotificationItem> _alarmNotificationItems;

        #endregion private fields

        #region public properties

        public Kernel.Collections.PHIObservableCollection<AlarmNotificationItem> AlarmNotificationItems
        {
            get { return _alarmNotificationItems; }
        }

        #endregion public propertie

        #region public fields

        public int RemovingItemIndex;

        #endregion public fields

        #region Construct/Destruct

        public AlarmNotification() : base()
        {
            _alarmNotificationItems = new Kernel.Collections.PHIObservableCollection<AlarmNotificationItem>();
            // The data contract serializer skips constructors, and this field is not a data
            // member, so OnDeserializing sets it too.
            RemovingItemIndex = -1;
        }

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            RemovingItemIndex = -1;
        }

        #endregion Construct/Destruct

        #region public methods

        /// <summary>
        /// Each item is copied through its own Clone, so the clone's list is a separate one.
        /// RemovingItemIndex is not carried over and stays -1 in the clone.
        /// </summary>
        public object Clone()
        {
            AlarmNotification clone = new AlarmNotification();

            foreach (AlarmNotificationItem item in this.AlarmNotificationItems)
                clone.AlarmNotificationItems.Add(item.Clone() as AlarmNotificationItem);

            return clone;
        }

        /// <summary>
        /// Returns false for null or empty input, or when a match is found after upper-casing both
        /// sides. For example, "Pump1" against an existing "PUMP1" gives false. Items with a null
        /// alias are skipped.
        /// </summary>
        public bool CheckAlias(string newAlias)
        {
            if (string.IsNullOrEmpty(newAlias))
                return false;

            foreach (AlarmNotificationItem item in this.AlarmNotificationItems)
            {
                if (item.Alias == null)
                    continue;

                if (item.Alias.ToUpper() == newAlias.ToUpper())
                    return false;
            }
            return true;
        }

        #endregion public methods

        #region IDisposable Members

        /// <summary>
        /// After this, AlarmNotificationItems returns null, so Clone and CheckAlias must not be
        /// called. A second Dispose does nothing because of the null check.
        /// </summary>
        public void Dispose()
        {
            if (_alarmNotificationItems != null)
            {
                _alarmNotificationItems.Clear();
                _alarmNotificationItems = null;
            }
        }

        #endregion IDisposable Members
    }
}
