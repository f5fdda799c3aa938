using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ConfigSuite.Configuration.Environment
{
    /// <summary>
    /// Defines the supported culture names & code.
    /// </summary>
    public class LanguageSetting
    {
        /// <summary>
        /// Keys are language names as shown to the user and saved as "Language". Values are the
        /// culture names passed to CultureInfo.
        /// </summary>
        private static Dictionary<string, string> m_SupportedCultures;

        internal static LanguageSetting instance = null;

        /// <summary>
        /// Initializes the supported cultures.
        /// </summary>
        static LanguageSetting()
        {
            m_SupportedCultures = new Dictionary<string, string>();
            m_SupportedCultures["Deutsch"] = "de-DE";
            m_SupportedCultures["English"] = "en-US";
            m_SupportedCultures["Français"] = "fr-FR";
            m_SupportedCultures["Português"] = "pt-BR";
        }

        /// <summary>
        /// Represent all the envirionment suported culture names.
        /// </summary>
        public static string[] SupportedCultures => m_SupportedCultures.Keys.ToArray();

        /// <summary>
        /// The default culture informations.
        /// </summary>
        public static CultureInfo Culture
        {
            // Each get rereads the configuration and builds a new CultureInfo. Changes made to the
            // returned object, such as by CultureDateTimeChanges, affect only that caller's copy.
            get
            {
                CultureInfo ci = null;

                // Culture reading from configuration file
                string culture = Config.GetConfigurationValue("Language");
                // A missing, empty or unrecognised language name falls back to "en-US" rather than
                // throwing.
                if (!string.IsNullOrEmpty(culture))
                {
                    // Load supported culture language
                    if (m_SupportedCultures.ContainsKey(culture))
                        ci = new CultureInfo(m_SupportedCultures[culture]);
                    else
                        ci = new CultureInfo("en-US");
                }
                else
                    ci = new CultureInfo("en-US");

                return ci;
            }
        }

        // Déterminer si l'instance de LanguageSetting est nulle
        // @return Retourner une valeur logique indiquant sil'instance de LanguageSetting est nulle
        // @since 4.0.0.5
        internal static bool IsInstanceNull() => instance == null;

        // Déterminer la valeur de l'instance de LanguageSetting
        // @return Retourner l'instance de LanguageSetting
        // @since 4.0.0.5
        internal static LanguageSetting GetInstance() => instance;
    }
}
