/*
 * Exposes runtime-log, resolution, OPC UA, color and web-folder settings as static properties
 * backed by the shared CurrentProjectSetting object. Getters return a fallback when no setting
 * object is loaded or when the stored value is unset or not positive. Setters write only when the
 * new value differs from the stored one, then call saveProjectSettings, so assigning an unchanged
 * value triggers no save. The resolution, OpcUaAnonymous, IntRGBList and DefaultWebFolder setters
 * skip the write when no settings are loaded, while the others dereference CurrentProjectSetting
 * directly and need it loaded first.
 */
using System.Collections.Generic;

namespace ConfigSuite.ProjectSettings;

public abstract partial class ProjectSettingsHandler
{
    // Getter liest den Wert aus dem Singleton; gibt true zurück, falls kein currentProjectSetting geladen ist.
    public static bool SaveRuntimeLogFiles
    {
        get => CurrentProjectSetting?.SaveRuntimeLogFiles ?? true;
        // Beim Setzen wird der Wert nur aktualisiert (und gespeichert), wenn er sich vom aktuell gespiegelten Wert unterscheidet.
        set
        {
            if (value != CurrentProjectSetting.SaveRuntimeLogFiles)
            {
                CurrentProjectSetting.SaveRuntimeLogFiles = value;
                saveProjectSettings();
            }
        }
    }

    public static int NumberOfRuntimeLogFilesToKeep
    {
        // The lifted comparison on int? is false when nothing is loaded, so the result is 1 then;
        // a stored 0 or -3 also yields 1, while 5 yields 5.
        get => CurrentProjectSetting?.NumberOfRuntimeLogFilesToKeep > 0
                ? CurrentProjectSetting.NumberOfRuntimeLogFilesToKeep
                : 1;
        set
        {
            // This compares against the raw stored value, not the getter's result, so assigning 1
            // over a stored 0 still writes and saves.
            if (value != CurrentProjectSetting.NumberOfRuntimeLogFilesToKeep)
            {
                CurrentProjectSetting.NumberOfRuntimeLogFilesToKeep = value;
                saveProjectSettings();
            }
        }
    }

    public static bool IsDefaultResolution
    {
        get => CurrentProjectSetting?.IsDefaultResolution ?? true;
        set
        {
            // The null guard makes assignment a no-op before settings are loaded instead of
            // dereferencing a missing object.
            if (CurrentProjectSetting != null && value != CurrentProjectSetting.IsDefaultResolution)
            {
                CurrentProjectSetting.IsDefaultResolution = value;
                saveProjectSettings();
            }
        }
    }

    public static bool IsCustomResolution
    {
        get => CurrentProjectSetting?.IsCustomResolution ?? false;
        set
        {
            if (CurrentProjectSetting != null && value != CurrentProjectSetting.IsCustomResolution)
            {
                CurrentProjectSetting.IsCustomResolution = value;
                saveProjectSettings();
            }
        }
    }

    public static bool IsDefaultModResolution
    {
        get => CurrentProjectSetting?.IsDefaultModResolution ?? true;
        set
        {
            if (CurrentProjectSetting != null && value != CurrentProjectSetting.IsDefaultModResolution)
            {
                CurrentProjectSetting.IsDefaultModResolution = value;
                saveProjectSettings();
            }
        }
    }

    public static bool IsCustomModResolution
    {
        get => CurrentProjectSetting?.IsCustomModResolution ?? false;
        set
        {
            if (CurrentProjectSetting != null && value != CurrentProjectSetting.IsCustomModResolution)
            {
                CurrentProjectSetting.IsCustomModResolution = value;
                saveProjectSettings();
            }
        }
    }

    public static bool UseOPCUA
    {
        get => CurrentProjectSetting?.UseOPCUA ?? false;
        set
        {
            // This setter has no null guard, so it needs CurrentProjectSetting to be loaded.
            if (value != CurrentProjectSetting.UseOPCUA)
            {
                CurrentProjectSetting.UseOPCUA = value;
                saveProjectSettings();
            }
        }
    }

    public static bool OpcUaAnonymous
    {
        // Der JSON-Wert ist nullable – der Defaultwert (true) wird über ?? true gewährleistet.
        get
        {
            bool? val = CurrentProjectSetting?.OpcUaAnonymous;
            return val ?? true;
        }
        set
        {
            bool? current = CurrentProjectSetting?.OpcUaAnonymous;
            // A stored null counts as a change even when value equals the default true, so the
            // setting gets written explicitly on first assignment.
            if (CurrentProjectSetting != null && (current == null || value != current.Value))
            {
                CurrentProjectSetting.OpcUaAnonymous = value;
                saveProjectSettings();
            }
        }
    }

    public static bool OpcUaUsernamePassword
    {
        get => CurrentProjectSetting?.OpcUaUsernamePassword ?? false;
        set
        {
            if (value != CurrentProjectSetting.OpcUaUsernamePassword)
            {
                CurrentProjectSetting.OpcUaUsernamePassword = value;
                saveProjectSettings();
            }
        }
    }

   public static int OpcUaServerPort
     {
        // A port of 0 or less, or no loaded settings, falls back to the SmartViewPorts default.
        get => CurrentProjectSetting?.OpcUaServerPort > 0
              ? CurrentProjectSetting.OpcUaServerPort
              : ConfigSuite.Configuration.SmartViewPorts.OpcUaServerPort;
        set
        {
            // This compares against the raw stored port, so assigning the default port over a
            // stored 0 writes and saves.
            if (value != CurrentProjectSetting.OpcUaServerPort)
            {
                CurrentProjectSetting.OpcUaServerPort = value;
                saveProjectSettings();
            }
        }
    }

    public static string OpcUaSecurityModes
    {
        // Falls nichts gespeichert ist, wird "None" zurückgegeben.
        get => CurrentProjectSetting?.OpcUaSecurityModes != null
                ? CurrentProjectSetting.OpcUaSecurityModes
                : "None";
        set
        {
            if (value != CurrentProjectSetting.OpcUaSecurityModes)
            {
                CurrentProjectSetting.OpcUaSecurityModes = value;
                saveProjectSettings();
            }
        }
    }

    public static string OpcUaSecurityPolicies
    {
        // Falls nichts gespeichert ist, wird ein leerer String zurückgegeben.
        get => CurrentProjectSetting?.OpcUaSecurityPolicies != null
                ? CurrentProjectSetting.OpcUaSecurityPolicies
                : "";
        set
        {
            if (value != CurrentProjectSetting.OpcUaSecurityPolicies)
            {
                CurrentProjectSetting.OpcUaSecurityPolicies = value;
                saveProjectSettings();
            }
        }
    }

    public static bool AutomaticOPCServerInit
    {
        get => CurrentProjectSetting?.AutomaticOPCServerInit ?? false;
        set
        {
            // This dereferences CurrentProjectSetting without a null check, so settings must be
            // loaded before assigning.
            if (CurrentProjectSetting.AutomaticOPCServerInit != value)
            {
                CurrentProjectSetting.AutomaticOPCServerInit = value;
                saveProjectSettings();
            }
        }
    }

    public static List<int> IntRGBList
    {
        get
        {
            // Falls noch keine Einstellungen geladen wurden, wird ein leeres Listenobjekt zurückgegeben.
            List<int> list =
                CurrentProjectSetting == null
                    ? new List<int>()
                    : (CurrentProjectSetting.IntRGBList ?? new List<int>());

            // This pads to at least 16 entries with 16777215; for example, 10 stored values gain
            // 6, and an empty list gains 16. Longer lists are left as they are.
            while (list.Count < 16)
            {
                // When a stored list exists, list is that same object, so the padding is added to
                // the stored list itself.
                list.Add(16777215);
            }

            return list;
        }
        set
        {
            // Im Setter wird nur aktualisiert, wenn Einstellungen geladen sind und sich die Liste geändert hat.
            if (CurrentProjectSetting != null && value != IntRGBList)
            {
                CurrentProjectSetting.IntRGBList = value;
                saveProjectSettings();
            }
        }
    }

    public static string DefaultWebFolder
    {
        // With settings loaded, the stored value is returned as is, even if it is null; "" is only
        // returned when nothing is loaded.
        get => CurrentProjectSetting != null
                ? CurrentProjectSetting.DefaultWebFolder
                : "";
        set
        {
            // The guard keeps assignment a no-op until CurrentProjectSetting exists, matching the
            // resolution setters.
            if (CurrentProjectSetting != null && value != CurrentProjectSetting.DefaultWebFolder)
            {
                CurrentProjectSetting.DefaultWebFolder = value;
                saveProjectSettings();
            }
        }
    }
}
