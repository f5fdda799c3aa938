/*
 * Shows a crash report window for one failed application message and lets the user either email
 * the failure details to support or save them as a dump file, then ends related processes and
 * closes. The constructor stores the message and the kind of crashed process, starts the save
 * folder at the dump path and widens the layout for German and French. Bound properties expose the
 * failure text, the two options that exclude each other, and the sender's contact fields, raising
 * PropertyChanged so the XAML updates. The send handler checks the input, builds a mail from the
 * message and machine details, and on a failed send retries once with the sender email cleared
 * before falling back to the dump file. Both the send and close handlers call Kill before Close.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using ConfigSuite.Internationalization;
using Kernel;
using Kernel.License;
using Kernel.Messages;
using Microsoft.VisualBasic.Devices;
using Ookii.Dialogs.Wpf;
using WPFHelpers.Dialogs;
using ConfigSuite.Configuration.Environment;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.ProjectInfo;

namespace WPFHelpers
{
    /// <summary>
    /// Window of exception handling
    /// </summary>
    public partial class AppCrashWindow : Window, INotifyPropertyChanged
    {
        #region Variables
        /// <summary>
        /// Set after the first failed send, so a second failure in the same window writes the dump
        /// file instead of retrying again.
        /// </summary>
        private bool _bErrorSendMail;
        /// <summary>
        /// Chooses which processes Kill ends and the process label placed in the mail body; None
        /// puts the fixed product name there instead.
        /// </summary>
        private CrashAppName _crashProcessName;
        /// <summary>
        /// The failure being reported; its message, exception text, stack trace, date, type and
        /// reference feed the displayed cause, the mail body, the dump content and the dump file
        /// name.
        /// </summary>
        private Kernel.Messages.MessageData _msgAppFailed;
        /// <summary>
        /// This flag and the next are kept as each other's negation by both option setters once
        /// either is set; until then both are false.
        /// </summary>
        private bool _bIsSendMailCheched;
        private bool _bIsSaveToFileCheched;
        private bool _bIsAttachProjectChecked;
        /// <summary>
        /// Folder that GetCrashDumpPath combines with the file name; it starts at
        /// Paths.DumpFilesPath and only the browse button changes it.
        /// </summary>
        private string _sSelectedFileFolder;
        private string _sSenderEmail;
        private string _sSenderName;
        private string _sSenderContactPhone;
        private string _sSenderLastAction;
        #endregion

        #region Public enums
        /// <summary>
        /// Only Runtime and Suite make Kill end any process; the other values only change the label
        /// in the mail body.
        /// </summary>
        public enum CrashAppName
        {
            None = 0,
            DataWatcher = 1,
            Runtime = 2,
            RedundancyIHM = 3,
            Suite = 4,
            Viewer = 5
        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="msg">Message</param>
        /// <param name="process">Process that crashed</param>
        public AppCrashWindow(MessageData msg, CrashAppName process)
        {
            _sSelectedFileFolder = Paths.DumpFilesPath;
            // The sender fields start as empty strings rather than null, so the Trim and
            // IsNullOrEmpty checks in OnSendButtonClick see empty text until the user types.
            _sSenderEmail = "";
            _sSenderName = "";
            _sSenderContactPhone = "";
            _sSenderLastAction = "";

            _crashProcessName = process;
            _msgAppFailed = msg;
            // Must run before the size changes and the label text below, because svFailCause,
            // txtFailCause and tbName are created here.
            InitializeComponent();

            string sCulture = LanguageSetting.Culture.ToString();
            // German and French get a 775 wide window and 125 more maximum width on both cause
            // controls; every other culture gets 650 and unchanged maximum widths.
            if (sCulture == "de-DE")
            {
                Width = 775;
                svFailCause.MaxWidth += 125;
                txtFailCause.MaxWidth += 125;
            }
            else if (sCulture == "fr-FR")
            {
                Width = 775;
                svFailCause.MaxWidth += 125;
                txtFailCause.MaxWidth += 125;
            }
            else
            {
                Width = 650;
            }
            // The label wording follows the license status, matching whether OnSendButtonClick
            // requires a name.
            tbName.Text = SendMailSenderName;
        }

        #region Properties
        /// <summary>
        /// Get the app failed message.
        /// </summary>
        public string AppStoppedWroking
        {
            get
            {
                // Unless the reference is a RuntimeReference the product name is shown; otherwise
                // its Source names the application.
                return string.Format(StringTable.AppCrash_StoppedWorking, ((!(_msgAppFailed.m_Reference is RuntimeReference)) ? "QUAMELIN SmartView" : ((RuntimeReference)_msgAppFailed.m_Reference).Source.ToString()));
            }
        }
        public string FailCause
        {
            get
            {
                // Message, exception message and stack trace each go on their own line; an empty
                // part leaves a blank line.
                return string.Format("{0}\n{1}\n{2}", _msgAppFailed.m_sMessage, _msgAppFailed.m_sExceptionMessage, _msgAppFailed.m_sExceptionStackTrace);
            }
        }
        public string AppCrashOptionSendMail
        {
            get
            {
                return StringTable.AppCrash_Option_SendMail;
            }
        }
        public string AppCrashOptionSaveToFile
        {
            get
            {
                return StringTable.AppCrash_Option_SaveToFile;
            }
        }

        /// <summary>
        /// Setting either option sets both flags and notifies both options, both visibilities and
        /// SelectedMailServerIndex, so the two option panels swap together.
        /// </summary>
        public bool IsSendMailCheched
        {
            get
            {
                return _bIsSendMailCheched;
            }
            set
            {
                _bIsSendMailCheched = value;
                _bIsSaveToFileCheched = !value;
                OnPropertyChanged("SendMailVisibility");
                OnPropertyChanged("SaveToFileVisibility");
                OnPropertyChanged("IsSendMailCheched");
                OnPropertyChanged("IsSaveToFileCheched");
                OnPropertyChanged("SelectedMailServerIndex");
            }
        }
        public bool IsSaveToFileCheched
        {
            get
            {
                return _bIsSaveToFileCheched;
            }
            set
            {
                _bIsSendMailCheched = !value;
                _bIsSaveToFileCheched = value;
                OnPropertyChanged("SendMailVisibility");
                OnPropertyChanged("SaveToFileVisibility");
                OnPropertyChanged("IsSendMailCheched");
                OnPropertyChanged("IsSaveToFileCheched");
                OnPropertyChanged("SelectedMailServerIndex");
            }
        }
        /// <summary>
        /// Collapsed rather than Hidden, so the inactive panel takes no layout space.
        /// </summary>
        public Visibility SendMailVisibility
        {
            get
            {
                if (IsSendMailCheched)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }
        public Visibility SaveToFileVisibility
        {
            get
            {
                if (IsSaveToFileCheched)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }
        public string SelectedFileFolder
        {
            get
            {
                return _sSelectedFileFolder;
            }
            // Also notifies SelectedFilePath so bindings to the derived file path refresh with the
            // folder.
            set
            {
                _sSelectedFileFolder = value;
                OnPropertyChanged("SelectedFileFolder");
                OnPropertyChanged("SelectedFilePath");
            }
        }

        /// <summary>
        /// Get the folder and file path that we'll send to the support.
        /// </summary>
        public string SelectedFolderAndFilePath
        {
            get
            {
                // Two lines: the folder label, a colon and the folder, then the file name label, a
                // colon and the full path from GetCrashDumpPath, which already contains the
                // folder.
                return string.Format("{0}: {1}\n{2}: {3}", StringTable.AppCrash_SelectedFolder, SelectedFileFolder, StringTable.AppCrash_FileName, GetCrashDumpPath());
            }
        }

        private string SendMailSenderName
        {
            get
            {
                // With a valid license the name is mandatory in OnSendButtonClick, so the label
                // drops the optional marker.
                if (LicenseApi.LicenseStatus == LicenseApi.Status.Valid)
                {
                    return StringTable.AppCrash_SendMailSenderName + StringTable.Colon;

                }
                else
                {
                    return StringTable.AppCrash_SendMailSenderName + " " + StringTable.AppCrash_Optional + StringTable.Colon;
                }
            }
        }

        public string SenderEmail
        {
            get
            {
                return _sSenderEmail;
            }
            set
            {
                _sSenderEmail = value;
                OnPropertyChanged("SenderEmail");
            }
        }
        public string SenderName
        {
            get
            {
                return _sSenderName;
            }
            set
            {
                _sSenderName = value;
                OnPropertyChanged("SenderName");
            }
        }
        public string SenderContactPhone
        {
            get
            {
                return _sSenderContactPhone;
            }
            set
            {
                _sSenderContactPhone = value;
                OnPropertyChanged("SenderContactPhone");
            }
        }
        public string SenderLastAction
        {
            get
            {
                return _sSenderLastAction;
            }
            set
            {
                _sSenderLastAction = value;
                OnPropertyChanged("SenderLastAction");
            }
        }
        public bool IsAttachProjectChecked
        {
            get
            {
                return _bIsAttachProjectChecked;
            }
            set
            {
                _bIsAttachProjectChecked = value;
                OnPropertyChanged("IsAttachProjectChecked");
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// When the folder dialog is supported it opens at the project path; on confirmation the
        /// chosen folder replaces SelectedFileFolder and a message shows the resulting file path.
        /// WriteDumpFile runs afterwards in every case, writing to whichever folder is current.
        /// </summary>
        private void OnBrowseButtonClick(object sender, RoutedEventArgs e)
        {
            if (VistaFolderBrowserDialog.IsVistaFolderDialogSupported)
            {
                VistaFolderBrowserDialog oFolderBrowser = new VistaFolderBrowserDialog();
                oFolderBrowser.SelectedPath = Paths.ProjectPath;
                bool? result = oFolderBrowser.ShowDialog();
                // ShowDialog returns a nullable bool; only an explicit true counts as
                // confirmation.
                if (result != null && (bool)result)
                {
                    SelectedFileFolder = oFolderBrowser.SelectedPath;
                    CustomMessageBox.Show(string.Format(StringTable.AppCrash_FileSaved, GetCrashDumpPath()), StringTable.AppCrash_FileSavedTitle, MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            WriteDumpFile();
        }

        /// <summary>
        /// Check the Email pattern.
        /// </summary>
        /// <param name="strIn">email address to verify.</param>
        /// <returns>True if email pattern is valid. Otherwise false.</returns>
        public static bool IsValidEmail(string strIn)
        {
            // Null or empty input returns false without running the pattern, which must match the
            // whole string and ignores letter case.
            if (String.IsNullOrEmpty(strIn))
                return false;

            // Return true if strIn is in valid e-mail format.
            return Regex.IsMatch(strIn,
                   @"^(?(\"")(\"".+?(?<!\\)\""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))" +
                   @"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9][\-a-z0-9]{0,22}[a-z0-9]))$",
                   RegexOptions.IgnoreCase);
        }

        private void OnSendButtonClick(object sender, RoutedEventArgs e)
        {
            // Without a valid license the name check is skipped; with one, an empty name shows a
            // warning and the handler returns without sending, killing or closing.
            bool bNoReceiver = LicenseApi.LicenseStatus != LicenseApi.Status.Valid;
            if( !bNoReceiver )
            {
                if (string.IsNullOrEmpty(SenderName))
                {
                    CustomMessageBox.Show(StringTable.AppCrash_EmptyMandatoryFieldsMessage, StringTable.AppCrash_EmptyMandatoryFieldsTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
            }

            // The email is optional: empty or whitespace-only text passes, but anything else must
            // pass IsValidEmail after trimming, otherwise an error is shown and the window stays
            // open.
            if (!string.IsNullOrEmpty(SenderEmail.Trim()) && !IsValidEmail(SenderEmail.Trim()))
            {
                CustomMessageBox.Show(StringTable.AppCrash_InvalidSendMailSenderMessage, StringTable.AppCrash_InvalidSendMailSenderTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Receiver and sender addresses are fixed; the user's email only appears in the body
            // text.
            MailMessage mail = new MailMessage();
            mail.To.Add(new MailAddress("support@crashreport.example", "Crash Support"));
            mail.From = new MailAddress("app@crashreport.example", "Crash Support");
            string sUICulture = System.Globalization.CultureInfo.InstalledUICulture?.EnglishName;
            // TotalPhysicalMemory is in bytes, so dividing by 1024 squared gives megabytes, e.g.
            // 8589934592 bytes becomes 8192; the double is formatted with the default ToString of
            // the current culture.
            double memory = new ComputerInfo().TotalPhysicalMemory / Math.Pow(1024, 2);
            string sMemory = memory.ToString();
            // Placeholders are filled in argument order: product name, message, exception message,
            // stack trace, OS version, service pack, platform, memory, two version values, license
            // serial number, installed UI culture name and crashed process label.
            mail.Body = string.Format(
                StringTable.AppCrash_EmailBody
                , "QUAMELIN SmartView"
                , _msgAppFailed.m_sMessage
                , _msgAppFailed.m_sExceptionMessage
                , _msgAppFailed.m_sExceptionStackTrace
                , Environment.OSVersion.Version
                , Environment.OSVersion.ServicePack
                , Environment.OSVersion.Platform
                , sMemory
                , ConfigSuite.Configuration.Version.PhiSuiteVersion
                , ProjectSettingsHandler.PHISuiteVersion
                , LicenseInfo.LicenseSerialNumber
                , sUICulture
                , (_crashProcessName == CrashAppName.None) ? "QUAMELIN SmartView" : _crashProcessName.ToString()
                );
            mail.Subject = "QUAMELIN SmartView Crash";
            // The contact block is added when any one of name, email or phone is non-empty; the
            // other two are inserted as they are, possibly empty.
            if (!string.IsNullOrEmpty(SenderName) || !string.IsNullOrEmpty(SenderEmail) || !string.IsNullOrEmpty(SenderContactPhone))
            {
                mail.Body += "\n\n" + string.Format(StringTable.AppCrash_ContactData, SenderName, SenderEmail, SenderContactPhone);
            }
            if (!string.IsNullOrEmpty(SenderLastAction))
            {
                mail.Body += "\n\n" + StringTable.AppCrash_Describe + SenderLastAction;
            }

            try
            {
                // The mail goes over SMTP on port 587 with SSL; on success the handler continues
                // to Kill and Close.
                using (SmtpClient oSmtpClient = new SmtpClient("smtp.crashreport.example", 587))
                {
                    oSmtpClient.Credentials = new System.Net.NetworkCredential("<smtp-user>", "<smtp-password>");
                    oSmtpClient.EnableSsl = true;
                    oSmtpClient.Send(mail);
                }
            }
            catch
            {
                // On the first failure the flag is set, the sender email cleared and the handler
                // called again, rebuilding and resending the mail; if that fails too, the dump
                // file is written and an error naming its path is shown. After the nested call
                // returns, this call also continues to Kill and Close.
                if (_bErrorSendMail)
                {
                    WriteDumpFile();
                    string targetFileName = GetCrashDumpPath();
                    CustomMessageBox.Show(string.Format("{0}\n{1}", StringTable.AppCrash_SendMailFailed, string.Format(StringTable.AppCrash_FileSaved, targetFileName)), StringTable.AppCrash_SendMailFailedTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    _bErrorSendMail = true;
                    SenderEmail = "";
                    OnSendButtonClick(sender, e);
                }
            }
            Kill();
            Close();
        }

        /// <summary>
        /// A Runtime crash ends Viewer and Viewer.vshost, a Suite crash ends Suite, and every other
        /// value ends nothing.
        /// </summary>
        private void Kill()
        {
            switch (_crashProcessName)
            {
                case CrashAppName.Runtime:
                    KillSpecificProcess("Viewer");
                    KillSpecificProcess("Viewer.vshost");
                    break;
                case CrashAppName.Suite:
                    KillSpecificProcess("Suite");
                    break;
            }
        }

        /// <summary>
        /// Ends running processes with the given name whose main module file path starts with
        /// Paths.InstallPath, compared without case, so same-named programs installed elsewhere
        /// keep running.
        /// </summary>
        private void KillSpecificProcess(string sProcess)
        {
            Process[] procs2, procs;
            // Both variables refer to the same array, and the loop visits each entry by index.
            procs2 = procs = Process.GetProcessesByName(sProcess);
            if (procs != null)
            {
                int i = 0;
                while (procs.Length > 0 && i < procs2.Length)
                {
                    Process p = procs2[i];
                    try
                    {
                        // Reading MainModule or killing can throw for a process that cannot be
                        // inspected or has already exited; those two cases are caught below and
                        // the loop moves on.
                        if (p.MainModule.FileName.StartsWith(Paths.InstallPath, StringComparison.InvariantCultureIgnoreCase))
                        {
                            p.Kill();
                        }
                    }
                    catch (Win32Exception)
                    {
                        // The module of this process cannot be read, so it is left running.
                    }
                    catch (InvalidOperationException)
                    {
                        // The process has already exited.
                    }
                    i++;
                }
            }

        }

        /// <summary>
        /// Writes one text block for the failure to GetCrashDumpPath, replacing any file with that
        /// name. Any exception, such as a missing or unwritable folder, is swallowed after closing
        /// the writer, so the caller gets no file and no error.
        /// </summary>
        private void WriteDumpFile()
        {
            System.IO.StreamWriter oStreamWriter = null;
            try
            {
                oStreamWriter = new StreamWriter(GetCrashDumpPath(), false);
                StringBuilder content = new StringBuilder();
                // Dump messages take the process from the reference's Source: Viewer or Monitor
                // give Viewer.exe, DataWatcher gives DataWatcher.exe, anything else or a
                // non-runtime reference gives Runtime.exe. Log, Error and every other type record
                // Suite.exe.
                switch (_msgAppFailed.m_Type)
                {
                    case MessageType.Dump:
                        // The header holds dashes, a tab, the message date as year/month/day -
                        // hours:minutes:seconds, a tab and dashes.
                        content.AppendLine(string.Format("-------------------------------\t{0:yyyy/MM/dd - HH:mm:ss}\t-------------------------------", _msgAppFailed.m_dtMessageDate));
                        if (_msgAppFailed.m_Reference is RuntimeReference)
                        {
                            RuntimeSource source = ((RuntimeReference)_msgAppFailed.m_Reference).Source;
                            if (source == RuntimeSource.Viewer || source == RuntimeSource.Monitor)
                            {
                                content.AppendLine("\tProcess: Viewer.exe");
                            }
                            else if (source == RuntimeSource.DataWatcher)
                            {
                                content.AppendLine("\tProcess: DataWatcher.exe");
                            }
                            else
                            {
                                content.AppendLine("\tProcess: Runtime.exe");
                            }
                        }
                        else
                        {
                            content.AppendLine("\tProcess: Runtime.exe");
                        }
                        content.AppendLine("\t" + _msgAppFailed.m_sMessage);
                        content.AppendLine("\t" + _msgAppFailed.m_sExceptionMessage);
                        content.AppendLine("\t" + _msgAppFailed.m_sExceptionStackTrace);
                        content.AppendLine(string.Format("-------------------------------------------------------------------------------------"));
                        content.AppendLine("");
                        break;
                    case MessageType.Log:
                    case MessageType.Error:
                    default:
                        content.AppendLine(string.Format("-------------------------------\t{0:yyyy/MM/dd - HH:mm:ss}\t-------------------------------", _msgAppFailed.m_dtMessageDate));
                        content.AppendLine("\tProcess: Suite.exe");
                        content.AppendLine("\t" + _msgAppFailed.m_sMessage);
                        content.AppendLine("\t" + _msgAppFailed.m_sExceptionMessage);
                        content.AppendLine("\t" + _msgAppFailed.m_sExceptionStackTrace);
                        content.AppendLine(string.Format("-------------------------------------------------------------------------------------"));
                        content.AppendLine("");
                        break;
                }
                // WriteLine adds one more line break after the block's own trailing empty line.
                oStreamWriter.WriteLine(content.ToString());
                oStreamWriter.Close();
                oStreamWriter.Dispose();
                // Cleared so the catch block only closes a writer that was not already closed
                // here.
                oStreamWriter = null;
            }
            catch
            {
                if (oStreamWriter != null)
                {
                    oStreamWriter.Close();
                    oStreamWriter.Dispose();
                }
            }
        }

        /// <summary>
        /// Ends related processes the same way as a send, without sending mail or saving a file.
        /// </summary>
        private void OnLocalCloseButtonClick(object sender, RoutedEventArgs e)
        {
            Kill();
            Close();
        }

        private string GetCrashDumpPath()
        {
            // The name comes from the failure date, not the current time, so every call for this
            // window gives the same path: CrashDump_, eight date digits, an underscore, six time
            // digits, then .dump.
            return System.IO.Path.Combine(SelectedFileFolder, string.Format("CrashDump_{0:yyyyMMdd_HHmmss}.dump", _msgAppFailed.m_dtMessageDate));
        }
        #endregion

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given property name for WPF bindings; with no
        /// subscribers nothing happens.
        /// </summary>
        private void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
    }
}
