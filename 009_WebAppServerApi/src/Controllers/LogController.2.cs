/*
 * Receives log requests from the web client over HTTP POST and writes each one through
 * RuntimeLogger. Free-form messages arrive with numeric severity and source codes that are cast to
 * enums. Predefined messages are picked by index from a fixed list and filled with parameters from
 * the client. Page errors and page opens are formatted with the page title and the caller's IP
 * address. No endpoint returns a value.
 */
namespace WebAppServerApi.Controllers;

using global::ConfigSuite.Internationalization;
using global::ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Messages;
using LanguageEditor;
using Microsoft.AspNetCore.Mvc;
using WebAppServerApi.Logging;
using WebAppServerApi.Models;

[Route("[controller]")]
[ApiController]
public class LogController : ControllerBase
{
    /// <summary>
    /// The Code a client sends is the index into this list, so the order of entries is part of the
    /// contract with the client: 0 EmptyDictionary through 6 SourceLanguageEmpty.
    /// </summary>
    private readonly List<PredefinedLogMessage> predefinedMessages;
    public LogController()
    {
        predefinedMessages = new()
        {
            new (LogLevel.MessageSeverity.Info, RuntimeSource.WebViewvController, StringTable.SVApplications_GetTranslation_EmptyDictionary),
            new (LogLevel.MessageSeverity.Info, RuntimeSource.WebViewvController, StringTable.SVApplications_GetTranslation_LanguageDocumentNotFound),
            new (LogLevel.MessageSeverity.Info, RuntimeSource.WebViewvController, StringTable.SVApplications_GetTranslation_TargetLanguageEmpty),
            new (LogLevel.MessageSeverity.Info, RuntimeSource.WebViewvController, StringTable.SVApplications_GetTranslation_LanguageNotFound),
            new (LogLevel.MessageSeverity.Info, RuntimeSource.WebViewvController, StringTable.SVApplications_GetTranslation_TextInputEmpty),
            new (LogLevel.MessageSeverity.Info, RuntimeSource.WebViewvController, StringTable.SVApplications_GetTranslation_TranslationNotFound),
            new (LogLevel.MessageSeverity.Info, RuntimeSource.WebViewvController, StringTable.SVApplications_GetTranslation_SourceLanguageEmpty)
        };
    }
    [HttpPost("LogMessage")]
    public void LogMessage([FromBody] GenericLogModel model)
    {
        // Plain enum casts do not check that the number is a defined member, so an undefined value
        // is logged as it stands.
        var severity = (LogLevel.MessageSeverity)model.Severity;
        var source = (RuntimeSource)model.Source;
        var message = model.Message;

        RuntimeLogger.Log(severity, source, message);
    }
    [HttpPost("LogPredefineMessage")]
    public void LogPredefineMessage([FromBody] PredefineLogModel model)
    {
        // Index 5 is the TranslationNotFound entry. When it comes with exactly two parameters, a
        // third is appended: the key language name of the current language document, or an empty
        // string when there is none. For example, ["a","b"] becomes ["a","b",name].
        if (model.Code == 5 && model.Params != null)
        {
            if (model.Params.Length == 2)
            {
                var language = LanguageEditor.GetLanguageDocument();
                var newLanguagePart = language == null ? "" : language.KeyLanguageName;
                model.Params = model.Params.Append(newLanguagePart).ToArray();
            }
        }

        // A Code outside 0–6 makes the list indexer throw before anything is logged.
        var message = predefinedMessages[model.Code];
        // Null Params become an empty array, so templates without placeholders still format. A
        // template with more placeholders than the supplied parameters makes string.Format throw a
        // FormatException.
        RuntimeLogger.Log(message.Severity, message.Source, string.Format(message.Message, model.Params ?? new string[0]));
    }
    [HttpPost("LogPageError")]
    public void LogPageError([FromBody] LogModel model)
    {
        var ip = WebApiServer.GetClientIp(Request);
        // The page title fills the first placeholder and the client IP fills the second.
        var msg = string.Format(StringTable.WebLogError, model.title, ip);
        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.WebViewvController, msg);
    }
    [HttpPost("logPageOpen")]
    public void logPageOpen([FromBody] LogModel model)
    {
        var ip = WebApiServer.GetClientIp(Request);
        var msg = string.Format(StringTable.WebOpen, model.title, ip);
        // Page opens are logged at Debug, while page errors above are logged at Error.
        RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.WebViewvController, msg);
    }
}
