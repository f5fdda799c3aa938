using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Editors;
using Editors.Controls;
using WPFHelpers.Controls;
namespace DatabaseEditor;

public partial class DBView : ScrollViewer, ICommunicationView, INotifyPropertyChanged, IComponentConnector
{
	[DebuggerNonUserCode]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[GeneratedCode("PresentationBuildTasks", "9.0.1.0")]
	void IComponentConnector.Connect(int connectionId, object target)
	{
		switch (connectionId)
		{
		case 1:
			BControl = (BoolControl)target;
			break;
		case 2:
			tbStatus = (TextBlock)target;
			break;
		case 3:
			tpStatus = (TagPicker)target;
			break;
		case 4:
			tbStatusRead = (TextBlock)target;
			break;
		case 5:
			tpStatusRead = (TagPicker)target;
			break;
		case 6:
			tbStatusWrite = (TextBlock)target;
			break;
		case 7:
			tpStatusWrite = (TagPicker)target;
			break;
		case 8:
			cbConnectionItem = (ComboBox)target;
			cbConnectionItem.SelectionChanged += new SelectionChangedEventHandler(ConnectionItemChanged);
			break;
		case 9:
			dbRPath = (PhiTextBox)target;
			break;
		case 10:
			((Button)target).Click += new RoutedEventHandler(BrowseDatabaseFile);
			break;
		case 11:
			m_oRelative = (CheckBox)target;
			m_oRelative.Checked += new RoutedEventHandler(OnPlaceholderClick);
			m_oRelative.Unchecked += new RoutedEventHandler(OnPlaceholderClick);
			break;
		case 12:
			m_oTextBoxConnString = (PhiTextBox)target;
			break;
		case 13:
			((Button)target).Click += new RoutedEventHandler(ShowConnectionDialog);
			break;
		case 14:
			m_oTextBoxTimeout = (PhiTextBox)target;
			break;
		case 15:
			m_oTextBoxRetryInterval = (PhiTextBox)target;
			break;
		case 16:
			m_oComboboxActions = (ComboBox)target;
			break;
		case 17:
			cbNameQuery = (ComboBox)target;
			break;
		case 18:
			((Button)target).Click += new RoutedEventHandler(AddQueryClick);
			break;
		case 19:
			RenameButton = (Button)target;
			RenameButton.Click += new RoutedEventHandler(RenameQueryClick);
			break;
		case 20:
			DeleteButton = (Button)target;
			DeleteButton.Click += new RoutedEventHandler(DeleteQueryClick);
			break;
		case 21:
			lstQueries = (ListBox)target;
			break;
		case 22:
			TGrid = (TagsGrid)target;
			TGrid.BrowseItem += new RoutedEventHandler(OnBrowseClick);
			TGrid.OnChange += new RoutedEventHandler(OnTagsGridChanged);
			break;
		default:
			isComponentLoaded = true;
			break;
		}
	}
}
