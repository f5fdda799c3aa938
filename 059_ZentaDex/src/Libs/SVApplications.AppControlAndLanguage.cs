using System;
using System.Diagnostics;
using Kernel.AppClient;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Security;
using Kernel.Tag;

using ConfigSuite.Internationalization;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace ZentaDex.Libs
{
    /// <summary>
    /// Represents the SVApplications library containing runtime methods related to applications on the SmartView.
    /// </summary>
    public abstract partial class SVApplications
    {
        /// <summary>
        /// Closes the running application instance.
        /// </summary>
        /// <returns>
        /// A bool value indicating whether the running application instance was successfully closed or not.
        /// </returns>
        /// <example>
        /// Example of how to stop the application:
        /// <code source="..\RecipeFBExamples\HistoryExamples.cs" region="E42F1CB8_7BA8_453C_A394_85A9AB5F1318" lang="csharp" />
        /// </example>
        [DrasaLin("bool StopApp()", "ZentaDex_RENRIVANApplication_StopApp")]
        public static bool StopApp()
        {
            // Read-only mode is checked first, so no stop is attempted even when the user has
            // shutdown rights.
            if (PermissionHandler.IsReadOnly())
                return false;

            if (!PermissionHandler.CanShutdownApp())
                return false;

            // With a viewer running, the stop is delegated to the engine client and its result is
            // returned as is.
            if (ViewerTagManager.IsRunning)
                return EngineClientHelper.StopApp();

            // When running locally, the engine is told to stop with the fixed message and the call
            // always reports success.
            AbstractEngine.OnStopApp(StringTable.SVApplication_StopApp_Message);
            return true;
        }

        /// <summary>
        /// Closes the running viewer instance.
        /// </summary>
        /// <returns>
        /// A bool value indicating whether the running viewer instance was successfully closed or not.
        /// </returns>
        /// <example>
        /// Example of how you would stop the viewer on Windows:
        /// <code source="..\RecipeFBExamples\HistoryExamples.cs" language="csharp" region="095B3D93_502B_4792_81E9_2E0F91FD9934" />
        /// </example>
        [DrasaLin("bool StopViewer()", "ZentaDex_RENRIVANApplication_StopViewer")]
        public static bool StopViewer()
        {
            if (PermissionHandler.IsReadOnly())
                return false;

            // The callback is only present when a host has registered one; without it, stopping
            // the viewer is reported as failed.
            if (StopViewerEvent != null)
                return StopViewerEvent();

            return false;
        }

        /// <summary>
        /// Disconnects the viewer from the running engine.
        /// </summary>
        /// <returns>
        /// A bool value indicating whether the viewer was successfully disconnected or not.
        /// </returns>
        /// <example>
        /// Example of how to disconnect the viewer:
        /// <code source="..\RecipeFBExamples\HistoryExamples.cs" region="992A122F_4AEC_47A5_9CB5_D2CAB2A50EC5" lang="csharp" />
        /// </example>
        [DrasaLin("bool DisconnectViewer()", "ZentaDex_RENRIVANApplication_DisconnectViewer")]
        public static bool DisconnectViewer()
        {
            if (PermissionHandler.IsReadOnly())
                return false;

            // As with StopViewer, false is returned when no disconnect callback has been
            // registered.
            if (DisconnectViewerEvent != null)
                return DisconnectViewerEvent();

            return false;
        }

        /// <summary>
        /// Pauses the engines from a running viewer.
        /// </summary>
        /// <example>
        /// Example of how to access the method in a script:
        /// <code source="..\..\Applications\ZentaDex\Example.cs" region="bool PauseEngines()" lang="csharp" />
        /// </example>
        /// <returns>
        /// A bool value indicating whether the engines were succesfully paused or not.
        /// </returns>
        [DrasaLin("bool PauseEngines()", "ZentaDex_RENRIVANApplication_PauseEngines")]
        public static bool PauseEngines()
        {
            if (PermissionHandler.IsReadOnly())
                return false;

            // With a viewer running, the pause is delegated to the engine client and its result is
            // passed through.
            if (ViewerTagManager.IsRunning)
                return EngineClientHelper.PauseEngines();

            // Locally, any exception from the engine is logged as an error and turned into a false
            // result instead of reaching the script.
            try
            {
                AbstractEngine.Pause();
                return true;
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(MessageSeverity.Error,
                    RuntimeSource.System, ex);
            }

            return false;
        }

        /// <summary>
        /// Unpauses the engines from a paused viewer.
        /// </summary>
        /// <example>
        /// Example of how to access the method in a script:
        /// <code source="..\..\Applications\ZentaDex\Example.cs" region="bool UnpauseEngines()" lang="csharp" />
        /// </example>
        /// <returns>
        /// A bool value indicating whether the engines were succesfully unpaused or not.
        /// </returns>
        [DrasaLin("bool UnpauseEngines()", "ZentaDex_RENRIVANApplication_UnpauseEngines")]
        public static bool UnpauseEngines()
        {
            if (PermissionHandler.IsReadOnly())
                return false;

            // Same split as PauseEngines: the remote path returns the client's result, and the
            // local path logs failures.
            if (ViewerTagManager.IsRunning)
                return EngineClientHelper.UnpauseEngines();

            try
            {
                AbstractEngine.Unpause();
                return true;
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(MessageSeverity.Error,
                    RuntimeSource.System, ex);
            }

            return false;
        }

        /// <summary>
        /// Gets the directory path of the project from the viewer.
        /// </summary>
        /// <example>
        /// Example of how to output the complete project path:
        /// <code source="..\..\Runtime\FunctionBlocks\RecipeExamples\Example.cs" region="string ProjectPath()" lang="csharp" />
        /// </example>
        /// <returns>
        /// A string value representing the directory path of the project.
        /// </returns>
        [DrasaLin("string ProjectPath()", "ZentaDex_RENRIVANApplication_ProjectPath")]
        public static string ProjectPath()
        {
            return Paths.ProjectPath;
        }

        /// <summary>
        /// Gets the directory where your RenrivanSwitch application is located at.
        /// </summary>
        /// <returns>
        /// A string value containing the directory where your RenrivanSwitch application is located.
        /// </returns>
        /// <example>
        /// Example of how to access the method to get the binaries folder containing our executable:
        /// <code source="..\..\Applications\ZentaDex\Example.cs" region="string AppPath()" lang="csharp" />
        /// </example>
        [DrasaLin("string AppPath()", "ZentaDex_RENRIVANApplication_AppPath")]
        public static string AppPath()
        { 
            // This returns Paths.InstallPath, the binaries folder, not Paths.ProjectPath as used by ProjectPath.
            return Paths.InstallPath;
        }

        /// <summary>
        /// Generates a messages in the logger.
        /// </summary>
        /// <remarks>
        /// Custom messages should be generated by this function only.
        /// </remarks>
        /// <param name="Msg">The content of the message.</param>
        /// <example>
        /// Example of how to send messages to the log viewer window:
        /// <code source="..\..\Applications\ZentaDex\Example.cs" region="void Output()" language="csharp" />
        /// </example>
        [DrasaLin("void Output(string Msg)", "ZentaDex_RENRIVANApplication_Output")]
        public static void Output(string Msg)
        {
            // Messages are always logged as Informative with the user source, which keeps them
            // apart from system entries.
            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.UserMessage, Msg);
        }

        /// <summary>
        /// Shuts down Windows after a specified amount of time has passed.
        /// </summary>
        /// <param name="shutdown">Indicates whether to shutdown or restart</param>
        /// <param name="timeToWait">The number of seconds to wait before the shutdown process.</param>
        /// <param name="force">Indicates whether running applications are closed forcibly without prompting the user.</param>
        /// <example>
        /// Example of how to access the method in a script:
        /// <code source="..\..\Applications\ZentaDex\Example.cs" region="void ShutdownWindows()" lang="csharp" />
        /// </example>
        [DrasaLin("void ShutdownWindows(bool shutdown, int timeToWait, bool force)", "ZentaDex_ShutdownWindows")]
        public static void ShutdownWindows(bool shutdown, int timeToWait, bool force)
        {
            if (PermissionHandler.IsReadOnly())
                return;

            // For example, shutdown true, timeToWait 30 and force true build "/s /t 30 /f";
            // shutdown false gives a restart with "/r".
            string args = shutdown ? "/s" : "/r";
            args += $" /t {timeToWait}";
            if (force)
            {
                args += " /f";
            }

            var psi = new ProcessStartInfo("shutdown", args);
            psi.WindowStyle = ProcessWindowStyle.Hidden;
            psi.CreateNoWindow = true;
            // With UseShellExecute false, "shutdown" is resolved as an executable on the search
            // path. The window flags keep a console from showing on the panel.
            psi.UseShellExecute = false;
            // The process is started and not awaited, so this method returns before the shutdown
            // or restart happens and reports nothing about its outcome.
            Process.Start(psi).Dispose();
        }

        /// <summary>
        /// Pauses the current task for the given amount of time in milliseconds.
        /// </summary>
        /// <param name="millisecondsTimeout">The time in milliseconds to wait.</param>
        /// <example>
        /// Example of how to access the method in a script:
        /// <code source="..\..\Applications\ZentaDex\Example.cs" region="void Sleep(int)" lang="csharp" />
        /// </example>
        [DrasaLin("void Sleep(int millisecondsTimeout)", "ZentaDex_Sleep")]
        public static void Sleep(int millisecondsTimeout)
        {
            // Elapsed time is measured with the wall clock, so a change to the system time while
            // waiting makes the wait shorter or longer.
            var hasStarted = DateTime.Now;
            var totalMilliseconds = 0d;

            // Short waits go straight to Thread.Sleep. A negative value reaches it unchanged: -1
            // waits forever and other negatives throw ArgumentOutOfRangeException. Zero returns at
            // once.
            if (millisecondsTimeout <= 100)
            {
                System.Threading.Thread.Sleep(millisecondsTimeout);
                return;
            }

            // Each pass records the elapsed time before it sleeps, so the check sees a value one
            // sleep behind. For 250 ms the checks see about 0, 100, 200 and 300 ms, and the call
            // returns after roughly 400 ms. Expect an overshoot of up to about 200 ms.
            while (totalMilliseconds < millisecondsTimeout)
            {
                var ts = DateTime.Now - hasStarted;
                totalMilliseconds = ts.TotalMilliseconds;

                System.Threading.Thread.Sleep(100);
            }
        }

        [DrasaLin("string GetTranslation(string text, string sourceLanguage, string targetLanguage)", "ZentaDex_RENRIVANApplication_GetTranslation")]
        public static string GetTranslation(string text, string sourceLanguage, string targetLanguage)
        {
            // The helper takes the target language before the source language, so these two
            // arguments are passed in the opposite order to this method's parameters.
            return LanguageHelper.GetLanguageTranslation(text, targetLanguage, sourceLanguage);
        }

        [DrasaLin("string GetTranslation(string text, string targetLanguage = null)", "ZentaDex_RENRIVANApplication_GetTranslation")]
        public static string GetTranslation(string text, string targetLanguage = null)
        {
            // A null target language is passed on as is; the helper decides what null means.
            return LanguageHelper.GetLanguageTranslation(text, targetLanguage);
        }

        [DrasaLin("string GetLanguage()", "ZentaDex_RENRIVANApplication_GetLanguage")]
        public static string GetLanguage()
        {
            return LanguageHelper.GetSelectedLanguage();
        }

        [DrasaLin("bool SetLanguage(string language)", "ZentaDex_RENRIVANApplication_SetLanguage")]
        public static bool SetLanguage(string language)
        {
            // Switching language needs a running viewer. Without one, the failure is logged only
            // at Information level.
            if (!ViewerTagManager.IsRunning)
            {
                RuntimeLogger.Log(MessageSeverity.Info, 
                    RuntimeSource.System, 
                    StringTable.SVApplications_SetLanguage_RuntimeError);
                return false;
            }

            if (!LanguageHelper.IsLanguageEnabled)
            {
                RuntimeLogger.Log(MessageSeverity.Warning, 
                    RuntimeSource.Language, 
                    StringTable.Language_LanguageDisabled);
                return false;
            }

            // Choosing the language that is already selected returns false without logging, so
            // false does not always mean an error was logged.
            if (LanguageHelper.GetSelectedLanguage() == language)
                return false;

            var languages = LanguageEditor.LanguageEditor.GetLanguageDocument().Languages;
            // Equals matches names exactly and is case-sensitive, so a script must spell the name
            // exactly as the language document does.
            var lang = languages.Find(x => x.Name.Equals(language));
            if (lang == null)
            {
                RuntimeLogger.Log(MessageSeverity.Error, 
                    RuntimeSource.Language, 
                    string.Format(StringTable.Language_LanguageNotFound, language));
                return false;
            }

            // The name is taken from the document entry rather than the caller's string, so the
            // stored value always matches a defined language.
            LanguageHelper.SetSelectedLanguage(lang.Name);

            RuntimeLogger.Log(MessageSeverity.Info, 
                RuntimeSource.Language, 
                string.Format(StringTable.Language_LanguageChanged, lang.Name));

            return true;
        }

        [DrasaLin("bool SendEmail(string senderEmail, string senderPassword, string senderName, string recipientEmails, string emailSubject, string emailBody, string smtpClientHost, int smtpClientPort, string smtpDomain = null, string attachments = null)", "ZentaDex_RENRIVANApplication_SendEmail1")]
        public static bool SendEmail(string senderEmail, string senderPassword,
            string senderName, string recipientEmails, string emailSubject, string emailBody, 
            string smtpClientHost, int smtpClientPort, string smtpDomain = null, string attachments = null)
        {
            // The sender address is passed as both of the first two arguments of the fuller
            // overload.
            return SendEmail(senderEmail, senderEmail, senderPassword,
                senderName, recipientEmails, emailSubject, emailBody,
                smtpClientHost, smtpClientPort, smtpDomain, attachments);
        }

        [DrasaLin("void SendEmailAsync(string senderEmail, string senderPassword, string senderName, string recipientEmails, string emailSubject, string emailBody, string smtpClientHost, int smtpClientPort, string smtpDomain = null, string attachments = null, string statusTagName)", "ZentaDex_RENRIVANApplication_SendEmailAsync1")]
        public static void SendEmailAsync(string senderEmail,  string senderPassword,
            string senderName, string recipientEmails, string emailSubject, string emailBody, 
            string smtpClientHost, int smtpClientPort, string smtpDomain = null, string attachments = null, string statusTagName = null)
        {
            // As in SendEmail, the sender address fills both of the first two arguments, and the
            // status tag name is passed on unchanged.
            SendEmailAsync(senderEmail, senderEmail, senderPassword,
                senderName, recipientEmails, emailSubject, emailBody,
                smtpClientHost, smtpClientPort, smtpDomain, attachments, statusTagName);
        }
    }
}
