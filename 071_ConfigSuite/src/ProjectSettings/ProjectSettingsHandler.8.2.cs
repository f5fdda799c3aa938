/*
 * Exposes the current project's settings as static properties that read from and write to the
 * shared CurrentProjectSetting object. Each getter returns a fixed default when no project setting
 * is loaded. Each setter copies the value into that object and calls saveProjectSettings, but only
 * when the new value differs from the stored one, so unchanged assignments cause no save. Every
 * setter except DefaultMainServer reads CurrentProjectSetting without a null check, so a project
 * setting must be loaded before those setters are used.
 */
using System;
using System.Collections.Generic;

namespace ConfigSuite.ProjectSettings
{
    public abstract partial class ProjectSettingsHandler
    {
        #region Server 1
        public static string Server1
        {
            // With no project loaded, the getter returns an empty string rather than null.
            get => (CurrentProjectSetting != null ? CurrentProjectSetting.Server1 : "");
            set
            {
                // String inequality compares contents, so assigning text equal to the stored value
                // skips the save.
                if (value != CurrentProjectSetting.Server1)
                {
                    CurrentProjectSetting.Server1 = value;
                    saveProjectSettings();
                }
            }
        }
        #endregion

        #region Server 2
        public static string Server2
        {
            get => (CurrentProjectSetting != null ? CurrentProjectSetting.Server2 : "");
            set
            {
                if (value != CurrentProjectSetting.Server2)
                {
                    CurrentProjectSetting.Server2 = value;
                    saveProjectSettings();
                }
            }
        }
        #endregion

        #region RedundancyPort
        public static int RedundancyPort
        {
            // Port 90 is reported when no project setting is loaded.
            get => (CurrentProjectSetting != null ? CurrentProjectSetting.RedundancyPort : 90);
            set
            {
                if (value != CurrentProjectSetting.RedundancyPort)
                {
                    CurrentProjectSetting.RedundancyPort = value;
                    saveProjectSettings();
                }
            }
        }
        #endregion
        #region DefaultMainServer
        public static string DefaultMainServer
        {
            get => (CurrentProjectSetting != null ? CurrentProjectSetting.DefaultMainServer : "");
            set
            {
                // Only this setter checks for a loaded setting first; with none, the assignment is
                // dropped and nothing is saved.
                if (CurrentProjectSetting != null && CurrentProjectSetting.DefaultMainServer != value)
                {
                    CurrentProjectSetting.DefaultMainServer = value;
                    saveProjectSettings();
                }
            }
        }
        #endregion 

        #region Configuration Background
        public static string Background
        {
            get => (CurrentProjectSetting != null ? CurrentProjectSetting.Background : "");
            set
            {
                if (value != CurrentProjectSetting.Background)
                {
                    CurrentProjectSetting.Background = value;
                    saveProjectSettings(); ;
                };
            }
        }
        #endregion

        #region ResolutionHeight
        public static double ResolutionHeight
        {
            // Together with ResolutionWidth's default, an unloaded project reports 1024 by 768.
            get => (CurrentProjectSetting != null ? CurrentProjectSetting.ResolutionHeight : 768);
            set
            {
                // Doubles are compared exactly, so even a tiny difference such as 768 against
                // 768.0001 writes and saves.
                if (value != CurrentProjectSetting.ResolutionHeight)
                {
                    CurrentProjectSetting.ResolutionHeight = value;
                    saveProjectSettings();
                }
            }
        }
        #endregion

        #region ResolutionWidth
        public static double ResolutionWidth
        {
            get => (CurrentProjectSetting != null ? CurrentProjectSetting.ResolutionWidth : 1024);
            set
            {
                if (value != CurrentProjectSetting.ResolutionWidth)
                {
                    CurrentProjectSetting.ResolutionWidth = value;
                    saveProjectSettings();
                }
            }
        }
        #endregion

        #region SaveType 
        public static int SaveType
        {
            // SaveType reads as 0 when no project setting is loaded.
            get => (CurrentProjectSetting != null ? CurrentProjectSetting.SaveType : 0);
            set
            {
                if (value != CurrentProjectSetting.SaveType)
                {
                    CurrentProjectSetting.SaveType = value;
                    saveProjectSettings();
                }
            }

        }
        #endregion
        #region DatabaseConnection
        public static string DatabaseConnection
        {
            // This string property returns null rather than an empty string when nothing is
            // loaded, so callers must handle null.
            get => (CurrentProjectSetting != null ? CurrentProjectSetting.DatabaseConnection : null);
            set
            {
                if (value != CurrentProjectSetting.DatabaseConnection)
                {
                    CurrentProjectSetting.DatabaseConnection = value;
                    saveProjectSettings();
                }
            }
        }
        #endregion

        #region ShowGrid
        public static bool ShowGrid
        {
            // ShowGrid reads as true when no project setting is loaded.
            get => (CurrentProjectSetting != null ? CurrentProjectSetting.ShowGrid : true);
            set
            {
                if (value != CurrentProjectSetting.ShowGrid)
                {
                    CurrentProjectSetting.ShowGrid = value;
                    saveProjectSettings();
                }
            }
        }
        #endregion

        #region DaysToKeepEvents
        public static int? DaysToKeepEvents
        {
            // The type is nullable: the 0 fallback applies only with no setting loaded, and a
            // loaded setting can still return null.
            get { return (CurrentProjectSetting != null ? CurrentProjectSetting.DaysToKeepEvents : 0); }
            set
            {
                // Lifted comparison treats null and null as equal but null and 5 as different, so
                // clearing a stored value does save.
                if (value != CurrentProjectSetting.DaysToKeepEvents)
                {
                    CurrentProjectSetting.DaysToKeepEvents = value;
                    saveProjectSettings();
                }
            }
        }
        #endregion
        
        #region NeverDeleteEventsHistory 
        public static bool NeverDeleteEventsHistory
        {
            // NeverDeleteEventsHistory reads as false when no project setting is loaded.
            get => (CurrentProjectSetting != null ? CurrentProjectSetting.NeverDeleteEventsHistory : false);
            set
            {
                if (value != CurrentProjectSetting.NeverDeleteEventsHistory)
                {
                    CurrentProjectSetting.NeverDeleteEventsHistory = value;
                    saveProjectSettings();
                };
            }
        }
        #endregion

        #region ImportedNetControls
        public static List<String> ImportedNetControls
        {
            // When nothing is loaded, each read builds a new empty list, so items added to it are
            // not kept anywhere.
            get => (CurrentProjectSetting != null ? CurrentProjectSetting.ImportedNetControls : new List<String>());
            set
            {
                // Lists are compared by reference. A new list with the same items still saves, but
                // changing the returned list and assigning the same instance back does not save.
                if (value != CurrentProjectSetting.ImportedNetControls)
                {
                    CurrentProjectSetting.ImportedNetControls = value;
                    saveProjectSettings();
                }
            }
        }
        #endregion

        #region EventFallThroughObjects
        public static bool EventFallThroughObjects
        {
            // EventFallThroughObjects reads as true when no project setting is loaded.
            get => (CurrentProjectSetting != null ? CurrentProjectSetting.EventFallThroughObjects : true);
            set
            {
                if (value != CurrentProjectSetting.EventFallThroughObjects)
                {
                    CurrentProjectSetting.EventFallThroughObjects = value;
                    saveProjectSettings();
                }
            }
        }
        #endregion

        #region SaveHTMLWithDocument
        public static bool SaveHTMLWithDocument
        {
            // SaveHTMLWithDocument reads as false when no project setting is loaded.
            get => (CurrentProjectSetting != null ? CurrentProjectSetting.SaveHTMLWithDocument : false);
            set
            {
                if (value != CurrentProjectSetting.SaveHTMLWithDocument)
                {
                    CurrentProjectSetting.SaveHTMLWithDocument = value;
                    saveProjectSettings();
                }
            }
        }
        #endregion

        #region KioskMode 
        #endregion

        #region KioskLanguage 
        #endregion
    }
}
