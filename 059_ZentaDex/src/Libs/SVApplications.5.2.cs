/*
 * Removes a WhatsApp notification setting, chosen by alias, from the project settings list, saves
 * the settings and reports the outcome as an integer code, logging an error for each failure. The
 * enclosing class also declares two parameterless delegate types that return a bool.
 */
namespace ZentaDex.Libs
{
    using ConfigSuite.ProjectSettings;
    using Kernel;
    using Kernel.Helpers;
    using LanguageEditor;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Mail;
    using System.Runtime.CompilerServices;
    using Twilio;
    using Twilio.Rest.Api.V2010.Account;
    using static ConfigSuite.ProjectSettings.ProjectSettingsHandler;

    public abstract partial class SVApplications
    {
        public partial class LocalHelper
        {
            /// <summary>
            /// Returns 0 when a setting was removed, 1 when the alias is null or empty, and 2 when
            /// no setting matches.
            /// </summary>
            public static int DeleteWhatsApp(string alias)
            {
                if (!string.IsNullOrEmpty(alias))
                {
                    // Aliases are compared ignoring case, and only the first match is taken, so
                    // one call removes at most one setting even if several share an alias.
                    ConfigSuite.Notifications.WhatsAppSetting emailSetting = ProjectSettingsHandler.WhatsApps
                        .FirstOrDefault(whatsApp => string.Equals(whatsApp.Alias, alias, StringComparison.OrdinalIgnoreCase));

                    if (emailSetting != null)
                    {
                        ProjectSettingsHandler.WhatsApps.Remove(emailSetting);
                        // The save runs only after a removal, so a failed lookup never saves.
                        ProjectSettingsHandler.saveProjectSettings();
                        return 0;
                    }

                    string message = $"WhatsApp with alias '{alias}' doesn't exist";
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Messages.RuntimeSource.ZentaDex, message);
                    return 2;
                }
                else
                {
                    string message = "WhatsApp alias can't be empty";
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Messages.RuntimeSource.ZentaDex, message);
                }
                // Only the empty-alias branch reaches this line, because the other branches return
                // earlier.
                return 1;
            }
        }

        /// <summary>
        /// Event triggered when a user disconnects from the viewer.
        /// </summary>
        public delegate bool DisconnectViewerHandler();

        /// <summary>
        /// Event triggered when a user stops the viewer.
        /// </summary>
        public delegate bool StopViewerHandler();
    }
}
