/*
 * Edits the OPC UA server settings held in the static ProjectSettingsHandler. The constructor
 * loads the stored values into the controls through PushValues, which also refreshes the shown
 * endpoint URL and enables or disables the endpoint and user groups. Security modes and policies
 * are stored as comma-separated strings. PullValues rebuilds those strings from the checkboxes and
 * checks the port and the modes before writing anything back. OK commits and closes only when
 * PullValues succeeds.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Ookii.Dialogs.Wpf;

namespace WPFHelpers.Dialogs
{
	public partial class OpcServerDlg : Window, IDisposable
	{
		public OpcServerDlg()
		{
        // Must run before PushValues, because the named controls are created here.
        InitializeComponent();

            PushValues();
		}

        private void PushValues()
        {
					ckEnableUA.IsChecked = ProjectSettingsHandler.UseOPCUA;


                        txtPort.Text = ProjectSettingsHandler.OpcUaServerPort.ToString();
                        

                        // Split does no trimming and Contains compares whole entries, so
                        // "None,Sign&Encrypt" checks ckNone and ckSignEncrypt, while " Sign" with
                        // a leading space would match nothing. Checkboxes with no matching entry
                        // are left as they are.
                        var securityModes = ProjectSettingsHandler.OpcUaSecurityModes.Split(new char[] { ',' });

                        if (securityModes.Contains("None"))
                            ckNone.IsChecked = true;

                        if (securityModes.Contains("Sign"))
                            ckSign.IsChecked = true;

                        if (securityModes.Contains("Sign&Encrypt"))
                            ckSignEncrypt.IsChecked = true;

                        var securityPolicies = ProjectSettingsHandler.OpcUaSecurityPolicies.Split(new char[] { ',' });

                        // Each entry is compared exactly against the five known policy names;
                        // unknown names are ignored.
                        for (int i = 0; i < securityPolicies.Length; i++)
                        {
                            var identifier = securityPolicies[i];

                            if (identifier == "Basic128Rsa15")
                                ckBasic128Rsa15.IsChecked = true;

                            if (identifier == "Basic256")
                                ckBasic256.IsChecked = true;

                            if (identifier == "Basic256Sha256")
                                ckBasic256Sha256.IsChecked = true;

                            if (identifier == "Aes128Sha256RsaOaep")
                                ckAes128Sha256RsaOaep.IsChecked = true;

                            if (identifier == "Aes256Sha256RsaPss")
                                ckAes256Sha256RsaPss.IsChecked = true;
                        }


                        ckAnonymous.IsChecked = ProjectSettingsHandler.OpcUaAnonymous;
                        ckUserNamePassword.IsChecked = ProjectSettingsHandler.OpcUaUsernamePassword;


            // UpdateUrl reads txtPort.Text, so it has to follow the port assignment above.
            UpdateUrl();
            UpdateEnableUA();
        }

        /// <summary>
        /// Returns false and leaves every setting unchanged when the port does not parse or no
        /// security mode is checked; otherwise it writes all values and returns true.
        /// </summary>
        bool PullValues()
        {
            var secModes = string.Empty;
            var secPolicies = string.Empty;
            var port = 0;

            // Any integer that int.TryParse accepts passes here, with no range check.
            if (!int.TryParse(txtPort.Text, out port))
            {
                CustomMessageBox.Show(StringTable.OPCServer_UA_ConfigurationError, StringTable.Error,
                    MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            // IsChecked.Value assumes two-state checkboxes; a null IsChecked would throw
            // InvalidOperationException. A comma goes before every entry but the first, so with
            // only Sign and Sign&Encrypt checked the result is "Sign,Sign&Encrypt".
            if (ckNone.IsChecked.Value)
                secModes = "None";

            if (ckSign.IsChecked.Value)
            {
                if (!string.IsNullOrEmpty(secModes))
                    secModes += ",";

                secModes += "Sign";
            }
            if (ckSignEncrypt.IsChecked.Value)
            {
                if (!string.IsNullOrEmpty(secModes))
                    secModes += ",";

                secModes += "Sign&Encrypt";
            }

            if (ckBasic128Rsa15.IsChecked.Value)
                secPolicies = "Basic128Rsa15";

            if (ckBasic256.IsChecked.Value)
            {
                if (!string.IsNullOrEmpty(secPolicies))
                    secPolicies += ",";

                secPolicies += "Basic256";
            }

            if (ckBasic256Sha256.IsChecked.Value)
            {
                if (!string.IsNullOrEmpty(secPolicies))
                    secPolicies += ",";

                secPolicies += "Basic256Sha256";
            }

            if (ckAes128Sha256RsaOaep.IsChecked.Value)
            {
                if (!string.IsNullOrEmpty(secPolicies))
                    secPolicies += ",";

                secPolicies += "Aes128Sha256RsaOaep";
            }

            if (ckAes256Sha256RsaPss.IsChecked.Value)
            {
                if (!string.IsNullOrEmpty(secPolicies))
                    secPolicies += ",";

                secPolicies += "Aes256Sha256RsaPss";
            }

            // Only modes are required; an empty policy string is accepted. The check runs before
            // any assignment, so a failure never leaves settings half written.
            if (string.IsNullOrEmpty(secModes))
            {
                CustomMessageBox.Show(StringTable.OPCServer_UA_ConfigurationError, StringTable.Error,
                    MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            ProjectSettingsHandler.UseOPCUA = ckEnableUA.IsChecked.Value;

            ProjectSettingsHandler.OpcUaServerPort = port;
            ProjectSettingsHandler.OpcUaSecurityModes = secModes;
            ProjectSettingsHandler.OpcUaSecurityPolicies = secPolicies;

            ProjectSettingsHandler.OpcUaAnonymous = ckAnonymous.IsChecked.Value;
            ProjectSettingsHandler.OpcUaUsernamePassword = ckUserNamePassword.IsChecked.Value;

            return true;
        }


        private void UpdateEnableUA()
        {
            // Both group boxes follow the enable checkbox together.
            gbUaEndpoints.IsEnabled = ckEnableUA.IsChecked.Value;
            gbUaUsers.IsEnabled = ckEnableUA.IsChecked.Value;
        }

        private void UpdateUrl()
        {
            // A DNS lookup runs on every refresh.
            var ip = GetLocalIPAddress();
            lUrl.Content = " (opc.tcp://" + ip + ":" + txtPort.Text + ")";
        }






        /// <summary>
        /// Returns the first IPv4 address in the host's DNS entry, or "localhost" when there is
        /// none.
        /// </summary>
        public static string GetLocalIPAddress()
        {
            var host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
            return "localhost";
        }

        /// <summary>
        /// The URL refreshes only when the port box loses focus, and shows the text as typed, even
        /// if it is not a number.
        /// </summary>
        private void txtPort_LostFocus(object sender, RoutedEventArgs e)
        {
            UpdateUrl();
        }

        private void ckEnableUA_Click(object sender, RoutedEventArgs e)
        {
            UpdateEnableUA();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // PullValues has already shown the error, so the dialog simply stays open.
            if (!PullValues())
                return;
            DialogResult = true;
            this.Close();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool _disposed = false;

        /// <summary>
        /// Only records disposal; there are no resources to release.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            _disposed = true;
        }

        private void Btn_Copy_Click(object sender, RoutedEventArgs e)
        {
            string link = GetLocalIPAddress();
            // Builds the same address as UpdateUrl, without the surrounding space and parentheses.
            link = "opc.tcp://" + link + ":" + txtPort.Text;
            Clipboard.SetText(link);
            MsgCopy.Content = StringTable.OpcCopied;
        }
	}
}
