/*
 * Builds and sends one SMTP email from plain string arguments and reports success as a bool,
 * logging each problem through RuntimeLogger instead of throwing. Recipients arrive as one
 * comma-separated string and attachments as one semicolon-separated string of file paths, and both
 * are parsed into a MailMessage before an SmtpClient is created for the given host and port. A
 * failed send is tried once more, and any exception left over is caught, logged and turned into
 * false. A second static handler reads an AsyncCompletedEventArgs and writes a SendStatus to a tag
 * passed as its user state.
 */
using System;
using System.Net;
using System.Net.Mail;
using Kernel;
using Kernel.Messages;
using Kernel.Helpers;
using ConfigSuite;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;
using System.IO;
using System.ComponentModel;
using Kernel.Tag;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace ZentaDex.Libs
{
    public abstract partial class SVApplications
    {

        [DrasaLin("bool SendEmail(string senderEmail, string senderUsername, string senderPassword, string senderName, string recipientEmails, string emailSubject, string emailBody, string smtpClientHost, int smtpClientPort, string smtpDomain = null, string attachments = null)", "ZentaDex_PHIApplication_SendEmail2")]
        public static bool SendEmail(string senderEmail, string senderUsername, string senderPassword, string senderName, string recipientEmails, string emailSubject, string emailBody,
            string smtpClientHost, int smtpClientPort, string smtpDomain = null, string attachments = null)
        {          
            // A blank sender is rejected before anything is built, because the MailAddress
            // constructor would throw on it.
            if (string.IsNullOrWhiteSpace(senderEmail))
            {
                var message = "SVApplications.SendEmail: " + string.Format(StringTable.ZentaDex_PHIApplication_SendEmail_SenderError, senderEmail);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, message);
                return false;
            }

            try
            {
                using (var message = new MailMessage())
                {
                message.From = new MailAddress(senderEmail, senderName);
                recipientEmails = recipientEmails.Replace(" ", "");
                string[] Recipient = recipientEmails.Split(',');
                for (int i = 0; i < Recipient.Length; i++)
                {
                    string toAddress = Recipient[i];
                    if (!string.IsNullOrWhiteSpace(toAddress))
                        message.To.Add(new MailAddress(toAddress));
                    else
                    {
                        string messageError = "SVApplications.SendEmail: " + string.Format(StringTable.ZentaDex_PHIApplication_SendEmail_RecipientError, toAddress);
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Service, messageError);
                    }
                }

                message.Subject = emailSubject;
                message.Body = emailBody;

                if (!String.IsNullOrEmpty(attachments))
                {
                    double attachmentsSize = 0;
                    string[] Attachments = attachments.Split(';');
                    for (int i = 0; i < Attachments.Length; i++)
                    {
                        // Slashes are normalised to backslashes and one level of doubled
                        // backslashes is collapsed, except the leading pair of a network share
                        // path. For example, "C:/logs//a.csv" becomes "C:\logs\a.csv".
                        string attachment = Attachments[i].Replace("/", @"\").Trim();
                        attachment = (attachment.StartsWith(@"\\") ? @"\" : "") + attachment.Replace(@"\\", @"\");

                        // Blank entries, such as the one after a trailing ';', are skipped without
                        // logging.
                        if (!string.IsNullOrEmpty(attachment))
                        {
                            // A missing file is logged but does not stop the send. Only files that
                            // exist count toward the size total.
                            if (File.Exists(attachment))
                            {
                                attachmentsSize += new FileInfo(attachment).Length;
                                message.Attachments.Add(new Attachment(attachment));
                            }
                            else
                            {
                                var messageError = "SVApplications.SendEmail: " + string.Format(StringTable.SVApplications_SendEmail_AttachmentNotFound, attachment);
                                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Service, messageError);
                            }
                        }
                    }

                    // The total is in bytes and is checked only after the attachments are added.
                    // Exactly 10,485,760 bytes gives 10 and passes, while 11,534,336 bytes gives
                    // 11 and returns false without sending.
                    if (attachmentsSize / 1024 / 1024 > 10)
                    {
                        var messageError = "SVApplications.SendEmail: " + StringTable.SVApplications_SendEmail_AttachmentsSizeLimit;
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Service, messageError);
                        return false;
                    }
                }


                using (SmtpClient smtp = new SmtpClient(smtpClientHost, smtpClientPort))
                {
                    if (!string.IsNullOrEmpty(smtpDomain))
                    {
                        smtp.Credentials = new NetworkCredential(senderUsername, senderPassword, smtpDomain);
                        smtp.EnableSsl = false;
                    }
                    else
                    {
                        smtp.Credentials = new NetworkCredential(senderUsername, senderPassword);
                    }

                    // This assignment follows both credential branches, so SSL is enabled
                    // whichever branch ran.
                    smtp.EnableSsl = true;
                    // The first send failure is swallowed and the send is tried once more. If the
                    // second try throws too, the outer catch logs it and the method returns false.
                    bool fail = false;
                    try
                    {
                        smtp.Send(message);
                    }
                    catch
                    {
                        fail = true;
                    }

                    if (fail)
                    {
                        smtp.Send(message);
                    }
                }
                // True is returned only after a send call completes without throwing.
                return true;
                }
            }
            catch (Exception e)
            {
                var message = "SVApplications.SendEmail: " + string.Format(StringTable.SVApplications_SendEmail_UnexpectedException, e.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, message);
            }
            return false;
        }
        private static void OnSendEmailCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // UserState is expected to be an ITagProperty or null. A null leaves the tag updates
            // skipped, but logging still happens.
            ITagProperty tagReady = (ITagProperty)e.UserState;

            // A cancelled send writes neither Error nor Sent and goes straight to the Ready step.
            if (!e.Cancelled)
            {
                if (e.Error != null)
                {
                    if (tagReady != null)
                        tagReady.Value = SendStatus.Error;

                    var message = "SVApplications.SendEmailAsync: " + string.Format(StringTable.SVApplications_SendEmail_UnexpectedException, e.Error.Message);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, message);
                }
                else if (tagReady != null)
                {
                    tagReady.Value = SendStatus.Sent;
                }
            }

            // Whenever a tag is present, it ends at Ready in every case, written after any Error
            // or Sent value set above.
            if (tagReady != null)
                tagReady.Value = SendStatus.Ready;
        }
    }
}
