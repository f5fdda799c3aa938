/*
 * Exposes the current project settings as static properties for logger source switches, per-source
 * filter collections, runtime options, the export separator and web options. Each getter reads a
 * field of CurrentProjectSetting and returns a fixed fallback while no project setting is loaded.
 * Each setter writes the field only when the new value differs from the stored one, then calls
 * saveProjectSettings to persist the change. Switching on any single logger source also sets
 * RuntimeLoggerSourceAll to false. Because these properties are static, every caller shares the
 * one CurrentProjectSetting instance.
 */
using ConfigSuite;
using System.Collections.Generic;
using System.Globalization;

namespace ConfigSuite.ProjectSettings
{
    public abstract partial class ProjectSettingsHandler
    {
        // Runtime
        public static bool RuntimeLoggerSourceTrigger
        {
            // With no project setting loaded, every source switch reads as off, so callers need no
            // null check of their own.
            get
            {
                if (CurrentProjectSetting == null)
                {
                    return false;
                }
                return CurrentProjectSetting.TraceTrigger;
            }
            set
            {
                // Writing and saving only on a real change keeps repeated assignments of the same
                // value, such as a UI rebinding, from rewriting the settings.
                if (value != CurrentProjectSetting.TraceTrigger)
                {
                    CurrentProjectSetting.TraceTrigger = value;
                    // Only enabling a source turns RuntimeLoggerSourceAll off; disabling it leaves
                    // that property as it is. The assignment runs before saveProjectSettings, so
                    // one save covers both changes.
                    if (value)
                    {
                        RuntimeLoggerSourceAll = false;
                    }
                    saveProjectSettings();
                }
            }
        }

        public static bool RuntimeLoggerSourceViewer
        {
            get
            {
                if (CurrentProjectSetting == null)
                {
                    return false;
                }
                return CurrentProjectSetting.TraceViewer;
            }
            set
            {
                // Follows the same pattern as the trigger source: write on change, clear
                // RuntimeLoggerSourceAll when enabling, then save.
                if (value != CurrentProjectSetting.TraceViewer)
                {
                    CurrentProjectSetting.TraceViewer = value;
                    if (value)
                    {
                        RuntimeLoggerSourceAll = false;
                    }
                    saveProjectSettings();
                }
            }
        }

        public static bool RuntimeLoggerSourceWeb
        {
            get
            {
                if (CurrentProjectSetting == null)
                {
                    return false;
                }
                return CurrentProjectSetting.TraceWeb;
            }
            set
            {
                if (value != CurrentProjectSetting.TraceWeb)
                {
                    CurrentProjectSetting.TraceWeb = value;
                    if (value)
                    {
                        RuntimeLoggerSourceAll = false;
                    }
                    saveProjectSettings();
                }
            }
        }

        public static bool RuntimeLoggerSourceOpcUaClient
        {
            get
            {
                if (CurrentProjectSetting == null)
                {
                    return false;
                }
                return CurrentProjectSetting.TraceOpcUaClient;
            }
            set
            {
                // The OPC UA client and server switches are stored separately, so each can be
                // enabled without the other.
                if (value != CurrentProjectSetting.TraceOpcUaClient)
                {
                    CurrentProjectSetting.TraceOpcUaClient = value;
                    if (value)
                    {
                        RuntimeLoggerSourceAll = false;
                    }
                    saveProjectSettings();
                }
            }
        }

        public static bool RuntimeLoggerSourceOpcUaServer
        {
            get
            {
                if (CurrentProjectSetting == null)
                {
                    return false;
                }
                return CurrentProjectSetting.TraceOpcUaServer;
            }
            set
            {
                if (value != CurrentProjectSetting.TraceOpcUaServer)
                {
                    CurrentProjectSetting.TraceOpcUaServer = value;
                    if (value)
                    {
                        RuntimeLoggerSourceAll = false;
                    }
                    saveProjectSettings();
                }
            }
        }

        public static bool RuntimeLoggerSourceUserMessage
        {
            get
            {
                if (CurrentProjectSetting == null)
                {
                    return false;
                }
                return CurrentProjectSetting.TraceUserMessage;
            }
            set
            {
                // The user message, audit and tags switches below repeat this pattern unchanged,
                // each backed by its own field.
                if (value != CurrentProjectSetting.TraceUserMessage)
                {
                    CurrentProjectSetting.TraceUserMessage = value;
                    if (value)
                    {
                        RuntimeLoggerSourceAll = false;
                    }
                    saveProjectSettings();
                }
            }
        }

        public static bool RuntimeLoggerSourceAudit
        {
            get
            {
                if (CurrentProjectSetting == null)
                {
                    return false;
                }
                return CurrentProjectSetting.TraceAudit;
            }
            set
            {
                if (value != CurrentProjectSetting.TraceAudit)
                {
                    CurrentProjectSetting.TraceAudit = value;
                    if (value)
                    {
                        RuntimeLoggerSourceAll = false;
                    }
                    saveProjectSettings();
                }
            }
        }

        public static bool RuntimeLoggerSourceTags
        {
            get
            {
                if (CurrentProjectSetting == null)
                {
                    return false;
                }
                return CurrentProjectSetting.TraceTags;
            }
            set
            {
                if (value != CurrentProjectSetting.TraceTags)
                {
                    CurrentProjectSetting.TraceTags = value;
                    if (value)
                    {
                        RuntimeLoggerSourceAll = false;
                    }
                    saveProjectSettings();
                }
            }
        }

        public static List<string> RuntimeLoggerSourceTagsConfigured
        {
            get
            {
                // With no setting loaded, a new empty list is returned on each call, so items
                // added to it are not kept anywhere.
                if (CurrentProjectSetting == null)
                {
                    return new List<string>();
                }
                return CurrentProjectSetting.TraceTagsConfigured;
            }
            set
            {
                // List != compares references, not contents. Adding to the returned list and
                // assigning that same instance back does not save. Assigning a new list with
                // identical items does save.
                if (value != CurrentProjectSetting.TraceTagsConfigured)
                {
                    CurrentProjectSetting.TraceTagsConfigured = value;
                    saveProjectSettings();
                }
            }
        }

        public static Dictionary<string, List<string>>? RuntimeLoggerSourceDriversConfigured
        {
            get
            {
                // Unlike the tags list, the drivers map falls back to null when no setting is
                // loaded, so callers must check for null before indexing it.
                if (CurrentProjectSetting == null)
                {
                    return null!;
                }
                return CurrentProjectSetting.TraceDriversConfigured;
            }
            set
            {
                // As with the tags list, the check is by reference: a different dictionary
                // instance always counts as a change and triggers a save.
                if (value != CurrentProjectSetting.TraceDriversConfigured)
                {
                    CurrentProjectSetting.TraceDriversConfigured = value!;
                    saveProjectSettings();
                }
            }
        }

        public static Dictionary<string, List<string>> RuntimeLoggerSourceRbsConfigured
        {
            get
            {
                if (CurrentProjectSetting == null)
                {
                    // The type is declared non-nullable, yet this returns null when no setting is
                    // loaded, so callers cannot rely on the declaration.
                    return null!;
                }
                return CurrentProjectSetting.TraceRbsConfigured;
            }
            set
            {
                if (value != CurrentProjectSetting.TraceRbsConfigured)
                {
                    CurrentProjectSetting.TraceRbsConfigured = value!;
                    saveProjectSettings();
                }
            }
        }

        public static List<string> RuntimeLoggerSourceMlsConfigured
        {
            get
            {
                if (CurrentProjectSetting == null)
                {
                    // Same null fallback as the dictionaries above, not the empty list the tags
                    // property returns.
                    return null!;
                }
                return CurrentProjectSetting.TraceMlsConfigured;
            }
            set
            {
                if (value != CurrentProjectSetting.TraceMlsConfigured)
                {
                    CurrentProjectSetting.TraceMlsConfigured = value!;
                    saveProjectSettings();
                }
            }
        }

        public static bool SaveEventsToDisk
        {
            get
            {
                if (CurrentProjectSetting == null)
                {
                    return false;
                }
                // Off by default when no setting is loaded; a true value is only reported once a
                // project setting exists.
                return CurrentProjectSetting.SaveEventsToDisk;
            }
            set
            {
                if (value != CurrentProjectSetting.SaveEventsToDisk)
                {
                    CurrentProjectSetting.SaveEventsToDisk = value;
                    saveProjectSettings();
                }
            }
        }

        public static int Decimals
        {
            get
            {
                if (CurrentProjectSetting == null)
                {
                    // Two is the fallback precision when no setting is loaded; otherwise the
                    // stored value is returned as is, with no range check here.
                    return 2;
                }
                return CurrentProjectSetting.Decimals;
            }
            set
            {
                if (value != CurrentProjectSetting.Decimals)
                {
                    CurrentProjectSetting.Decimals = value;
                    // This setter passes false to saveProjectSettings, unlike the other setters,
                    // which call it with no argument.
                    saveProjectSettings(false);
                }
            }
        }

        public static bool UseNumericDll
        {
            get
            {
                return false;
            }
            set
            {
                if (value != CurrentProjectSetting.UseNumericDll)
                {
                    CurrentProjectSetting.UseNumericDll = value;
                    saveProjectSettings();
                }
            }
        }

        public static string SecurityOff
        {
            get
            {
                if (CurrentProjectSetting == null)
                {
                    return "";
                }
                // The null-forgiving operator only silences the compiler; if the stored value is
                // null, null is still returned. The empty-string fallback applies only when no
                // setting is loaded.
                return CurrentProjectSetting.SecurityOff!;
            }
            set
            {
                // String != compares contents, so assigning an equal string held in a different
                // instance does not save.
                if (value != CurrentProjectSetting.SecurityOff)
                {
                    CurrentProjectSetting.SecurityOff = value;
                    // Changing the value resets SecurityOffState to null before the save, so the
                    // stored state never outlives the value it belonged to.
                    CurrentProjectSetting.SecurityOffState = null!;
                    saveProjectSettings();
                }
            }
        }


        // Export
        public static string ExportSeparator
        {
            get
            {
                if (CurrentProjectSetting == null)
                {
                    return "";
                }
                // Reading the separator can write and persist it. A missing or empty value is
                // filled from the current culture's list separator, for example "," under en-US or
                // ";" under de-DE, and saved. Later reads return the stored value even if the
                // culture changes.
                if (string.IsNullOrEmpty(CurrentProjectSetting.ExportSeparator))
                {
                    CurrentProjectSetting.ExportSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
                    saveProjectSettings();
                }
                return CurrentProjectSetting.ExportSeparator;
            }
            set
            {
                // Null is ignored, but an empty string is accepted and saved; the next read then
                // replaces it with the culture's separator and saves again.
                if (value != null && value != CurrentProjectSetting.ExportSeparator)
                {
                    CurrentProjectSetting.ExportSeparator = value;
                    saveProjectSettings();
                }
            }
        }


        // Web
        public static int? Port 
        {
            get
            {
                if (CurrentProjectSetting == null)
                {
                    // Port 80 is the fallback only when no setting is loaded. A loaded setting
                    // with no port returns null, so callers must handle a missing value.
                    return 80;
                }
                return CurrentProjectSetting.Port;
            }
            set
            {
                if (value != CurrentProjectSetting.Port)
                {
                    CurrentProjectSetting.Port = value;
                    saveProjectSettings();
                }
            }
        }

        public static int RefreshRate
        {
            get
            {
                if (CurrentProjectSetting == null)
                {
                    return 100;
                }
                // The fallback of 100 applies both when no setting is loaded and when the stored
                // rate is null.
                return CurrentProjectSetting.RefreshRate ?? 100;
            }
            set
            {
                // This setter, unlike most above, returns early when no setting is loaded, so an
                // assignment is then silently dropped.
                if (CurrentProjectSetting == null)
                {
                    return;
                }
                // The int value is compared with a nullable int. When the stored rate is null, any
                // value differs, even 100, so assigning 100 stores it and saves although the
                // getter already reported 100.
                if (value != CurrentProjectSetting.RefreshRate)
                {
                    CurrentProjectSetting.RefreshRate = value;
                    saveProjectSettings();
                }
            }
        }

        public static int RefreshRateWeb
        {
            get
            {
                if (CurrentProjectSetting == null)
                {
                    return 500;
                }
                // Same scheme as RefreshRate with a fallback of 500. When the stored web rate is
                // null, assigning 500 still writes it and saves.
                return CurrentProjectSetting.RefreshRateWeb ?? 500;
            }
            set
            {
                if (CurrentProjectSetting == null)
                {
                    return;
                }
                if (value != CurrentProjectSetting.RefreshRateWeb)
                {
                    CurrentProjectSetting.RefreshRateWeb = value;
                    saveProjectSettings();
                }
            }
        }
    }
}
