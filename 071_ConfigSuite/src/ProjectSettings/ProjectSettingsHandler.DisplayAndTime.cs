/*
 * Static accessors over CurrentProjectSetting for the time and date display formats, the startup
 * screen, the initial user, the trend point multipliers, the login, the tray icon and full-screen
 * flags, and the log level. Getters return a fixed default when CurrentProjectSetting is null.
 * Setters write only when the new value differs, and most then call saveProjectSettings, so
 * assigning the current value again never triggers a save. Every setter except LogLevel
 * dereferences CurrentProjectSetting directly, so a settings object must be loaded before any
 * assignment.
 */
using ConfigSuite.Security;
using System;
using System.Configuration;

using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Configuration.Json;
using System.Reflection;
using ConfigSuite.ProjectSettings.LogLevel;

namespace ConfigSuite.ProjectSettings
{
	public abstract partial class ProjectSettingsHandler
	{
		#region DateTime

    public static bool ShowLocalTime {
        get
        {
            // With no settings loaded, local time display defaults to on.
            return CurrentProjectSetting?.ShowLocalTime ?? true;
        }
        set
        {
            if (CurrentProjectSetting.ShowLocalTime != value)
            {
                CurrentProjectSetting.ShowLocalTime = value;
                saveProjectSettings();
            }
        }
    }

		public static TimeZoneInfo LocalTimeZone
		{
            get
            {
                return CurrentProjectSetting?.LocalTimeZone ?? null ;
            }
            set
            {
                if (CurrentProjectSetting.LocalTimeZone != value) {
                    CurrentProjectSetting.LocalTimeZone = value;
                    saveProjectSettings();
                }
            }
        }

    /// <summary>
    /// Inserts milliseconds right after the last 's'. For "HH:mm:ss" the last 's' is at 7, so the
    /// result is "HH:mm:ss.fff". If the format has no 's', LastIndexOf gives -1 and ".fff" lands at
    /// index 0. With no settings loaded, the class's TimeFormat member is used instead.
    /// </summary>
    public static string TimeFormatWithMillisecond => CurrentProjectSetting != null
        ? CurrentProjectSetting.TimeFormat.Insert(CurrentProjectSetting.TimeFormat.LastIndexOf('s') + 1, ".fff")
        : TimeFormat.Insert(TimeFormat.LastIndexOf('s') + 1, ".fff");

    /// <summary>
    /// With no settings loaded, the time part falls back to "hh:mm:ss", the 12-hour form.
    /// </summary>
    public static string DateTimeFormatWithSeparator => DateFormatWithSeparator + " " + (CurrentProjectSetting != null ? CurrentProjectSetting.TimeFormat : "hh:mm:ss");

    public static string DateTimeHistoricsFormatWithSeparator
    {
        get{
            string hoursFormatRemplace = CurrentProjectSetting != null ? CurrentProjectSetting.TimeFormat : "hh:mm:ss";
            int index;

            // Uses the first "ss" rather than the last 's' as in TimeFormatWithMillisecond. For
            // "hh:mm:ss" the index is 6, so ".fff" goes in at 8. If "ss" is missing, or sits at
            // position 0, the format is left without milliseconds.
            if ((index = hoursFormatRemplace.IndexOf("ss")) > 0)
                hoursFormatRemplace = hoursFormatRemplace.Insert(index + 2, ".fff");

            return DateFormatWithSeparator + " " + hoursFormatRemplace;
        }
    }

		#endregion

		#region Assembly

		#endregion

		#region Configuration

		#region AppConfigRessource

		#region RunScreen

		#region StartupScreen

		public static string StartupScreen {
            get
            {
                return CurrentProjectSetting != null ? CurrentProjectSetting.StartupScreen : "";
            }
            set
            {
                // Null is ignored, so the stored screen can never become null through this setter.
                if (value != null && value != CurrentProjectSetting.StartupScreen)
                {
                    CurrentProjectSetting.StartupScreen = value;
                    saveProjectSettings();
                }
			}
		}

		#endregion

			#region InitialUser

		public static string InitialUser {
			get
			{
				// The value is stored under UserReferingLogin, and "Guest" is returned when no
				// settings are loaded.
				return CurrentProjectSetting != null ? CurrentProjectSetting.UserReferingLogin : "Guest";
			}
			set
			{
				if (value != null && value != CurrentProjectSetting.UserReferingLogin)
				{
					CurrentProjectSetting.UserReferingLogin = value;
                    saveProjectSettings();
                }
			}
		}

			#endregion

			#region TrendPointsMultipliers

		public static string TrendPointsMultipliers
		{
			get
			{
				return CurrentProjectSetting != null ? CurrentProjectSetting.TrendPointsMultipliers : "1";
			}
			set
            {
                // The null check comes after the comparison, so a null value returns without a
                // save and is never stored.
                if (value != CurrentProjectSetting.TrendPointsMultipliers)
                {
                    if (value == null)
                        return;
                    CurrentProjectSetting.TrendPointsMultipliers = value;
                    saveProjectSettings();
                }
            }
		}

        public static double TrendPointsMultipliersDouble
        {
            get
            {
                // Matches the stored text exactly instead of parsing it, so the result does not
                // depend on the current culture and both '.' and ',' decimal separators are
                // accepted. For example "0,25" gives 0.25. Any string not listed, such as "4" or "
                // 2", falls back to 1.
                var TrendPointsMultipliers = CurrentProjectSetting?.TrendPointsMultipliers ?? "1";
                switch (TrendPointsMultipliers)
                {
                    case "0.1":
                    case "0,1":
                        return 0.1;
                    case "0.25":
                    case "0,25":
                        return 0.25;
                    case "0.5":
                    case "0,5":
                        return 0.5;
                    case "0.7":
                    case "0,7":
                        return 0.7;
                    case "2":
                        return 2;
                    case "3":
                        return 3;
                    case "5":
                        return 5;
                    case "10":
                        return 10;
                    default:
                        return 1;
                }
            }

        }

        #endregion

        #endregion

        #region AppSettingsRessource

        #region UserAuthentification

        #region UserLogin

        public static string UserLogin
		{
			get
			{
				return CurrentProjectSetting != null ? CurrentProjectSetting.UserLogin : "";
			}
			set
			{
				// Only the in-memory setting changes here; saveProjectSettings is not called, so
				// the login is not persisted by this setter.
				if (value != null && value != CurrentProjectSetting.UserLogin)
				{
					CurrentProjectSetting.UserLogin = value;
				}
			}
		}

		#endregion

		public static bool ShowScreensInTrayIcon {
            get
            {
                // The tray icon lists screens by default when no settings are loaded.
                return CurrentProjectSetting?.ShowScreensInTrayIcon ?? true;
            }
            set
            {
                if (value != CurrentProjectSetting.ShowScreensInTrayIcon) {
                    CurrentProjectSetting.ShowScreensInTrayIcon = value;
                    saveProjectSettings();
                }
            }
        }


        public static bool ShowLanguagesInTrayIcon {
            get
            {
                return CurrentProjectSetting?.ShowLanguagesInTrayIcon ?? true;
            }
            set
            {
                if (value != CurrentProjectSetting.ShowLanguagesInTrayIcon) {
                    CurrentProjectSetting.ShowLanguagesInTrayIcon = value;
                    saveProjectSettings();
                }
            }
        }

        #endregion


        public static bool IsFullScreen {
            get
            {
                // Full screen is the default when no settings are loaded.
                return CurrentProjectSetting?.IsFullScreen ?? true;
            }
            set
            {
                if (value != CurrentProjectSetting.IsFullScreen)
                {
                    CurrentProjectSetting.IsFullScreen = value;
                    saveProjectSettings();
                }
            }
        }

        #endregion

        #region ApplicationLogs

        #region LogLevel

        public static MessageSeverity LogLevel
        {
            get {
                // With no settings loaded, the log level is Info.
                return CurrentProjectSetting?.LogLevel ?? MessageSeverity.Info;
            }
            set
            {
                // This is the only setter that checks for a missing settings object; the
                // assignment is then dropped without a save.
                if (CurrentProjectSetting != null) { 
                if (value != CurrentProjectSetting.LogLevel)
                {
                        CurrentProjectSetting.LogLevel = value;
                        saveProjectSettings();
                }
            }
        }
        }

        #endregion

        #endregion

    #endregion
		#endregion
	}
}
