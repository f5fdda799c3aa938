/*
 * Holds the state of a WPF driver editor view, which covers the grid's item collection, caches,
 * selection indexes, pending add and remove lists, and error maps. The view exposes two multicast
 * events, the per-instance SelectDocPropertiesEvent and the static RefreshEvent. Both events use
 * the same add/remove pattern: read the delegate field, build a combined or reduced delegate, then
 * publish it with a compare-and-swap that retries if the field changed in between. The constructor
 * loads the XAML controls, then registers SyncItemsWithDocument with ViewUpdater so outside code
 * can ask the opened view to resync its grid. GetKeyState is imported from user32 for reading
 * keyboard state.
 */
using Communication.Shared;
using DriverEditor.Commands;
using DriverEditor.Errors;
using DriverEditor.Objects;
using DriverEditor.Objects.Drivers;
using DriverEditor.Objects.Drivers.S7NET;
using DriverEditor.Objects.Drivers.UAAPP;
using DriverEditor.Objects.Drivers.UAPDS;
using DriverEditor.Objects.Drivers.UAPROGRAMM;
using DriverEditor.Objects.Helpers;
using DriverEditor.Objects.Properties;
using Editors;
using Editors.Commands;
using Editors.Controls;
using Editors.Controls.Validation;
using Editors.Helpers;
using Editors.Managers;
using Editors.Objects;
using Kernel;
using Kernel.Extensions;
using Kernel.Extensions.Controls;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using Kernel.Tag;
using Memento;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Animation;
using WPFHelpers.Collections;

namespace DriverEditor
{
	/// <summary>
	/// Interaction logic for DriverView.xaml
	/// </summary>
	public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
	{
		#region Declarations
		private SelectDocPropertiesHandler selectDocPropertiesHandler;
		public DriverDocument m_oDocument;
		private UndoRedoHistory<ArrayList> undoRedoHistory;
		private PHIObservableCollectionWpf<IDriverItem> driverItems = new PHIObservableCollectionWpf<IDriverItem>();
		private List<IDriverItem> itemsCache = new List<IDriverItem>();
		private List<int> selectedIndexes = new List<int>();
		private List<IDriverItem> itemsToAdd = new List<IDriverItem>();
		private List<IDriverItem> itemsToRemove = new List<IDriverItem>();
		public Dictionary<string, TagManager> managersToSave = new Dictionary<string, TagManager>();
		private Dictionary<global::DriverEditor.Objects.Properties.DriverDocumentProperty, List<PasswordBox>> passwordBoxes = new Dictionary<global::DriverEditor.Objects.Properties.DriverDocumentProperty, List<PasswordBox>>();
		public List<ITypeString> tagsToUpdateView = new List<ITypeString>();
		private List<TagsGridColumnDisabledValues> disabledColumnValues;
		private Dictionary<int, StackPanel> infoPanels = new Dictionary<int, StackPanel>();
		private Dictionary<int, StackPanel> worksheetInfoPanels = new Dictionary<int, StackPanel>();
		private IDriverItem currentItem;
		private int currentIndex;
		private ArrayList undoSnapshot;
		private bool isLoading;
		private string filterText = string.Empty;
		private SelectionChangedEventHandler selectionChangedHandler;
		private List<string> columnNames;
		private bool isInitialized;
		private bool isRefreshing;
		private bool isEditing;
		private bool isDirty;
		private TagsValidationRules validationRules;
		/// <summary>
		/// Static, so one subscriber list is shared by every DriverView instance and lives as long
		/// as the type, not as long as any single view.
		/// </summary>
		private static Refresh refreshHandler;
		private bool isUpdating;
		private Dictionary<string, Dictionary<string, List<string>>> errorsByTag;
		private Dictionary<string, List<string>> errorsByName;
		private Dictionary<IDriverItem, Dictionary<string, List<string>>> errorsByItem;
		private EventHandler documentChangedHandler;
		private EditorReference editorReference;
		private DriverDocProperty docProperty;
		private MouseButtonEventHandler mouseDownHandler;
		private PropertyChangedEventHandler propertyChangedHandler;
		private bool isDisposed;
		private int refreshCounter;
		private static readonly bool defaultFlag;
		private ListCollectionView collectionView;
		#endregion

		#region Constructors

		#region Events
		/// <summary>
		/// Uses a hand-written accessor pair instead of a field-like event, so updates to
		/// selectDocPropertiesHandler go through an explicit Interlocked loop.
		/// </summary>
		public event SelectDocPropertiesHandler SelectDocPropertiesEvent
		{
			add
			{
				SelectDocPropertiesHandler previous = null;
				SelectDocPropertiesHandler current =selectDocPropertiesHandler;
				do
				{
					// Suppose another thread adds handler B after current was read.
					// CompareExchange then returns the field holding B, which differs from
					// previous, so the loop repeats and combines value onto it, and B is not lost.
					previous = current;
					// If previous is null, Delegate.Combine returns value itself, so the first
					// subscriber needs no special case.
					SelectDocPropertiesHandler combined = (SelectDocPropertiesHandler)Delegate.Combine(previous, value);
					current = System.Threading.Interlocked.
CompareExchange(ref selectDocPropertiesHandler, combined, previous);
				}
				while ((object)current != previous);
			}
			remove
			{
				SelectDocPropertiesHandler previous = null;
				SelectDocPropertiesHandler current =selectDocPropertiesHandler;
				do
				{
					previous = current;
					// Delegate.Remove drops the last matching occurrence of value. If value was
					// never added, remaining equals previous and the list is unchanged. Removing
					// the only handler yields null.
					SelectDocPropertiesHandler remaining = (SelectDocPropertiesHandler)Delegate.Remove(previous, value);
					current = System.Threading.Interlocked.
CompareExchange(ref selectDocPropertiesHandler, remaining, previous);
				}
				while ((object)current != previous);
			}
		}

		public static event Refresh RefreshEvent
		{
			add
			{
				Refresh previous = null;
				Refresh current =refreshHandler;
				do
				{
					previous = current;
					// Same retry loop as the instance event, but it swaps the static
					// refreshHandler, so concurrent subscriptions from different views cannot
					// overwrite each other.
					Refresh combined = (Refresh)Delegate.
Combine(previous, value);
					current = System.Threading.Interlocked.
CompareExchange(ref refreshHandler, combined, previous);
				}
				while ((object)current != previous);
			}
			remove
			{
				Refresh previous = null;
				Refresh current =refreshHandler;
				do
				{
					previous = current;
					// Removing a handler that is absent leaves refreshHandler as it was.
					Refresh remaining = (Refresh)Delegate.
Remove(previous,value);
					current = System.Threading.Interlocked.
CompareExchange(ref refreshHandler, remaining, previous);
				}
				while ((object)current != previous);
			}
		}

		#endregion Events

		/// <summary>
		/// Driver view constructor
		/// </summary>
		public DriverView()
		{
			// Must run first, because it creates the named controls declared in the XAML.
			InitializeComponent();
			// The delegate captures this instance, so whatever ViewUpdater keeps from the
			// registration refers to this specific view.
			Editors.Controls.ViewUpdater.RegisterUpdateOpenedViewGridEvent(new
Editors.Controls.ViewUpdater.UpdateOpenedViewGrid(SyncItemsWithDocument));
		}
		#endregion

		#region General Functions

		/// <summary>
		/// The returned short has its high-order bit set while the key is down, so callers test for
		/// a negative value. The low-order bit reflects toggle keys such as Caps Lock.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern short GetKeyState(int keyCode);

		#endregion
	}
}
