/*
 * Serves project, culture and security settings to the web client as GET endpoints, reading them
 * from ProjectSettingsHandler, StringTable.Culture and the language document.
 * getInitialInformations gathers eleven of these values into a fixed-position string array, so the
 * client can get them all in one request. Each value's position in that array is the contract with
 * the client. When a setting is missing, the code returns an empty string, a comma, or -1 in its
 * place.
 */
namespace WebAppServerApi.Controllers;

using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using LanguageEditor;
using Microsoft.AspNetCore.Mvc;

[Route("[controller]")]
[ApiController]
public class ProjectController : ControllerBase
{
    [HttpGet("getInitialInformations")]
    public string[] GetInitialInformations()
    {
        // Layout: 0 date-time format, 1 trend multipliers, 2 event fall-through, 3 decimal
        // separator, 4 decimals, 5 date separator, 6 language, 7 idle logoff, 8 wrong e-sign
        // tries, 9 login blocked tries, 10 login blocked time.
        var array = new string[11];
        array[0] = GetDateTimeFormat();
        array[1] = GetTrendPointsMultipliers();
        // bool.ToString yields "True" or "False" with a capital letter, and the client receives it
        // in that form.
        array[2] = GetExecuteEventsFallThroughObjects().ToString();
        array[3] = GetNumberDecimalSeparator();
        array[4] = GetNumberDecimals().ToString();
        array[5] = GetDateSeparator();
        array[6] = GetApplicationLanguage();
        array[7] = GetLogoffIdleTime().ToString();
        array[8] = GetLogoffWrongEsignTries().ToString();
        array[9] = GetLoginBlockedTries().ToString();
        array[10] = GetLoginBlockedTime().ToString();
        return array;
    }

    [HttpGet("startupScreenName")]
    public string GetStartupScreenName()
    {
        // An empty string means no project setting is loaded.
        if (ProjectSettingsHandler.CurrentProjectSetting != null)
            return ProjectSettingsHandler.CurrentProjectSetting.StartupScreen;
        return "";
    }
    [HttpGet("numberDecimalSeparator")]
    public string GetNumberDecimalSeparator()
    {
        if (StringTable.Culture != null)
            return StringTable.Culture.NumberFormat.NumberDecimalSeparator;
        // A comma is the fallback when no culture has been set.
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
    private string GetApplicationLanguage()
    {
        var document = LanguageEditor.GetLanguageDocument();
        // The result is empty both when there is no language document and when the language is
        // disabled.
        if (document != null && document.IsLanguageEnabled)
            return document.ApplicationLanguage;
        return "";
    }
    private int GetLogoffIdleTime()
    {
        if (ProjectSettingsHandler.SecuritySettings != null && ProjectSettingsHandler.SecuritySettings.HasLoggoffIdle)
            return ProjectSettingsHandler.SecuritySettings.LoggoffIdleTime;
        // -1 means either that there are no security settings or that idle logoff is off, and the
        // client receives it as "-1".
        return -1;
    }
    private int GetLogoffWrongEsignTries()
    {
        if (ProjectSettingsHandler.SecuritySettings != null && ProjectSettingsHandler.SecuritySettings.HasLoggoffWrongEsign)
            return ProjectSettingsHandler.SecuritySettings.LoggofWrongEsignTries;
        return -1;
    }
    private int GetLoginBlockedTries()
    {
        if (ProjectSettingsHandler.SecuritySettings != null && ProjectSettingsHandler.SecuritySettings.HasLoginBlocked)
            return ProjectSettingsHandler.SecuritySettings.LoginBlockedTries;
        return -1;
    }
    /// <summary>
    /// Both the blocked-tries and blocked-time values depend on the same HasLoginBlocked flag, so
    /// they are either both real values or both -1.
    /// </summary>
    private int GetLoginBlockedTime()
    {
        if (ProjectSettingsHandler.SecuritySettings != null && ProjectSettingsHandler.SecuritySettings.HasLoginBlocked)
            return ProjectSettingsHandler.SecuritySettings.LoginBlockedTime;
        return -1;
    }
}
