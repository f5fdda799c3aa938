/*
 * A WPF editor view for a DriverDocument. When the document is a TCP client driver, its JSON
 * definition decides which panels and options are shown, whether a fallback assembly resolver is
 * installed, and which extra grid columns are built. The view then wires the tags grid, the
 * document, its properties and the tag manager to refresh and edit handlers. It ends by seeding an
 * undo history with the control, the document, its items and the grid.
 */
using ConfigSuite.Internationalization;
using Editors;
using Editors.Classes;
using Editors.Controls;
using Editors.Event;
using Editors.Resources;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Services;
using Kernel.Settings;
using Kernel.Tag;
using Memento;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using WPFHelpers;
using WPFHelpers.Collections;
using WPFHelpers.Controls;
using WPFHelpers.GridView.Extensions;
using WPFHelpers.Json;

namespace DriverEditor
{
	/// <summary>
	/// Lógica de interacción para DriverView.xaml
	/// </summary>
	public partial class DriverView : ScrollViewer, IView, ICommunicationView
	{
		public DriverView(DriverDocument doc)
		{
			Document = doc;

			// A document whose file does not exist yet is treated as a TCP client, so the
			// JSON-driven setup below still runs.
			if (!System.IO.File.Exists(doc.Path))
			{
				doc.Type = DriverTypes.TcpClient;
			}

			ViewUpdater.RegisterUpdateOpenedViewGridEvent(SyncItemsWithDocument);

			// Must run before any named control such as gbInfo or gridTags is touched, because
			// those fields are null until then.
			InitializeComponent();

			if (m_oDocument.Type == DriverTypes.TcpClient)
			{
				if (m_oDocument.IsDriverDevice)
				{
					gbInfo.Visibility = Visibility.Visible;
				}
				else
				{
					gbInfo.Visibility = Visibility.Collapsed;
				}

				JObject json = JsonHelper.GetJsonDoc(m_oDocument.FullName);

				// If no JSON is found, every JSON-driven step is skipped and the grid keeps only
				// the columns from InitializeGrid.
				if (json != null)
				{
					hasTagIntegration = JsonHelper.CheckProperty(json, "tagIntegration");

					//TagIntegrationOffLine
					integrationActive = JsonHelper.CheckProperty(json, "tagIntegrationOffline");

					//StructureInfo
					(bool created, string uniqueId) = JsonHelper.CheckStructureInfo(json);
					hasStructureChanged = created;
					spStructureTagChanged.Visibility = hasStructureChanged ? Visibility.Visible : Visibility.Collapsed;

					if (hasTagIntegration || integrationActive)
					{
						// Installed only when tag integration is present, either online or
						// offline.
						AssemblyLoadContext.Default.Resolving += ResolveAssembly;
					}

					isReadWriteGrouped = JsonHelper.CheckProperty(json, "isReadWriteGrouped");
					if (isReadWriteGrouped)
					{
						gbWrite.Visibility = Visibility.Collapsed;
					}

					// When reads and writes are grouped, the ReadOnlyOnScreen option is hidden and
					// also forced to false, so a hidden setting cannot stay active.
					if (isReadWriteGrouped || JsonHelper.CheckProperty(json, "hideReadOnlyOnScreen"))
					{
						ckReadOnlyOnScreen.Visibility = Visibility.Collapsed;
						m_oDocument.ReadOnlyOnScreen = false;
					}

					if (!JsonHelper.CheckStatus(json))
					{
						tbStatus.Visibility = tpStatus.Visibility = Visibility.Collapsed;
					}

					disabledColumnValues = JsonHelper.GetDisabledItems(json);

					LoadConfiguration(json);

					// Kept in a field so that RemoveHandlerFrameworkElementFactory can detach this
					// same handler instance later.
					selectionChangedHandler = new SelectionChangedEventHandler(OnComboSelectionChanged);

					if (fgherP79hZ == null)
					{
						fgherP79hZ = new List<string>();
					}

					// Columns defined in the JSON come first; the fixed Div and Add columns are
					// appended after them.
					foreach (System.Windows.Controls.DataGridTemplateColumn column in JsonHelperWpf.GetItemsProperties(json, ref ColumnDefaultValues, ref fgherP79hZ, selectionChangedHandler))
					{
						gridTags.Columns.Add(column);
					}

					AddTagColumns();
				}
			}

			InitializeGrid(Document.FullNameDocument);

			m_oDocument.RegisterOnPropertyChanging(OnDocumentPropertyChanging);
			this.PreviewMouseDown += OnDockMouseButtonDown;

			DataGridFix tagsGrid = GetTagsGrid();
			if (tagsGrid != null)
			{
				tagsGrid.SelectedCellsChanged += OnSelectedCellsChanged;
				tagsGrid.BeginningEdit += OnBeginningEdit;
				tagsGrid.CellEditEnding += OnCellEditEnding;
			}

			this.RegisterRefreshEvent(RefreshDocumentGrid);
			TagManager.RegisterOnTagManagerReloaded(ScheduleRefresh);

			m_oDocument.RegisterFillViewEvent(LoadDocumentGrid);

			if (!doc.ShowPort)
			{
				btnHelp.Visibility = Visibility.Visible;
			}

			if (!doc.IsNotABSiemensGE)
			{
				ckbRefreshTime.Content = StringTable.Driver_Data_Changed;
				tbIp.Text = StringTable.Driver_RoutePath;
			}

			foreach (var property in m_oDocument.PropsDocument)
			{
				property.RegisterOnPropertyChanging(es9ghZAjun);
				property.RegisterOnPropertyChanged(aNage4OVhN);
			}

			// The undo history watches this list, so every object it should track is added right
			// after it is created.
			gridRows = new ArrayList();
			undoHistory = new UndoRedoHistory<ArrayList>(gridRows);
			gridRows.Add(BControl);
			gridRows.Add(Document);
			gridRows.Add(Items);
			if (tagsGrid != null)
			{
				gridRows.Add(tagsGrid);
			}
		}

		private Assembly ResolveAssembly(AssemblyLoadContext assemblyLoadContext, AssemblyName assemblyName)
		{
			// Looks for a missing assembly as "<name>.dll" in the install folder; for example, a
			// request for Foo resolves to InstallPath\Foo.dll.
			string assemblyPath = System.IO.Path.Combine(Paths.InstallPath, $"{assemblyName.Name}.dll");
			if (!System.IO.File.Exists(assemblyPath))
			{
				// Returning null lets the load fail normally when the file is absent.
				return null;
			}
			return assemblyLoadContext.LoadFromAssemblyPath(assemblyPath);
		}

		private void AddTagColumns()
		{
			// Passing the current column count as the index places each new column at the end of
			// the grid.
			System.Windows.Controls.DataGridTemplateColumn column = JsonHelperWpf.CreateDatagridColumn(false, "Div", "textbox", null, "75", gridTags.Columns.Count, null, null, null);
			gridTags.Columns.Add(column);

			column = JsonHelperWpf.CreateDatagridColumn(false, "Add", "textbox", null, "75", gridTags.Columns.Count, null, null, null);
			gridTags.Columns.Add(column);
		}

		public void RemoveHandlerFrameworkElementFactory(FrameworkElementFactory factory)
		{
			if (factory != null)
			{
				// Only ComboBox factories are checked, since that is where the selection handler
				// is attached.
				if (factory.Type == typeof(ComboBox))
				{
					if (selectionChangedHandler != null)
					{
						factory.RemoveHandler(Selector.SelectionChangedEvent, selectionChangedHandler);
					}
				}
			}
		}
	}
}
