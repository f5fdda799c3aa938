/*
 * Tears down a DriverView when it is disposed, using the Dispose(bool) pattern with a disposed
 * flag. On an explicit dispose it first detaches the view from events: view updates, tag manager
 * reloads, refresh, mouse activation, assembly resolution and grid editing. It then releases the
 * undo history, the document and the driver item collections it holds. Lists of driver items are
 * disposed item by item before they are cleared and set to null. All managed cleanup sits in a try
 * with an empty catch, so a failure partway skips the remaining steps but the view is still marked
 * disposed.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using Editors;
using Editors.Controls;
using Editors.Controls.Validation;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using Memento;
using WPFHelpers.Collections;
using WPFHelpers.Controls;

namespace DriverEditor;

public partial class DriverView : global::System.Windows.Controls.ScrollViewer, global::Editors.IView, global::Editors.ISelectable, global::System.IDisposable, global::Editors.ICommunicationView, global::System.ComponentModel.INotifyPropertyChanged, global::System.Windows.Markup.IComponentConnector
{
    protected virtual void Dispose(bool disposing)
    {
        // The flag makes repeated calls a no-op, so nothing below runs twice through this method.
        if (!disposed)
        {
            // When disposing is false, no managed object is touched and only the flag is set.
            if (disposing)
            {
                try
                {
                    global::Editors.Controls.ViewUpdater.UnregisterUpdateOpenedViewGridEvent(new global::Editors.Controls.ViewUpdater.UpdateOpenedViewGrid(RemoveStaleItems));
                    global::Kernel.Tag.TagManager.UnregisterOnTagManagerReloaded(new global::Kernel.Tag.TagManager.OnTagManagerReloadedHandler(QueueGridRefresh));
                    UnregisterRefreshEvent(new Refresh(InitializeGridWhenClean));
                    // Removing with a new delegate works because delegates compare equal when
                    // their target and method match the one added earlier.
                    this.PreviewMouseDown -= new global::System.Windows.Input.MouseButtonEventHandler(ActivateDockedWindow);
                    // The default load context is process-wide, so a handler left attached would
                    // keep this view reachable after disposal.
                    global::System.Runtime.Loader.AssemblyLoadContext.Default.Resolving -= new global::System.Func<global::System.Runtime.Loader.AssemblyLoadContext, global::System.Reflection.AssemblyName, global::System.Reflection.Assembly>(ResolveAssembly);
                    tagsValidationRules = null;

                    // Grid handlers are detached only if GetGridTags finds the grid; when it
                    // returns null these steps are skipped.
                    global::WPFHelpers.Controls.DataGridFix grid = GetGridTags();
                    if (grid != null)
                    {
                        grid.SelectedCellsChanged -= new global::System.Windows.Controls.SelectedCellsChangedEventHandler(OnSelectedCellsChanged);
                        grid.BeginningEdit -= new global::System.EventHandler<global::System.Windows.Controls.DataGridBeginningEditEventArgs>(dgTemplate_BeginningEdit);
                        grid.CellEditEnding -= new global::System.EventHandler<global::System.Windows.Controls.DataGridCellEditEndingEventArgs>(OnCellEditEnding);
                        foreach (global::System.Windows.Controls.DataGridColumn column in grid.Columns)
                        {
                            global::System.Windows.Controls.DataGridTemplateColumn templateColumn = column as global::System.Windows.Controls.DataGridTemplateColumn;
                            // Only template columns whose cell template has a
                            // FrameworkElementFactory visual tree are walked; other columns are
                            // skipped.
                            if (templateColumn != null && templateColumn.CellTemplate?.VisualTree != null)
                            {
                                RemoveHandlerFrameworkElementFactory(templateColumn.CellTemplate.VisualTree);
                            }
                        }
                        if (selectionChangedHandler != null)
                        {
                            selectionChangedHandler = null;
                        }
                    }

                    if (undoHistory != null)
                    {
                        undoHistory.Clear();
                        undoHistory = null;
                    }

                    if (documentIndexes != null)
                    {
                        documentIndexes.Clear();
                        documentIndexes = null;
                    }

                    if (m_oDocument != null)
                    {
                        // Handlers are detached before m_oDocument.Dispose, so the document no
                        // longer holds these callbacks while and after it is disposed.
                        m_oDocument.UnregisterOnPropertyChanging(new global::System.ComponentModel.PropertyChangingEventHandler(OnDocumentPropertyChanging));
                        m_oDocument.UnregisterFillViewEvent(new global::DriverEditor.DriverDocument.FillView(LoadDocument));
                        m_oDocument.Dispose();
                        m_oDocument = null;
                    }

                    if (driverItemList != null)
                    {
                        // Each item is cast to IDisposable; an item that does not implement it
                        // throws InvalidCastException, which the outer catch absorbs, and every
                        // cleanup step after that point is skipped.
                        foreach (global::Kernel.Helpers.Drivers.IDriverItem item in driverItemList)
                        {
                            ((global::System.IDisposable)item).Dispose();
                        }
                        driverItemList.Clear();
                        driverItemList = null;
                    }

                    if (errorMessages != null)
                    {
                        errorMessages.Clear();
                        errorMessages = null;
                    }

                    if (AddedDrivers != null)
                    {
                        // Each element is disposed and its slot set to null before Clear empties
                        // the list.
                        for (int i = 0; i < AddedDrivers.Count; i++)
                        {
                            ((global::System.IDisposable)AddedDrivers[i]).Dispose();
                            AddedDrivers[i] = null;
                        }
                        AddedDrivers.Clear();
                        AddedDrivers = null;
                    }

                    if (RemovedDrivers != null)
                    {
                        for (int i = 0; i < RemovedDrivers.Count; i++)
                        {
                            ((global::System.IDisposable)RemovedDrivers[i]).Dispose();
                            RemovedDrivers[i] = null;
                        }
                        RemovedDrivers.Clear();
                        RemovedDrivers = null;
                    }

                    if (errorItemsByDriverItem != null)
                    {
                        // Both the driver item key and its error item are disposed for each entry
                        // before the dictionary is emptied.
                        foreach (global::System.Collections.Generic.KeyValuePair<global::Kernel.Helpers.Drivers.IDriverItem, global::Editors.Controls.TagsListErrorItem> entry in errorItemsByDriverItem)
                        {
                            ((global::System.IDisposable)entry.Key).Dispose();
                            entry.Value.Dispose();
                        }
                        errorItemsByDriverItem.Clear();
                        errorItemsByDriverItem = null;
                    }

                    if (driverItems != null)
                    {
                        // The handler is removed first, so any change notifications raised by
                        // nulling slots and clearing below no longer reach OnDriverItemsChanged.
                        driverItems.UnregisterOnCollectionChanged(new global::System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnDriverItemsChanged));
                        for (int i = 0; i < driverItems.Count; i++)
                        {
                            ((global::System.IDisposable)driverItems[i]).Dispose();
                            driverItems[i] = null;
                        }
                        driverItems.Clear();
                        driverItems = null;
                    }

                    if (managersToSave != null)
                    {
                        managersToSave.Clear();
                        managersToSave = null;
                    }

                    if (tagsToUpdateView != null)
                    {
                        // These entries are only dropped, not disposed, unlike the driver item
                        // lists above.
                        for (int i = 0; i < tagsToUpdateView.Count; i++)
                        {
                            tagsToUpdateView[i] = null;
                        }
                        tagsToUpdateView.Clear();
                        tagsToUpdateView = null;
                    }
                }
                catch
                {
                }
            }
            // Set outside the disposing branch and after the try, so the view counts as disposed
            // even when cleanup threw or disposing was false.
            disposed = true;
        }
    }
}
