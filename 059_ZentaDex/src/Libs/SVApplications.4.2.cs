/*
 * Validates the sender, SMTP host, username and recipient list, builds a mail message with
 * optional attachments, and starts a non-blocking SMTP send over SSL. Each validation failure logs
 * a localized message, writes a matching EmailStatus value to the optional status tag, and returns
 * before any network work. The resolved tag is passed to SendAsync as the user token, so
 * OnSendEmailCompleted receives it when the send finishes. The message and client are disposed
 * either by a completion handler or on the early exit paths that follow their creation.
 */
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Messages;
using System;
using System.Net;
using System.Net.Mail;
using System.IO;
using ConfigSuite.Internationalization;
using Kernel.Tag;

namespace ZentaDex.Libs
{
    public abstract partial class SVApplications
    {
        /// <summary>
        /// Asynchronously sends an email with optional attachments using SMTP.
        /// </summary>
        /// <param name="senderEmail">The sender's email address.</param>
        /// <param name="senderUsername">The username of the sender's email account.</param>
        /// <param name="senderPassword">The password of the sender's email account.</param>
        /// <param name="senderName">The name of the sender.</param>
        /// <param name="recipientEmails">A comma-separated list of recipient email addresses.</param>
        /// <param name="emailSubject">The subject of the email.</param>
        /// <param name="emailBody">The body of the email.</param>
        /// <param name="smtpClientHost">The SMTP server host address.</param>
        /// <param name="smtpClientPort">The SMTP server port number.</param>
        /// <param name="smtpDomain">The SMTP domain (optional).</param>
        /// <param name="attachments">Paths to files to be attached, separated by semicolon (optional).</param>
        /// <param name="statusTagName">The name of a tag to set the send status (optional).</param>
        /// <remarks>
        /// This function allows sending emails asynchronously with support for attachments.
        /// It handles exceptions and logs messages to the RuntimeLogger.
        /// </remarks>
        [DrasaLin("void SendEmailAsync(string senderEmail, string senderUsername, string senderPassword, string senderName, string recipientEmails, string emailSubject, string emailBody, string smtpClientHost, int smtpClientPort, string smtpDomain = null, string attachments = null, string statusTagName = null)", "ZentaDex_PHIApplication_SendEmailAsync2")]
        public static void SendEmailAsync(string senderEmail, string senderUsername, string senderPassword, string senderName, string recipientEmails, string emailSubject, string emailBody, string smtpClientHost, int smtpClientPort, string smtpDomain = null, string attachments = null, string statusTagName = null)
        {
            // Stays null when no tag name is given or the lookup fails, and every later status
            // write checks for null.
            ITagProperty statusTagProp = null;

            if (!string.IsNullOrEmpty(statusTagName))
            {
                try
                {
                    // The viewer's tag manager is used while it runs; otherwise the runtime tag
                    // table is queried. Lookup exceptions are swallowed, so a bad name only leaves
                    // the property null.
                    if (ViewerTagManager.IsRunning)
                        statusTagProp = ViewerTagManager.GetTagProperty(statusTagName, false);
                    else
                        statusTagProp = TagManager.GetRuntimeTagPropertyFromTagName(statusTagName, true);
                }
                catch
                {
                }

                // An unresolved tag is logged, but the send still goes ahead without status
                // reporting.
                if (statusTagProp == null)
                {
                    string message = "SVApplications.SendEmailAsync: " + string.Format(StringTable.SVApplications_SendEmailAsync_InvalidTag, statusTagName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.SV_Runtime_Manager, message);
                }
            }

            // The checks run in a fixed order (sender, host, username, recipients), so only the
            // first failing one sets the status.
            if (string.IsNullOrWhiteSpace(senderEmail))
            {
                string message = "SVApplications.SendEmailAsync: " + string.Format(StringTable.ZentaDex_PHIApplication_SendEmail_SenderError, senderEmail);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.SV_Email_Manager, message);

                if (statusTagProp != null) statusTagProp.Value = EmailStatus.MissingSender;
                return;
            }

            if (string.IsNullOrWhiteSpace(smtpClientHost))
            {
                string message = "SVApplications.SendEmailAsync: " + string.Format(StringTable.ZentaDex_PHIApplication_SendEmail_EmptyHostError, senderEmail);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.SV_Email_Manager, message);

                if (statusTagProp != null) statusTagProp.Value = EmailStatus.InvalidHost;
                return;
            }

            if (string.IsNullOrWhiteSpace(senderUsername))
            {
                string message = "SVApplications.SendEmailAsync: " + string.Format(StringTable.ZentaDex_PHIApplication_SendEmail_EmptyUsernameError, senderEmail);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.SV_Email_Manager, message);

                if (statusTagProp != null) statusTagProp.Value = EmailStatus.InvalidUsername;
                return;
            }

            // Only null or empty is rejected here. A whitespace-only list such as " " passes this
            // check, becomes "" after spaces are removed, yields a single empty entry, and ends at
            // the zero-recipient check below.
            if (string.IsNullOrEmpty(recipientEmails))
            {
                string message = "SVApplications.SendEmailAsync: " + StringTable.SVApplications_SendEmail_InvalidParam;
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.SV_Runtime_Manager, message);

                if (statusTagProp != null) statusTagProp.Value = EmailStatus.InvalidRecipients;
                return;
            }

            MailMessage mailMessage = new MailMessage();

            string[] recips = recipientEmails.Replace(" ", "").Split(',');

            for (int i = 0; i < recips.Length; i++)
            {
                string recip = recips[i];

                // Empty entries from doubled or trailing commas are logged and skipped rather than
                // aborting the send.
                if (string.IsNullOrWhiteSpace(recip))
                {
                    string message1 = "SVApplications.SendEmailAsync: " + string.Format(StringTable.ZentaDex_PHIApplication_SendEmail_RecipientError, recip);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.SV_Runtime_Manager, message1);

                    continue;
                }

                // The MailAddress constructor throws on a malformed address; that entry is logged
                // and dropped while valid ones are kept.
                try
                {
                    mailMessage.To.Add(new MailAddress(recip));
                }
                catch
                {
                    string message = "SVApplications.SendEmailAsync: " + string.Format(StringTable.ZentaDex_PHIApplication_SendEmail_RecipientError, recip);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.SV_Runtime_Manager, message);
                }
            }

            // Reached when every entry was empty or malformed, so there is no one to send to.
            if (mailMessage.To.Count == 0)
            {
                string message = "SVApplications.SendEmailAsync: " + StringTable.ZentaDex_PHIApplication_SendEmail_EmptyRecipientsWarning;
                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.SV_Runtime_Manager, message);

                if (statusTagProp != null) statusTagProp.Value = EmailStatus.InvalidRecipients;
                return;
            }

            // The sender address is parsed only after the recipients, so a malformed sender is
            // reported as InvalidSender rather than MissingSender.
            try
            {
                mailMessage.From = new MailAddress(senderEmail, senderName);
            }
            catch
            {
                string error = "SVApplications.SendEmailAsync: " + string.Format(StringTable.ZentaDex_PHIApplication_SendEmail_SenderError, senderEmail);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.SV_Email_Manager, error);
                if (statusTagProp != null) statusTagProp.Value = EmailStatus.InvalidSender;
                return;
            }

            if (!string.IsNullOrEmpty(emailSubject))
                mailMessage.Subject = emailSubject;

            if (!string.IsNullOrEmpty(emailBody))
                mailMessage.Body = emailBody;

            // Each attachment is checked and added in list order, and the first missing file or
            // size overrun stops the whole send.
            if (string.IsNullOrEmpty(attachments) == false)
            {
                // Running total in bytes across all attachments, not a per-file limit.
                double totalFilesSize = 0;

                string[] stringAttachments = attachments.Split(';');

                for (int i = 0; i < stringAttachments.Length; i++)
                {
                    // Forward slashes become backslashes and surrounding whitespace is removed.
                    string attachment = stringAttachments[i].Replace("/", "\\").Trim();
                    // Doubled separators are collapsed while a leading UNC prefix is kept. For
                    // example, "//srv/share//a.txt" becomes "\\srv\share\\a.txt", then
                    // "\srv\share\a.txt", and the restored prefix gives "\\srv\share\a.txt".
                    attachment = (attachment.StartsWith("\\\\") ? "\\" : "") + attachment.Replace("\\\\", "\\");

                    // Empty entries, such as the one after a trailing semicolon, are ignored.
                    if (string.IsNullOrEmpty(attachment)) continue;

                    if (File.Exists(attachment))
                    {
                        totalFilesSize += new FileInfo(attachment).Length;

                        // The limit is 10 × 1024 × 1024 bytes and is checked after adding each
                        // file's size but before attaching it. With files of 6 MB and 5 MB, the
                        // total after the second is 11 MB, so the send aborts with
                        // AttachmentTooBig.
                        if (totalFilesSize > 10485760) // 10MB
                        {
                            string message2 = "SVApplications.SendEmailAsync: " + StringTable.SVApplications_SendEmail_AttachmentsSizeLimit;
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.SV_Runtime_Manager, message2);

                            if (statusTagProp != null) statusTagProp.Value = EmailStatus.AttachmentTooBig;
                            mailMessage.Dispose();
                            return;
                        }

                        mailMessage.Attachments.Add(new Attachment(attachment));
                    }
                    else
                    {
                        string message2 = "SVApplications.SendEmailAsync: " + string.Format(StringTable.SVApplications_SendEmail_AttachmentNotFound, attachment);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.SV_Runtime_Manager, message2);

                        if (statusTagProp != null) statusTagProp.Value = EmailStatus.AttachmentNotFound;
                        return;
                    }
                }
            }

            var smtp = new SmtpClient(smtpClientHost, smtpClientPort);
            // The three-argument credential including the domain is used only when a domain is
            // supplied.
            smtp.Credentials = !string.IsNullOrEmpty(smtpDomain)
                ? new NetworkCredential(senderUsername, senderPassword, smtpDomain)
                : new NetworkCredential(senderUsername, senderPassword);
            smtp.EnableSsl = true;
            // Handlers run in subscription order, so OnSendEmailCompleted sees the message and tag
            // before the next handler disposes them.
            smtp.SendCompleted += OnSendEmailCompleted;
            // Ownership of the message and client passes to this handler once SendAsync has
            // started, since the method returns before the send completes.
            smtp.SendCompleted += (s, e) =>
            {
                mailMessage.Dispose();
                smtp.Dispose();
            };

            try
            {
                // SendAsync returns at once; the tag passed as the user token comes back to the
                // completion handlers through the event arguments. Exceptions thrown synchronously
                // while starting the send are handled below.
                smtp.SendAsync(mailMessage, statusTagProp);
            }
            catch (SmtpException ex)
            {
                // Any pending operation is cancelled before deciding whether to retry.
                smtp.SendAsyncCancel();

                // A GeneralFailure status is treated as a connection failure: it is reported and
                // both objects are disposed with no retry.
                if (ex.StatusCode == SmtpStatusCode.GeneralFailure)
                {
                    string message = "SVApplications.SendEmailAsync: " + string.Format(StringTable.SVApplications_SendEmail_UnexpectedException, ex.Message);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.SV_Email_Manager, message);

                    if (statusTagProp != null) statusTagProp.Value = EmailStatus.ConnectionFailed;
                    mailMessage.Dispose();
                    smtp.Dispose();
                    return;
                }

                // For any other SMTP status code, one more SendAsync is attempted with SSL
                // enabled. If that attempt also throws, the error is logged, the status is set to
                // ConnectionFailed, and the message and client are disposed.
                try
                {
                    smtp.EnableSsl = true;
                    smtp.SendAsync(mailMessage, statusTagProp);
                }
                catch (Exception innerEx)
                {
                    string message1 = "SVApplications.SendEmailAsync: " + string.Format(StringTable.SVApplications_SendEmail_UnexpectedException, innerEx.Message);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.SV_Email_Manager, message1);

                    if (statusTagProp != null) statusTagProp.Value = EmailStatus.ConnectionFailed;
                    mailMessage.Dispose();
                    smtp.Dispose();
                }
            }
        }
    }
}
