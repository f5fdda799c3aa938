/*
 * Maps the "Language" configuration value to a culture name and builds a CultureInfo for it. The
 * list separator and decimal separator are copied from the current culture, so those symbols stay
 * as the machine sets them.
 */
using System.Configuration;
using System.Globalization;

namespace ConfigSuite.Internationalization
{
    /// <summary>
    /// Class to work internationalization with language culture.
    /// </summary>
    public class InternationalizationHelper
    {
        /// <summary>
        /// Get current culture from config file.
        /// </summary>
        /// <returns>Return current culture.</returns>
        public static CultureInfo GetCulture()
        {
            string culture = "";
            string current_culture = Configuration.Config.GetConfigurationValue("Language");

            // Only these exact strings match; any other value falls back to en-US.
            if (current_culture == "Français")
                culture = "fr-FR";
            else if (current_culture == "Português")
                culture = "pt-BR";
            else if (current_culture == "Deutsch")
                culture = "de-DE";
            else
                culture = "en-US";

            // If the current culture uses ".", French still formats 1.5 rather than 1,5.
            return new CultureInfo(culture) 
            { 
                TextInfo = 
                    { ListSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator } 
            ,
                NumberFormat =
                    { NumberDecimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator }
            };
        }
    }
}
