/*
 * Shows a dialog window around the DBDocument the caller passes in, which the caller reads back
 * through Settings. The OK handler and the Enter key both just close the window.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using WPFHelpers;
using System.Windows.Input;
using Microsoft.Win32;
using ConfigSuite;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Npgsql;
using System.Windows.Media.Effects;
using WPFHelpers.Controls;
using Microsoft.Data.ConnectionUI;

namespace DatabaseEditor
{
	/// <summary>
	/// DBAdvanced handles the options dialog
	/// </summary>
	public partial class DBAdvanced : System.Windows.Window, IDisposable
	{
		private DBDocument m_doc=null;
		private bool m_disposed=false;
		public DBAdvanced(DBDocument doc)
		{
			m_doc=doc;
			InitializeComponent();
			ConfigurationHelper.SetWindowImage(this, "Suite");
			// PreviewKeyDown tunnels from the window down, so Enter is caught here before any
			// focused child control sees it.
			PreviewKeyDown += new KeyEventHandler(OnKeyUp);
		}
		public DBDocument Settings
		{
			get {return m_doc;}
		}

		private void OnOK(object sender,RoutedEventArgs e)
		{
			Close();
		}

		private void OnKeyUp(object sender,KeyEventArgs e)
		{
			if (e.Key == Key.Enter)
			{
				OnOK(sender,e);
				// Marking the press handled keeps it from reaching the focused control after the
				// window closes.
				e.Handled=true;
			}
		}

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
		protected virtual void Dispose(bool disposing)
		{
			// Repeated calls return early; the flag is the only state this touches.
			if (m_disposed) return;
			m_disposed=true;
		}
	}
}
