using System.Collections.Generic;
using System.Data;
using System.IO;
using Kernel.DataBaseHelper;

namespace AlarmsEditor
{
    /// <summary>
    /// The logging options of an alarm item (AlarmItem.GetOptions).
    /// </summary>
    public class AlarmItemOptions
    {
        /// <summary>
        /// True when the item's history is written to a database table.
        /// </summary>
        public bool DataBaseLogging { get; set; }
    }

    /// <summary>
    /// Alarm history tables of DatabaseManager, as the alarms document creates them when its history moves to a database.
    /// </summary>
    public static class AlarmItemDatabaseExtensions
    {
        /// <summary>
        /// Creates the history table of the item's document (alr_[folder_]document[_suffix], the name and columns the
        /// alarms engine writes to) when it does not exist yet. Returns true when the table exists afterwards.
        /// </summary>
        public static bool InsertDatabaseTable(this DatabaseManager db, AlarmItem item)
        {
            if (item == null || string.IsNullOrEmpty(item.Group) || string.IsNullOrEmpty(item.DatabaseConnection))
                return false;

            string group = item.Group.Replace("/", Path.DirectorySeparatorChar.ToString());
            string tableName = "alr_";
            if (group.Contains(Path.DirectorySeparatorChar))
                tableName += group.Substring(0, group.LastIndexOf(Path.DirectorySeparatorChar)).Replace("\\", "_") + "_";
            tableName += group.Substring(group.LastIndexOf(Path.DirectorySeparatorChar) + 1) + "_" + DatabaseManager.GetSuffixDatabaseConnection(item.DatabaseConnection);

            if (db.CheckTableExists(tableName))
                return true;

            return db.CreateTable(tableName, new List<DataBaseItems>()
            {
                new DataBaseItems("tagName", "", "VARCHAR", DbType.String, false, false),
                new DataBaseItems("alarmState", "", "INTEGER", DbType.Int32, false, false),
                new DataBaseItems("lastAlarmState", "", "INTEGER", DbType.Int32, false, false),
                new DataBaseItems("type", "", "VARCHAR", DbType.String, false, false),
                new DataBaseItems("priorityInt", "", "INTEGER", DbType.Int32, false, false),
                new DataBaseItems("messageString", "", "VARCHAR", DbType.String, false, false),
                new DataBaseItems("groupString", "", "VARCHAR", DbType.String, false, false),
                new DataBaseItems("ts", "", "DECIMAL", DbType.Decimal, false, false),
                new DataBaseItems("ackTimeDate", "", "DECIMAL", DbType.Decimal, false, false),
                new DataBaseItems("returnTimeDate", "", "DECIMAL", DbType.Decimal, false, false),
                new DataBaseItems("tagDescription", "", "VARCHAR", DbType.String, false, false),
                new DataBaseItems("tagValue", "", "VARCHAR", DbType.String, false, false),
                new DataBaseItems("commentary", "", "VARCHAR", DbType.String, false, false)
            });
        }
    }
}
