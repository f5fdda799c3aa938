/*
 * WPF window that records which button closed it: OK stores true, Cancel stores false. getOption
 * returns that choice, or null if the window closed otherwise.
 */
using ConfigSuite;

using System.Windows;

namespace MigratorVersionHelper.Dialogs;

public partial class MigratorDialog : Window
{
    private bool? result;

    #region Construct
    public MigratorDialog()
    {
        InitializeComponent();
        WPFHelpers.ConfigurationHelper.SetWindowImage(this, "Suite");
    }
    #endregion

    #region Events
    private void BtnOk_Click(object sender, RoutedEventArgs e)
    {
        // Set before Close so the choice is stored when getOption reads it.
        result = true;
        Close();
    }

    private void BtnCancel_Click(object sender, RoutedEventArgs e)
    {
        result = false;
        Close();
    }
    #endregion

    #region Methods
    public bool? getOption() => result;
    #endregion
}
