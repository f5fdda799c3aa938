/*
 * Checks the inputs for an outgoing e-mail, builds a MailMessage with its recipients, sender,
 * subject, body and file attachments, and hands it to SmtpClient.SendAsync over SSL. An optional
 * status tag is resolved through the viewer or runtime tag manager. It receives a SendStatus value
 * whenever a check ends the call early. The same tag is passed as the user state of the
 * asynchronous send, so the completion handlers get it. Checks stop at the first failure. The
 * message and client are disposed when the send completes or when a send error ends the attempt.
 */
using System;

using System.IO;
using System.Net;
using System.Net.Mail;

using Kernel;
using Kernel.Tag;
using Kernel.Helpers;
using Kernel.Messages;

using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;

using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace ZentaDex.Libs
{
	public abstract partial class SVApplications
	{
        [DrasaLin("void SendEmailAsync(string senderEmail, string senderUsername, string senderPassword, string senderName, string recipientEmails, string emailSubject, string emailBody, string smtpClientHost, int smtpClientPort, string smtpDomain = null, string attachments = null, string statusTagName = null)", "ZentaDex_PHIApplication_SendEmailAsync2")]
        public static void SendEmailAsync(String senderEmail, String senderUsername, String senderPassword, String senderName, String recipientEmails, String emailSubject, String emailBody, String smtpClientHost, Int32 smtpClientPort, String smtpDomain = null, String attachments = null, String statusTagName = null)
        {
            // Declaração de variáveis
            MailMessage message;
            ITagProperty statusTag = null;
            SmtpClient smtp;
            String[] emails;
            int i = 0;

            double size = 0;
            String fileError;

            #region Validadação de parâmetros

            // A tag name that cannot be resolved is logged but does not stop the send. statusTag
            // then stays null and every later status write is skipped.
            if (!String.IsNullOrEmpty(statusTagName))
            {
                try
                {
                    // The viewer tag manager is used while it is running. Lookup exceptions are
                    // swallowed, so a failing lookup is handled the same way as a tag that does
                    // not exist.
                    statusTag = ViewerTagManager.IsRunning
                                    ? ViewerTagManager.GetTagProperty(statusTagName, false)
                                    : TagManager.GetRuntimeTagPropertyFromTagName(statusTagName, true);
                }
                catch
                {
                }

                if (statusTag == null)
                {
                    String err = "SVApplications.SendEmailAsync: " + String.Format(StringTable.SVApplications_SendEmailAsync_InvalidTag, statusTagName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, err);
                }
            }

            // Checks run in this order: sender empty, host, username, recipients, then sender
            // address format. Only the first failure writes a status.
            if (String.IsNullOrWhiteSpace(senderEmail))
            {
                String e = "SVApplications.SendEmailAsync: " + String.Format(StringTable.ZentaDex_PHIApplication_SendEmail_SenderError, senderEmail);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.FunctionLibrary, e);

                if (statusTag != null)
                    statusTag.Value = SendStatus.EmptySender;
                return;
            }

            if (String.IsNullOrWhiteSpace(smtpClientHost))
            {
                String e = "SVApplications.SendEmailAsync: " + String.Format(StringTable.ZentaDex_PHIApplication_SendEmail_EmptyHostError, senderEmail);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.FunctionLibrary, e);

                if (statusTag != null)
                    statusTag.Value = SendStatus.EmptyHost;
                return;
            }

            if (String.IsNullOrWhiteSpace(senderUsername))
            {
                String e = "SVApplications.SendEmailAsync: " + String.Format(StringTable.ZentaDex_PHIApplication_SendEmail_EmptyUsernameError, senderEmail);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.FunctionLibrary, e);

                if (statusTag != null)
                    statusTag.Value = SendStatus.EmptyUsername;
                return;
            }

            if (!String.IsNullOrEmpty(recipientEmails))
            {
                message = new MailMessage();

                recipientEmails = recipientEmails.Replace(" ", "");
                emails = recipientEmails.Split(',');
                while (i < emails.Length)
                {
                    String recipient = emails[i];

                    if (String.IsNullOrWhiteSpace(recipient))
                    {
                        String msgIvalidMail = "SVApplications.SendEmailAsync: " + String.Format(StringTable.ZentaDex_PHIApplication_SendEmail_RecipientError, recipient);
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, msgIvalidMail);
                    }
                    else
                    {
                        try
                        {
                            message.To.Add(new MailAddress(recipient));
                        }
                        catch
                        {
                            String msgIvalidMail = "SVApplications.SendEmailAsync: " + String.Format(StringTable.ZentaDex_PHIApplication_SendEmail_RecipientError, recipient);
                            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, msgIvalidMail);
                        }
                    }

                    ++i;
                }
            }
            else
            {
                String eMsgBody = "SVApplications.SendEmailAsync: " + StringTable.SVApplications_SendEmail_InvalidParam;
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, eMsgBody);

                if (statusTag != null)
                    statusTag.Value = SendStatus.InvalidParameters;
                return;
            }

            // Reached when every recipient entry was empty or invalid. It is reported as
            // InvalidParameters, the same status as an empty recipient string.
            if (message.To.Count == 0)
            {
                String eMsgMail = "SVApplications.SendEmailAsync: " + StringTable.ZentaDex_PHIApplication_SendEmail_EmptyRecipientsWarning;
                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.System, eMsgMail);

                if (statusTag != null)
                    statusTag.Value = SendStatus.InvalidParameters;
                return;
            }

            try
            {
                // senderEmail was only checked for blank text above. Its format is checked here by
                // the MailAddress constructor, which also attaches senderName as the display name.
                message.From = new MailAddress(senderEmail, senderName);
            }
            catch
            {
                String e = "SVApplications.SendEmailAsync: " + String.Format(StringTable.ZentaDex_PHIApplication_SendEmail_SenderError, senderEmail);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.FunctionLibrary, e);

                if (statusTag != null)
                    statusTag.Value = SendStatus.InvalidSender;
                return;
            }

            if (!String.IsNullOrEmpty(emailSubject))
            {
                message.Subject = emailSubject;
            }

            if (!String.IsNullOrEmpty(emailBody))
            {
                message.Body = emailBody;
            }

            if (!String.IsNullOrEmpty(attachments))
            {
                size = 0;
                // The emails array and counter i are reused for the ';'-separated attachment
                // paths, so i must be reset before the loop.
                emails = attachments.Split(';');
                i = 0;

                while (i < emails.Length)
                {
                    // Forward slashes become backslashes and doubled backslashes are collapsed,
                    // but a leading pair is restored so network paths keep their prefix. For
                    // example, "//srv//share/a.txt" becomes "\\srv\share\a.txt".
                    String attach = emails[i].Replace("/", "\\").Trim();
                    attach = (attach.StartsWith("\\\\") ? "\\" : "") + attach.Replace("\\\\", "\\");

                    if (!String.IsNullOrEmpty(attach))
                    {
                        // A single missing file ends the whole send with AttachmentNotFound, even
                        // if earlier paths were valid.
                        if (File.Exists(attach))
                        {
                            size += new FileInfo(attach).Length;
                        }
                        else
                        {
                            String eMsgFile = "SVApplications.SendEmailAsync: " + String.Format(StringTable.SVApplications_SendEmail_AttachmentNotFound, attach);
                            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, eMsgFile);

                            if (statusTag != null)
                                statusTag.Value = SendStatus.AttachmentNotFound;
                            return;
                        }

                        // The running total is tested after each file's length is added, so the
                        // call fails on the file that pushes the sum past 10485760 bytes. For
                        // example, three 4 MiB files fail on the third (12 MiB). Files already
                        // attached are released with the message.
                        if (size > 10485760.0)
                        {
                            fileError = "SVApplications.SendEmailAsync: " + StringTable.SVApplications_SendEmail_AttachmentsSizeLimit;
                            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, fileError);

                            if (statusTag != null)
                                statusTag.Value = SendStatus.AttachmentsSizeLimit;
                            message.Dispose();
                            return;
                        }

                        message.Attachments.Add(new System.Net.Mail.Attachment(attach));
                    }

                    ++i;
                }
            }

            smtp = new SmtpClient(smtpClientHost, smtpClientPort);

            // The three-argument NetworkCredential, which carries a domain, is used only when
            // smtpDomain is non-empty.
            smtp.Credentials = string.IsNullOrEmpty(smtpDomain) 
                ? new NetworkCredential(senderUsername, senderPassword) 
                : new NetworkCredential(senderUsername, senderPassword, smtpDomain);

            #endregion

            try
            {
                // SSL is always switched on. No parameter turns it off.
                smtp.EnableSsl = true;
                // OnSendEmailCompleted is subscribed before the disposing lambda, so it runs first
                // and still sees an undisposed message.
                smtp.SendCompleted += new SendCompletedEventHandler(OnSendEmailCompleted);
                smtp.SendCompleted += (s, e) =>
                {
                    message.Dispose();
                    smtp.Dispose();
                };
                // statusTag, possibly null, is passed as the user token, so the completion
                // handlers receive it.
                smtp.SendAsync(message, statusTag);
            }
            catch (SmtpException smtpException)
            {
                // After a SmtpException from SendAsync, any pending send is cancelled.
                // GeneralFailure ends the attempt with status Error. Any other status code leads
                // to one more SendAsync with the same message and token.
                smtp.SendAsyncCancel();

                if (smtpException.StatusCode == SmtpStatusCode.GeneralFailure)
                {
                    String eMsgGeneralFailure = "SVApplications.SendEmailAsync: " + String.Format(StringTable.SVApplications_SendEmail_UnexpectedException, smtpException.Message);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.FunctionLibrary, eMsgGeneralFailure);

                    if (statusTag != null)
                        statusTag.Value = SendStatus.Error;
                    message.Dispose();
                    smtp.Dispose();
                }
                else
                {
                    try
                    {
                        // This is the only retry. A second failure of any kind is logged with its
                        // message, writes Error to the tag, and disposes both the message and the
                        // client.
                        smtp.SendAsync(message, statusTag);
                    }
                    catch (System.Exception exception)
                    {
                        String e = "SVApplications.SendEmailAsync: " + String.Format(StringTable.SVApplications_SendEmail_UnexpectedException, exception.Message);
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.FunctionLibrary, e);

                        if (statusTag != null)
                            statusTag.Value = SendStatus.Error;
                        message.Dispose();
                        smtp.Dispose();
                    }
                }
            }
        }
	}
}
