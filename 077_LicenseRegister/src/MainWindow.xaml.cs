/*
 * A WPF window shows the licence state kept by the static LicenseApi and installs a new licence or
 * reactivation file. Each action ends in RefreshStatus, which resets the cache, checks the licence
 * again and then copies values from Kernel.ProjectInfo.LicenseInfo and LicenseApi into the text
 * boxes. The loading flag is set only while Window_Loaded syncs the radio buttons. Import takes
 * one of two paths, chosen by whether the status is Blocked: a blocked licence gets an unblock
 * code, and any other state copies a ticket into the key's folder and activates it.
 */
using System;
using System.IO;
using System.Windows;
using ConfigSuite.Internationalization;
using Kernel.License;
using Microsoft.Win32;

namespace LicenseRegister;

/// <summary>
/// Shows the licence the licence service reports (through LicenseApi) and the ID to send for a licence, lets the
/// user choose soft- or hard-key and import the licence file (or, once blocked, the reactivation code).
/// </summary>
public partial class MainWindow : Window
{
    /// <summary>
    /// True only inside Window_Loaded while the radio buttons are set; LicenseType_Checked returns
    /// at once while it holds.
    /// </summary>
    private bool loading;

    public MainWindow()
    {
        InitializeComponent();
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        // The radio buttons show the saved key type; setting them must not save it again.
        loading = true;
        rbHardkey.IsChecked = LicenseApi.IsHardkey;
        rbSoftkey.IsChecked = !LicenseApi.IsHardkey;
        loading = false;

        RefreshStatus();
    }

    private void RefreshStatus()
    {
        // The cache is reset before the check and fill calls, and the fields below are read only
        // after all three have run.
        LicenseApi.ResetCache();
        LicenseApi.CheckLicense();
        LicenseApi.FillLicenseInformations();

        tbType.Text = Kernel.ProjectInfo.LicenseInfo.LicenseType;
        tbTags.Text = Kernel.ProjectInfo.LicenseInfo.NumberOfTags.ToString();
        tbClients.Text = Kernel.ProjectInfo.LicenseInfo.NumberOfViewers.ToString();
        tbSerialNumber.Text = Kernel.ProjectInfo.LicenseInfo.LicenseSerialNumber;
        tbVersion.Text = Kernel.ProjectInfo.LicenseInfo.LicenseVersion;
        // The ID shown follows the key type: the dongle signature for a hard key, the request
        // number for a soft key.
        tbHardwareID.Text = LicenseApi.IsHardkey ? LicenseApi.GetDongleSignature() : LicenseApi.GetRequestNumber();

        if (LicenseApi.ExpirationDate != null)
        {
            // A date already past switches the label to the expired text; with no date the label
            // keeps the normal text and the field is emptied.
            lblExpires.Content = LicenseApi.ExpirationDate.Value < DateTime.Now ? StringTable.LicenseRegister_Expired : StringTable.LicenseRegister_Expires;
            tbExpires.Text = LicenseApi.ExpirationDate.Value.ToString();
        }
        else
        {
            lblExpires.Content = StringTable.LicenseRegister_Expires;
            tbExpires.Text = "";
        }

        // A blocked licence comes back only with the reactivation code, so the import takes that file instead.
        if (LicenseApi.LicenseStatus == LicenseApi.Status.Blocked)
        {
            tbStatus.Text = StringTable.LicenseRegister_Deactivate_License_Warning;
            btnImport.Content = StringTable.License_ReactiveLicense;
        }
        else
        {
            tbStatus.Text = LicenseApi.LicenseStatus.ToString();
            btnImport.Content = StringTable.License;
        }
    }

    private void LicenseType_Checked(object sender, RoutedEventArgs e)
    {
        if (loading)
        {
            return;
        }
        // IsChecked is a nullable bool, so only an explicit true selects the hard key; the refresh
        // makes the ID box show the ID for the new key type.
        LicenseApi.IsHardkey = rbHardkey.IsChecked == true;
        RefreshStatus();
    }

    private void Import_Click(object sender, RoutedEventArgs e)
    {
        // The blocked state is read once, before the dialog, so the file filter and the branch
        // below use the same value.
        bool blocked = LicenseApi.LicenseStatus == LicenseApi.Status.Blocked;
        OpenFileDialog dlg = new OpenFileDialog();
        dlg.Filter = blocked ? StringTable.License_FilterReactivation : StringTable.License_FilterLicense;
        // ShowDialog returns a nullable bool; false or null means the dialog was cancelled or
        // closed, and nothing is imported.
        if (dlg.ShowDialog(this) != true)
        {
            return;
        }

        if (blocked)
        {
            // The reactivation file holds the encrypted unblock code.
            if (string.IsNullOrEmpty(LicenseApi.UnBlock(LicenseApi.Decrypt(File.ReadAllText(dlg.FileName).Trim()))))
            {
                // A null or empty result from UnBlock counts as a rejected code: the error is
                // shown and the method returns without refreshing the status.
                WPFHelpers.Dialogs.CustomMessageBox.Show(this, StringTable.License_NotValid, StringTable.License_Register, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
        }
        else
        {
            string folder = LicenseApi.IsHardkey ? LicenseApi.DonglePath : LicenseApi.GetSharedLocation();
            // An empty folder, or a path that contains LicenseApi.DongleNotFound, leaves nowhere
            // to put the ticket, so the import stops before copying.
            if (string.IsNullOrEmpty(folder) || folder.Contains(LicenseApi.DongleNotFound))
            {
                WPFHelpers.Dialogs.CustomMessageBox.Show(this, StringTable.License_Validate_Error_DongleNotFound, StringTable.License_Register, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // The ticket is named ProductName plus ".Ticket" and overwrites any file of that name
            // in the folder.
            File.Copy(dlg.FileName, Path.Combine(folder, LicenseApi.ProductName + ".Ticket"), true);

            // The new ticket's activation code (and expiration code, if any) is handed to the licence service.
            LicenseApi.ResetCache();
            LicenseApi.Product = LicenseApi.ProductName;
            string code;
            // Activation runs only when the ticket holds a non-empty activation code; the
            // expiration code is looked up only after that, and a missing or empty one is skipped.
            if (LicenseApi.ReadFields().TryGetValue(LicenseApi.ActivationCodeString, out code) && !string.IsNullOrEmpty(code))
            {
                LicenseApi.ActivationCode = code;
                LicenseApi.Activate(code);
                if (LicenseApi.ReadFields().TryGetValue("ExpirationCode", out code) && !string.IsNullOrEmpty(code))
                {
                    LicenseApi.ApplyExpirationCode(code);
                }
            }
        }

        RefreshStatus();
        // Success is judged by this check after the refresh, not by the results of Activate or
        // UnBlock, so an import after which the check fails shows the invalid message.
        if (LicenseApi.CanExecuteQuamelinSmartView())
        {
            WPFHelpers.Dialogs.CustomMessageBox.Show(this, StringTable.License_Sucess, StringTable.License_Register, MessageBoxButton.OK, MessageBoxImage.Information);
        }
        else
        {
            WPFHelpers.Dialogs.CustomMessageBox.Show(this, StringTable.License_Register_Invalid, StringTable.License_Register, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }

    private void Refresh_Click(object sender, RoutedEventArgs e)
    {
        RefreshStatus();
    }

    private void Advanced_Click(object sender, RoutedEventArgs e)
    {
        AdvancedDlg dlg = new AdvancedDlg();
        dlg.Owner = this;
        dlg.Title = StringTable.LicenseRegister_Advanced_Title;
        // The dialog's event refreshes this window while the dialog is open, and the status is
        // refreshed once more after it closes.
        dlg.UpdateLicenseStatusEvent += RefreshStatus;
        dlg.ShowDialog();
        RefreshStatus();
    }

    private void Close_Click(object sender, RoutedEventArgs e)
    {
        Close();
    }
}
