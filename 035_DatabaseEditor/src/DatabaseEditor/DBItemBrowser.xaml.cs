/*
 * A window that lets the user pick a query from a DBDocument and one of that query's keys, joined
 * into an Item string "query/key". The Item passed in seeds both choices and is written to
 * WPFHelpers.MockHelper.Mock.notification.Item both at construction and on OK. Setting Query
 * raises change notices for Query and Keys, so bound key lists refresh. Pressing Enter acts like
 * clicking OK.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using Kernel;
using Kernel.Helpers;
using Kernel.Tag;
using WPFHelpers;

namespace DatabaseEditor
{
	public partial class DBItemBrowser : Window, INotifyPropertyChanged
	{
		string m_query = "";
		string m_key = "";
		DBDocument m_doc;

		public DBItemBrowser(DBDocument doc, string item)
			{
			DBEditor e = new DBEditor(); // --Build dependency
			m_doc = doc;
			Item = item;
			WPFHelpers.MockHelper.Mock.notification.Item = Item;
			InitializeComponent();
			PreviewKeyDown += new KeyEventHandler(DBItemBrowser_PreviewKeyDown);
			WPFHelpers.ConfigurationHelper.SetWindowImage(this, "Suite");
			}

		#region Public Properties

		public string[] Queries
			{
			get
				{
				return m_doc.Queries.Keys.ToArray();
				}
			}

		public string[] Keys
			{
			get
				{
				// An empty query yields an empty key list instead of looking up "" in the
				// document's queries.
				if(m_query.Length > 0)
					return m_doc.Queries[m_query].GetKeys();
				else
					return new string[0];
				}
			}

		public string Query
			{
			get { return m_query; }
			set
				{
				m_query = value;
				SetChanged("Query");
				SetChanged("Keys");
				}
			}

		public string Key
			{
			get { return m_key; }
			set
				{
				m_key = value;
				SetChanged("Key");
				}
			}

		public string Item
			{
			get
				{
				// For example, query "A" and key "b" give "A/b", which the setter splits back into
				// "A" and "b".
				return m_query + "/" + m_key;
				}
			set
				{
				// The setter writes the fields directly and raises no change notices.
				m_query = StringLine.GetElement(value, 0, '/');
				m_key = StringLine.GetElement(value, 1, '/');
				}
			}
		#endregion
		#region Privates
		private void btnOk_Click(object sender, RoutedEventArgs e)
			{
			WPFHelpers.MockHelper.Mock.SetDialogResult(this, true);
			WPFHelpers.MockHelper.Mock.notification.Item = Item;
			Close();
			}
		private void DBItemBrowser_PreviewKeyDown(object sender, KeyEventArgs e)
			{
			if(e.Key == System.Windows.Input.Key.Enter)
				{
				btnOk.Focus();
				btnOk_Click(sender, e);
				// Marking the key event handled keeps Enter from reaching other controls after the
				// window closes.
				e.Handled = true;
				}
			}
		#endregion
		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		protected void SetChanged(string prop)
			{
			if(PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(prop));
			}
		#endregion
		}
}
