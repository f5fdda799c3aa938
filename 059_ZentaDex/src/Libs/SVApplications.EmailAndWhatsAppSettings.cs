/*
 * Static helpers that add, edit, list, look up and delete the e-mail and WhatsApp notification
 * entries held in ProjectSettingsHandler.Emails and ProjectSettingsHandler.WhatsApps. The create
 * methods work as upserts: an alias matched without regard to case selects an existing entry to
 * edit, and otherwise a new entry is built. A string-to-string property map is then checked and
 * copied onto that entry by reflection. Each mutating method reports failure by logging an error
 * through RuntimeLogger and returning a nonzero code. On success it writes the list, calls
 * saveProjectSettings and returns 0.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.Notifications;
using Kernel.Messages;
using ConfigSuite.ProjectSettings;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using Kernel.Helpers;

#nullable disable
namespace ZentaDex.Libs
{
  public abstract partial class SVApplications
  {
    public partial class LocalHelper
    {
      /// <summary>
      /// Returns 0 on success. Otherwise it returns 1 for an empty alias or new alias, 2 for an
      /// empty Email, 3 for a new entry with no Email, 4 for an Email over 254 characters, 5 for a
      /// badly formatted Email, 6 for an unknown property or one that is neither string nor int, 7
      /// for a non-numeric int value, and 8 for a new alias that is already taken.
      /// </summary>
      public static int CreateEmail(string alias, Dictionary<string, string> properties)
      {
        if (string.IsNullOrEmpty(alias))
        {
          RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, StringTable.Notification_Email_EmptyAlias);
          return 1;
        }
        // The lookup ignores case, so the alias "Ops" finds a stored entry named "OPS" and edits
        // it rather than adding a second entry.
        EmailSetting existingEmail = ProjectSettingsHandler.Emails.FirstOrDefault(email => string.Equals(email.Alias, alias, StringComparison.OrdinalIgnoreCase));
        int existingIndex;
        EmailSetting editedEmail;
        if (existingEmail == null)
        {
          existingIndex = -1;
          editedEmail = new EmailSetting()
          {
            Alias = alias
          };
        }
        else
        {
          existingIndex = ProjectSettingsHandler.Emails.IndexOf(existingEmail);
          // Edits go to the object returned by Clone. The list slot is only written at the end, so
          // any early return below leaves Emails and the saved settings as they were.
          editedEmail = (EmailSetting) existingEmail.Clone();
        }
        if (properties != null && properties.Count > 0)
        {
          // Rebuilding the dictionary with OrdinalIgnoreCase lets keys such as "email" or
          // "smtphost" match the literal keys below. If the caller's map holds keys that differ
          // only by case, this constructor throws ArgumentException. If the caller's map already
          // uses OrdinalIgnoreCase, it is used as is, so the Remove calls below change the
          // caller's dictionary.
          if (!properties.Comparer.Equals((object) StringComparer.OrdinalIgnoreCase))
            properties = new Dictionary<string, string>((IDictionary<string, string>) properties, (IEqualityComparer<string>) StringComparer.OrdinalIgnoreCase);
          if (properties.TryGetValue("Email", out string value))
          {
            string email = value;
            if (email != null)
              email = value.Trim();
            if (string.IsNullOrEmpty(email))
            {
              RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, StringTable.Notification_Email_EmptyEmail);
              return 2;
            }
            if (email.Length > 254)
            {
              string message = string.Format(StringTable.Notification_Email_MaxEmailLength, (object) 254);
              RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, message);
              return 4;
            }
            if (!new EmailAddressAttribute().IsValid((object) email))
            {
              RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, StringTable.Notification_Email_InvalidFormat);
              return 5;
            }
            editedEmail.Email = email;
            // Removing the key stops the reflection loop from writing the untrimmed value over the
            // validated one.
            properties.Remove("Email");
          }
          else if (existingIndex == -1)
          {
            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, StringTable.Notification_Email_UndefinedEmail);
            return 3;
          }
          // Alias is not removed from the map, so the reflection loop later sets the property and
          // performs the rename. A rename that only changes case skips these checks and is still
          // applied by that loop.
          if (properties.TryGetValue("Alias", out string newAlias) && !string.Equals(newAlias, alias, StringComparison.OrdinalIgnoreCase))
          {
            if (string.IsNullOrEmpty(newAlias))
            {
              RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, StringTable.Notification_Email_EmptyAlias);
              return 1;
            }
            // newAlias differs from the current alias here, so the entry being edited cannot match
            // itself and a hit means another entry owns the name.
            if (ProjectSettingsHandler.Emails.FirstOrDefault<EmailSetting>((Func<EmailSetting, bool>) (email => string.Equals(email.Alias, newAlias, StringComparison.OrdinalIgnoreCase))) != null)
            {
              string message = string.Format(StringTable.Notification_Email_DuplicatedAlias, (object) newAlias);
              RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, message);
              return 8;
            }
          }
          // SmtpHost and SmtpPort are accepted as aliases for the SmtpClient* keys. If both forms
          // are given, the SmtpClient* value wins and the short form is dropped, so {SmtpHost:"a",
          // SmtpClientHost:"b"} stores "b".
          if (properties.TryGetValue("SmtpHost", out string smtpHost))
          {
            properties.Remove("SmtpHost");
            if (!properties.Keys.Contains<string>("SmtpClientHost", StringComparer.OrdinalIgnoreCase))
              properties.Add("SmtpClientHost", smtpHost);
          }
          if (properties.TryGetValue("SmtpPort", out string smtpPort))
          {
            properties.Remove("SmtpPort");
            if (!properties.Keys.Contains<string>("SmtpClientPort", StringComparer.OrdinalIgnoreCase))
              properties.Add("SmtpClientPort", smtpPort);
          }
          // An empty port resets to EmailSetting.DefaultSmtpClientPort. The key is removed so
          // int.TryParse below does not reject the empty string with code 7.
          if (properties.TryGetValue("SmtpClientPort", out string smtpClientPort) && string.IsNullOrEmpty(smtpClientPort))
          {
            editedEmail.SmtpClientPort = EmailSetting.DefaultSmtpClientPort;
            properties.Remove("SmtpClientPort");
          }
          // Remaining keys are matched to public instance properties without regard to case. Keys
          // are processed in dictionary order, and a failure part-way only affects the clone,
          // which is then discarded.
          BindingFlags bindingAttr = BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance;
          foreach (KeyValuePair<string, string> property in properties)
          {
            PropertyInfo settingProperty = editedEmail.GetType().GetProperty(property.Key, bindingAttr);
            if (settingProperty == null)
            {
              string message = string.Format(StringTable.Notification_Email_InvalidProperty, (object) property.Key);
              RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, message);
              return 6;
            }
            if (settingProperty.PropertyType == typeof (string))
            {
              // String properties take the raw value, untrimmed and possibly null.
              settingProperty.SetValue(editedEmail, property.Value);
            }
            else
            {
              if (!(settingProperty.PropertyType == typeof (int)))
              {
                string message = string.Format(StringTable.Notification_Email_InvalidProperty, (object) property.Key);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, message);
                return 6;
              }
              // For example, SmtpClientPort "587" is stored as 587, while "587x" returns 7.
              if (!int.TryParse(property.Value, out int intValue))
              {
                string message = string.Format(StringTable.Notification_Email_InvalidPropertyValue, (object) property.Key);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, message);
                return 7;
              }
              settingProperty.SetValue(editedEmail, intValue);
            }
          }
        }
        else if (existingIndex == -1)
        {
          RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, StringTable.Notification_Email_UndefinedEmail);
          return 3;
        }
        // Index -1 marks a new entry, which is appended. An existing one is replaced in its
        // original slot, so list order is kept.
        if (existingIndex == -1)
          ProjectSettingsHandler.Emails.Add(editedEmail);
        else
          ProjectSettingsHandler.Emails[existingIndex] = editedEmail;
        ProjectSettingsHandler.saveProjectSettings();
        return 0;
      }

      /// <summary>
      /// Codes differ from CreateEmail: 2 for an empty alias, 1 when no entry matches, 0 after
      /// removing and saving.
      /// </summary>
      public static int DeleteEmail(string alias)
      {
        if (string.IsNullOrEmpty(alias))
        {
          RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, StringTable.Notification_Email_EmptyAlias);
          return 2;
        }
        EmailSetting emailSetting = ProjectSettingsHandler.Emails.FirstOrDefault(email => string.Equals(email.Alias, alias, StringComparison.OrdinalIgnoreCase));
        string message;
        if (emailSetting != null)
        {
          ProjectSettingsHandler.Emails.Remove(emailSetting);
          ProjectSettingsHandler.saveProjectSettings();
          return 0;
        }
        message = string.Format(StringTable.Notification_Email_NotFound, (object) alias);
        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, message);
        return 1;
      }

      /// <summary>
      /// Uses the key "PhoneNumber" rather than the property name Phone, matching the key
      /// CreateWhatsApp reads, so the result uses the same names CreateWhatsApp accepts.
      /// </summary>
      private static Dictionary<string, string> ConvertWhatsAppToDictionary(WhatsAppSetting whatsApp)
      {
        return new Dictionary<string, string>((IEqualityComparer<string>) StringComparer.OrdinalIgnoreCase)
        {
          ["Alias"] = whatsApp.Alias,
          ["PhoneNumber"] = whatsApp.Phone,
          ["TwilioAccountSID"] = whatsApp.TwilioAccountSID,
          ["TwilioAuthToken"] = whatsApp.TwilioAuthToken
        };
      }

      // The e-mail counterparts of GetWhatsAppList/GetWhatsAppSettings, which the helpers service answers
      // HelpersServiceClients.GetEmailList/GetEmailSettings with.
      public static List<string> GetEmailList()
      {
        // Aliases come back in stored order; an empty Emails list gives an empty list, not null.
        return ProjectSettingsHandler.Emails.Select<EmailSetting, string>((Func<EmailSetting, string>) (email => email.Alias)).ToList<string>();
      }

      public static EmailSetting GetEmailSettings(string alias)
      {
        // Returns the stored instance itself, not a clone, or null when no alias matches without
        // regard to case.
        return ProjectSettingsHandler.Emails.FirstOrDefault<EmailSetting>((Func<EmailSetting, bool>) (email => string.Equals(email.Alias, alias, StringComparison.OrdinalIgnoreCase)));
      }

      public static List<string> GetWhatsAppList()
      {
        return ProjectSettingsHandler.WhatsApps.Select<WhatsAppSetting, string>((Func<WhatsAppSetting, string>) (email => email.Alias)).ToList<string>();
      }

      public static WhatsAppSetting GetWhatsAppSettings(string alias)
      {
        // Same matching as GetEmailSettings, over WhatsApps; null when nothing matches.
        return ProjectSettingsHandler.WhatsApps.FirstOrDefault<WhatsAppSetting>((Func<WhatsAppSetting, bool>) (whatsApp => string.Equals(whatsApp.Alias, alias, StringComparison.OrdinalIgnoreCase)));
      }

      public static Dictionary<string, string> GetWhatsAppSettingsAsDictionary(string alias)
      {
        // A missing alias is logged and turned into a null result rather than an exception.
        WhatsAppSetting whatsApp = SVApplications.LocalHelper.GetWhatsAppSettings(alias);
        if (whatsApp == null)
        {
          RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, string.Format(StringTable.Notification_Email_NotFound, (object) alias));
          return (Dictionary<string, string>) null;
        }
        return SVApplications.LocalHelper.ConvertWhatsAppToDictionary(whatsApp);
      }

      /// <summary>
      /// Returns 0 on success. Otherwise it returns 1 for an empty alias, 2 for an empty
      /// PhoneNumber, 3 for a new entry with no PhoneNumber, 4 when the number fails
      /// RegularExpressions.TwilioPhoneNumber, 5 for an unknown property or one whose type is not
      /// string, and 6 for a duplicate alias.
      /// </summary>
      public static int CreateWhatsApp(string alias, Dictionary<string, string> properties)
      {
        if (string.IsNullOrEmpty(alias))
        {
          RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, StringTable.Notification_WhatsApp_EmptyAlias);
          return 1;
        }
        WhatsAppSetting existingWhatsApp = ProjectSettingsHandler.WhatsApps.FirstOrDefault<WhatsAppSetting>((Func<WhatsAppSetting, bool>) (whatsApp => string.Equals(whatsApp.Alias, alias, StringComparison.OrdinalIgnoreCase)));
        int existingIndex;
        WhatsAppSetting editedWhatsApp;
        if (existingWhatsApp == null)
        {
          editedWhatsApp = new WhatsAppSetting()
          {
            Alias = alias
          };
          existingIndex = -1;
        }
        else
        {
          existingIndex = ProjectSettingsHandler.WhatsApps.IndexOf(existingWhatsApp);
          // As in CreateEmail, changes stay on the clone until every check has passed.
          editedWhatsApp = (WhatsAppSetting) existingWhatsApp.Clone();
        }
        if (properties != null && properties.Count > 0)
        {
          // Makes "phonenumber" or "alias" match the literal keys below; keys that differ only by
          // case make this constructor throw.
          if (!properties.Comparer.Equals((object) StringComparer.OrdinalIgnoreCase))
            properties = new Dictionary<string, string>((IDictionary<string, string>) properties, (IEqualityComparer<string>) StringComparer.OrdinalIgnoreCase);
          if (properties.TryGetValue("PhoneNumber", out string value))
          {
            string phone = value;
            if (phone != null)
              phone = value.Trim();
            if (string.IsNullOrEmpty(phone))
            {
              RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, StringTable.Notification_WhatsApp_EmptyNumber);
              return 2;
            }
            // The trimmed number is matched against the pattern and then stored; the raw key is
            // removed so the loop below does not set it again.
            if (!RegularExpressions.TwilioPhoneNumber.IsMatch(phone))
            {
              RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, StringTable.Notification_WhatsApp_InvalidNumber);
              return 4;
            }
            editedWhatsApp.Phone = phone;
            properties.Remove("PhoneNumber");
          }
          else if (existingIndex == -1)
          {
            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, StringTable.Notification_WhatsApp_UndefinedNumber);
            return 3;
          }
          // Returns 6 when the Alias value matches another stored alias, ignoring case.
          if (properties.TryGetValue("Alias", out string newAlias) && !string.Equals(newAlias, alias, StringComparison.OrdinalIgnoreCase) && ProjectSettingsHandler.WhatsApps.FirstOrDefault<WhatsAppSetting>((Func<WhatsAppSetting, bool>) (whatsApp => string.Equals(whatsApp.Alias, newAlias, StringComparison.OrdinalIgnoreCase))) != null)
          {
            string message = string.Format(StringTable.Notification_WhatsApp_DuplicatedAlias, (object) newAlias);
            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, message);
            return 6;
          }
          BindingFlags bindingAttr = BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance;
          foreach (KeyValuePair<string, string> property in properties)
          {
            PropertyInfo settingProperty = editedWhatsApp.GetType().GetProperty(property.Key, bindingAttr);
            if (settingProperty == null)
            {
              string message = string.Format(StringTable.Notification_WhatsApp_InvalidProperty, (object) property.Key);
              RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, message);
              return 5;
            }
            // Only string properties can be set here; there is no int parsing as in CreateEmail,
            // so any other type returns 5.
            if (settingProperty.PropertyType == typeof (string))
            {
              settingProperty.SetValue(editedWhatsApp, property.Value);
            }
            else
            {
              string message = string.Format(StringTable.Notification_WhatsApp_InvalidProperty, (object) property.Key);
              RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, message);
              return 5;
            }
          }
        }
        else if (existingIndex == -1)
        {
          RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, StringTable.Notification_WhatsApp_UndefinedNumber);
          return 3;
        }
        if (existingIndex == -1)
          ProjectSettingsHandler.WhatsApps.Add(editedWhatsApp);
        else
          ProjectSettingsHandler.WhatsApps[existingIndex] = editedWhatsApp;
        ProjectSettingsHandler.saveProjectSettings();
        return 0;
      }

      public static int DeleteWhatsApp(string alias)
      {
        string message;
        // Same codes as DeleteEmail: 2 for an empty alias, 1 when no entry matches, 0 after
        // removing and saving.
        if (string.IsNullOrEmpty(alias))
        {
          RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, "WhatsApp alias can't be empty");
          return 2;
        }
        WhatsAppSetting whatsAppSetting = ProjectSettingsHandler.WhatsApps.FirstOrDefault<WhatsAppSetting>((Func<WhatsAppSetting, bool>) (whatsApp => string.Equals(whatsApp.Alias, alias, StringComparison.OrdinalIgnoreCase)));
        if (whatsAppSetting != null)
        {
          ProjectSettingsHandler.WhatsApps.Remove(whatsAppSetting);
          ProjectSettingsHandler.saveProjectSettings();
          return 0;
        }
        message = string.Format("WhatsApp with alias '{0}' doesn't exist", (object) alias);
        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, message);
        return 1;
      }
    }
  }
}
