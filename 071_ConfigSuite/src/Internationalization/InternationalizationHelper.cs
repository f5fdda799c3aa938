/*
 * Maps the configured "Language" display name to a culture name and builds a CultureInfo for it.
 * The result formats text by the chosen language but keeps the machine's own separators.
 */
using System.Globalization;
using System.Resources;

namespace ConfigSuite.Internationalization
{
    public class InternationalizationHelper
    {
        public static CultureInfo GetCulture()
        {
            string culture;
            // The value is compared exactly against each native-language name, so a different
            // spelling or casing finds no match.
            string language = Configuration.Config.GetConfigurationValue("Language");
            switch (language)
            {
                case "Português":
                    culture = "pt-BR";
                    break;
                case "简体中文":
                    culture = "zh-Hans";
                    break;
                case "Polski":
                    culture = "pl-PL";
                    break;
                case "Español":
                    culture = "es-ES";
                    break;
                case "日本語":
                    culture = "ja-JP";
                    break;
                case "Français":
                    culture = "fr-FR";
                    break;
                case "Deutsch":
                    culture = "de-DE";
                    break;
                // Any unlisted value falls back to en-US, and so does null, because a switch on a
                // null string reaches default.
                default:
                    culture = "en-US";
                    break;
            }
            // Each call builds a new writable culture that keeps the machine's list, decimal and group
            // separators. With "Deutsch" on an en-US machine, 1.5 still uses "." rather than ",".
            return new CultureInfo(culture)
            {
                TextInfo = { ListSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator },
                NumberFormat =
                {
                    NumberDecimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator,
                    NumberGroupSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator
                }
            };
        }
    }
}
