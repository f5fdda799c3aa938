/*
 * Exposes project and display settings to web clients through HTTP GET endpoints, reading them
 * from ProjectSettingsHandler, StringTable and the language document. GetInitialInformations
 * bundles fourteen of these values into one string array so a client can load them in a single
 * request, and several values also have their own routes. Security limits are reported as -1
 * whenever the security settings are missing or the related feature is switched off. HasNoInstance
 * and GetInstance only read the static instance field.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using LanguageEditor;
using Microsoft.AspNetCore.Mvc;

namespace WebAppServerApi.Controllers;

[ApiController]
[Route("[controller]")]
public class ProjectController : ControllerBase
{
    internal static ProjectController instance;

    [HttpGet("getInitialInformations")]
    public string[] GetInitialInformations()
    {
        // The values are positional: 0 date-time format, 1 trend multipliers, 2 fall-through flag,
        // 3 decimal separator, 4 decimals, 5 date separator, 6 language, 7 to 10 security limits,
        // 11 export separator, 12 historics format, 13 audit flag. Reordering them changes what
        // each index means. Booleans become "True" or "False" and numbers their invariant text,
        // for example -1 for a disabled limit.
        return new string[14]
        {
            GetDateTimeFormat(),
            GetTrendPointsMultipliers(),
            GetExecuteEventsFallThroughObjects().ToString(),
            GetNumberDecimalSeparator(),
            GetNumberDecimals().ToString(),
            GetDateSeparator(),
            GetAppLanguage(),
            GetLogoffIdleTime().ToString(),
            GetLogoffWrongEsignTries().ToString(),
            GetLoginBlockedTries().ToString(),
            GetLoginBlockedTime().ToString(),
            GetExportSeparator(),
            GetDateTimeHistoricsFormat(),
            GetAuditEnabled().ToString()
        };
    }

    [HttpGet("startupScreenName")]
    public string GetStartupScreenName()
    {
        // When no project setting is loaded, an empty name is returned instead of failing.
        if (ProjectSettingsHandler.CurrentProjectSetting != null)
        {
            return ProjectSettingsHandler.CurrentProjectSetting.StartupScreen;
        }
        return "";
    }

    [HttpGet("numberDecimalSeparator")]
    public string GetNumberDecimalSeparator()
    {
        // Falls back to a comma when StringTable has no culture set.
        if (StringTable.Culture != null)
        {
            return StringTable.Culture.NumberFormat.NumberDecimalSeparator;
        }
        return ",";
    }

    [HttpGet("numberDecimals")]
    public int GetNumberDecimals()
    {
        return ProjectSettingsHandler.Decimals;
    }

    [HttpGet("dateSeparator")]
    public string GetDateSeparator()
    {
        return ProjectSettingsHandler.DateSeparator;
    }

    [HttpGet("dateTimeFormat")]
    public string GetDateTimeFormat()
    {
        return ProjectSettingsHandler.DateTimeFormatWithSeparator;
    }

    [HttpGet("trendPointsMultipliers")]
    public string GetTrendPointsMultipliers()
    {
        return ProjectSettingsHandler.TrendPointsMultipliers;
    }

    [HttpGet("executeEventsFallThroughObjects")]
    public bool GetExecuteEventsFallThroughObjects()
    {
        return ProjectSettingsHandler.EventFallThroughObjects;
    }

    [HttpGet("appLanguage")]
    private string GetAppLanguage()
    {
        // An empty string is returned both when there is no language document and when languages
        // are disabled, so a caller cannot tell these two cases apart.
        LanguageDocument languageDocument = LanguageEditor.LanguageEditor.GetLanguageDocument();
        if (languageDocument != null)
        {
            if (!languageDocument.IsLanguageEnabled)
            {
                return "";
            }
            return languageDocument.ApplicationLanguage;
        }
        return "";
    }

    private int GetLogoffIdleTime()
    {
        // Returns -1 when there are no security settings and also when idle logoff is off;
        // otherwise it returns the configured idle time.
        if (ProjectSettingsHandler.SecuritySettings == null)
        {
            return -1;
        }
        if (ProjectSettingsHandler.SecuritySettings.HasLoggoffIdle)
        {
            return ProjectSettingsHandler.SecuritySettings.LoggoffIdleTime;
        }
        return -1;
    }

    private int GetLogoffWrongEsignTries()
    {
        if (ProjectSettingsHandler.SecuritySettings == null)
        {
            return -1;
        }
        // The e-signature limit follows the same pattern: the tries count only when
        // HasLoggoffWrongEsign is set, otherwise -1.
        if (ProjectSettingsHandler.SecuritySettings.HasLoggoffWrongEsign)
        {
            return ProjectSettingsHandler.SecuritySettings.LoggofWrongEsignTries;
        }
        return -1;
    }

    private int GetLoginBlockedTries()
    {
        if (ProjectSettingsHandler.SecuritySettings == null)
        {
            return -1;
        }
        if (ProjectSettingsHandler.SecuritySettings.HasLoginBlocked)
        {
            return ProjectSettingsHandler.SecuritySettings.LoginBlockedTries;
        }
        return -1;
    }

    private int GetLoginBlockedTime()
    {
        if (ProjectSettingsHandler.SecuritySettings == null)
        {
            return -1;
        }
        // Tries and time share the HasLoginBlocked switch, so either both are -1 or both carry
        // their configured values.
        if (ProjectSettingsHandler.SecuritySettings.HasLoginBlocked)
        {
            return ProjectSettingsHandler.SecuritySettings.LoginBlockedTime;
        }
        return -1;
    }

    private string GetExportSeparator()
    {
        return ProjectSettingsHandler.ExportSeparator;
    }

    private string GetDateTimeHistoricsFormat()
    {
        return ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator;
    }

    private bool GetAuditEnabled()
    {
        return ProjectSettingsHandler.AuditEnabled;
    }

    internal static bool HasNoInstance()
    {
        return instance == null;
    }

    internal static ProjectController GetInstance()
    {
        return instance;
    }
}
