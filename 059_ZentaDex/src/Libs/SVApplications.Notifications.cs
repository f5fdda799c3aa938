using System.Linq;

using ConfigSuite.Internationalization;
using ConfigSuite.Notifications;
using ConfigSuite.ProjectSettings;

using Kernel.Helpers;
using Kernel.Messages;

using Twilio;
using Twilio.Rest.Api.V2010.Account;
using Twilio.Types;

using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace ZentaDex.Libs
{
    /// <summary>
    /// The alarm notifications of the alarms engine (AlarmManager): an e-mail or a WhatsApp message sent from the
    /// project's notification settings, the sender named by its alias.
    /// </summary>
    public abstract partial class SVApplications
    {
        /// <summary>
        /// Sends an e-mail from the project e-mail setting whose alias is senderAlias (its address, account and SMTP
        /// server). False when no setting has that alias or the send fails.
        /// </summary>
        public static bool SendEmail(string senderAlias, string recipientEmails, string emailSubject, string emailBody, string attachments)
        {
            EmailSetting sender = ProjectSettingsHandler.Emails?.FirstOrDefault(e => e.Alias == senderAlias);
            if (sender == null)
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, string.Format(StringTable.Notification_Email_NotFound, senderAlias));
                return false;
            }

            return SendEmail(sender.Email, sender.UserName, sender.Password, sender.DisplayName, recipientEmails, emailSubject, emailBody,
                sender.SmtpClientHost, sender.SmtpClientPort, null, attachments);
        }

        /// <summary>
        /// Sends a WhatsApp message through Twilio from the project WhatsApp setting whose alias is senderAlias (its
        /// number and Twilio account) to the number recipientPhone. False when no setting has that alias or the send fails.
        /// </summary>
        public static bool SendWhatsApp(string senderAlias, string recipientPhone, string body)
        {
            WhatsAppSetting sender = ProjectSettingsHandler.WhatsApps?.FirstOrDefault(w => w.Alias == senderAlias);
            if (sender == null)
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, string.Format(StringTable.Notification_Email_NotFound, senderAlias));
                return false;
            }

            try
            {
                TwilioClient.Init(sender.TwilioAccountSID, sender.TwilioAuthToken);
                MessageResource.Create(
                    to: new PhoneNumber("whatsapp:" + recipientPhone),
                    from: new PhoneNumber("whatsapp:" + sender.Phone),
                    body: body);
                return true;
            }
            catch (System.Exception ex)
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, "SVApplications.SendWhatsApp: " + ex.Message);
                return false;
            }
        }
    }
}
