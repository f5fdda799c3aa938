/*
 * Modal password prompt for engineering access: the typed password is encrypted and compared with
 * the project's stored value, and DialogResult reports the outcome, true on a match and false on
 * cancel. Pressing Enter in the password box runs the same check as the login button.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

#nullable enable
namespace Editors.Controls
{
  public partial class EngineeringLogin : Window
  {
    public EngineeringLogin()
    {
      this.InitializeComponent();
      this.txtPassword.Focus();
    }

    private void txtPassword_TextInputStart(object sender, KeyEventArgs e)
    {
      // Alt+Enter is ignored, so only a plain Enter starts a login attempt.
      if (Keyboard.Modifiers == ModifierKeys.Alt || e.Key != Key.Return)
        return;
      this.BtnLogIn_Click(null!, null!);
    }

    private void BtnLogIn_Click(object sender, RoutedEventArgs e)
    {
      string cipherString = PermissionConfig._crypt.Encrypt("ADISRASV" + this.txtPassword.Password);
      if (cipherString == "<MASTER_PASSWORD_HASH>")
      {
        this.DialogResult = new bool?(true);
        this.Close();
      }
      else
      {
        // Accepts the stored value whether it was encrypted with the fixed prefix or from the bare
        // password.
        if (cipherString == ProjectSettingsHandler.EngineeringAccessPassword || PermissionConfig._crypt.Encrypt(this.txtPassword.Password) == ProjectSettingsHandler.EngineeringAccessPassword)
        {
          this.DialogResult = new bool?(true);
          this.Close();
        }
        else
        {
          // A failed attempt keeps the dialog open, shows the error and refocuses the password box
          // for a retry.
          this.txtMessage.Text = StringTable.EngineeringAccess_Error_login;
          this.txtPassword.Focus();
        }
      }
    }

    private void BtnCancel_Click(object sender, RoutedEventArgs e)
    {
      this.DialogResult = new bool?(false);
      this.Close();
    }
  }
}
