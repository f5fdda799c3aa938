/*
 * Tears down the driver view. It detaches the handlers it registered on the tags grid, the
 * document, ViewUpdater, TagManager, its own mouse input and the default assembly load context. It
 * disposes the document and the driver items it holds, and empties and nulls its collections. The
 * cleanup runs only when disposing is true and isDisposed is still false, and isDisposed is set to
 * true afterwards in every case.
 */
#nullable disable
using ConfigSuite;
using ConfigSuite.ImportDriver;
using Editors;
using Editors.Controls;
using Editors.Controls.Validation;
using Editors.DriverEditor;
using Editors.Icons;
using Kernel.Driver;
using Kernel.Helpers.Drivers;
using Kernel.Project;
using Kernel.Server;
using Kernel.Tag;
using Memento;
using System;
using System.ComponentModel;
using System.Runtime.Loader;
using System.Windows;
using System.Windows.Controls;
using WPFHelpers.Collections;
using WPFHelpers.Controls;
using Kernel;

namespace DriverEditor
{
  public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
  {
    /// <summary>
    /// Any exception thrown during cleanup is caught by the empty catch, so the remaining steps
    /// inside the try are skipped while isDisposed is still set to true.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      // Only do this once!
      if (!isDisposed && disposing)
      {
        try
        {
          // Remove event listeners of DataGrid.
          DataGrid oDataGrid = GetTagsGrid();
          // GetTagsGrid can return null, and in that case neither the grid events nor the column
          // templates are touched.
          if (oDataGrid != null)
          {
            oDataGrid.SelectedCellsChanged -= OnSelectedCellsChanged;
            oDataGrid.BeginningEdit -= OnBeginningEdit;
            oDataGrid.CellEditEnding -= OnCellEditEnding;

            foreach (DataGridColumn oColumn in oDataGrid.Columns)
            {
              // Only template columns that have both a cell template and a visual tree are passed
              // to RemoveHandlerFrameworkElementFactory.
              if (oColumn is DataGridTemplateColumn oTemplate && oTemplate.CellTemplate != null && oTemplate.CellTemplate.VisualTree != null)
              {
                RemoveHandlerFrameworkElementFactory(oTemplate.CellTemplate.VisualTree);
              }
            }
          }

          if (m_oDocument != null)
          {
            // Both handlers are unregistered before the document is disposed and the field is
            // nulled, so the document no longer calls back into this view.
            m_oDocument.UnregisterOnPropertyChanging(OnDocumentPropertyChanging);
            m_oDocument.UnregisterFillViewEvent(this.LoadDocumentGrid);
            m_oDocument.Dispose();
            m_oDocument = null;
          }

          ViewUpdater.UnregisterUpdateOpenedViewGridEvent(this.SyncItemsWithDocument);

          if (managersToSave != null)
          {
            managersToSave.Clear();
            managersToSave = null;
          }

          if (tagsToUpdateView != null)
          {
            for (int i = 0; i < tagsToUpdateView.Count; i++)
            {
              tagsToUpdateView[i] = null;
            }
            tagsToUpdateView.Clear();
            tagsToUpdateView = null;
          }

          if (driverItems != null)
          {
            // The collection-changed handler is removed first so that OnItemsCollectionChanged
            // does not run while the list is being emptied.
            driverItems.UnregisterOnCollectionChanged(OnItemsCollectionChanged);
            for (int i = 0; i < driverItems.Count; i++)
            {
              driverItems[i].Dispose();
              driverItems[i] = null;
            }
            driverItems.Clear();
            driverItems = null;
          }

          if (pendingItems2 != null)
          {
            // pendingItems2 is enumerated with foreach, so its items are disposed but their slots
            // are not nulled. In contrast, pendingItems and addedItems are walked by index, and
            // each slot is set to null after its item is disposed.
            foreach (IDriverItem oItem in pendingItems2)
            {
              oItem.Dispose();
            }
            pendingItems2.Clear();
            pendingItems2 = null;
          }
          if (pendingItems != null)
          {
            for (int i = 0; i < pendingItems.Count; i++)
            {
              pendingItems[i].Dispose();
              pendingItems[i] = null;
            }
            pendingItems.Clear();
            pendingItems = null;
          }
          if (addedItems != null)
          {
            for (int i = 0; i < addedItems.Count; i++)
            {
              addedItems[i].Dispose();
              addedItems[i] = null;
            }
            addedItems.Clear();
            addedItems = null;
          }

          if (PUCeguSC5G != null)
          {
            PUCeguSC5G.Clear();
            PUCeguSC5G = null;
          }

          if (changedPanelsByIndex != null)
          {
            changedPanelsByIndex.Clear();
            changedPanelsByIndex = null;
          }

          if (undoHistory != null)
          {
            undoHistory.Clear();
            undoHistory = null;
          }

          // selectionChangedHandler is cleared only when a grid was found, since this check reuses
          // the earlier grid lookup.
          if (oDataGrid != null)
          {
            selectionChangedHandler = null;
          }

          if (gridRows != null)
          {
            gridRows.Clear();
            gridRows = null;
          }

          if (fgherP79hZ != null)
          {
            fgherP79hZ.Clear();
            fgherP79hZ = null;
          }

          validationRules = null;

          // These handlers belong to the view itself rather than to the grid or the document, so
          // they are detached whether or not a grid or document exists.
          PreviewMouseDown -= OnDockMouseButtonDown;
          AssemblyLoadContext.Default.Resolving -= ResolveAssembly;
          TagManager.UnregisterOnTagManagerReloaded(ScheduleRefresh);

          itemsView = null;
        }
        catch
        {
        }
      }
      // Note disposing has been done.
      isDisposed = true;
    }
  }
}
