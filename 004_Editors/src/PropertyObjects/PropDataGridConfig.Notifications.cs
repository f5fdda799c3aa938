/*
 * Connects this grid configuration to change notifications from its header, cell and selected-cell
 * style objects, its CSV and date-filter settings, and every column, routing them to
 * ProcessPropertyChanged and ProcessPropertyChanging. SetNotificationChanges attaches or detaches
 * all of these in one pass. ReactOnCollectionChanged keeps per-column subscriptions in step as the
 * columns collection changes, then reports "ColumnsChanged". Columns also receive callbacks
 * through which they ask this object for a grid type code, screen tags and whether the editor is
 * "Graphics".
 */
using Kernel.Helpers;
using LibUA.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WPFHelpers;
using WPFHelpers.Collections;

namespace Editors.PropertyObjects
{
    public partial class PropDataGridConfig : AbstractPropertyContainer, IComparable, ICloneable, IDisposable, IScreenTagProperty
    {
        /// <summary>
        /// Passing false detaches and true attaches. The two branches mirror each other handler for
        /// handler, so a handler added to one branch must also go into the other and into both
        /// Handle helpers below, or columns will keep or miss subscriptions.
        /// </summary>
        public void SetNotificationChanges(bool resgister)
        {
            if (!resgister)
            {
                // The collection-level handler is detached first, so column additions or removals
                // after this point no longer adjust per-column subscriptions.
                columns.UnregisterOnCollectionChanged(ReactOnCollectionChanged);
                headerForeground.UnregisterOnPropertyChanged(ProcessPropertyChanged);
                headerForeground.UnregisterOnPropertyChanging(ProcessPropertyChanging);
                headerBackground.UnregisterOnPropertyChanged(ProcessPropertyChanged);
                headerBackground.UnregisterOnPropertyChanging(ProcessPropertyChanging);
                cellForeground.UnregisterOnPropertyChanged(ProcessPropertyChanged);
                cellForeground.UnregisterOnPropertyChanging(ProcessPropertyChanging);
                cellBackground.UnregisterOnPropertyChanged(ProcessPropertyChanged);
                cellBackground.UnregisterOnPropertyChanging(ProcessPropertyChanging);
                selectedCellForeground.UnregisterOnPropertyChanged(ProcessPropertyChanged);
                selectedCellForeground.UnregisterOnPropertyChanging(ProcessPropertyChanging);
                selectedCellBackground.UnregisterOnPropertyChanged(ProcessPropertyChanged);
                selectedCellBackground.UnregisterOnPropertyChanging(ProcessPropertyChanging);
                csvConfig.UnregisterOnPropertyChanged(ProcessPropertyChanged);
                csvConfig.UnregisterOnPropertyChanging(ProcessPropertyChanging);
                filterDates.UnregisterOnPropertyChanged(ProcessPropertyChanged);
                filterDates.UnregisterOnPropertyChanging(ProcessPropertyChanging);

                // Only columns currently in the collection are visited; columns removed earlier
                // were already detached by ReactOnCollectionChanged.
                foreach (DataGridColumn c in columns)
                {
                    c.UnregisterOnPropertyChanged(ProcessPropertyChanged);
                    c.UnregisterOnPropertyChanging(ProcessPropertyChanging);
                    c.UnregisterGetDatagridTypeEvent(col_GetDatagridTypeEvent);
                    c.UnregisterGetScreenTagsEvent(Col_GetScreenTagsEvent);
                    c.UnregisterCheckIsGraphicsEditor(IsGraphEditor);
                }
            }
            else
            {
                // The collection handler is attached along with the per-column handlers, so
                // columns added later are wired through HandleDataContractAttachAddedComponent.
                columns.RegisterOnCollectionChanged(ReactOnCollectionChanged);
                headerForeground.RegisterOnPropertyChanged(ProcessPropertyChanged);
                headerForeground.RegisterOnPropertyChanging(ProcessPropertyChanging);
                headerBackground.RegisterOnPropertyChanged(ProcessPropertyChanged);
                headerBackground.RegisterOnPropertyChanging(ProcessPropertyChanging);
                cellForeground.RegisterOnPropertyChanged(ProcessPropertyChanged);
                cellForeground.RegisterOnPropertyChanging(ProcessPropertyChanging);
                cellBackground.RegisterOnPropertyChanged(ProcessPropertyChanged);
                cellBackground.RegisterOnPropertyChanging(ProcessPropertyChanging);
                selectedCellForeground.RegisterOnPropertyChanged(ProcessPropertyChanged);
                selectedCellForeground.RegisterOnPropertyChanging(ProcessPropertyChanging);
                selectedCellBackground.RegisterOnPropertyChanged(ProcessPropertyChanged);
                selectedCellBackground.RegisterOnPropertyChanging(ProcessPropertyChanging);
                csvConfig.RegisterOnPropertyChanged(ProcessPropertyChanged);
                csvConfig.RegisterOnPropertyChanging(ProcessPropertyChanging);
                filterDates.RegisterOnPropertyChanged(ProcessPropertyChanged);
                filterDates.RegisterOnPropertyChanging(ProcessPropertyChanging);

                foreach (DataGridColumn c in columns)
                {
                    c.RegisterOnPropertyChanged(ProcessPropertyChanged);
                    c.RegisterOnPropertyChanging(ProcessPropertyChanging);
                    c.RegisterGetDatagridTypeEvent(col_GetDatagridTypeEvent);
                    c.RegisterGetScreenTagsEvent(Col_GetScreenTagsEvent);
                    c.RegisterCheckIsGraphicsEditor(IsGraphEditor);
                }
            }
        }

        /// <summary>
        /// The string equality is ordinal and case-sensitive, so only the exact value "Graphics"
        /// yields true.
        /// </summary>
        private bool IsGraphEditor()
        {
            return Editor == "Graphics";
        }

        /// <summary>
        /// The base version returns the query unchanged; overrides may rewrite it.
        /// </summary>
        public virtual string UpdateScreenTagFreeQuery(string query)
        {
            return query;
        }

        /// <summary>
        /// The base version returns null, so columns asking for screen tags get null unless a
        /// derived class overrides this.
        /// </summary>
        public virtual Dictionary<string, string> Col_GetScreenTagsEvent()
        {
            return null;
        }

        /// <summary>
        /// Maps Type to the code handed to columns: 0 gives 0, 1 gives 1 or 2, 2 gives 3, 3 gives
        /// 4, and any other value gives 0. For example, Type 1 with IsFreeQuery true yields 2.
        /// </summary>
        private int col_GetDatagridTypeEvent()
        {
            switch (Type)
            {
                case 0:
                    return 0;
                case 1:
                    if (IsFreeQuery)
                        return 2;
                    else
                        return 1;
                case 2:
                    return 3;
                case 3:
                    return 4;
                default:
                    return 0;
            }
        }

        #region Event processing

        /// <summary>
        /// Keeps per-column subscriptions matched to collection membership so removed columns stop
        /// calling back into this object.
        /// </summary>
        private void ReactOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Attach eventhandler to new component
                    HandleDataContractAttachAddedComponent(e.NewItems);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // Detach eventhandler from removed component
                    HandleDataContractDetachRemovedComponent(e.OldItems);
                    break;
                case NotifyCollectionChangedAction.Replace:
                    // Detach eventhandler from removed component. Attach eventhandler to new component
                    HandleDataContractDetachRemovedComponent(e.OldItems);
                    HandleDataContractAttachAddedComponent(e.NewItems);
                    break;
                // For a move, the old and new lists hold the same columns, so detaching and then
                // reattaching leaves each moved column registered once.
                case NotifyCollectionChangedAction.Move:
                    HandleDataContractDetachRemovedComponent(e.OldItems);
                    HandleDataContractAttachAddedComponent(e.NewItems);
                    break;
                // Reset only detaches whatever OldItems carries; a null list is skipped by the
                // helper, and nothing new is attached here.
                case NotifyCollectionChangedAction.Reset:
                    // Detach eventhandler from removed component.
                    HandleDataContractDetachRemovedComponent(e.OldItems);
                    break;
                default:
                    // Unrecognised actions return early and skip the change notification below.
                    return;
            }

            // Reached for Add, Remove, Replace, Move and Reset, so even a pure reorder marks the
            // configuration changed.
            SetChanged("ColumnsChanged");
        }

        /// <summary>
        /// The null check matters because event args may carry no old items, for example on Add.
        /// </summary>
        private void HandleDataContractDetachRemovedComponent(IList items)
        {
            if (items != null)
            {
                // The foreach casts each item to DataGridColumn, so a list containing any other
                // type throws InvalidCastException.
                foreach (DataGridColumn item in items)
                {
                    item.UnregisterOnPropertyChanged(ProcessPropertyChanged);
                    item.UnregisterOnPropertyChanging(ProcessPropertyChanging);
                    item.UnregisterGetDatagridTypeEvent(col_GetDatagridTypeEvent);
                    item.UnregisterGetScreenTagsEvent(Col_GetScreenTagsEvent);
                    item.UnregisterCheckIsGraphicsEditor(IsGraphEditor);
                }
            }
        }

        /// <summary>
        /// Attaches the same five handlers that the detach helper removes, keeping both helpers
        /// symmetric with SetNotificationChanges.
        /// </summary>
        private void HandleDataContractAttachAddedComponent(IList items)
        {
            if (items != null)
            {
                foreach (DataGridColumn item in items)
                {
                    item.RegisterOnPropertyChanged(ProcessPropertyChanged);
                    item.RegisterOnPropertyChanging(ProcessPropertyChanging);
                    item.RegisterGetDatagridTypeEvent(col_GetDatagridTypeEvent);
                    item.RegisterGetScreenTagsEvent(Col_GetScreenTagsEvent);
                    item.RegisterCheckIsGraphicsEditor(IsGraphEditor);
                }
            }
        }

        #endregion Event processing
    }
}
