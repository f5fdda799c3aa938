/*
 * Builds one alarm configuration record per tag: the constructor copies an AlarmItem and attaches
 * the given fields, then addItemConfig folds in further items with the same tag. Merging joins
 * group and connection lists, keeps the largest Days, ORs NeverDeleteHistory and takes the latest
 * description and type.
 */
using AlarmsEditor;
using Kernel.Alarm;
using System;
using System.Linq;


namespace AlarmsEngine
{
    /// <summary>
    /// Класс одной записи конфигурации сигнализации.
    /// После запуска программы неизменяемый.
    /// </summary>
    public class AlarmConfigItem : AlarmItem
    {
        /// <summary>
        /// Конструктор копирования.
        /// </summary>
        public AlarmConfigItem(AlarmItem item, AlarmFields field)
        {
            if (item == null)
                throw new ArgumentException("item");
            // The tag is the merge key that addItemConfig compares, so an empty tag is rejected.
            if (string.IsNullOrEmpty(item.Tag))
                throw new ArgumentException("tag");
            Id = item.Id;
            DatabaseConnection = item.DatabaseConnection;
            Tag = item.Tag;
            TagDescription = item.TagDescription;
            Days = item.Days;
            Group = item.Group;
            Fields = field;
            NeverDeleteHistory = item.NeverDeleteHistory;
            AlarmType = item.AlarmType;
        }

        /// <summary>
        /// Добавление к текущей конфигурации еще одной.
        /// </summary>
        public void addItemConfig(AlarmItem item)
        {
            if (item == null)
                return;
            // Items for another tag are ignored silently.
            if (Tag != item.Tag)
                return;
            if (!string.IsNullOrEmpty(Group))
            {
                // Duplicate check is a substring test: "A, B" plus "C" gives "A, B, C", while "B"
                // leaves it unchanged.
                if (item.Group != null && !Group.Contains(item.Group))
                    Group = Group + ", " + item.Group;

            }
            else
                Group = item.Group;
            if (string.IsNullOrEmpty(DatabaseConnection))
                DatabaseConnection = item.DatabaseConnection;
            else if (item.DatabaseConnection != null && !DatabaseConnection.Contains(item.DatabaseConnection))
                DatabaseConnection = DatabaseConnection + ", " + item.DatabaseConnection;

            // Keeps the longest retention among merged items.
            if (item.Days > Days)
                Days = item.Days;
            // The last merged item's description and type overwrite earlier ones.
            TagDescription = item.TagDescription;
            NeverDeleteHistory = NeverDeleteHistory || item.NeverDeleteHistory;
            AlarmType = item.AlarmType;
        }
    }

}
