/*
 * A WPF dialog for listing, adding, editing and removing notification entries of one kind, email
 * or WhatsApp, as chosen by the type given to the constructor. The constructor copies the stored
 * list from ProjectSettingsHandler into an observable collection bound to lbItens, hides the panel
 * of the other kind and flags the first entry as sender. Add and edit open a child dialog for one
 * item; when it is accepted, the collection and detail pane are updated and okpressed is set. Save
 * writes a new list back to ProjectSettingsHandler, and closing with okpressed still set asks
 * whether to save. Dispose clears and drops both collections.
 */
using ConfigSuite.ProjectSettings;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using MockHelper=WPFHelpers.MockHelper.Mock;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using System.Windows;
using System.Windows.Controls;
using ConfigSuite.Notifications;
using System.Windows.Controls.Primitives;
using System.Linq;
namespace WPFHelpers.Dialogs
{
    /// <summary>
    /// ManageNotificationsDlg
    /// </summary>
    public partial class ManageNotificationsDlg : Window, IDisposable
    {
        #region Private Fields

        /// <summary>
        /// Working copies shown in the list box. Only the collection matching type is created, and
        /// the other stays null. Changes reach ProjectSettingsHandler only through btSave_Click or
        /// the save prompt in Window_Closing.
        /// </summary>
        private ObservableCollection<EmailSetting> emails;
        private ObservableCollection<WhatsAppSetting> whatsapps;
        /// <summary>
        /// True once a child dialog has been accepted since the last save. Window_Closing reads it
        /// to decide whether to offer saving.
        /// </summary>
        private bool okpressed = false;

        #endregion Private Fields

        #region Private Fields

        private string project;

        #endregion Private Fields

        #region Private Fields

        /// <summary>
        /// Chooses the collection, panel and strings that every handler uses. Any value other than
        /// email or whatsapp leaves both collections null.
        /// </summary>
        private readonly NotitificationsTypes type;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ManageNotificationsDlg(string project,NotitificationsTypes type)
        {
            InitializeComponent();

            ConfigurationHelper.SetWindowImage(this, project);

            Loaded += EditMainTagsDlg_Loaded;

            this.type = type;

            this.project = project;

            if (type == NotitificationsTypes.email) {

                gWhatsApp.Visibility = Visibility.Collapsed;
                emails = new ObservableCollection<EmailSetting>(ProjectSettingsHandler.Emails);
                if (emails.Count > 0)
                {
                    // Only the first entry is flagged as sender here. The other entries keep
                    // whatever IsSender value they already had.
                    emails[0].IsSender = true;
                }
                lbItens.ItemsSource = emails;
                Title = StringTable.AppCommands_ManageEmails_Title;
                gbInfo.Header = StringTable.Email_EmailInfo;
            }
            else if (type == NotitificationsTypes.whatsapp) {
                gEmail.Visibility = Visibility.Collapsed;
                whatsapps = new ObservableCollection<WhatsAppSetting>(ProjectSettingsHandler.WhatsApps);
                if (whatsapps.Count > 0)
                {
                    whatsapps[0].IsSender = true;
                }
                lbItens.ItemsSource = whatsapps;
                Title = StringTable.AppCommands_ManageWhatsapp_Title;
                gbInfo.Header = StringTable.Email_WhatsappInfo;
            }
        }

        #endregion Public Constructors

        #region Private Methods

        /// <summary>
        /// Brings the window to the front on its first load, then unsubscribes so later Loaded
        /// events do nothing.
        /// </summary>
        private void EditMainTagsDlg_Loaded(object c, RoutedEventArgs d)
        {
            Activate();
            Loaded -= EditMainTagsDlg_Loaded;
        }

        private void BtAdd_Click(object c, RoutedEventArgs d)
        {
            if (type == NotitificationsTypes.email)
            {
                // The new setting is added to the collection only if the child dialog returns
                // true, so a cancelled add leaves the list unchanged.
                var x = new EmailSetting();
                WindowManage(x);
            }
            else if (type == NotitificationsTypes.whatsapp)
            {
                var wa = new WhatsAppSetting();
                WindowManageWhatsapp(wa);
            }
        }

        private void BtEdit_Click(object c, RoutedEventArgs d)
        {
            // Both casts are taken, but only the one that matches type is used. With no selection,
            // the method returns without opening anything.
            var x = lbItens.SelectedItem as EmailSetting;
            var wa = lbItens.SelectedItem as WhatsAppSetting;


            if (type == NotitificationsTypes.email)
            {
                if (x == null)
                    return;
                WindowManage(x);
            }
            else if (type==NotitificationsTypes.whatsapp)
            {
                if (wa == null)
                    return;
                WindowManageWhatsapp(wa);
            }
        }

        private void WindowManage(EmailSetting c)
        {
            // Collects the upper-cased aliases of every other entry for ManageEmailDlg. Entries
            // with an empty alias, and c itself (matched by reference), are skipped. For example,
            // with entries "Ops", "" and "Admin", editing "Admin" passes ["OPS"].
            List<string> aliaslist = new List<string>();

            foreach (var c2 in emails)
            {
                if (string.IsNullOrEmpty(c2.Alias))
                    continue;
                if (c == c2)
                    continue;
                aliaslist.Add(c2.Alias.ToUpper());
            }

            var Dlg = new ManageEmailDlg(project, c, aliaslist);

            try
            {
                Dlg.Owner = this;
                Dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                var resultado = Dlg.ShowDialog();

                if (resultado.Value)
                {
                    // A new item is appended. An edited item is already in the collection, so the
                    // list is refreshed to redraw its display text.
                    if (!emails.Contains(c))
                        emails.Add(c);
                    else
                        lbItens.Items.Refresh();

                    // The handler ignores its arguments, so calling it with nulls repaints the
                    // detail pane from the current selection before the selection moves to c.
                    this.lbItens_SelectionChanged(null, null);
                    lbItens.SelectedItem = c;
                    okpressed = true;
                }
            }
            finally
            {
                // Runs even if ShowDialog throws, so the child dialog is always disposed.
                if (Dlg != null)
                    Dlg.Dispose();
            }
        }
        /// <summary>
        /// Same flow as WindowManage, using the WhatsApp collection and ManagerWhastAppDlg.
        /// </summary>
        private void WindowManageWhatsapp(WhatsAppSetting c)
        {
            List<string> aliaslist = new List<string>();

            foreach (var c2 in whatsapps)
            {
                if (string.IsNullOrEmpty(c2.Alias))
                    continue;
                if (c == c2)
                    continue;
                aliaslist.Add(c2.Alias.ToUpper());
            }

            var Dlg = new ManagerWhastAppDlg(project, c, aliaslist);

            try
            {
                Dlg.Owner = this;
                Dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                var resultado = Dlg.ShowDialog();

                if (resultado.Value)
                {
                    if (!whatsapps.Contains(c))
                    {
                        whatsapps.Add(c);
                    }
                    else
                        lbItens.Items.Refresh();

                    this.lbItens_SelectionChanged(null, null);
                    lbItens.SelectedItem = c;
                    okpressed = true;
                }
            }
            finally
            {
                if (Dlg != null)
                    Dlg.Dispose();
            }
        }

        /// <summary>
        /// Fills the detail pane from the selected item. An email setting is tried first, then a
        /// WhatsApp setting. With neither selected, every field is cleared and the grid is hidden.
        /// This is also called directly after edits to refresh the view.
        /// </summary>
        private void lbItens_SelectionChanged(object c, SelectionChangedEventArgs d)
        {
            var x = lbItens.SelectedItem as EmailSetting;

            if (x != null)
            {
                if(x.IsSender)
                {
                    tbSender.Visibility = Visibility.Visible;
                    tbSender.Text = StringTable.AlarmNotification_EmailSender;
                }
                else
                {
                    tbSender.Visibility = Visibility.Collapsed;
                }

                tbAlias.Text = x.Alias;

                tbEmail.Text = x.Email;
                tbUserName.Text = x.UserName;
                // The password is shown as a fixed mask, never as the stored value.
                tbPassword.Text = "***";
                tbDisplayName.Text = x.DisplayName;
                tbSmtpHost.Text = x.SmtpClientHost;
                tbSmtpPort.Text = x.SmtpClientPort.ToString();
                gPropGrid.Visibility = Visibility.Visible;
                return;
            }

            var wa = lbItens.SelectedItem as WhatsAppSetting;

            if (wa != null)
            {
                tbAlias.Text = wa.Alias;
                gPropGrid.Visibility = Visibility.Visible;

                if (wa.IsSender)
                {
                    tbSender.Visibility = Visibility.Visible;
                    tbSender.Text = StringTable.AlarmNotification_WhatsappSender;
                }
                else
                {
                    tbSender.Visibility = Visibility.Collapsed;
                }

                tbPhoneNumber.Text = wa.Phone;
                tbTwilioAccountSID.Text = wa.TwilioAccountSID;
                // The auth token is masked in the same way as the email password.
                tbTwilioAuthToken.Text = "***";
            }
            else
            {
                // Nothing selected: all fields of both kinds are reset, so no stale values stay in
                // the hidden grid.
                gPropGrid.Visibility = Visibility.Collapsed;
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

        /// <summary>
        /// A double-click goes through the same edit path as the Edit button, including its
        /// null-selection check.
        /// </summary>
        private void lbItens_MouseDoubleClick(object c, MouseButtonEventArgs d)
        {
            BtEdit_Click(c, new RoutedEventArgs());
        }

        private void lbItens_PreviewKeyDown(object c, KeyEventArgs d)
        {
            if (d.Key == Key.Delete)
            {
                // The Delete key reuses rm, so the same confirmation prompt appears.
                rm(c, new RoutedEventArgs());
            }
        }

        /// <summary>
        /// Asks for confirmation, then removes the selected item of the current type and flags the
        /// new first entry as sender. For example, removing A from [A, B, C] leaves B flagged as
        /// sender.
        /// </summary>
        private void rm(object c, RoutedEventArgs d)
        {
            var message = type == NotitificationsTypes.email ? StringTable.Email_ConfirmDelete : StringTable.WhatsApp_ConfirmDelete;

            // If the user declines, nothing is removed and the method returns at once.
            if (CustomMessageBox.Show(this, message, StringTable.RemoveTag_Confirm_Caption, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                return;

            if (type == NotitificationsTypes.email)
            {
                var x = lbItens.SelectedItem as EmailSetting;

                if (x == null)
                    return;

                emails.Remove(x);
                if (emails.Count > 0)
                {
                    emails[0].IsSender = true;
                }
            }
            else if (type == NotitificationsTypes.whatsapp)
            {
                var wa = lbItens.SelectedItem as WhatsAppSetting;

                if (wa == null)
                    return;

                whatsapps.Remove(wa);
                if (whatsapps.Count > 0)
                {
                    whatsapps[0].IsSender = true;
                }
            }
        }

        private void btSave_Click(object c, RoutedEventArgs d)
        {
            if (type == NotitificationsTypes.email)
            {
                // The collection is copied into a new List, so later changes to the collection do
                // not alter the stored list object.
                ProjectSettingsHandler.Emails = new List<EmailSetting>(emails);
            }
            else if (type == NotitificationsTypes.whatsapp)

            {
                ProjectSettingsHandler.WhatsApps = new List<WhatsAppSetting>(whatsapps);
            }

            // Cleared so that Window_Closing, raised when DialogResult closes the window, does not
            // ask to save again.
            okpressed = false;
            DialogResult = true;
        }

        private void btCancel_Click(object c, RoutedEventArgs d)
        {
            // Closing still raises Window_Closing, which asks to save if an accepted edit has not
            // been saved yet.
            DialogResult = false;
        }

        /// <summary>
        /// Runs on every close path. It prompts only when okpressed is set: Yes stores the working
        /// collection just as btSave_Click does and returns true, while No returns false and
        /// discards the changes.
        /// </summary>
        private void Window_Closing(object c, CancelEventArgs d)
        {
            if (okpressed)
            {
                if (MockHelper.notification.Show(this, StringTable.SaveChanges_Dlg, StringTable.Notification, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    if (type == NotitificationsTypes.email)
                    {
                        ProjectSettingsHandler.Emails = new List<EmailSetting>(emails);
                    }
                    else if (type == NotitificationsTypes.whatsapp)
                    {

                        ProjectSettingsHandler.WhatsApps = new List<WhatsAppSetting>(whatsapps);
                    }
                    DialogResult = true;
                }
               
                else
                {
                    DialogResult = false;
                }
            }
        }

        #endregion Private Methods


        #region IDisposable Members Etc.

        public void Dispose()
        {
            // Standard dispose pattern: managed cleanup runs once, and finalization is suppressed.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag turns repeated calls into no-ops.
            if (disposed)
                return;

            if (disposing)
            {
                // Clearing a collection that is still bound to lbItens also empties the visible
                // list.
                if (emails != null) { emails.Clear(); }

                emails = null;

                if (whatsapps != null) { whatsapps.Clear(); }

                whatsapps = null;
            }

            disposed = true;
        }

        private bool disposed = false;

        #endregion IDisposable Members Etc.
    }
}
