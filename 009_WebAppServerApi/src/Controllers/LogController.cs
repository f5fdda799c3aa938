/*
 * Receives logging requests from web clients over HTTP POST and forwards each one to
 * Kernel.Helpers.RuntimeLogger. Free-form messages pass the client's severity and source numbers
 * straight through. Predefined messages are picked by index from a table built in the constructor
 * and then filled with the client's parameters. Page errors and page opens are built from a
 * string-table template using the page title and the caller's IP address.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using WebAppServerApi.Logging;
using WebAppServerApi.Models;

namespace WebAppServerApi.Controllers;

[ApiController]
[Route("[controller]")]
public class LogController : ControllerBase
{
    //List of all possible errors that can occur
    private readonly List<PredefinedLogMessage> predefinedMessages; //Severity, source and message

    private static LogController instance;

    [HttpPost("LogMessage")]
    public void LogMessage([FromBody] GenericLogModel model)
    {
        // Severity and Source arrive as plain numbers and are cast directly to the enum types, so
        // the client's numbering must match MessageSeverity and RuntimeSource; the message text is
        // logged unchanged.
        Kernel.Helpers.RuntimeLogger.Log((ConfigSuite.ProjectSettings.LogLevel.MessageSeverity)model.Severity,
            (Kernel.Messages.RuntimeSource)model.Source, model.Message);
    }

    [HttpPost("LogPredefineMessage")]
    public void LogPredefineMessage([FromBody] PredefineLogModel model)
    {
        // Codes outside 0 to Count-1, which is 0 to 6 for the seven table entries, are dropped
        // silently: nothing is logged and the caller gets no error.
        if (model.Code < 0 || model.Code >= predefinedMessages.Count)
        {
            return;
        }
        string languageName = "";
        // Code 5 selects the TranslationNotFound template; when exactly two parameters arrive, the
        // key language name is appended as a third, so {"a","b"} becomes {"a","b",name}, or
        // {"a","b",""} when there is no language document.
        if (model.Code == 5 && model.Params != null && model.Params.Length == 2)
        {
            LanguageEditor.LanguageDocument document = LanguageEditor.LanguageEditor.GetLanguageDocument();
            if (document != null)
            {
                languageName = document.KeyLanguageName;
            }
            model.Params = model.Params.Append(languageName).ToArray();
        }
        PredefinedLogMessage entry = predefinedMessages[model.Code];
        // A null parameter list becomes an empty array; string.Format throws a FormatException if
        // the template refers to a placeholder index beyond the supplied parameters.
        Kernel.Helpers.RuntimeLogger.Log(entry.Severity, entry.Source, string.Format(entry.Message, model.Params ?? new string[0]));
    }

    [HttpPost("LogPageError")]
    public void LogPageError([FromBody] LogModel model)
    {
        // The client IP comes from this call's request and fills the second format slot, after the
        // page title.
        string clientIp = WebApiServer.GetClientIp(base.Request);
        string msg = string.Format(ConfigSuite.Internationalization.StringTable.WebLogError, model.title, clientIp);
        Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Web, msg);
    }

    [HttpPost("logPageOpen")]
    public void logPageOpen([FromBody] LogModel model)
    {
        // Same formatting as LogPageError, but with the WebOpen template and Debug severity
        // instead of Warning.
        string clientIp = WebApiServer.GetClientIp(base.Request);
        string msg = string.Format(ConfigSuite.Internationalization.StringTable.WebOpen, model.title, clientIp);
        Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Debug, Kernel.Messages.RuntimeSource.Web, msg);
    }

    public LogController()
    {
        // The list order defines the codes clients send, index 0 to 6, all at Error severity from
        // the Web source; inserting or reordering entries shifts every later code, including the
        // special handling of code 5.
        predefinedMessages = new List<PredefinedLogMessage>
        {
            new PredefinedLogMessage(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Web, ConfigSuite.Internationalization.StringTable.SVApplications_GetTranslation_EmptyDictionary),
            new PredefinedLogMessage(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Web, ConfigSuite.Internationalization.StringTable.SVApplications_GetTranslation_LanguageDocumentNotFound),
            new PredefinedLogMessage(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Web, ConfigSuite.Internationalization.StringTable.SVApplications_GetTranslation_TargetLanguageEmpty),
            new PredefinedLogMessage(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Web, ConfigSuite.Internationalization.StringTable.SVApplications_GetTranslation_LanguageNotFound),
            new PredefinedLogMessage(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Web, ConfigSuite.Internationalization.StringTable.SVApplications_GetTranslation_TextInputEmpty),
            new PredefinedLogMessage(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Web, ConfigSuite.Internationalization.StringTable.SVApplications_GetTranslation_TranslationNotFound),
            new PredefinedLogMessage(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Web, ConfigSuite.Internationalization.StringTable.SVApplications_GetTranslation_SourceLanguageEmpty)
        };
    }

    /// <summary>
    /// Reports whether the static instance field is null; GetInstance returns that field as it is.
    /// </summary>
    internal static bool HasNoInstance()
    {
        return instance == null;
    }

    internal static LogController GetInstance()
    {
        return instance;
    }
}
