/*
 * Sends a plain email synchronously over SMTP with SSL and writes failures to the runtime log.
 * SendEmail checks the sender and builds a MailMessage from a comma-separated recipient list and a
 * semicolon-separated attachment list. It then sends with the supplied credentials and returns
 * true only when Send completes. Each failure is logged and returns false rather than throwing out
 * of the method. OnSendEmailCompleted is a separate completion callback for asynchronous sends
 * that writes an EmailStatus into the tag property carried as the operation's user state.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Mail;
using ConfigSuite;
using ConfigSuite.Internationalization;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using ConfigSuite.ProjectSettings;
using Kernel.Tag;

namespace ZentaDex.Libs
{
    public abstract partial class SVApplications
    {
        [DrasaLin("bool SendEmail(string senderEmail, string senderUsername, string senderPassword, string senderName, string recipientEmails, string emailSubject, string emailBody, string smtpClientHost, int smtpClientPort, string smtpDomain = null, string attachments = null)",
            "ZentaDex_PHIApplication_SendEmail2")]
        public static bool SendEmail(string senderEmail, string senderUsername, string senderPassword, string senderName, string recipientEmails, string emailSubject, string emailBody, string smtpClientHost, int smtpClientPort, string smtpDomain = null, string attachments = null)
        {
            // An empty or whitespace sender skips all work and falls through to the sender error
            // at the end, so no message or client is ever created.
            if (string.IsNullOrWhiteSpace(senderEmail) == false)
            {
                string errorString;
                try
                {
                    using (MailMessage mailMessage = new MailMessage())
                    {
                    recipientEmails = recipientEmails.Replace(" ", "");
                    string[] mailRecipients = recipientEmails.Split(',');
                    for (int i = 0; i < mailRecipients.Length; i++)
                    {
                        string recipient = mailRecipients[i];
                        if (string.IsNullOrWhiteSpace(recipient))
                        {
                            errorString = $"{nameof(SVApplications)}.{nameof(SendEmail)}: {string.Format(StringTable.ZentaDex_PHIApplication_SendEmail_RecipientError, recipient)}";
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, errorString);
                            continue;
                        }
                        mailMessage.To.Add(new MailAddress(recipient));
                    }
                    mailMessage.From = new MailAddress(senderEmail, senderName);
                    mailMessage.Subject = emailSubject;
                    mailMessage.Body = emailBody;
                    if (string.IsNullOrEmpty(attachments) == false)
                    {
                        // The recipient array is reused here to hold the attachment paths.
                        mailRecipients = attachments.Split(';');
                        const double MaxSize = 10.0; //MB
                        double fileSize = 0; //MB
                        for (var i = 0; i < mailRecipients.Length; i++)
                        {
                            // Forward slashes become backslashes and doubled backslashes collapse,
                            // with a UNC prefix restored afterwards: "//srv/docs/a.pdf" becomes
                            // "\\srv\docs\a.pdf" and "C:\\dir\\f.txt" becomes "C:\dir\f.txt".
                            string filepath = mailRecipients[i].Trim().Replace("/", @"\");
                            bool isUncPath = filepath.StartsWith(@"\\");
                            filepath = (isUncPath ? @"\" : "") + filepath.Replace(@"\\", @"\");
                            // An entry that is blank after trimming, as from a trailing semicolon,
                            // is ignored.
                            if (string.IsNullOrEmpty(filepath))
                            {
                                continue;
                            }
                            // A missing file aborts the whole send rather than sending the message
                            // without it.
                            if (!File.Exists(filepath))
                            {
                                errorString = $"{nameof(SVApplications)}.{nameof(SendEmail)}: {string.Format(StringTable.SVApplications_SendEmail_AttachmentNotFound, filepath)}";
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, errorString);
                                return false;
                            }
                            // The running total is kept in bytes and converted to MB only for the
                            // comparison, so the limit applies to all attachments together: files
                            // of 6 MB and 5 MB reach 11534336 bytes, or 11 MB, and the send is
                            // refused after the first file is already attached.
                            fileSize += new FileInfo(filepath).Length;
                            if (fileSize / 1024 / 1024 > MaxSize)
                            {
                                errorString = $"{nameof(SVApplications)}.{nameof(SendEmail)}: {StringTable.SVApplications_SendEmail_AttachmentsSizeLimit}";
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, errorString);
                                return false;
                            }
                            mailMessage.Attachments.Add(new Attachment(filepath));
                        }
                    }
                    using (SmtpClient smtpClient = new SmtpClient(smtpClientHost, smtpClientPort))
                    {
                        // Send email
                        if (string.IsNullOrEmpty(smtpDomain))
                        {
                            // Without a domain the credential carries only the user name and
                            // password.
                            smtpClient.Credentials = new NetworkCredential(senderUsername, senderPassword);
                        }
                        else
                        {
                            smtpClient.Credentials = new NetworkCredential(senderUsername, senderPassword, smtpDomain);
                        }
                        //Secure Socket Layer
                        smtpClient.EnableSsl = true;
                        //try send with ssl
                        try
                        {
                            // A failed first attempt is followed by one more Send with the same
                            // settings; if that also throws, the outer catch logs the message and
                            // false is returned.
                            smtpClient.Send(mailMessage);
                        }
                        catch
                        {
                            //try send again with ssl
                            smtpClient.Send(mailMessage);
                        }
                    }

                    // Returning inside the using blocks still disposes the client and the message
                    // together with its attachments.
                    return true;
                    }
                }
                catch (Exception e)
                {
                    errorString = $"{nameof(SVApplications)}.{nameof(SendEmail)}: {String.Format(StringTable.SVApplications_SendEmail_UnexpectedException, e.Message)}";
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Gateway, errorString);
                }
                return false;
            }
            string error = $"{nameof(SVApplications)}.{nameof(SendEmail)}: {String.Format(StringTable.ZentaDex_PHIApplication_SendEmail_SenderError, senderEmail)}";
            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Gateway, error);
            return false;
        }

        private static void OnSendEmailCompleted(object sender, object e)
        {
            // The event args must be AsyncCompletedEventArgs whose UserState is an ITagProperty or
            // null, otherwise these casts throw.
            AsyncCompletedEventArgs args = (AsyncCompletedEventArgs)e;
            ITagProperty tagProperty = (ITagProperty)args.UserState;
            // Cancellation only updates the status and writes nothing to the log.
            if (args.Cancelled)
            {
                if (tagProperty != null)
                {
                    tagProperty.Value = EmailStatus.Cancelled;
                }
                return;
            }
            if (args.Error != null)
            {
                if (tagProperty != null)
                {
                    tagProperty.Value = EmailStatus.Error;
                }
                string errorString = $"{nameof(SVApplications)}.SendEmailAsync: {String.Format(StringTable.SVApplications_SendEmail_UnexpectedException, args.Error.Message)}";
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Gateway, errorString);
            }
            else
            {
                // With no tag, errors are still logged above but a successful send leaves no
                // trace.
                if (tagProperty == null)
                {
                    return;
                }
                tagProperty.Value = EmailStatus.Sent;
            }
        }
    }
}
