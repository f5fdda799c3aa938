/*
 * Builds the editing view for a driver document. The constructor binds the document and, for the
 * Other driver type, reads its JSON description to decide which controls are shown and which
 * tag-grid columns exist. It then loads the grid and hooks document, grid, refresh and tag-manager
 * events. Finally it seeds the undo history with the objects it tracks. The combo-box selection
 * handler created here can later be detached from column templates.
 */
using ConfigSuite.Internationalization;
using DriverEditor.Objects.Properties;
using Editors;
using Editors.Controls;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using Memento;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using WPFHelpers.Controls;
using WPFHelpers.Json;

namespace DriverEditor
{
	public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged, IComponentConnector
	{
		public DriverView(DriverDocument doc)
		{
			Document = doc;
			// A path with no file on disk forces the Other type, which sends the view down the
			// JSON-driven setup below.
			if (!File.Exists(doc.Path))
			{
				doc.Type = DriverTypes.Other;
			}
			ViewUpdater.RegisterUpdateOpenedViewGridEvent(new ViewUpdater.UpdateOpenedViewGrid(RemoveStaleItems));
			// Must run before any named control such as gbInfo or gridTags is touched below.
			InitializeComponent();
			if (m_oDocument.Type == DriverTypes.Other)
			{
				gbInfo.Visibility = Visibility.Visible;
				JObject val = JsonHelper.GetJsonDoc(m_oDocument.FullName);
				if (val != null)
				{
					hasTagIntegration = JsonHelper.CheckProperty(val, "tagIntegration");
					allowEdit = JsonHelper.CheckProperty(val, "tagIntegrationOffline");
					if (hasTagIntegration || allowEdit)
					{
						// The resolver is added to the default load context, so it applies to the
						// whole process, not just this view.
						AssemblyLoadContext.Default.Resolving += new Func<AssemblyLoadContext, AssemblyName, Assembly>(ResolveAssembly);
					}
					isReadWriteGrouped = JsonHelper.CheckProperty(val, "isReadWriteGrouped");
					if (isReadWriteGrouped)
					{
						gbWrite.Visibility = Visibility.Collapsed;
					}
					// Grouped read/write hides the read-only-on-screen box and forces its flag to
					// false, just as the explicit hideReadOnlyOnScreen property does.
					if (isReadWriteGrouped || JsonHelper.CheckProperty(val, "hideReadOnlyOnScreen"))
					{
						ckReadOnlyOnScreen.Visibility = Visibility.Collapsed;
						m_oDocument.ReadOnlyOnScreen = false;
					}
					if (!JsonHelper.CheckStatus(val))
					{
						tbStatus.Visibility = Visibility.Collapsed;
						tpStatus.Visibility = Visibility.Collapsed;
					}
					disabledColumnValues = JsonHelper.GetDisabledItems(val);
					LoadDocumentProperties(val);
					selectionChangedHandler = new SelectionChangedEventHandler(OnComboSelectionChanged);
					// The list is passed by ref and created only when null, so messages already
					// collected are kept.
					if (errorMessages == null)
					{
						errorMessages = new List<string>();
					}
					// JSON-defined columns go in first, so the two fixed columns that
					// AddGridColumns appends always come after them.
					foreach (DataGridTemplateColumn item in JsonHelperWpf.GetItemsProperties(val, ref defaultTag, ref errorMessages, selectionChangedHandler))
					{
						gridTags.Columns.Add(item);
					}
					AddGridColumns();
				}
			}
			// Runs for every driver type, not only the JSON-described ones.
			InitializeGrid(Document.FullNameDocument);
			m_oDocument.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnDocumentPropertyChanging));
			base.PreviewMouseDown += ActivateDockedWindow;
			DataGridFix dataGridFix = GetGridTags();
			if (dataGridFix != null)
			{
				dataGridFix.SelectedCellsChanged += OnSelectedCellsChanged;
				dataGridFix.BeginningEdit += dgTemplate_BeginningEdit;
				dataGridFix.CellEditEnding += OnCellEditEnding;
			}
			RegisterRefreshEvent(new Refresh(InitializeGridWhenClean));
			TagManager.RegisterOnTagManagerReloaded(new TagManager.OnTagManagerReloadedHandler(QueueGridRefresh));
			m_oDocument.RegisterFillViewEvent(new DriverDocument.FillView(LoadDocument));
			if (!doc.ShowPort)
			{
				btnHelp.Visibility = Visibility.Visible;
			}
			if (!doc.IsNotABSiemensGE)
			{
				ckbRefreshTime.Content = StringTable.Driver_Data_Changed;
				tbIp.Text = StringTable.Driver_RoutePath;
			}
			foreach (DriverDocumentProperty current in m_oDocument.PropsDocument)
			{
				current.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnItemPropertyChanging));
				current.RegisterOnPropertyChanged(new PropertyChangedEventHandler(OnItemPropertyChanged));
			}
			// The history is given the list before it is filled, and the same list is then filled,
			// so the history sees these entries. The grid is added only when one was found.
			documentIndexes = new ArrayList();
			undoHistory = new UndoRedoHistory<ArrayList>(documentIndexes);
			documentIndexes.Add(BControl);
			documentIndexes.Add(Document);
			documentIndexes.Add(Items);
			if (dataGridFix != null)
			{
				documentIndexes.Add(dataGridFix);
			}
		}

		/// <summary>
		/// Looks only in the install folder. Returning null leaves the assembly unresolved by this
		/// handler.
		/// </summary>
		private Assembly ResolveAssembly(AssemblyLoadContext context, AssemblyName assemblyName)
		{
			string text = Path.Combine(Paths.InstallPath, assemblyName.Name + ".dll");
			if (File.Exists(text))
			{
				return context.LoadFromAssemblyPath(text);
			}
			return null;
		}

		private void AddGridColumns()
		{
			// Each call passes the current column count, so with four JSON columns Div gets 4 and
			// Add gets 5.
			DataGridTemplateColumn column = JsonHelperWpf.CreateDatagridColumn(false, "Div", "textbox", null, "75", gridTags.Columns.Count, null, null, null);
			gridTags.Columns.Add(column);
			column = JsonHelperWpf.CreateDatagridColumn(false, "Add", "textbox", null, "75", gridTags.Columns.Count, null, null, null);
			gridTags.Columns.Add(column);
		}

		public void RemoveHandlerFrameworkElementFactory(FrameworkElementFactory factory)
		{
			// Only ComboBox factories carry the handler. The call does nothing when no handler was
			// ever created, as for views that skipped the JSON branch.
			if (factory != null && factory.Type == typeof(System.Windows.Controls.ComboBox) && selectionChangedHandler != null)
			{
				factory.RemoveHandler(Selector.SelectionChangedEvent, selectionChangedHandler);
			}
		}
	}
}
