using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.Notifications;
using Kernel;
using Kernel.Helpers;

namespace WPFHelpers.Dialogs
{
	public class ManagerWhastAppDlg : Window, IDisposable, System.Windows.Markup.IComponentConnector
	{
		private WhatsAppSetting _whatsAppSetting;

		private List<string> _aliases;

		private SolidColorBrush _defaultBorderBrush;

		private bool _disposed;

		internal TextBox tbAlias;

		internal TextBox tbPhoneNumber;

		internal TextBox tbTwilioAccountSid;

		internal PasswordBox pbTwilioAuthToken;

		internal Button btnOk;

		private bool _contentLoaded;

		public ManagerWhastAppDlg(string project, WhatsAppSetting whatsApp, List<string> listAlias)
		{
			InitializeComponent();
			ConfigurationHelper.SetWindowImage(this, project);
			_whatsAppSetting = whatsApp;
			_aliases = listAlias;
			LoadSettings();
			if (string.IsNullOrEmpty(whatsApp.Alias))
			{
				btnOk.IsEnabled = false;
				tbAlias.Focus();
			}
			_defaultBorderBrush = new BrushConverter().ConvertFrom("#FFABADB3") as SolidColorBrush;
		}

		private void LoadSettings()
		{
			tbAlias.Text = _whatsAppSetting.Alias;
			tbPhoneNumber.Text = _whatsAppSetting.Phone;
			tbTwilioAccountSid.Text = _whatsAppSetting.TwilioAccountSID;
			pbTwilioAuthToken.Password = _whatsAppSetting.TwilioAuthToken;
		}

		private void SaveSettings()
		{
			_whatsAppSetting.Alias = tbAlias.Text;
			_whatsAppSetting.Phone = tbPhoneNumber.Text;
			_whatsAppSetting.TwilioAccountSID = tbTwilioAccountSid.Text;
			_whatsAppSetting.TwilioAuthToken = pbTwilioAuthToken.Password;
		}

		private void TbAlias_LostFocus(object sender, RoutedEventArgs e)
		{
			btnOk.IsEnabled = ValidateAlias(true) && ValidatePhoneNumber();
		}

		private void TbPhoneNumber_LostFocus(object sender, RoutedEventArgs e)
		{
			btnOk.IsEnabled = ValidateAlias(true) && ValidatePhoneNumber();
		}

		private bool ValidateAlias(bool showError)
		{
			string alias = tbAlias.Text;
			if (!string.IsNullOrEmpty(alias) && IsAliasAvailable(alias))
			{
				if (showError && tbAlias.BorderBrush == Brushes.Red)
				{
					tbAlias.BorderBrush = _defaultBorderBrush;
					tbAlias.ToolTip = null;
				}
				return true;
			}
			if (!showError)
			{
				return false;
			}
			tbAlias.BorderBrush = Brushes.Red;
			tbAlias.ToolTip = StringTable.Email_Error_Alias;
			return false;
		}

		private bool IsAliasAvailable(string alias)
		{
			if (!string.IsNullOrEmpty(alias))
			{
				return !_aliases.Contains(alias.ToUpper());
			}
			return false;
		}

		private bool ValidatePhoneNumber()
		{
			bool flag;
			string text = tbPhoneNumber.Text;
			if (!string.IsNullOrEmpty(text))
			{
				flag = RegularExpressions.TwilioPhoneNumber.IsMatch(text);
			}
			else
			{
				flag = true;
			}
			if (flag)
			{
				tbPhoneNumber.BorderBrush = _defaultBorderBrush;
				tbPhoneNumber.ToolTip = null;
				return flag;
			}
			tbPhoneNumber.BorderBrush = Brushes.Red;
			tbPhoneNumber.ToolTip = StringTable.Email_Error_Alias;
			return flag;
		}

		private void BtnOk_Click(object sender, RoutedEventArgs e)
		{
			SaveSettings();
			base.DialogResult = true;
			base.Close();
		}

		private void BtnCancel_Click(object sender, RoutedEventArgs e)
		{
			base.DialogResult = false;
			base.Close();
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!_disposed)
			{
				_disposed = true;
				if (disposing)
				{
					_defaultBorderBrush = null;
					_whatsAppSetting = null;
					if (_aliases != null)
					{
						_aliases.Clear();
						_aliases = null;
					}
				}
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "9.0.1.0")]
		public void InitializeComponent()
		{
			if (!_contentLoaded)
			{
				_contentLoaded = true;
				Uri resourceLocator = new Uri("/WPFHelpers;V4.1.2.1;component/dialogs/managerwhastapp.xaml", UriKind.Relative);
				Application.LoadComponent(this, resourceLocator);
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "9.0.1.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
				tbAlias = (TextBox)target;
				tbAlias.LostFocus += TbAlias_LostFocus;
				break;
			case 2:
				tbPhoneNumber = (TextBox)target;
				tbPhoneNumber.LostFocus += TbPhoneNumber_LostFocus;
				break;
			case 3:
				tbTwilioAccountSid = (TextBox)target;
				break;
			case 4:
				pbTwilioAuthToken = (PasswordBox)target;
				break;
			case 5:
				btnOk = (Button)target;
				btnOk.Click += BtnOk_Click;
				break;
			case 6:
				((Button)target).Click += BtnCancel_Click;
				break;
			default:
				_contentLoaded = true;
				break;
			}
		}
	}
}
