/*
 * Static properties read the current project settings record, falling back to fixed defaults when
 * it is null. Setters write back only a changed value and then call saveProjectSettings. The
 * setters dereference CurrentProjectSetting without a null check, so it must be assigned before
 * any value is set. The format properties join DateFormatWithSeparator with the stored time
 * format.
 */
using System;

namespace ConfigSuite.ProjectSettings {
    public abstract partial class ProjectSettingsHandler {
        #region static methods and members for using the actual project settings

        public static TimeZoneInfo LocalTimeZone {
            get => CurrentProjectSetting?.LocalTimeZone;
            set {
                // Returning early on an equal value avoids a save when nothing changes.
                if (CurrentProjectSetting.LocalTimeZone == value) return;
                CurrentProjectSetting.LocalTimeZone = value;
                saveProjectSettings();
            }
        }

        /// <summary>
        /// Inserts ".fff" right after the last 's', so "HH:mm:ss" becomes "HH:mm:ss.fff". If there
        /// is no 's', LastIndexOf gives -1 and the insert lands at index 0. With no current
        /// setting, the TimeFormat member is used instead.
        /// </summary>
        public static string TimeFormatWithMillisecond => CurrentProjectSetting?.TimeFormat.Insert(CurrentProjectSetting.TimeFormat.LastIndexOf('s') + 1, ".fff") ?? TimeFormat.Insert
            (TimeFormat.LastIndexOf('s') + 1, ".fff");

        public static string DateTimeFormatWithSeparator => DateFormatWithSeparator + " " + (CurrentProjectSetting != null ? CurrentProjectSetting.TimeFormat : "hh:mm:ss");

        public static string DateTimeHistoricsFormatWithSeparator {
            get {
                var tF = CurrentProjectSetting != null ? CurrentProjectSetting.TimeFormat : "hh:mm:ss";
                // Only an "ss" found after index 0 gets milliseconds. The default "hh:mm:ss" gives
                // index 6, which yields "hh:mm:ss.fff". A format without "ss", or one starting
                // with it, is left unchanged.
                var indexS = tF.IndexOf("ss");
                if (indexS > 0) tF = tF.Insert(indexS + 2, ".fff");
                return DateFormatWithSeparator + " " + tF;
            }
        }

        public static string StartupScreen {
            get => CurrentProjectSetting != null ? CurrentProjectSetting.StartupScreen : "";
            set {
                // A null value is ignored, so this setter cannot clear the stored screen to null.
                if (value == null || value == CurrentProjectSetting.StartupScreen) return;
                CurrentProjectSetting.StartupScreen = value;
                saveProjectSettings();
            }
        }

        public static string InitialUser {
            get => CurrentProjectSetting != null ? CurrentProjectSetting.InitialUser : "Guest";
            set {
                if (value == null || value == CurrentProjectSetting.InitialUser) return;
                CurrentProjectSetting.InitialUser = value;
                saveProjectSettings();
            }
        }

        public static string TrendPointsMultipliers {
            get => CurrentProjectSetting != null ? CurrentProjectSetting.TrendPointsMultipliers : "1";
            set {
                if (value == null || value == CurrentProjectSetting.TrendPointsMultipliers) return;
                CurrentProjectSetting.TrendPointsMultipliers = value;
                saveProjectSettings();
            }
        }

        public static double TrendPointsMultipliersDouble {
            get {
                // Turns the stored string into a double. Fractions are accepted with either '.' or
                // ',' as the separator, so "0,5" and "0.5" both give .5. Null, blank or any
                // unlisted string, such as "4", gives 1.0.
                var s = CurrentProjectSetting?.TrendPointsMultipliers;
                if (string.IsNullOrWhiteSpace(s)) return 1.0;
                switch (s) {
                    case "0.25" or "0,25": return .25;
                    case "0.5" or "0,5" : return .5;
                    case "0.7" or "0,7" : return .7;
                    case "0.1" or "0,1" : return .1;
                }
                return s switch {
                    "1"       => 1.0,
                    "2"       => 2.0,
                    "3"       => 3.0,
                    "5"       => 5.0,
                    "10"      => 10.0,
                    _         => 1.0,
                };
            }
        }

        public static string UserLogin {
            get => CurrentProjectSetting != null ? CurrentProjectSetting.UserLogin : "";
            set {
                if (value == null || value == CurrentProjectSetting.UserLogin) return;
                // Unlike the other setters, this one does not call saveProjectSettings.
                CurrentProjectSetting.UserLogin = value;
            }
        }

        public static bool ShowScreensInTrayIcon {
            get => CurrentProjectSetting?.ShowScreensInTrayIcon ?? true;
            set {
                var save = false;
                // The setting is read as a nullable bool. When it holds the same value, nothing is
                // written and no save happens.
                if (value != CurrentProjectSetting?.ShowScreensInTrayIcon) {
                    save = true;
                    CurrentProjectSetting.ShowScreensInTrayIcon = value;
                }
                if (save) saveProjectSettings();
            }
        }

        public static bool ShowLanguagesInTrayIcon {
            get => CurrentProjectSetting?.ShowLanguagesInTrayIcon ?? true;
            set {
                if (value == CurrentProjectSetting?.ShowLanguagesInTrayIcon) return;
                CurrentProjectSetting.ShowLanguagesInTrayIcon = value;
                saveProjectSettings();
            }
        }

        public static bool IsFullScreen {
            get => CurrentProjectSetting?.IsFullScreen ?? true;
            set {
                if (value == CurrentProjectSetting?.IsFullScreen) return;
                CurrentProjectSetting.IsFullScreen = value;
                saveProjectSettings();
            }
        }

        public static LogLevel.MessageSeverity LogLevel {
            // The global:: path is needed because this property, named LogLevel, hides the
            // LogLevel type inside this class.
            get => CurrentProjectSetting?.LogLevel ?? global::ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info;
            set {
                if (value == CurrentProjectSetting?.LogLevel) return;
                CurrentProjectSetting.LogLevel = value;
                saveProjectSettings();
            }
        }

        #endregion
    }
}
