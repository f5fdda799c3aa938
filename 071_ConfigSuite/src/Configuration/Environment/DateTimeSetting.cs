/*
 * Holds fixed date and time format tables as public static data and applies the configured choice
 * to a culture. The static constructor fills a slash table and a dash table keyed by the same six
 * field orders, plus a 12H/24H time table. The properties read those tables.
 * CultureDateTimeChanges reads the DateFormat, Separator and TimeFormat settings from Config and
 * writes the matching patterns into the given CultureInfo.
 */
namespace ConfigSuite.Configuration.Environment
{
    public class DateTimeSetting
    {
        public DateTimeSetting()
        {
        }

        #region Variables
        /// <summary>
        /// Maps a field-order key such as "DD MM YY" to a .NET pattern that uses "/". The fields
        /// are public and writable, so any code can replace or change these tables.
        /// </summary>
        public static Dictionary<string, string> m_SupportedDateFormatSep1;
        public static Dictionary<string, string> m_SupportedDateFormatSep2;
        public static Dictionary<string, string> m_SupportedTimeFormat;
        public static List<string> m_SupportedDateSeparatorFormat;
        #endregion

        #region Constructor
        /// <summary>
        /// Runs once before the type is first used, so the tables are filled before any property or
        /// CultureDateTimeChanges reads them; in the time table "tt" is the AM/PM designator.
        /// </summary>
        static DateTimeSetting()
        {
            m_SupportedDateFormatSep1 = new Dictionary<string, string>();
            m_SupportedDateFormatSep1["DD MM YY"] = "dd/MM/yy";
            m_SupportedDateFormatSep1["DD MM YYYY"] = "dd/MM/yyyy";
            m_SupportedDateFormatSep1["MM DD YY"] = "MM/dd/yy";
            m_SupportedDateFormatSep1["MM DD YYYY"] = "MM/dd/yyyy";
            m_SupportedDateFormatSep1["YY MM DD"] = "yy/MM/dd";
            m_SupportedDateFormatSep1["YYYY MM DD"] = "yyyy/MM/dd";
            m_SupportedDateFormatSep2 = new Dictionary<string, string>();
            m_SupportedDateFormatSep2["DD MM YY"] = "dd-MM-yy";
            m_SupportedDateFormatSep2["DD MM YYYY"] = "dd-MM-yyyy";
            m_SupportedDateFormatSep2["YY MM DD"] = "yy-MM-dd";
            m_SupportedDateFormatSep2["MM DD YYYY"] = "MM-dd-yyyy";
            m_SupportedDateFormatSep2["MM DD YY"] = "MM-dd-yy";
            m_SupportedDateFormatSep2["YYYY MM DD"] = "yyyy-MM-dd";

            m_SupportedDateSeparatorFormat = new List<string>();
            m_SupportedDateSeparatorFormat.Add("/");
            m_SupportedDateSeparatorFormat.Add("-");

            m_SupportedTimeFormat = new Dictionary<string, string>();
            m_SupportedTimeFormat["24H"] = "HH:mm:ss";
            m_SupportedTimeFormat["12H"] = "hh:mm:ss tt";
        }
        #endregion

        #region Properties
        /// <summary>
        /// Builds a new list on each read, with slash patterns first and then dash patterns, giving
        /// twelve entries as filled; a table set to null is skipped rather than throwing.
        /// </summary>
        public static List<string> SupportedDateFormatValues
        {
            get
            {
                List<string> formatArray = new List<string>();

                List<string>? values1 = m_SupportedDateFormatSep1?.Values?.ToList();
                if (values1 != null) formatArray.AddRange(values1);

                List<string>? values2 = m_SupportedDateFormatSep2?.Values?.ToList();
                if (values2 != null) formatArray.AddRange(values2);

                return formatArray;
            }
        }


        public static string[] SupportedDateFormat
        {
            get
            {
                List<string> formatList = m_SupportedDateFormatSep1.Keys.ToList();
                formatList.AddRange(m_SupportedDateFormatSep1.Keys);
                return formatList.ToArray();
            }
        }

        public static string[] SupportedTimeFormat
        {
            get { return m_SupportedTimeFormat.Keys.ToArray(); }
        }

        public static string[] SupportedDateSeparatorFormat
        {
            get { return m_SupportedDateSeparatorFormat.ToArray(); }
        }
        #endregion

        #region Utilities
        /// <summary>
        /// The culture must be writable, because setting DateTimeFormat members on a read-only
        /// culture throws. A DateFormat key missing from the chosen table throws
        /// KeyNotFoundException. A TimeFormat other than 12H or 24H leaves LongTimePattern
        /// unchanged.
        /// </summary>
        public static void CultureDateTimeChanges(System.Globalization.CultureInfo ci)
        {
            var dateFormatSetting = Config.GetConfigurationValue("DateFormat");
            var dateSeparatorSetting = Config.GetConfigurationValue("Separator");
            var timeFormatSetting = Config.GetConfigurationValue("TimeFormat");

            if (!string.IsNullOrEmpty(dateFormatSetting))
            {
                // Any separator other than "/", empty included, picks the dash table: DateFormat
                // "MM DD YYYY" with Separator "-" yields "MM-dd-yyyy".
                if (dateSeparatorSetting == "/")
                    ci.DateTimeFormat.ShortDatePattern = m_SupportedDateFormatSep1[dateFormatSetting];
                else
                    ci.DateTimeFormat.ShortDatePattern = m_SupportedDateFormatSep2[dateFormatSetting];
            }

            if (!string.IsNullOrEmpty(dateSeparatorSetting))
                ci.DateTimeFormat.DateSeparator = dateSeparatorSetting;

            ci.DateTimeFormat.LongDatePattern = string.Empty;
            if (timeFormatSetting == "12H")
                ci.DateTimeFormat.LongTimePattern = m_SupportedTimeFormat[timeFormatSetting];
            else if (timeFormatSetting == "24H")
                ci.DateTimeFormat.LongTimePattern = m_SupportedTimeFormat[timeFormatSetting];
            ci.DateTimeFormat.ShortTimePattern = string.Empty;
        }
        #endregion
    }
}
