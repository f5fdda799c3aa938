/*
 * Dialog that keeps the DBQuery passed to its constructor and hands it back through Settings. OK,
 * Escape, and Enter while btnOk is enabled all just close the window, and Dispose only records
 * that it ran.
 */
using System;
using System.Data.OleDb;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DatabaseEditor
{
	public partial class DBQueryAdvanced:Window,IDisposable
	{
		DBQuery q;
		bool _disposed=false;

		public DBQueryAdvanced(DBQuery q)
		{
			InitializeComponent();

            WPFHelpers.ConfigurationHelper.SetWindowImage(this,"Suite");

            this.q=q;

			this.PreviewKeyDown+=new KeyEventHandler(OnWindowKeyDown);
		}

		public DBQuery Settings{get{return q;}}

		void OkClick(object sender,RoutedEventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Handle key input
		/// </summary>
		void OnWindowKeyDown(object sender,KeyEventArgs e)
		{
			if(e.Key==Key.Escape)
			{
				//cancel
				OkClick(sender,e);
				e.Handled=true;
			}
			else if(e.Key==Key.Enter)
			{
				// Enter is left unhandled when btnOk is disabled, so it passes on to the focused
				// control.
				if(btnOk.IsEnabled)
				{
					OkClick(sender,e);
					e.Handled=true;
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if(_disposed)
				return;
			_disposed=true;
		}
	}
}
