/*
 * Keeps a list of alarm notification items that is saved and restored by data contract
 * serialization. Clone gives a deep copy, CheckAlias tests whether an alias is free, and Dispose
 * empties and drops the list. RemovingItemIndex is -1 after construction and after
 * deserialization.
 */
namespace TagsGroupEditor
{
    using System;
    using System.Runtime.Serialization;
    using WPFHelpers.Collections;

    [DataContract(Name = "AlarmNotification", Namespace = "TagsGroupEditor")]
    public class AlarmNotification : ICloneable, IDisposable
    {
        #region fields

        [DataMember(Name = "AlarmNotificationItems")]
        private RENRIVANObservableCollectionWpf<AlarmNotificationItem> m_alarmNotificationItems;

        public int RemovingItemIndex;

        #endregion

        #region constructors

        public AlarmNotification()
        {
            m_alarmNotificationItems = new RENRIVANObservableCollectionWpf<AlarmNotificationItem>();
            RemovingItemIndex = -1;
        }

        /// <summary>
        /// Data contract deserialization does not run the constructor, and RemovingItemIndex is not
        /// a data member, so this is what sets it to -1 instead of 0.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            RemovingItemIndex = -1;
        }

        #endregion

        #region properties

        public RENRIVANObservableCollectionWpf<AlarmNotificationItem> AlarmNotificationItems
        {
            get { return m_alarmNotificationItems; }
        }

        #endregion

        #region methods

        public object Clone()
        {
            AlarmNotification clone = new AlarmNotification();
            foreach (AlarmNotificationItem item in m_alarmNotificationItems)
            {
                // Each item is cloned, so editing the copy leaves the source items unchanged; the
                // clone's RemovingItemIndex starts at -1.
                clone.AlarmNotificationItems.Add(item.Clone() as AlarmNotificationItem);
            }
            return clone;
        }

        /// <summary>
        /// Returns true only when no item has the alias, ignoring case: "tank1" against an existing
        /// "TANK1" gives false. Items with a null alias are skipped, and null or empty input gives
        /// false.
        /// </summary>
        public bool CheckAlias(string newAlias)
        {
            if (string.IsNullOrEmpty(newAlias))
                return false;

            foreach (AlarmNotificationItem item in this.AlarmNotificationItems)
            {
                if(item.Alias != null)
                {
                    if (item.Alias.ToUpper() == newAlias.ToUpper())
                    {
                        return false;
                    }
                    else
                    {
                        continue;
                    }
                }
            }

            return true;
        }

        public void Dispose()
        {
            if (m_alarmNotificationItems != null)
            {
                // Clear empties the shared collection, so anyone who got it from
                // AlarmNotificationItems sees it empty; after this, the property returns null.
                m_alarmNotificationItems.Clear();
            }
            m_alarmNotificationItems = null;
        }

        #endregion
    }
}
