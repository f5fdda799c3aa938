/*
 * Builds one alarm configuration per tag. The constructor copies an AlarmItem, and addItemConfig
 * then folds in further items for the same tag, widening some settings and overwriting others. A
 * static field is read through two internal accessors.
 */
using System;
using System.Linq;
using Kernel;
using Kernel.Alarm;
using AlarmsEditor;

namespace AlarmsEngine
{
    /// <summary>
    /// Aarm config item structure.
    /// </summary>
    public class AlarmConfigItem : AlarmItem
    {
        /// <summary> Singleton </summary>
        private static AlarmConfigItem instance;

        public void addItemConfig(AlarmItem item)
        {
            if (item != null)
            {
                // Items for another tag are ignored, so a merge only combines entries that share
                // this tag.
                if (item.Tag != Tag)
                    return;
                // Retention keeps the larger value: merging Days 7 and then 30 leaves 30, and a
                // later 10 does not lower it.
                if (item.Days > Days)
                    Days = item.Days;
                TagDescription = item.TagDescription;
                // Once any merged item sets this flag, it stays set.
                NeverDeleteHistory = NeverDeleteHistory || item.NeverDeleteHistory;
                if (!string.IsNullOrEmpty(Group))
                {
                    // Contains is a substring test on the joined list, so "Pumps" is not appended
                    // when "Pumps2" is already present.
                    if (item.Group != null && Group.Contains(item.Group) == false)
                        Group = Group + ", " + item.Group;
                }
                else
                {
                    Group = item.Group;
                }
                // Unlike Days, Group and DatabaseConnection, these values take whatever the most
                // recently merged item holds.
                AlarmType = item.AlarmType;
                if (!string.IsNullOrEmpty(DatabaseConnection))
                {
                    if (item.DatabaseConnection != null && DatabaseConnection.Contains(item.DatabaseConnection) == false)
                        DatabaseConnection = DatabaseConnection + ", " + item.DatabaseConnection;
                }
                else
                {
                    DatabaseConnection = item.DatabaseConnection;
                }
                FormattedTs = item.FormattedTs;
            }
        }


        public AlarmConfigItem(AlarmItem item, AlarmFields field)
        {
            if (item == null)
                throw new ArgumentException("item");
            // A tag is required because addItemConfig matches later items against it.
            if (string.IsNullOrEmpty(item.Tag))
                throw new ArgumentException("tag");
            Group = item.Group;
            AlarmType = item.AlarmType;
            Days = item.Days;
            Tag = item.Tag;
            Id = item.Id;
            DatabaseConnection = item.DatabaseConnection;
            TagDescription = item.TagDescription;
            FormattedTs = item.FormattedTs;
            NeverDeleteHistory = item.NeverDeleteHistory;
            Fields = field;
        }

        /// <summary>
        /// Reports whether the static instance field is currently null.
        /// </summary>
        internal static bool HasNoSharedInstance()
        {
            return instance == null;
        }

        internal static AlarmConfigItem GetSharedInstance()
        {
            return instance;
        }
    }
}
