/*
 * Provides a modal WPF dialog that edits one project's email or WhatsApp notification entries,
 * with the kind chosen once by the type passed to the constructor. The constructor copies the
 * stored list into a new observable collection bound to the list box. Add, edit and remove change
 * only that collection and set a dirty flag, with adding and editing done through a separate
 * per-item dialog. The collection is written back to ProjectSettingsHandler on OK, or on closing
 * when there are unsaved changes and the user agrees to save.
 */
using ConfigSuite.Notifications;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Internationalization = ConfigSuite.Internationalization;

namespace WPFHelpers.Dialogs
{
    public partial class ManageNotificationsDlg : IDisposable
    {
        #region private fields
        /// <summary>
        /// Only the collection matching the dialog's type is created and the other stays null, so
        /// every handler checks the type before touching one.
        /// </summary>
        private ObservableCollection<EmailSetting> emailSetting;
        private ObservableCollection<WhatsAppSetting> whatsAppSetting;
        /// <summary>
        /// Set by add, edit and remove, and cleared by OK before it closes the window, so the
        /// closing handler prompts only for changes that were not already saved.
        /// </summary>
        private bool isDirty;
        private string project;
        private readonly NotitificationsTypes type;
        private bool isDisposed;
        #endregion

        #region constructors
        public ManageNotificationsDlg(string project, NotitificationsTypes type)
        {
            InitializeComponent();
            // With a type other than Email or WhatsApp, neither collection is created and the list
            // box gets no items source.
            if (type == NotitificationsTypes.Email)
            {
                emailSetting = new ObservableCollection<EmailSetting>(ProjectSettingsHandler.Emails);
                // The entry at index 0 is treated as the sender, so it is flagged whenever the
                // list is non-empty.
                if (emailSetting.Count > 0)
                    emailSetting[0].IsSender = true;
                lbItens.ItemsSource = emailSetting;
                Title = Internationalization.StringTable.AppCommands_ManageEmails_Title;
                gbInfo.Header = Internationalization.StringTable.Email_EmailInfo;
                gWhatsApp.Visibility = Visibility.Collapsed;
            }
            else if (type == NotitificationsTypes.WhatsApp)
            {
                whatsAppSetting = new ObservableCollection<WhatsAppSetting>(ProjectSettingsHandler.WhatsApps);
                if (whatsAppSetting.Count > 0)
                    whatsAppSetting[0].IsSender = true;
                lbItens.ItemsSource = whatsAppSetting;
                Title = Internationalization.StringTable.AppCommands_ManageWhatsapp_Title;
                gbInfo.Header = Internationalization.StringTable.Email_WhatsappInfo;
                gEmail.Visibility = Visibility.Collapsed;
            }
            ConfigurationHelper.SetWindowImage(this, project);
            this.project = project;
            this.type = type;
            Loaded += OnLoaded;
        }
        #endregion
        #region events handler

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Activate();
            // Unsubscribing here means the window is activated only on its first load.
            Loaded -= OnLoaded;
        }

        /// <summary>
        /// A fresh item goes through the shared add/edit routine and joins the list only if the
        /// user confirms the per-item dialog.
        /// </summary>
        private void OnAddNewClick(object? _, RoutedEventArgs? ___)
        {
            if (type == NotitificationsTypes.Email)
            {
                EmailSetting emailSetting = new();
                AddNewEmail(emailSetting);
            }
            else if (type == NotitificationsTypes.WhatsApp)
            {
                WhatsAppSetting whatsAppSetting = new();
                AddNewWhatsApp(whatsAppSetting);
            }
        }

        private void OnRemoveClick(object? _, RoutedEventArgs? ___)
        {
            // The confirmation comes before the selection is checked, so with nothing selected the
            // user is still asked, and then nothing changes.
            string message = type == NotitificationsTypes.Email ? Internationalization.StringTable.Email_ConfirmDelete : Internationalization.StringTable.WhatsApp_ConfirmDelete;
            if (CustomMessageBox.Show(this, message, Internationalization.StringTable.RemoveTag_Confirm_Caption, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                return;
            if (type == NotitificationsTypes.Email)
            {
                EmailSetting emailSetting = lbItens.SelectedItem as EmailSetting;
                if (emailSetting == null)
                    return;
                this.emailSetting.Remove(emailSetting);
                isDirty = true;
                // After a removal, a different item may sit at index 0, so it is flagged as the
                // sender.
                if (this.emailSetting.Count > 0)
                    this.emailSetting[0].IsSender = true;
            }
            else if (type == NotitificationsTypes.WhatsApp)
            {
                WhatsAppSetting whatsAppSetting = lbItens.SelectedItem as WhatsAppSetting;
                if (whatsAppSetting == null)
                    return;
                this.whatsAppSetting.Remove(whatsAppSetting);
                isDirty = true;
                if (this.whatsAppSetting.Count > 0)
                    this.whatsAppSetting[0].IsSender = true;
            }
        }

        private void OnMouseDoubleClick(object? _, MouseButtonEventArgs? __)
        {
            // The double-click reuses the edit path, passing a new RoutedEventArgs because the
            // mouse event's argument type differs.
            OnEditClick(_, new RoutedEventArgs());
        }

        private void OnEditClick(object? _, RoutedEventArgs? ___)
        {
            if (type == NotitificationsTypes.Email)
            {
                EmailSetting emailSetting = lbItens.SelectedItem as EmailSetting;
                if (emailSetting == null)
                    return;
                AddNewEmail(emailSetting);
            }
            else if (type == NotitificationsTypes.WhatsApp)
            {
                WhatsAppSetting whatsAppSetting = lbItens.SelectedItem as WhatsAppSetting;
                if (whatsAppSetting == null)
                    return;
                AddNewWhatsApp(whatsAppSetting);
            }
        }

        /// <summary>
        /// Gathers the upper-cased aliases of every other entry, skipping the item being edited and
        /// blank aliases, and passes them to the per-item dialog. For example, entries "Ops", ""
        /// and the edited "Admin" give ["OPS"].
        /// </summary>
        private void AddNewEmail(EmailSetting emailSetting)
        {
            List<string> aliasExisting = new List<string>();
            using (var enumerator = this.emailSetting.GetEnumerator())
            {
                while (enumerator.MoveNext())
                    if (emailSetting != enumerator.Current && !string.IsNullOrEmpty(enumerator.Current.Alias))
                        aliasExisting.Add(enumerator.Current.Alias.ToUpper());
            }
            using ManageEmailDlg manageEmailDlg = new(project, emailSetting, aliasExisting)
            {
                Owner = this,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            bool? flag = manageEmailDlg.ShowDialog();
            // ShowDialog returns null or false when not confirmed, and GetValueOrDefault treats
            // both as a cancel, leaving the list and dirty flag unchanged.
            if (!flag.GetValueOrDefault())
                return;
            // Contains separates an edit from an add. An edited item is already in the list and
            // was changed in place, so only a refresh of the displayed items is needed.
            if (this.emailSetting.Contains(emailSetting))
                lbItens.Items.Refresh();
            else
                this.emailSetting.Add(emailSetting);
            // The detail panel is redrawn directly because reassigning an item that is already
            // selected does not raise SelectionChanged.
            OnListItensSelectionChanged(null, null);
            lbItens.SelectedItem = emailSetting;
            isDirty = true;
        }

        /// <summary>
        /// Works like AddNewEmail, but for the WhatsApp collection and the WhatsApp per-item
        /// dialog.
        /// </summary>
        private void AddNewWhatsApp(WhatsAppSetting whatsAppSetting)
        {
            List<string> aliasExisting = new List<string>();
            using (var enumerator = this.whatsAppSetting.GetEnumerator())
            {
                while (enumerator.MoveNext())
                    if (whatsAppSetting != enumerator.Current && !string.IsNullOrEmpty(enumerator.Current.Alias))
                        aliasExisting.Add(enumerator.Current.Alias.ToUpper());
            }
            using ManagerWhastAppDlg manageWhatsappDlg = new(project, whatsAppSetting, aliasExisting)
            {
                Owner = this,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            bool? flag = manageWhatsappDlg.ShowDialog();
            if (!flag.GetValueOrDefault())
                return;
            if (this.whatsAppSetting.Contains(whatsAppSetting))
                lbItens.Items.Refresh();
            else
                this.whatsAppSetting.Add(whatsAppSetting);
            OnListItensSelectionChanged(null, null);
            lbItens.SelectedItem = whatsAppSetting;
            isDirty = true;
        }

        /// <summary>
        /// Fills the read-only detail panel by testing the selected item's runtime type rather than
        /// the dialog's type field. Secrets are shown only as "***". With no selection, the panel
        /// is hidden and every field is cleared.
        /// </summary>
        private void OnListItensSelectionChanged(object _, SelectionChangedEventArgs? __)
        {
            EmailSetting emailSetting = lbItens.SelectedItem as EmailSetting;
            if (emailSetting != null)
            {
                gPropGrid.Visibility = Visibility.Visible;
                tbAlias.Text = emailSetting.Alias;
                tbEmail.Text = emailSetting.Email;
                tbUserName.Text = emailSetting.UserName;
                tbDisplayName.Text = emailSetting.DisplayName;
                tbSmtpHost.Text = emailSetting.SmtpClientHost;
                TextBlock textBlock = tbSmtpPort;
                var smtpClientPort = emailSetting.SmtpClientPort;
                // The port is shown through its ToString form, whatever its numeric type.
                textBlock.Text = smtpClientPort.ToString();
                tbPassword.Text = "***";
                // The sender label is hidden first, so it shows only for the entry currently
                // flagged as the sender.
                tbSender.Visibility = Visibility.Collapsed;
                if (emailSetting.IsSender)
                {
                    tbSender.Visibility = Visibility.Visible;
                    tbSender.Text = Internationalization.StringTable.AlarmNotification_EmailSender;
                }
            }
            else
            {
                WhatsAppSetting whatsAppSetting = lbItens.SelectedItem as WhatsAppSetting;
                if (whatsAppSetting != null)
                {
                    gPropGrid.Visibility = Visibility.Visible;
                    tbAlias.Text = whatsAppSetting.Alias;
                    tbPhoneNumber.Text = whatsAppSetting.Phone;
                    tbTwilioAccountSID.Text = whatsAppSetting.TwilioAccountSID;
                    tbTwilioAuthToken.Text = "***";
                    tbSender.Visibility = Visibility.Collapsed;
                    if (whatsAppSetting.IsSender)
                    {
                        tbSender.Visibility = Visibility.Visible;
                        tbSender.Text = Internationalization.StringTable.AlarmNotification_WhatsappSender;
                    }
                }
                else
                {
                    gPropGrid.Visibility = Visibility.Collapsed;
                    tbSender.Visibility = Visibility.Collapsed;
                    tbAlias.Text = "";
                    tbEmail.Text = "";
                    tbUserName.Text = "";
                    tbPassword.Text = "";
                    tbDisplayName.Text = "";
                    tbSmtpHost.Text = "";
                    tbSmtpPort.Text = "";
                    tbPhoneNumber.Text = "";
                    tbTwilioAccountSID.Text = "";
                    tbTwilioAuthToken.Text = "";
                }
            }
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Delete)
                return;
            // The Delete key takes the same confirm-and-remove path as the Remove button.
            OnRemoveClick(sender, new RoutedEventArgs());
        }

        private void OnOkClick(object? sender, RoutedEventArgs? e)
        {
            // Clearing the flag before setting DialogResult matters because setting it closes the
            // window and raises the closing handler, which would otherwise ask again to save.
            isDirty = false;
            // A new List is stored, so the saved settings are not the observable collection that
            // Dispose later clears.
            if (type == NotitificationsTypes.Email)
                ProjectSettingsHandler.Emails = new List<EmailSetting>(emailSetting);
            else if (type == NotitificationsTypes.WhatsApp)
                ProjectSettingsHandler.WhatsApps = new List<WhatsAppSetting>(whatsAppSetting);
            DialogResult = true;
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        /// <summary>
        /// Runs for every close, including OK, Cancel and the window's close button. If changes
        /// remain unsaved, it asks whether to save them. Declining closes the window with a false
        /// result and without saving, and the close is never cancelled.
        /// </summary>
        private void OnWindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!isDirty)
                return;
            // This prompt goes through MockHelper.Mock.notification, unlike the removal prompt,
            // which calls CustomMessageBox directly.
            if (WPFHelpers.MockHelper.Mock.notification.Show(this, Internationalization.StringTable.SaveChanges_Dlg, Internationalization.StringTable.Notification, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            {
                DialogResult = false;
                return;
            }
            // Saving here mirrors OnOkClick, copying the working collection into a new List for
            // the stored settings.
            if (type == NotitificationsTypes.Email)
                ProjectSettingsHandler.Emails = new List<EmailSetting>(emailSetting);
            else if (type == NotitificationsTypes.WhatsApp)
                ProjectSettingsHandler.WhatsApps = new List<WhatsAppSetting>(whatsAppSetting);
            DialogResult = true;
        }
        #endregion

        #region other methods
        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization follows the standard dispose pattern. Dispose(true) does
            // all the work.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The isDisposed guard makes repeated calls do nothing.
            if (isDisposed)
                return;
            if (disposing)
            {
                if (emailSetting != null)
                {
                    // Clearing the collection also empties the bound list box. Saved settings are
                    // unaffected because OK and the closing handler stored separate List copies.
                    emailSetting.Clear();
                    emailSetting = null;
                }
                if (whatsAppSetting != null)
                {
                    whatsAppSetting.Clear();
                    whatsAppSetting = null;
                }
            }
            isDisposed = true;
        }
        #endregion
    }
}
