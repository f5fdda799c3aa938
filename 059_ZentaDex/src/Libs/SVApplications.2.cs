using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel;
using Kernel.AppClient;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Security;
using Kernel.Tag;
using LanguageEditor;
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using WPFHelpers;

namespace ZentaDex.Libs
{
    /// <summary>
    /// Classe que contém funções para trabalhar com aplicações.
    /// </summary>
    public abstract partial class SVApplications
    {
        /// <summary>
        /// Retoma a execução de todos os motores
        /// </summary>
        /// <returns>Retorna true se teve sucesso</returns>
        [DrasaLin("bool UnpauseEngines()",
            "ZentaDex_PHIApplication_UnpauseEngines")] //$NON-NLS$
        public static bool UnpauseEngines()
        {
            // In read-only permission mode nothing is resumed, and the call reports false.
            if (PermissionHandler.IsReadOnly())
                return false;
            // While ViewerTagManager reports running, the request goes through EngineClientHelper
            // and its result is returned as is. The local Unpause below runs only otherwise.
            if (ViewerTagManager.IsRunning)
                return EngineClientHelper.UnpauseEngines();

            try
            {
                Engine.AbstractEngine.Unpause();
            }
            catch (Exception e)
            {
                // A failure is logged and turned into false, so the script never sees the
                // exception.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.LibraryRuntime, e);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Executa um processo e espera o mesmo finalizar ou fechar
        /// </summary>
        /// <param name="path">Caminho do executavel</param>
        [DrasaLin("void RunAndWait(string path)",
            "ZentaDex_PHIApplication_RunAndWait1")] //$NON-NLS$
        public static void RunAndWait(string path)
        {
            // In read-only permission mode no process is started and the call returns at once. The
            // same guard applies to every RunAndWait overload.
            if (PermissionHandler.IsReadOnly())
                return;
            // Blocks the calling thread until the process exits, with no timeout and no prompt.
            using (var process = Process.Start(path))
                process.WaitForExit();
        }

        /// <summary>
        /// Executa um processo e espera o mesmo finalizar ou fechar por n milisegundos
        /// </summary>
        /// <param name="path">Caminho do processo</param>
        /// <param name="timeOut">Tempo de espera</param>
        [DrasaLin("void RunAndWait(string path, int timeOut)",
            "ZentaDex_PHIApplication_RunAndWait2")] //$NON-NLS$
        public static void RunAndWait(string path, int timeOut)
        {
            if (PermissionHandler.IsReadOnly())
                return;
            var proc = Process.Start(path);
            var waiting = true;
            // The process is waited on in rounds of timeOut ms. After each round that ends with
            // the process still running, the user is asked whether to kill it. Answering No starts
            // another round, and answering Yes kills it and returns without waiting for the exit.
            // With timeOut = -1, WaitForExit never times out and the prompt is never shown.
            while (waiting)
            {
                // HasExited is checked first, so a process that ended during the prompt stops the
                // loop and is not killed.
                if (proc.HasExited)
                {
                    waiting = false;
                }
                else if (!proc.WaitForExit(timeOut))
                {
                    // Reading Application.Current.MainWindow from a thread that does not own the
                    // application throws InvalidOperationException. In that case the prompt gets a
                    // new Window as its owner.
                    Window parent;
                    try
                    {
                        parent = Application.Current.MainWindow;
                    }
                    catch (InvalidOperationException)
                    {
                        parent = new Window();
                    }

                    if (MockHelper.Mock.notification.Show(parent,
                            StringTable.RunAndWaitQuestion,
                            StringTable.Warning,
                            MessageBoxButton.YesNo,
                            MessageBoxImage.Question,
                            MessageBoxResult.Yes) == MessageBoxResult.Yes)
                    {
                        try
                        {
                            proc.Kill();
                        }
                        catch (InvalidOperationException)
                        {
                        }
                        waiting = false;
                    }
                }
            }
            proc.Dispose();
        }

        /// <summary>
        /// Executa um processo com determinados parametros
        /// </summary>
        /// <param name="path">Caminho do processo</param>
        /// <param name="parameters">Parametros iniciais</param>
        [DrasaLin("void RunAndWait(string path, string parameters)",
            "ZentaDex_PHIApplication_RunAndWait3")] //$NON-NLS$
        public static void RunAndWait(string path, string parameters)
        {
            if (PermissionHandler.IsReadOnly())
                return;
            using (var process = Process.Start(path, parameters))
                process.WaitForExit();
        }

        /// <summary>
        /// Executa um processo com determinados parametros e espera o processo finalizar por n milisegundos..
        /// </summary>
        /// <param name="path">Caminho do processo</param>
        /// <param name="parameters">Parametros iniciais</param>
        /// <param name="timeOut">Tempo de espera</param>
        [DrasaLin("void RunAndWait(string path, string parameters, int timeOut)",
            "ZentaDex_PHIApplication_RunAndWait4")] //$NON-NLS$
        public static void RunAndWait(string path, string parameters, int timeOut)
        {
            if (PermissionHandler.IsReadOnly())
                return;
            var proc = Process.Start(path, parameters);
            var waiting = true;

            // Same wait-and-prompt loop as the overload without parameters. Rounds last timeOut
            // ms, and No keeps waiting.
            while (waiting)
            {
                if (proc.HasExited)
                {
                    waiting = false;
                }
                else if (!proc.WaitForExit(timeOut))
                {
                    Window parent;
                    try
                    {
                        parent = Application.Current.MainWindow;
                    }
                    catch (InvalidOperationException)
                    {
                        parent = new Window();
                    }

                    if (MockHelper.Mock.notification.Show(parent,
                            StringTable.RunAndWaitQuestion,
                            StringTable.Warning,
                            MessageBoxButton.YesNo,
                            MessageBoxImage.Question,
                            MessageBoxResult.Yes) == MessageBoxResult.Yes)
                    {
                        try
                        {
                            proc.Kill();
                        }
                        catch (InvalidOperationException)
                        {
                        }
                        waiting = false;
                    }
                }
            }
            proc.Dispose();
        }
        /// <summary>
        /// Retorna o diretório do projeto.
        /// </summary>
        /// <returns></returns>
        [DrasaLin("string ProjectPath()",
            "ZentaDex_PHIApplication_ProjectPath")] //$NON-NLS$
        public static string ProjectPath()
        {
            // ProjectPath reads Paths.ProjectPath, while AppPath below reads Paths.InstallPath. These
            // are two separate members and must not be swapped.
            return Paths.ProjectPath;
        }
        /// <summary>
        /// Retorna o diretório do APP.
        /// </summary>
        /// <returns></returns>
        [DrasaLin("string AppPath()",
            "ZentaDex_PHIApplication_AppPath")] //$NON-NLS$
        public static string AppPath()
        {
            return Paths.InstallPath;
        }
        /// <summary>
        /// Adiciona uma mensagem de saida no painel da aplicação.
        /// </summary>
        /// <param name="Msg">Mensagem</param>
        [DrasaLin("void Output(string Msg)",
            "ZentaDex_PHIApplication_Output")] //$NON-NLS$
        public static void Output(string Msg)
        {
            // Script output is logged at Debug severity under the Application source, not
            // LibraryRuntime.
            RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Application, Msg);
        }

        /// <summary>
        /// Desliga ou reinicia o computador
        /// </summary>
        [DrasaLin("void ShutdownWindows(bool shutdown, int timeToWait, bool force)",
            "ZentaDex_ShutdownWindows")] //$NON-NLS$
        public static void ShutdownWindows(bool shutdown, int timeToWait, bool force)
        {
            if (PermissionHandler.IsReadOnly())
                return;
            string strCommand;

            if (shutdown)
                strCommand = "/s";
            else
                strCommand = "/r";

            // Builds the arguments for shutdown.exe. For example, shutdown = true, timeToWait = 30
            // and force = true give "/s /t 30 /f". With shutdown = false it gives "/r /t 30 /f", a
            // restart. timeToWait is passed through unchecked.
            strCommand += " /t " + timeToWait;

            if (force)
                strCommand += " /f";

            // CreateNoWindow takes effect only with UseShellExecute = false, so both are set to
            // keep the console hidden.
            Process.Start(new ProcessStartInfo("shutdown", strCommand)
                {
                    WindowStyle = ProcessWindowStyle.Hidden,
                    CreateNoWindow = true,
                    UseShellExecute = false
                }
            ).Dispose(); //Exec
        }

        /// <summary>
        /// Pausar a tarefa atual pelo número específico de milissegundos.
        /// </summary>
        [DrasaLin("void Sleep(int millisecondsTimeout)",
            "ZentaDex_Sleep")] //$NON-NLS$
        public static void Sleep(int millisecondsTimeout)
        {
            // Up to 100 ms the call blocks with a plain Thread.Sleep and pumps no UI events. Here
            // -1 blocks with no end, and other negative values make Thread.Sleep throw
            // ArgumentOutOfRangeException.
            var startTime = DateTime.Now;
            double elapsedTime;
            if (millisecondsTimeout <= 100)
            {
                Thread.Sleep(millisecondsTimeout);
            }
            else
            {
                // Longer waits pump UI events between 100 ms sleeps so the interface stays
                // responsive. Elapsed time is read before each sleep, so the call always returns
                // after the requested time, never before it.
                do
                {
                    WPFHelper.DoEvents();
                    elapsedTime = (DateTime.Now - startTime).TotalMilliseconds;
                    Thread.Sleep(100);
                } while (elapsedTime < millisecondsTimeout);
            }
        }

        /// <summary>
        /// Retorna a tradução a partir do texto e do idioma origem e destino.
        /// </summary>
        /// <param name="text">Texto que será traduzido.</param>
        /// <param name="sourceLanguage">Idioma origem do texto.</param>
        /// <param name="targetLanguage">Idioma destino.</param>
        [DrasaLin("string GetTranslation(string text, string sourceLanguage, string targetLanguage)",
            "ZentaDex_PHIApplication_GetTranslation")] //$NON-NLS$
        public static string GetTranslation(string text, string sourceLanguage, string targetLanguage)
        {
            return LanguageHelper.GetLanguageTranslation(text, targetLanguage, sourceLanguage);
        }

        /// <summary>
        /// Retorna a tradução a partir do texto e do idioma destino.
        /// </summary>
        /// <param name="text">Texto que será traduzido.</param>
        /// <param name="targetLanguage">Idioma destino.</param>
        [DrasaLin("string GetTranslation(string text, string targetLanguage = null)",
            "ZentaDex_PHIApplication_GetTranslation")] //$NON-NLS$
        public static string GetTranslation(string text, string targetLanguage = null)
        {
            return LanguageHelper.GetLanguageTranslation(text, targetLanguage);
        }

        /// <summary>
        /// Retorna o idioma atual.
        /// </summary>
        /// <returns>Idioma atual.</returns>
        [DrasaLin("string GetLanguage()",
            "ZentaDex_PHIApplication_GetLanguage")] //$NON-NLS$
        public static string GetLanguage()
        {
            return LanguageHelper.GetSelectedLanguage();
        }

        /// <summary>
        /// Troca o idioma atual.
        /// </summary>
        /// <param name="language">Idioma para mudar.</param>
        /// <returns>True caso troque o idioma.</returns>
        [DrasaLin("bool SetLanguage(string language)",
            "ZentaDex_PHIApplication_SetLanguage")] //$NON-NLS$
        public static bool SetLanguage(string language)
        {
            // Language changes are refused unless the runtime viewer is running. This check and
            // the one below log and return false before anything is looked up.
            if (!ViewerTagManager.IsRunning)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Information, RuntimeSource.LibraryRuntime,
                    StringTable.SVApplications_SetLanguage_RuntimeError);
                return false;
            }

            if (!LanguageHelper.IsLanguageEnabled)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Language,
                    StringTable.Language_LanguageDisabled);
                return false;
            }

            // Asking for the language already selected returns false and logs nothing.
            if (LanguageHelper.GetSelectedLanguage() == language)
                return false;

            // The match trims both names and ignores case under the current culture, so " english
            // " finds "English".
            var selectedLanguage = LanguageEditor.LanguageEditor.GetLanguageDocument().Languages.Find(
                l => string.Equals(l.Name.Trim(), language.Trim(),
                    StringComparison.CurrentCultureIgnoreCase));

            if (selectedLanguage == null)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Language,
                    string.Format(StringTable.Language_LanguageNotFound, language));
                return false;
            }

            // The stored name from the language document is applied, not the caller's spelling.
            LanguageHelper.SetSelectedLanguage(selectedLanguage.Name);
            RuntimeLogger.Log(LogLevel.MessageSeverity.Information, RuntimeSource.Language,
                string.Format(StringTable.Language_LanguageChanged, selectedLanguage.Name));
            return true;
        }

        /// <summary>
        /// Envia uma mensagem para um ou mais destinatários
        /// </summary>
        /// <param name="senderEmail">Email do remetente.</param>
        /// <param name="senderPassword">Senha do remetente.</param>
        /// <param name="senderName">Nome de exibição do remetente.</param>
        /// <param name="recipientEmails">Email de um ou mais destinatários.</param>
        /// <param name="emailSubject">Assunto do email.</param>
        /// <param name="emailBody">Corpo do email.</param>
        /// <param name="smtpClientHost">Endereço do servidor SMTP.</param>
        /// <param name="smtpClientPort">Porta do servidor SMTP.</param>
        /// <param name="smtpDomain">Domínio do servidor SMTP.</param>
        /// <param name="attachments">Anexo[s]. Caminho completo dos arquivos. Para múltiplos anexos, utilizar ';' como separador.</param>
        /// <returns></returns>
        [DrasaLin("bool SendEmail(string senderEmail, string senderPassword, string senderName, string recipientEmails, string emailSubject, string emailBody, string smtpClientHost, int smtpClientPort, string smtpDomain = null, string attachments = null)",
            "ZentaDex_PHIApplication_SendEmail1")] //$NON-NLS$
        public static bool SendEmail(string senderEmail, string senderPassword, string senderName, string recipientEmails, string emailSubject, string emailBody, string smtpClientHost, int smtpClientPort, string smtpDomain = null, string attachments = null)
        {
            // senderEmail fills both of the first two parameters of the longer overload.
            return SendEmail(senderEmail, senderEmail, senderPassword, senderName, recipientEmails, emailSubject, emailBody, smtpClientHost, smtpClientPort, smtpDomain, attachments);
        }

        /// <summary>
        /// Envia uma mensagem para um ou mais destinatários.
        /// </summary>
        /// <param name="senderEmail">Email do remetente.</param>
        /// <param name="senderPassword">Senha do remetente.</param>
        /// <param name="senderName">Nome de exibição do remetente.</param>
        /// <param name="recipientEmails">Email de um ou mais destinatários.</param>
        /// <param name="emailSubject">Assunto do email.</param>
        /// <param name="emailBody">Corpo do email.</param>
        /// <param name="smtpClientHost">Endereço do servidor SMTP.</param>
        /// <param name="smtpClientPort">Porta do servidor SMTP.</param>
        /// <param name="smtpDomain">Domínio do servidor SMTP.</param>
        /// <param name="attachments">Anexo[s]. Caminho completo dos arquivos. Para múltiplos anexos, utilizar ';' como separador.</param>
        /// <param name="statusTagName">Booleana que retorna o status do envio de email. Caso verdadeiro, envio com sucesso. Durante envio, valor falso.</param>
        [DrasaLin("void SendEmailAsync(string senderEmail, string senderPassword, string senderName, string recipientEmails, string emailSubject, string emailBody, string smtpClientHost, int smtpClientPort, string smtpDomain = null, string attachments = null, string statusTagName)",
            "ZentaDex_PHIApplication_SendEmailAsync1")] //$NON-NLS$
        public static void SendEmailAsync(string senderEmail, string senderPassword, string senderName, string recipientEmails, string emailSubject,
            string emailBody, string smtpClientHost, int smtpClientPort, string smtpDomain = null, string attachments = null, string statusTagName = null)
        {
            // As in SendEmail, senderEmail is passed for both of the first two parameters.
            // statusTagName is forwarded unchanged and may be null.
            SendEmailAsync(senderEmail, senderEmail, senderPassword, senderName, recipientEmails, emailSubject, emailBody, smtpClientHost, smtpClientPort, smtpDomain, attachments, statusTagName);
        }
    }
}
