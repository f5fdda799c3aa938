/*
 * Maps each supported language, keyed by its own native name, to a culture name, and turns the
 * configured Language setting into a CultureInfo.
 */
using System.Linq;
using System.Globalization;

namespace ConfigSuite.Configuration.Environment
{
    public class LanguageSetting
    {
        public LanguageSetting()
        {
        }

        #region Variables
        /// <summary>
        /// Keys are the names that SupportedCultures lists; values are the culture names handed to
        /// the CultureInfo constructor.
        /// </summary>
        private static Dictionary<string, string> m_SupportedCultures;
        #endregion

        #region Constructor
        static LanguageSetting()
        {
            m_SupportedCultures = new Dictionary<string, string>();
            m_SupportedCultures["English"] = "en-US";
            m_SupportedCultures["Deutsch"] = "de-DE";
            m_SupportedCultures["Français"] = "fr-FR";
            m_SupportedCultures["Polski"] = "pl-PL";
            m_SupportedCultures["Português"] = "pt-BR";
            m_SupportedCultures["简体中文"] = "zh-Hans";
            m_SupportedCultures["Español"] = "es-ES";
            m_SupportedCultures["日本語"] = "ja-JP";
        }
        #endregion

        #region Properties
        public static string[] SupportedCultures
        {
            get { return m_SupportedCultures.Keys.ToArray(); }
        }

        /// <summary>
        /// Reads the setting on every call and returns a new CultureInfo, so changing the result
        /// does not affect other callers; an empty or unknown Language falls back to en-US.
        /// </summary>
        public static CultureInfo Culture
        {
            get
            {
                string lang = Config.GetConfigurationValue("Language");
                if (!string.IsNullOrEmpty(lang) && m_SupportedCultures.ContainsKey(lang))
                {
                    return new CultureInfo(m_SupportedCultures[lang]);
                }
                return new CultureInfo("en-US");
            }
        }
        #endregion
    }
}
