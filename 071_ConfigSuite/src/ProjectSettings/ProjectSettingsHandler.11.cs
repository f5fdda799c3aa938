/*
 * Exposes the fields of CurrentProjectSetting as static properties. Getters fall back to defaults
 * when no setting is loaded: an empty string, "1500", or new empty collections. Setters write into
 * the current setting and then call saveProjectSettings, so each assignment is persisted at once.
 */
using ConfigSuite.Common;
using ConfigSuite.Dialogs;
using ConfigSuite.ITd2d.ConfigSuite.ITd2dComponents;
using ConfigSuite.Notifications;
using ConfigSuite.RuntimeConfiguration;
using ConfigSuite.WinUI;
using ConfigSuite.WinUI.ConfigCheck;
using System.Security.Cryptography;

namespace ConfigSuite.ProjectSettings
{
    /// <summary>
    /// Acceso estático a los valores del diccionario de project settings mediante <see cref="CurrentProjectSetting"/>.
    /// </summary>
    public abstract partial class ProjectSettingsHandler
    {

        public static string EngineeringAccessPassword
        {
            get
            {
                if (CurrentProjectSetting == null)
                    return "";

                return CurrentProjectSetting.EngineeringAccessPassword;
            }
            set
            {
                // Only a changed value is written, so assigning the same password skips both
                // UpdateEPHC and the save.
                if (value != CurrentProjectSetting.EngineeringAccessPassword)
                {
                    CurrentProjectSetting.EngineeringAccessPassword = value;

                    UpdateEPHC();

                    saveProjectSettings();
                }
            }
        }

        public static string EngineeringNumberOfTags
        {
            get
            {
                // An empty stored value also yields the default, so a stored "" reads back as
                // "1500".
                if (CurrentProjectSetting == null || string.IsNullOrEmpty(CurrentProjectSetting.EngineeringNumberOfTags))
                    return "1500";

                return CurrentProjectSetting.EngineeringNumberOfTags;
            }
            set
            {
                // As with the password, an unchanged value triggers no save.
                if (value != CurrentProjectSetting.EngineeringNumberOfTags)
                {
                    CurrentProjectSetting.EngineeringNumberOfTags = value;

                    saveProjectSettings();
                }
            }
        }

        public static Dictionary<string, List<string>> DataBaseConnections
        {
            get
            {
                if (CurrentProjectSetting == null)
                    return new Dictionary<string, List<string>>();

                // A null stored dictionary yields a fresh empty one that is not assigned back, so
                // entries added to it are not kept.
                return CurrentProjectSetting.DataBaseConnections ?? new Dictionary<string, List<string>>();
            }
            set
            {
                // There is no equality check here, so every assignment saves, even when the same
                // instance is assigned.
                CurrentProjectSetting.DataBaseConnections = value;

                saveProjectSettings();
            }
        }

        public static List<EmailSetting> Emails
        {
            get
            {
                if (CurrentProjectSetting == null)
                    return new List<EmailSetting>();

                // A null stored list is returned as null here, unlike DataBaseConnections, which
                // substitutes an empty collection.
                return CurrentProjectSetting.Emails;
            }
            set
            {
                // Every assignment saves, with no comparison against the current list.
                CurrentProjectSetting.Emails = value;

                saveProjectSettings();
            }
        }

        public static List<WhatsAppSetting> WhatsApps
        {
            get
            {
                if (CurrentProjectSetting == null)
                    return new List<WhatsAppSetting>();

                return CurrentProjectSetting.WhatsApps;
            }
            set
            {
                CurrentProjectSetting.WhatsApps = value;

                saveProjectSettings();
            }
        }
    }
}
