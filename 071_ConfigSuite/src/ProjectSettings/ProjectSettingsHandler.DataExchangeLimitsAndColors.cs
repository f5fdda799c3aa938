/*
 * Exposes data-exchange limits, MQTT publish tuning, BELLATRO-95 level names, the security
 * profile, write ACL rules and custom color lists as static properties over CurrentProjectSetting.
 * Each getter falls back to a fixed default when no project is loaded, and each setter does
 * nothing in that case. The integer and name setters write through to CurrentProjectSetting and
 * call saveProjectSettings only when the value actually changed, so assigning the same value again
 * causes no save. No setter checks ranges: any int, including zero or negative, is stored as
 * given.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ConfigSuite.ProjectSettings;

public abstract partial class ProjectSettingsHandler
{
    /// <summary>
    /// Falls back to 10_000 while no project is loaded; the integer properties below repeat this
    /// getter and setter pattern with their own fallback.
    /// </summary>
    public static int DataExchangeMaxPendingWritesPerSession
    {
        get
        {
            if (CurrentProjectSetting is null)
                return 10_000;
            return CurrentProjectSetting.DataExchangeMaxPendingWritesPerSession;
        }
        set
        {
            if (CurrentProjectSetting is null)
                return;
            // Returning early on an equal value skips the save; for example, setting 10_000 when
            // 10_000 is already stored leaves the settings untouched.
            if (value == CurrentProjectSetting.DataExchangeMaxPendingWritesPerSession)
                return;
            CurrentProjectSetting.DataExchangeMaxPendingWritesPerSession = value;
            saveProjectSettings();
        }
    }

    /// <summary>
    /// Falls back to 15_000 ms, that is 15 seconds, when no project is loaded.
    /// </summary>
    public static int DataExchangeDefaultRemoteTimeoutMs
    {
        get
        {
            if (CurrentProjectSetting == null)
                return 15_000;
            return CurrentProjectSetting.DataExchangeDefaultRemoteTimeoutMs;
        }
        set
        {
            if (CurrentProjectSetting == null)
                return;
            if (value == CurrentProjectSetting.DataExchangeDefaultRemoteTimeoutMs)
                return;
            CurrentProjectSetting.DataExchangeDefaultRemoteTimeoutMs = value;
            saveProjectSettings();
        }
    }

    /// <summary>
    /// Falls back to 64 when no project is loaded.
    /// </summary>
    public static int DataExchangeMqttDataPublishBatchSize
    {
        get
        {
            if (CurrentProjectSetting == null)
                return 64;
            return CurrentProjectSetting.DataExchangeMqttDataPublishBatchSize;
        }
        set
        {
            if (CurrentProjectSetting == null)
                return;
            if (value == CurrentProjectSetting.DataExchangeMqttDataPublishBatchSize)
                return;
            CurrentProjectSetting.DataExchangeMqttDataPublishBatchSize = value;
            saveProjectSettings();
        }
    }

    /// <summary>
    /// Falls back to 20_000 when no project is loaded.
    /// </summary>
    public static int DataExchangeMqttMaxPendingDataValues
    {
        get
        {
            if (CurrentProjectSetting == null)
                return 20_000;
            return CurrentProjectSetting.DataExchangeMqttMaxPendingDataValues;
        }
        set
        {
            if (CurrentProjectSetting == null)
                return;
            if (value == CurrentProjectSetting.DataExchangeMqttMaxPendingDataValues)
                return;
            CurrentProjectSetting.DataExchangeMqttMaxPendingDataValues = value;
            saveProjectSettings();
        }
    }

    /// <summary>
    /// The fallback of 65_536 bytes equals 64 KiB.
    /// </summary>
    public static int DataExchangeMqttDataPublishMaxPayloadBytes
    {
        get
        {
            if (CurrentProjectSetting == null)
                return 65_536;
            return CurrentProjectSetting.DataExchangeMqttDataPublishMaxPayloadBytes;
        }
        set
        {
            if (CurrentProjectSetting == null)
                return;
            if (value == CurrentProjectSetting.DataExchangeMqttDataPublishMaxPayloadBytes)
                return;
            CurrentProjectSetting.DataExchangeMqttDataPublishMaxPayloadBytes = value;
            saveProjectSettings();
        }
    }

    /// <summary>
    /// Falls back to 3000 ms, that is 3 seconds, when no project is loaded.
    /// </summary>
    public static int DataExchangeMqttCommandPublishTimeoutMs
    {
        get
        {
            if (CurrentProjectSetting == null)
                return 3000;
            return CurrentProjectSetting.DataExchangeMqttCommandPublishTimeoutMs;
        }
        set
        {
            if (CurrentProjectSetting == null)
                return;
            if (value == CurrentProjectSetting.DataExchangeMqttCommandPublishTimeoutMs)
                return;
            CurrentProjectSetting.DataExchangeMqttCommandPublishTimeoutMs = value;
            saveProjectSettings();
        }
    }

    /// <summary>
    /// Falls back to 100 ms when no project is loaded.
    /// </summary>
    public static int DataExchangeMqttCommandDrainIntervalMs
    {
        get
        {
            if (CurrentProjectSetting == null)
                return 100;
            return CurrentProjectSetting.DataExchangeMqttCommandDrainIntervalMs;
        }
        set
        {
            if (CurrentProjectSetting == null)
                return;
            if (value == CurrentProjectSetting.DataExchangeMqttCommandDrainIntervalMs)
                return;
            CurrentProjectSetting.DataExchangeMqttCommandDrainIntervalMs = value;
            saveProjectSettings();
        }
    }

    /// <summary>
    /// The Site, Area, Line, Cell and Asset properties below repeat this getter and setter shape,
    /// each with its own name as the fallback text.
    /// </summary>
    public static string DataExchangeBellatro95Enterprise
    {
        get => CurrentProjectSetting?.DataExchangeBellatro95Enterprise ?? "Enterprise";
        set
        {
            if (CurrentProjectSetting == null)
                return;
            // A null name is stored as an empty string. The getter then returns that empty string
            // rather than the Enterprise default, which appears only when no project is loaded or
            // the stored value is null. The other BELLATRO-95 level setters follow the same rule.
            if (value == null)
                value = "";
            // The comparison runs after null has become an empty string, so assigning null while
            // an empty string is stored causes no save.
            if (value == CurrentProjectSetting.DataExchangeBellatro95Enterprise)
                return;
            CurrentProjectSetting.DataExchangeBellatro95Enterprise = value;
            saveProjectSettings();
        }
    }

    public static string DataExchangeBellatro95Site
    {
        get => CurrentProjectSetting?.DataExchangeBellatro95Site ?? "Site";
        set
        {
            if (CurrentProjectSetting == null)
                return;
            if (value == null)
                value = "";
            if (value == CurrentProjectSetting.DataExchangeBellatro95Site)
                return;
            CurrentProjectSetting.DataExchangeBellatro95Site = value;
            saveProjectSettings();
        }
    }

    public static string DataExchangeBellatro95Area
    {
        get => CurrentProjectSetting?.DataExchangeBellatro95Area ?? "Area";
        set
        {
            if (CurrentProjectSetting == null)
                return;
            if (value == null)
                value = "";
            if (value == CurrentProjectSetting.DataExchangeBellatro95Area)
                return;
            CurrentProjectSetting.DataExchangeBellatro95Area = value;
            saveProjectSettings();
        }
    }

    public static string DataExchangeBellatro95Line
    {
        get => CurrentProjectSetting?.DataExchangeBellatro95Line ?? "Line";
        set
        {
            if (CurrentProjectSetting == null)
                return;
            if (value == null)
                value = "";
            if (value == CurrentProjectSetting.DataExchangeBellatro95Line)
                return;
            CurrentProjectSetting.DataExchangeBellatro95Line = value;
            saveProjectSettings();
        }
    }

    public static string DataExchangeBellatro95Cell
    {
        get => CurrentProjectSetting?.DataExchangeBellatro95Cell ?? "Cell";
        set
        {
            if (CurrentProjectSetting == null)
                return;
            if (value == null)
                value = "";
            if (value == CurrentProjectSetting.DataExchangeBellatro95Cell)
                return;
            CurrentProjectSetting.DataExchangeBellatro95Cell = value;
            saveProjectSettings();
        }
    }

    public static string DataExchangeBellatro95Asset
    {
        get => CurrentProjectSetting?.DataExchangeBellatro95Asset ?? "Asset";
        set
        {
            if (CurrentProjectSetting == null)
                return;
            if (value == null)
                value = "";
            if (value == CurrentProjectSetting.DataExchangeBellatro95Asset)
                return;
            CurrentProjectSetting.DataExchangeBellatro95Asset = value;
            saveProjectSettings();
        }
    }

    /// <summary>
    /// The getter returns Production whether or not a project is loaded and never reads the stored
    /// value.
    /// </summary>
    public static string DataExchangeSecurityProfile
    {
        get => "Production";
        set
        {
            if (CurrentProjectSetting == null)
                return;
            // The value passed in is discarded and Production is written instead; unlike the other
            // setters, no saveProjectSettings call follows this write.
            CurrentProjectSetting.DataExchangeSecurityProfile = "Production";
        }
    }

    public static List<ConfigSuite.ProjectSettings.Classes.DataExchangeWriteAclRule> DataExchangeWriteAclRules
    {
        get
        {
            // Without a project a new empty list is built on every call, so items added to it are
            // not kept anywhere.
            if (CurrentProjectSetting is null)
                return new();
            return CurrentProjectSetting.DataExchangeWriteAclRules;
        }
        set
        {
            if (CurrentProjectSetting is null)
                return;
            // Null is stored as an empty list. There is no equality check here, so every
            // assignment made while a project is loaded calls saveProjectSettings.
            CurrentProjectSetting.DataExchangeWriteAclRules = value ?? new();
            saveProjectSettings();
        }
    }

    /// <summary>
    /// Read-only. Without a project it returns a new list of 30 zero entries.
    /// </summary>
    public static List<int> CustomColors
    {
        get
        {
            if (CurrentProjectSetting == null)
                return Enumerable.Repeat(0, 30).ToList();
            return CurrentProjectSetting.CustomColors;
        }
    }

    /// <summary>
    /// Read-only. Without a project it returns a new list of 10 empty strings.
    /// </summary>
    public static List<string> CustomGradients
    {
        get
        {
            if (CurrentProjectSetting == null)
                return Enumerable.Repeat(string.Empty, 10).ToList();
            return CurrentProjectSetting.CustomGradients;
        }
    }

    public static void GenerateWebInfoJson(string webPath)
    {
        // Returns silently for a null or empty path, or for one that is not an existing directory,
        // so SaveConfigJs runs only with a directory that existed at the time of this check.
        if (string.IsNullOrEmpty(webPath) || !Directory.Exists(webPath))
            return;

        SaveConfigJs(webPath);
    }
}
