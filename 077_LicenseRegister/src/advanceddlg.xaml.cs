/*
 * A WPF dialog that blocks the current licence and saves the resulting code, encrypted, to a file
 * the user can place. The constructor proposes a Desktop path and sets up the action button from
 * the licence status. The folder picker changes only the folder and keeps the fixed file name. The
 * action button calls LicenseApi.Block, replaces any existing file with the encrypted string,
 * raises UpdateLicenseStatusEvent and switches the dialog into regenerate mode. IsBlocked carries
 * that mode from the constructor into later clicks.
 */
using System;
using System.IO;
using System.Windows;
using ConfigSuite.Internationalization;
using Kernel.License;

namespace LicenseRegister;

public partial class AdvancedDlg : Window
{
    private const string DeactivateLicenseCodeName = "QuamelinSmartViewDeactivateLicenseCode.code";

    /// <summary>
    /// Once true it is never reset, so every later click skips the confirmation and rewrites the
    /// file.
    /// </summary>
    private bool IsBlocked;

    public AdvancedDlg()
    {
        InitializeComponent();

        tbOutputPath.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), DeactivateLicenseCodeName);

        // Status is read once here; a Blocked licence turns the button into a regenerate action,
        // and any status other than Activated or Blocked leaves it disabled.
        if (LicenseApi.LicenseStatus == LicenseApi.Status.Blocked)
        {
            IsBlocked = true;
            btnBlock.Content = StringTable.LicenseRegister_Advanced_Regenerate_File;
        }
        else
        {
            if (LicenseApi.LicenseStatus != LicenseApi.Status.Activated)
            {
                btnBlock.IsEnabled = false;
            }
        }
    }

    public delegate void UpdateLicenseStatus();
    /// <summary>
    /// Raised only after the code file has been written, so subscribers can refresh their licence
    /// status display.
    /// </summary>
    public event UpdateLicenseStatus UpdateLicenseStatusEvent;

    private void OutputPath_Click(object sender, RoutedEventArgs e)
    {
        // Where this folder dialog is unsupported, the click does nothing and the typed path
        // stays.
        if (Ookii.Dialogs.Wpf.VistaFolderBrowserDialog.IsVistaFolderDialogSupported)
        {
            // An emptied box is restored first so GetDirectoryName yields a real starting folder.
            if (tbOutputPath.Text == "")
            {
                tbOutputPath.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), DeactivateLicenseCodeName);
            }
            Ookii.Dialogs.Wpf.VistaFolderBrowserDialog folderBrowserDlg = new();
            string initialPath = Path.GetDirectoryName(tbOutputPath.Text);
            folderBrowserDlg.SelectedPath = initialPath;

            bool? showDlgRes = folderBrowserDlg.ShowDialog();
            if (showDlgRes != null && showDlgRes.Value)
            {
                // Only the folder is taken from the dialog; picking D:\Keys gives D:\Keys plus the
                // fixed file name.
                tbOutputPath.Text = Path.Combine(folderBrowserDlg.SelectedPath, DeactivateLicenseCodeName);
            }
        }
    }

    private void btnBlock_Click(object sender, RoutedEventArgs e)
    {
        // In regenerate mode the conditional short-circuits to true, so no confirmation is asked.
        if ((IsBlocked ? true : WPFHelpers.Dialogs.CustomMessageBox.Show(Window.GetWindow(this), StringTable.License_Deactivate_Confirm, StringTable.License_Deactivate, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes))
        {
            // A null or empty result is treated as failure and shows the error box below.
            string decrypLicStr = LicenseApi.Block();
            if (!string.IsNullOrEmpty(decrypLicStr))
            {
                string filePath = tbOutputPath.Text;
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                if (!File.Exists(filePath))
                {
                    string encryptedLicStr = LicenseApi.Encrypt(decrypLicStr);
#pragma warning disable S6610
                    // WriteLine appends a line break after the encrypted text.
                    using (StreamWriter swrFile = File.CreateText(filePath))
                    {
                        swrFile.WriteLine(encryptedLicStr);
                    }
#pragma warning restore S6610
                    UpdateLicenseStatusEvent?.Invoke();

                    IsBlocked = true;
                    btnBlock.Content = StringTable.LicenseRegister_Advanced_Regenerate_File;
                    string message = string.Format(StringTable.License_Deactivate_Code, Kernel.Helpers.Paths.AppendInstallPath(filePath));
                    WPFHelpers.Dialogs.CustomMessageBox.Show(Window.GetWindow(this), message, StringTable.License_Deactivate, MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            else
            {
                WPFHelpers.Dialogs.CustomMessageBox.Show(Window.GetWindow(this), StringTable.License_Deactivate_Error, StringTable.License_Deactivate, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }

    private void Close_Click(object sender, RoutedEventArgs e)
    {
        Close();
    }
}
