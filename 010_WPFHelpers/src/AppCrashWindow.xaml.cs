/*
 * Shows a crash dialog for a failed process and lets the user either email the crash details or
 * save them to a text file, then ends related processes and closes. The constructor stores the
 * crash message and the crashed application kind, sizes the window for the UI culture and work
 * area, and fills the sender-name label from the license status. The bound properties derive
 * display text from that message, and the two option flags keep each other mutually exclusive.
 * SendMail validates the contact fields, builds and sends the message, retries once on failure,
 * and then falls back to SaveCrashReportInFile. A successful save stores the file path in
 * mCrashReportPath, which changes what the path properties show.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.License;
using WPFHelpers.Dialogs;
using System.Text;
using System.Windows.Threading;
using Ookii.Dialogs.Wpf;
using System.Diagnostics;
using System.Windows.Controls.Primitives;
using System.Net.Mail;
using System.Net;
using System.IO;


using Kernel.Messages;
using System.Text.RegularExpressions;
using File = System.IO.File;

using Kernel;

namespace WPFHelpers
{
    /// <summary>
    /// Interaction logic for AppCrashWindow.xaml
    /// </summary>
    public partial class AppCrashWindow : Window , INotifyPropertyChanged
    {
        /// <summary>
        /// Becomes true after the first SMTP failure. It lifts the mandatory-email rule for the
        /// retry, and a second failure while it is set saves a file instead of retrying again.
        /// </summary>
        private bool MailSend = false;

        /// <summary>
        /// Enumeração para detectar qual foi o racha
        /// </summary>
        public enum CrashAppName
        {
            /// <summary>
            /// With None, the email body reports the default application name instead of the member
            /// name. Only Runtime and Suite make KillOtherApplications end any processes.
            /// </summary>
            None = 0,
            DataWatcher = 1,
            Runtime = 2,
            RedundancyIHM = 3,
            Suite = 4,
            Viewer = 5
        }

        #region Constructors

        /// <summary>
        /// Chooses the application name written into the email body and which processes are ended
        /// on send or close.
        /// </summary>
        CrashAppName mAppName;
        /// <summary>
        /// Source of all crash text. FailCause and AppStoppedWroking handle null, but SendMail,
        /// SaveCrashReportInFile and GetCrashDumpFilePath read it without a check, so they need a
        /// non-null message.
        /// </summary>
        MessageData mLocalMessage;
        /// <summary>
        /// A null report path is turned into an empty string, which the path properties treat as
        /// "nothing saved yet".
        /// </summary>
        public AppCrashWindow(MessageData msg , CrashAppName process , string crashReportPath = "")
        {
            mAppName = process;
            mLocalMessage = msg;
            mCrashReportPath = crashReportPath ?? "";
            InitializeComponent();

            // German and French cultures get 775 instead of 650 pixels of width, and the
            // fail-cause viewer and text get 125 more pixels of maximum width.
            if (ConfigSuite.Configuration.Environment.LanguageSetting.Culture.ToString() == "de-DE" ||
                ConfigSuite.Configuration.Environment.LanguageSetting.Culture.ToString() == "fr-FR")
            {
                this.Width = 775;
                svFailCause.MaxWidth = svFailCause.MaxWidth + 125;
                txtFailCause.MaxWidth = txtFailCause.MaxWidth + 125;
            }
            else
            {
                this.Width = 650;
            }

            // Runs after the width is chosen because it may shrink Width to fit the new MaxWidth.
            LoadSize();
            tbName.Text = GetSenderNameLabel();
        }

        /// <summary>
        /// Load the size of the window
        /// </summary>
        void LoadSize()
        {
            // Keeps a 24-pixel margin. A work area 1280 wide gives MaxWidth 1256, so a width of
            // 775 stays; a work area 700 wide gives 676, and 775 is cut to 676. A work area of 24
            // pixels or less leaves both limits unset.
            var workArea = System.Windows.SystemParameters.WorkArea;
            if (workArea.Width > 24)
            {
                this.MaxWidth = workArea.Width - 24;
                if (this.Width > this.MaxWidth)
                {
                    this.Width = this.MaxWidth;
                }
            }

            if (workArea.Height > 24)
            {
                this.MaxHeight = workArea.Height - 24;
            }
        }
        #endregion

        /// <summary>
        /// The default name is replaced by the reference's Source only when the message carries a
        /// RuntimeReference, and the result is put into the localized "stopped working" text.
        /// </summary>
        public string AppStoppedWroking
        {
            get
            {
                string appName = "QUAMELIN SmartView";

                if (mLocalMessage != null)
                {
                    RuntimeReference runtimeReference = mLocalMessage.m_Reference as RuntimeReference;
                    if (runtimeReference != null)
                        appName = runtimeReference.Source.ToString();
                }

                return String.Format(StringTable.AppCrash_StoppedWorking, appName);
            }
        }

        /// <summary>
        /// Joins the message, exception message and stack trace one per line, skipping null or
        /// blank parts. For example, "Timeout\r\n", null and "at X" give "Timeout", a newline, then
        /// "at X". CopyFailCause copies this text.
        /// </summary>
        public string FailCause
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                appendToStringBuilder(sb, mLocalMessage?.m_sMessage);
                appendToStringBuilder(sb, mLocalMessage?.m_sExceptionMessage);
                appendToStringBuilder(sb, mLocalMessage?.m_sExceptionStackTrace);
                return sb.ToString();
            }
        }

        /// <summary>
        /// A newline is added only between parts, never before the first. Only CR and LF are
        /// trimmed from the ends; spaces stay.
        /// </summary>
        static void appendToStringBuilder(StringBuilder sb, string message)
        {
            if (string.IsNullOrWhiteSpace(message)) return;
            if (sb.Length > 0) sb.AppendLine();
            sb.Append(message.Trim(new char[] { '\r', '\n' }));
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

   

        bool mIsSendMailChecked;
        /// <summary>
        /// Setting this sets save-to-file to the opposite value, so the two options stay exclusive.
        /// Notices are raised for both flags, both visibilities and SelectedMailServerIndex.
        /// </summary>
        public bool IsSendMailCheched
        {
            get { return mIsSendMailChecked; }
            set
            {
                mIsSendMailChecked = value;
                mIsSaveToFileChecked = !value;

                OnPropertyChanged("SendMailVisibility");
                OnPropertyChanged("SelectedMailServerIndex");
                OnPropertyChanged("IsSaveToFileCheched");
                OnPropertyChanged("SaveToFileVisibility");
                OnPropertyChanged("IsSendMailCheched");
            }
        }

        bool mIsSaveToFileChecked;
        /// <summary>
        /// Mirror of IsSendMailCheched: setting this sets send-mail to the opposite value and
        /// raises the same notices.
        /// </summary>
        public bool IsSaveToFileCheched
        {
            get { return mIsSaveToFileChecked; }
            set
            {
                mIsSendMailChecked = !value;
                mIsSaveToFileChecked = value;

                OnPropertyChanged("SendMailVisibility");
                OnPropertyChanged("SaveToFileVisibility");
                OnPropertyChanged("IsSendMailCheched");
                OnPropertyChanged("IsSaveToFileCheched");
                OnPropertyChanged("SelectedMailServerIndex");
            }
        }

        /// <summary>
        /// Collapsed rather than Hidden, so the mail fields take no layout space while the file
        /// option is chosen.
        /// </summary>
        public Visibility SendMailVisibility
        {
            get
            {
                if (IsSendMailCheched)
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }

        public Visibility SaveToFileVisibility
        {
            get
            {
                if (IsSaveToFileCheched)
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;

            }
        }

        /// <summary>
        /// Starts at Paths.DumpFilesPath. GetCrashDumpFilePath reads it, so a new folder changes
        /// where the next save writes.
        /// </summary>
        string mSelectedFileFolder = Kernel.Helpers.Paths.DumpFilesPath;
        public string SelectedFileFolder
        {
            get { return mSelectedFileFolder; }
            set
            {
                mSelectedFileFolder = value;
                OnPropertyChanged("SelectedFileFolder");
                OnPropertyChanged("SelectedFilePath");
            }
        }

        /// <summary>
        /// Once a report path is known, only the file-name line is shown. Otherwise two lines are
        /// shown: the chosen folder and the file path a save would use.
        /// </summary>
        public string SelectedFolderAndFilePath
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(mCrashReportPath))
                    return String.Format("{0}: {1}", StringTable.AppCrash_FileName, mCrashReportPath);
                else
                    return String.Format("{0}: {1}" + "\n" +
                                         "{2}: {3}",
                                                StringTable.AppCrash_SelectedFolder,
                                                SelectedFileFolder,
                                                StringTable.AppCrash_FileName,
                                                GetCrashDumpFilePath());
            }
        }

        /// <summary>
        /// Empty until a report path exists, so bound text stays blank before any save.
        /// </summary>
        public string SavedCrashReportPath
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(mCrashReportPath))
                {
                    return "Crash report saved to: " + mCrashReportPath;
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Set by the constructor argument or by a successful save. SaveCrashReportInFile also
        /// returns it when writing fails.
        /// </summary>
        string mCrashReportPath = "";


        /// <summary>
        /// Evaluated once in the constructor, so a later license change does not update the label.
        /// </summary>
        private string GetSenderNameLabel()
        {
            // Activated and Trial show the plain label. Any other status adds the
            // "optional" marker.
            if (Kernel.License.LicenseApi.LicenseStatus == LicenseApi.Status.Activated)
                return StringTable.AppCrash_SendMailSenderName + StringTable.Colon;
            else
                if (Kernel.License.LicenseApi.LicenseStatus == LicenseApi.Status.Trial)
            {
                return StringTable.AppCrash_SendMailSenderName + StringTable.Colon;
            }
            else
            {
                return StringTable.AppCrash_SendMailSenderName + " " + StringTable.AppCrash_Optional + StringTable.Colon;
            }
        }


        /// <summary>
        /// Required by SendMail until the first send failure. The retry clears it.
        /// </summary>
        string mSenderEmail = "";
        public string SenderEmail
        {
            get { return mSenderEmail; }
            set
            {
                mSenderEmail = value;
                OnPropertyChanged("SenderEmail");
            }
        }

        /// <summary>
        /// Always required by SendMail before anything is sent.
        /// </summary>
        string mSenderName = "";
        public string SenderName
        {
            get { return mSenderName; }
            set
            {
                mSenderName = value;

                OnPropertyChanged("SenderName");
            }
        }

        /// <summary>
        /// Always required by SendMail. Because of that, the contact block is always added to the
        /// body.
        /// </summary>
        string mSenderContactPhone = "";
        public string SenderContactPhone
        {
            get { return mSenderContactPhone; }
            set
            {
                mSenderContactPhone = value;

                OnPropertyChanged("SenderContactPhone");
            }
        }

        /// <summary>
        /// Added to the body after the localized "describe" label only when not empty.
        /// </summary>
        string mSenderLastAction = "";
        public string SenderLastAction
        {
            get { return mSenderLastAction; }
            set
            {
                mSenderLastAction = value;
                
                OnPropertyChanged("SenderLastAction");
            }
        }

        bool mIsAttachProjectChecked;
        public bool IsAttachProjectChecked
        {
            get { return mIsAttachProjectChecked; }
            set
            {
                mIsAttachProjectChecked = value;
                OnPropertyChanged("IsAttachProjectChecked");
            }
        }

        #region Events

        /// <summary>
        /// Where the Vista dialog is supported, the user picks a folder starting at the project
        /// path, and cancelling returns without saving. Where it is not supported, the file is
        /// saved directly into the current folder. A confirmation is shown only when a non-blank
        /// path comes back.
        /// </summary>
        private void OpenFolderBrowse(object sender, RoutedEventArgs e)
        {
            if (VistaFolderBrowserDialog.IsVistaFolderDialogSupported)
            {
                VistaFolderBrowserDialog uiVistaFolderBrowserDialog = new VistaFolderBrowserDialog();
                uiVistaFolderBrowserDialog.SelectedPath = Paths.ProjectPath;
                var result = uiVistaFolderBrowserDialog.ShowDialog();

                if (result == null || !result.Value)
                    return;

                SelectedFileFolder = uiVistaFolderBrowserDialog.SelectedPath;
            }

            string FileToSave = SaveCrashReportInFile();

            if (!String.IsNullOrWhiteSpace(FileToSave))
            {
                WPFHelpers.Dialogs.CustomMessageBox.Show(String.Format(StringTable.AppCrash_FileSaved,
                                                                        FileToSave),
                                                                        StringTable.AppCrash_FileSavedTitle,
                                                                        MessageBoxButton.OK,
                                                                        MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Null or empty input is rejected before the regex. The input is not trimmed here, so
        /// SendMail trims before calling.
        /// </summary>
        public static bool IsValidEmail(string strIn)
        {
            if (String.IsNullOrEmpty(strIn))
                return false;

            // Return true if strIn is in valid e-mail format. 
            var v = new Regex(@"^(?("")("".+?(?<!\\)""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9][\-a-z0-9]{0,22}[a-z0-9]))$", RegexOptions.IgnoreCase);
            // Case is ignored, so the first character of the local part and the whole last domain
            // label may be letters of either case or digits. The last label must be 2 to 24 characters
            // long. A quoted local part and a bracketed IPv4 literal domain are also accepted.
            return v.IsMatch(strIn);
        }

        /// <summary>
        /// Name and phone are always required. The email is required only before the first failure,
        /// so the retry can run with the email cleared.
        /// </summary>
        private void SendMail(object sender, RoutedEventArgs e)
        {
            MailMessage mail;
            if (string.IsNullOrEmpty(SenderName) || (string.IsNullOrEmpty(SenderEmail) && !MailSend) || string.IsNullOrEmpty(SenderContactPhone))
            {
                WPFHelpers.Dialogs.CustomMessageBox.Show(StringTable.AppCrash_EmptyMandatoryFieldsMessage,
                                                             StringTable.AppCrash_EmptyMandatoryFieldsTitle,
                                                             MessageBoxButton.OK,
                                                             MessageBoxImage.Warning);
                return;
            }

            // With an Activated license the address format is never checked and the subject is set.
            // Other statuses, including Trial, get no subject.
            if (Kernel.License.LicenseApi.LicenseStatus == Kernel.License.LicenseApi.Status.Activated)
            {
                // With an Activated license no address check is done and a fixed subject is set.
                mail = new MailMessage();
                mail.Subject = "QUAMELIN SmartView Crash";
            }
            else
            {
                // For other statuses an empty or whitespace-only email is allowed and the message
                // gets no address check. A non-empty one must pass IsValidEmail or the send stops
                // with an error box.
                if (string.IsNullOrEmpty(SenderEmail.Trim()))
                {
                    mail = new MailMessage();
                }
                else
                {
                    if (IsValidEmail(SenderEmail.Trim()))
                    {
                        mail = new MailMessage();
                    }
                    else
                    {
                        WPFHelpers.Dialogs.CustomMessageBox.Show(StringTable.AppCrash_InvalidSendMailSenderMessage,
                                                                    StringTable.AppCrash_InvalidSendMailSenderTitle,
                                                                    MessageBoxButton.OK,
                                                                    MessageBoxImage.Error);
                        return;
                    }
                }
            }

            // Both fields are already non-empty because of the check above, except SenderEmail on
            // the retry, so sender and recipient are always set here.
            if (!string.IsNullOrEmpty(SenderName))
                if (!string.IsNullOrEmpty(SenderEmail) || MailSend)
                {
                    // Sender and recipient are fixed support addresses. The user's own address
                    // appears only in the body's contact block.
                    mail.From = new MailAddress("crash-reports@vendor.example", "Crash Support");
                    mail.To.Add(new MailAddress("support@vendor.example", "Crash Support"));
            }

            // InstalledUICulture is the operating system's install-time UI culture, not the
            // current thread's culture. Its EnglishName reads like "German (Germany)".
            System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.InstalledUICulture;
            string userCulture = cultureInfo?.EnglishName;

            // Total bytes divided by 1024 squared gives mebibytes as a double's text. For example,
            // 8589934592 bytes give "8192".
            var memInGig = ((new Microsoft.VisualBasic.Devices.ComputerInfo().TotalPhysicalMemory) / (Math.Pow(1024, 2))).ToString();

            // AppCrash_EmailBody must use placeholders 0 to 12 in this order: name, message,
            // exception message, stack trace, OS version, service pack, platform, memory, two
            // suite versions, license serial, culture and crashed application. Reordering the
            // arguments changes the body.
            mail.Body = string.Format(StringTable.AppCrash_EmailBody,
                                      "QUAMELIN SmartView",
                                      mLocalMessage.m_sMessage,
                                      mLocalMessage.m_sExceptionMessage,
                                      mLocalMessage.m_sExceptionStackTrace,
                                      System.Environment.OSVersion.Version,
                                      System.Environment.OSVersion.ServicePack,
                                      System.Environment.OSVersion.Platform,
                                      memInGig,
                                      ConfigSuite.Configuration.Version.PhiSuiteVersion,
                                      ConfigSuite.ProjectSettings.ProjectSettingsHandler.PHISuiteVersion,
                                      Kernel.ProjectInfo.LicenseInfo.LicenseSerialNumber,
                                      userCulture,
                                      mAppName == CrashAppName.None ? "QUAMELIN SmartView" : mAppName.ToString());

            // The first check requires a phone number, so this contact block is always added. On
            // the retry it carries an empty email.
            if (!string.IsNullOrEmpty(SenderContactPhone))
                mail.Body += "\n\n" + System.String.Format(StringTable.AppCrash_ContactData,
                                                           SenderName,
                                                           SenderEmail,
                                                           SenderContactPhone);
                                                                        
            if (!string.IsNullOrEmpty(SenderLastAction))
                mail.Body += "\n\n" + StringTable.AppCrash_Describe + SenderLastAction;

            try
            {
                // Port 587 with EnableSsl makes SmtpClient upgrade the connection with STARTTLS.
                // The using block disposes the client after the send.
                SmtpClient SmtpServer = new SmtpClient("smtp.vendor.example");
                SmtpServer.Port = 587;
                using (SmtpServer)
                {
                    SmtpServer.Credentials = new System.Net.NetworkCredential("<SMTP_USERNAME>", "<SMTP_PASSWORD>");
                    SmtpServer.EnableSsl = true;

                    SmtpServer.Send(mail);
                }
            }
            catch
            {
                // Any exception from building the client or sending lands here. The first time,
                // the email is cleared and SendMail runs again with a freshly built message. After
                // that, the report is saved to a file and the user is told the send failed.
                if (!MailSend)
                {
                    MailSend = true;
                    SenderEmail = "";

                    SendMail(sender, e);
                }
                else
                {
                    SaveCrashReportInFile();

                    // The path shown is recomputed from the same folder and message date that
                    // SaveCrashReportInFile used.
                    WPFHelpers.Dialogs.CustomMessageBox.Show(String.Format("{0}\n{1}",
                                                                                    StringTable.AppCrash_SendMailFailed,
                                                                                    string.Format(StringTable.AppCrash_FileSaved, GetCrashDumpFilePath())),
                                                                                    StringTable.AppCrash_SendMailFailedTitle,
                                                                                    MessageBoxButton.OK,
                                                                                    MessageBoxImage.Error);
                }
            }

            // Runs whether sending worked or fell back to a file.
            KillOtherApplications();

            this.Close();
        }

        /// <summary>
        /// A Runtime crash ends Viewer processes, including the Viewer.vshost host, and a Suite
        /// crash ends Suite processes. Every other value ends nothing.
        /// </summary>
        private void KillOtherApplications() 
        { 
            switch (mAppName)
            { 
                case CrashAppName.Runtime: 
                    mateProcessosEspecifico("Viewer"); 
                    mateProcessosEspecifico("Viewer.vshost"); 
                     break; 
                case CrashAppName.Suite: 
                    mateProcessosEspecifico("Suite"); 
                     break; 
             } 
         }

        /// <summary>
        /// Matches processes by name without the extension. Only those whose main module path
        /// starts with Paths.InstallPath, ignoring case, are killed, so same-named programs
        /// installed elsewhere are left running.
        /// </summary>
        private void mateProcessosEspecifico(string processo)
        {
            // verifica se existe o processo 
            Process[] processosViewerVsHost = Process.GetProcessesByName(processo);
            Process[] processos = processosViewerVsHost;

            // GetProcessesByName returns an empty array when nothing matches, so this exits
            // without doing anything.
            if (processos == null || processos.Length == 0)
                return;

            for (int i = 0; i < processos.Length; i++)
            {

                Process processViewer = processos[i];

                try
                {
                    if (processViewer.MainModule.FileName.StartsWith(Paths.InstallPath, StringComparison.InvariantCultureIgnoreCase))
                    {
                        processViewer.Kill();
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
            }
        }

        /// <summary>
        /// Overwrites any file of the same name. The name comes from the message time to the
        /// second, so saving the same message twice rewrites one file.
        /// </summary>
        private string SaveCrashReportInFile()
        {            
            StreamWriter streamWriter = null;
            string path = GetCrashDumpFilePath();
            string saveFilePath = null;

            try
            {
                streamWriter = new StreamWriter(path, false);

                StringBuilder sb = new StringBuilder();
                // Header line with the message date between dashed rules; a dashed footer and a
                // blank line close the entry.
                sb.AppendLine(String.Format("-------------------------------\t{0:yyyy/MM/dd - HH:mm:ss}\t-------------------------------", mLocalMessage.m_dtMessageDate));

                // Messages that are not errors are labeled Suite. Errors from Viewer or Web are
                // labeled Viewer, DataWatcher errors are labeled DataWatcher, and every other
                // error is labeled Runtime.
                if (mLocalMessage.m_Type != MessageType.Error)
                {
                    sb.AppendLine("\tProcess: Suite.exe");
                    sb.AppendLine("\t" + mLocalMessage.m_sMessage);
                }
                else if (mLocalMessage.m_Reference is RuntimeReference viewerReference &&
                         (viewerReference.Source == RuntimeSource.Viewer || viewerReference.Source == RuntimeSource.Web))
                {
                    sb.AppendLine("\tProcess: Viewer.exe");
                    sb.AppendLine("\t" + mLocalMessage.m_sMessage);
                }
                else if (mLocalMessage.m_Reference is RuntimeReference dataWatcherReference &&
                         dataWatcherReference.Source == RuntimeSource.DataWatcher)
                {
                    sb.AppendLine("\tProcess: DataWatcher.exe");
                    sb.AppendLine("\t" + mLocalMessage.m_sMessage);
                }
                else
                {
                    sb.AppendLine("\tProcess: Runtime.exe");
                    sb.AppendLine("\t" + mLocalMessage.m_sMessage);
                }

                sb.AppendLine("\t" + mLocalMessage.m_sExceptionMessage);
                sb.AppendLine("\t" + mLocalMessage.m_sExceptionStackTrace);
                sb.AppendLine("-------------------------------------------------------------------------------------");
                sb.AppendLine("");
                streamWriter.WriteLine(sb.ToString());

                streamWriter.Close();
                streamWriter = null;

                // Storing the path makes the path properties switch from the folder-and-file pair
                // to the saved file, so both get change notices.
                mCrashReportPath = path;
                OnPropertyChanged("SelectedFolderAndFilePath");
                OnPropertyChanged("SavedCrashReportPath");
                saveFilePath = path;
            }
            catch
            {
                // Any failure, such as a missing folder or denied access, closes an opened writer
                // and returns the earlier saved path. That path is empty if nothing was saved
                // before, and callers treat empty as "nothing to report".
                if (streamWriter != null)
                {
                    streamWriter.Close();
                }

                saveFilePath = mCrashReportPath;
            }

            return saveFilePath;
        }

        /// <summary>
        /// Clipboard errors are logged rather than thrown, so the crash window stays open.
        /// </summary>
        private void CopyFailCause(object sender, RoutedEventArgs e)
        {
            try
            {
                //Works on clipboard
                Clipboard.SetText(FailCause);
            }
            catch (Exception ex)
            {
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex);
            }
        }

        /// <summary>
        /// Closing without sending still ends the same related processes as a send does.
        /// </summary>
        private void CloseWindow(object sender, RoutedEventArgs e)
        {
            KillOtherApplications();

            this.Close();

        }

        /// <summary>
        /// The file name is built from the message date. For example, a message at 14:05:09 gives a
        /// name ending in "_140509.dump", placed in SelectedFileFolder.
        /// </summary>
        string GetCrashDumpFilePath()
        {

            return System.IO.Path.Combine(SelectedFileFolder, string.Format("CrashDump_{0:yyyyMMdd_HHmmss}.dump", mLocalMessage.m_dtMessageDate));

        }
        #endregion


        #region INPC
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Property names are passed as strings, so renaming a bound property needs every matching
        /// string here updated too.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
