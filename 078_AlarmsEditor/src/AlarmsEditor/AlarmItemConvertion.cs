/*
 * Bundles an AlarmItem with an alarm type and database connection kept beside it. Setting
 * AlarmType or DatabaseConnection here does not change the same-named properties of the wrapped
 * item, so the two can differ until a caller copies them across.
 */
namespace AlarmsEditor
{
    public class AlarmItemConvertion
    {
        private AlarmItem alarmitem;
        private int alarmtype;
        private string databaseconnection;

        public AlarmItem AlarmItem
        {
            get
            {
                return this.alarmitem;
            }
            set
            {
                this.alarmitem = value;
            }
        }

        public int AlarmType
        {
            get
            {
                return this.alarmtype;
            }
            set
            {
                this.alarmtype = value;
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
    }
}
