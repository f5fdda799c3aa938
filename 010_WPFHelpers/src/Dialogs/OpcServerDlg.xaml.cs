/*
 * A WPF dialog edits the OPC UA server settings held in ProjectSettingsHandler. The constructor
 * copies the enable flag, port, security modes, security policies and user-login flags into the
 * controls, and SaveData writes them back. Modes and policies are stored as comma-joined names:
 * they are split to tick checkboxes on load and rebuilt in a fixed order on save. A label shows an
 * opc.tcp endpoint built from the host's first IPv4 address and the port text, and a button copies
 * that URL. OK closes the dialog with a true result only after SaveData succeeds.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Net.NetworkInformation;
using System.Net;

namespace WPFHelpers.Dialogs
{
  /// <summary>
  /// Interaction logic for OpcServerDlg.xaml
  /// </summary>
  public partial class OpcServerDlg : Window, IDisposable
  {
    public OpcServerDlg()
    {
      InitializeComponent();

      ckEnableUA.IsChecked = ProjectSettingsHandler.UseOPCUA;
      txtPort.Text = ProjectSettingsHandler.OpcUaServerPort.ToString();

      // OPC UA General
      string[] spl = ProjectSettingsHandler.OpcUaSecurityModes.Split(',');
      // Matching is exact and case-sensitive, so a name with a stray space or unknown spelling
      // ticks nothing. An empty setting splits into one empty element, which leaves every box
      // unticked.
      for (int i = 0; i < spl.Length; ++i)
      {
        string str = spl[i];
        switch (str)
        {
          case "None":
            ckNone.IsChecked = true;
            break;
          case "Sign":
            ckSign.IsChecked = true;
            break;
          case "Sign&Encrypt":
            ckSignEncrypt.IsChecked = true;
            break;
          default:
            break;
        }
      }
      // OPC UA Security Policies
      spl = ProjectSettingsHandler.OpcUaSecurityPolicies.Split(',');
      for (int i = 0; i < spl.Length; ++i)
      {
        string str = spl[i];
        switch (str)
        {
          case "Basic128Rsa15":
            ckBasic128Rsa15.IsChecked = true;
            break;
          case "Basic256":
            ckBasic256.IsChecked = true;
            break;
          case "Basic256Sha256":
            ckBasic256Sha256.IsChecked = true;
            break;
          case "Aes128Sha256RsaOaep":
            ckAes128Sha256RsaOaep.IsChecked = true;
            break;
          case "Aes256Sha256RsaPss":
            ckAes256Sha256RsaPss.IsChecked = true;
            break;
          default:
            break;
        }
      }
      // OPC UA Users
      ckAnonymous.IsChecked = ProjectSettingsHandler.OpcUaAnonymous;
      ckUserNamePassword.IsChecked = ProjectSettingsHandler.OpcUaUsernamePassword;

      // These run after every control is filled, so the URL label and the enabled group boxes
      // reflect the loaded values.
      UpdateUrl();
      UpdateUsersControls();
    }

    /// <summary>
    /// Validates first and changes no setting unless the port parses as an int and at least one
    /// security mode is ticked. Policies may be empty. For example, ticking None and
    /// Sign&amp;Encrypt yields "None,Sign&amp;Encrypt".
    /// </summary>
    private bool SaveData()
    {
      bool valid = true;

      bool? value;

      int port = 0;
      if (!int.TryParse(txtPort.Text, out port))
        valid = false;

      string modes = string.Empty;
      string policies = string.Empty;

      value = ckNone.IsChecked;
      if (value.HasValue && value == true)
        modes = "None";

      value = ckSign.IsChecked;
      if (value.HasValue && value == true)
      {
        // A comma is added only when a name already precedes, so the list never starts with one.
        if (!string.IsNullOrEmpty(modes))
          modes += ",";
        modes += "Sign";
      }

      value = ckSignEncrypt.IsChecked;
      if (value.HasValue && value == true)
      {
        if (!string.IsNullOrEmpty(modes))
          modes += ",";
        modes += "Sign&Encrypt";
      }

      value = ckBasic128Rsa15.IsChecked;
      if (value.HasValue && value == true)
        policies = "Basic128Rsa15";

      value = ckBasic256.IsChecked;
      if (value.HasValue && value == true)
      {
        if (!string.IsNullOrEmpty(policies))
          policies += ",";
        policies += "Basic256";
      }

      value = ckBasic256Sha256.IsChecked;
      if (value.HasValue && value == true)
      {
        if (!string.IsNullOrEmpty(policies))
          policies += ",";
        policies += "Basic256Sha256";
      }

      value = ckAes128Sha256RsaOaep.IsChecked;
      if (value.HasValue && value == true)
      {
        if (!string.IsNullOrEmpty(policies))
          policies += ",";
        policies += "Aes128Sha256RsaOaep";
      }

      value = ckAes256Sha256RsaPss.IsChecked;
      if (value.HasValue && value == true)
      {
        if (!string.IsNullOrEmpty(policies))
          policies += ",";
        policies += "Aes256Sha256RsaPss";
      }

      if (string.IsNullOrEmpty(modes))
        valid = false;

      if (!valid)
      {
        CustomMessageBox.Show(StringTable.OPCServer_UA_ConfigurationError, StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Error);
        return false;
      }

      // Reading IsChecked.Value assumes each checkbox holds true or false; a null IsChecked would
      // throw InvalidOperationException here.
      ProjectSettingsHandler.UseOPCUA = ckEnableUA.IsChecked.Value;
      ProjectSettingsHandler.OpcUaServerPort = port;
      ProjectSettingsHandler.OpcUaSecurityModes = modes;
      ProjectSettingsHandler.OpcUaSecurityPolicies = policies;

      value = ckAnonymous.IsChecked;
      ProjectSettingsHandler.OpcUaAnonymous = value.Value;

      value = ckUserNamePassword.IsChecked;
      ProjectSettingsHandler.OpcUaUsernamePassword = value.Value;

      return valid;

    }

    private void UpdateUrl()
    {
      string localip = GetLocalIPAddress();
      lUrl.Content = " (opc.tcp://" + localip + ":" + txtPort.Text + ")";
    }

    private void UpdateUsersControls()
    {
      // Both group boxes follow the enable checkbox; ckEnableUA_Checked calls this when the box is
      // ticked.
      gbUaUsers.IsEnabled = ckEnableUA.IsChecked.Value;
      gbUaEndpoints.IsEnabled = ckEnableUA.IsChecked.Value;
    }

    public static string GetLocalIPAddress()
    {
      // Takes the first InterNetwork (IPv4) address in the order DNS returns them. If the host has
      // only IPv6 addresses, the result is "localhost".
      var host = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
      foreach (var ip in host.AddressList)
      {
        if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
        {
          return ip.ToString();
        }
      }
      return "localhost";
    }

    private void ckEnableUA_Checked(object sender, RoutedEventArgs e)
    {
      UpdateUsersControls();
    }

    private void txtPort_LostFocus(object sender, RoutedEventArgs e)
    {
      UpdateUrl();
    }

    private void Btn_Ok_Click(object sender, RoutedEventArgs e)
    {
      // When validation fails the dialog stays open, so the user can correct the inputs after the
      // error box.
      if (SaveData())
      {
        this.DialogResult = true;
        this.Close();
      }
    }

    /// <summary>
    /// Only guards against repeated Dispose calls; no resources are released.
    /// </summary>
    bool disposed = false;

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
      if (disposed)
        return;

      disposed = true;
    }

    private void Btn_Copy_Click(object sender, RoutedEventArgs e)
    {
      string localip = GetLocalIPAddress();
      // Same URL as the label, without the leading space and parentheses.
      localip = "opc.tcp://" + localip + ":" + txtPort.Text;
      Clipboard.SetText(localip);
      MsgCopy.Content = StringTable.OpcCopied;
    }
  }
}
