using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ConfigSuite.Configuration.Environment
{
    /// <summary>
    /// Defines the date time system setting properties
    /// </summary>
    public class DateTimeSetting
    {
        /// <summary>
        /// Defines the date format values to be used on the configuration suite (format using "/")
        /// </summary>
        public static Dictionary<string, string> m_SupportedDateFormatSep1;

        /// <summary>
        /// Defines the date format values to be used on the configuration suite (format using "-")
        /// </summary>
        public static Dictionary<string, string> m_SupportedDateFormatSep2;

        /// <summary>
        /// Stores the configuration suite preferred system time format
        /// </summary>
        public static Dictionary<string, string> m_SupportedTimeFormat;

        /// <summary>
        /// Stores the supported date sepetares symbols/format (e.g.: '/' or '-')
        /// </summary>
        public static List<string> m_SupportedDateSeparatorFormat;

        private static DateTimeSetting instance = null;

        /// <summary>
        /// Initializes the supported date, time and separator formats.
        /// </summary>
        static DateTimeSetting()
        {
            //Formatar "/"
            m_SupportedDateFormatSep1 = new Dictionary<string, string>();
            // Keys are the labels the user picks and are saved as "DateFormat". Both separator
            // dictionaries must hold the same six keys, because the saved label is looked up in
            // whichever one the separator selects.
            m_SupportedDateFormatSep1["YYYY MM DD"] = "yyyy/MM/dd";
            m_SupportedDateFormatSep1["DD MM YYYY"] = "dd/MM/yyyy";
            m_SupportedDateFormatSep1["MM DD YYYY"] = "MM/dd/yyyy";
            m_SupportedDateFormatSep1["YY MM DD"] = "yy/MM/dd";
            m_SupportedDateFormatSep1["DD MM YY"] = "dd/MM/yy";
            m_SupportedDateFormatSep1["MM DD YY"] = "MM/dd/yy";

            //Formatar "-"
            m_SupportedDateFormatSep2 = new Dictionary<string, string>();
            m_SupportedDateFormatSep2["YYYY MM DD"] = "yyyy-MM-dd";
            m_SupportedDateFormatSep2["DD MM YYYY"] = "dd-MM-yyyy";
            m_SupportedDateFormatSep2["MM DD YYYY"] = "MM-dd-yyyy";
            m_SupportedDateFormatSep2["YY MM DD"] = "yy-MM-dd";
            m_SupportedDateFormatSep2["DD MM YY"] = "dd-MM-yy";
            m_SupportedDateFormatSep2["MM DD YY"] = "MM-dd-yy";

            m_SupportedTimeFormat = new Dictionary<string, string>();
            // These keys must match the "12H" and "24H" literals compared in
            // CultureDateTimeChanges. "tt" adds the AM/PM designator of the culture being
            // configured.
            m_SupportedTimeFormat["12H"] = "hh:mm:ss tt";
            m_SupportedTimeFormat["24H"] = "HH:mm:ss";

            // The entries here are the only values CultureDateTimeChanges maps to the "/"
            // dictionary ("/") or treats as the "-" case.
            m_SupportedDateSeparatorFormat = new List<string>();
            m_SupportedDateSeparatorFormat.Add("/");
            m_SupportedDateSeparatorFormat.Add("-");
        }

        /// <summary>
        /// Represent all the envirionment supported date fomrat values
        /// </summary>
        public static List<string> SupportedDateFormatValues
        {
            get
            {
                // A new list is built on every get, so callers may change it freely. It holds the
                // six "/" patterns followed by the six "-" patterns, twelve in all.
                List<string> supportedFormats = new List<string>();

                // Extract & assign the valid format for a date from the dictionary (format using "/")
                List<string>? formatSep1 = m_SupportedDateFormatSep1?.Values.ToList();
                if (formatSep1 != null)
                    supportedFormats.AddRange(formatSep1);

                // Extract & assign the valid format for a date from the dictionary (format using "-")
                List<string>? formatSep2 = m_SupportedDateFormatSep2?.Values.ToList();
                if (formatSep2 != null)
                    supportedFormats.AddRange(formatSep2);

                // Return the supported date formats
                return supportedFormats;
            }
        }

        /// <summary>
        /// Represent all the envirionment supported date format
        /// This is only used for parsing, therefore, we just need to keep the keys
        /// </summary>
        public static string[] SupportedDateFormat
        {
            get
            {
                // This yields the display labels such as "DD MM YYYY", not the format patterns.
                List<string> supportedFormats = m_SupportedDateFormatSep1.Keys.ToList();
                supportedFormats.AddRange(m_SupportedDateFormatSep1.Keys);
                return supportedFormats.ToArray();
            }
        }

        /// <summary>
        /// Represent all the envirionment supported time format
        /// </summary>
        public static string[] SupportedTimeFormat => m_SupportedTimeFormat.Keys.ToArray();

        /// <summary>
        /// Represent all the environment supported date separators
        /// </summary>
        public static string[] SupportedDateSeparatorFormat => m_SupportedDateSeparatorFormat.ToArray();

        /// <summary>
        /// Configures the current date and time culture, according to user preference
        /// </summary>
        /// <param name="ci"></param>
        public static void CultureDateTimeChanges(CultureInfo ci)
        {
            // Date and time preferences
            string dateFormat = Config.GetConfigurationValue("DateFormat");
            // The separator is read before the date format is applied because it decides which
            // dictionary the saved label is looked up in. Any value other than "/", including
            // empty, selects the "-" patterns. A saved DateFormat that is not one of the six
            // labels throws KeyNotFoundException.
            string dateSeparator = Config.GetConfigurationValue("Separator");
            // Time format values other than "12H" or "24H" are ignored, and the culture keeps its
            // own LongTimePattern.
            string timeFormat = Config.GetConfigurationValue("TimeFormat");

            // Set time format
            if (!string.IsNullOrEmpty(timeFormat))
            {
                // If the time format is using 12 hr
                if (timeFormat == "12H")
                    ci.DateTimeFormat.LongTimePattern = DateTimeSetting.m_SupportedTimeFormat[timeFormat];
                // If the time format is using 24 hr
                else if (timeFormat == "24H")
                    ci.DateTimeFormat.LongTimePattern = DateTimeSetting.m_SupportedTimeFormat[timeFormat];
            }

            // Set date format
            if (!string.IsNullOrEmpty(dateFormat))
            {
                // Dates using "/" as separator
                if (dateSeparator == "/")
                    ci.DateTimeFormat.ShortDatePattern = DateTimeSetting.m_SupportedDateFormatSep1[dateFormat];
                // Dates using "-" as separator
                else
                    ci.DateTimeFormat.ShortDatePattern = DateTimeSetting.m_SupportedDateFormatSep2[dateFormat];
            }

            // Set date separator
            if (!string.IsNullOrEmpty(dateSeparator))
                ci.DateTimeFormat.DateSeparator = dateSeparator;

            //Empty
            ci.DateTimeFormat.ShortTimePattern = string.Empty;
            ci.DateTimeFormat.LongDatePattern = string.Empty;
        }

        // Déterminer si l'instance de DateTimeSetting est nulle
        // @return Retourner une valeur logique indiquant sil'instance de DateTimeSetting est nulle
        // @since 4.0.0.5
        internal static bool IsInstanceNull() => instance == null;

        // Déterminer la valeur de l'instance de DateTimeSetting
        // @return Retourner l'instance de DateTimeSetting
        // @since 4.0.0.5
        internal static DateTimeSetting GetInstance() => instance;
    }
}
