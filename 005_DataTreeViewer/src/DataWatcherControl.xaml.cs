/*
 * Keeps the tag-engine events stored on each row of the data tree in step with the tag properties
 * those rows watch. UpdateTagProperty drops a row's old events and then subscribes new ones for up
 * to three properties of the row's tag. RefreshTagRows runs when the show/hide toggle fires: it
 * drops the events of every row and then cleans the tree. Both methods share each row's
 * RowStruct.tagEvent list, which is left null or empty when the row has no subscriptions.
 */
using Aga.Controls.Tree;

using ConfigSuite;

using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;

using ServiceCommonTypes.Tags;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;


using static Kernel.Tag.IEvent;
using static ServiceCommonTypes.Tags.TagKey;

using Kernel.Tag;
using RuntimeLogger = Kernel.Helpers.RuntimeLogger;

namespace DataTreeViewer
{
    /// <summary>
    /// Interaction logic for DataWatcherControl.xaml
    /// </summary>
    public partial class DataWatcher : UserControl, IEventHandler
    {
        /// <summary>
        /// Recalculates the events associated with the table row and the tag handler
        /// </summary>
        /// <param name="row"></param>
        public void UpdateTagProperty(Int32 row)
        {
            try
            {

                RowStruct r;
                ITagEvent _event = null;

                // An out-of-range index, or a row whose Tag is not a RowStruct, throws here or on
                // the next line and ends in the outer catch, which logs it.
                r = (RowStruct)tree.Rows[row].Tag;

                if (r.tagName is null)
                    return;


                // System tags are matched case-insensitively after any "@" is removed from the
                // row's name, so "@Speed" matches "speed". Such a row gets an empty value and
                // returns before its old events are touched.
                foreach (string ts in TagManager.ViewerSystemTags)
                {
                    if (ts.ToLower().Equals(r.tagName.Replace("@", "").ToLower()))
                    {
                        r.value = "";
                        return;
                    }
                }

                if (r.tagEvent is not null && r.tagEvent.Count > 0)
                {
                    // Each old event is looked up again by its tag and passed to Subscribe with
                    // false as its first flag, which is the opposite of the new subscriptions
                    // below. This happens only while the runtime is running. A failed lookup is
                    // logged, and the event is still disposed.
                    for (int i = 0; i < r.tagEvent.Count; i++)
                    {
                        _event = r.tagEvent[i];
                        ITagProperty tagProperty = null;

                        try
                        {
                            if (r.rowType == RowStructType.VECTOR)
                                tagProperty = ViewerTagManager.GetDynamicVectorSize(_event.Tag.ToString());
                            else
                                tagProperty = ViewerTagManager.GetTagProperty(_event.Tag.ToString(), false);

                            if (tagProperty is not null && IsRunTimeRunning())
                                tagProperty.Subscribe(_event, false, false);
                        }
                        catch (Exception ex)
                        {
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.DataWatcher, "Data Watcher Tag Property Update -- ", ex);
                        }

                        _event.Dispose();
                    }

                    r.tagEvent.Clear();
                    r.tagEvent = null;
                }

                r.tagEvent = new List<ITagEvent>();

                // The result is read by the fixed keys 0, 3 and 4. If any of these keys is
                // missing, the Dictionary indexer throws KeyNotFoundException, the outer catch
                // logs it, and the row is left with an empty event list.
                Dictionary<int, ITagProperty> tagProperties = ViewerTagManager.GetTagProperties(TagKey.FormatTagName(r.tagName), keyMaterial.ToList());

                ITagProperty tag = tagProperties[0];
                ITagProperty tagName = tagProperties[3];
                ITagProperty tagStructure = tagProperties[4];

                if (tag is not null)
                {
                    // Each new event carries the row as Info and this control as Handler, so
                    // notifications arrive here together with their row. Only the key-0 property
                    // also sets r.value from its ValueScript.
                    _event = (ITagEvent)tagEngine.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);

                    _event.Info = r;
                    _event.Handler = this;
                    _event.Tag = tag.Tag;
                    tag.Subscribe(_event, true, false);
                    r.tagEvent.Add(_event);
                    r.value = (string)tag.ValueScript;
                }

                if (tagName is not null)
                {
                    _event = (ITagEvent)tagEngine.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);

                    _event.Info = r;
                    _event.Handler = this;
                    _event.Tag = tagName.Tag;
                    tagName.Subscribe(_event, true, false);
                    r.tagEvent.Add(_event);
                }

                if (tagStructure is not null)
                {
                    _event = (ITagEvent)tagEngine.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);

                    _event.Info = r;
                    _event.Handler = this;
                    _event.Tag = tagStructure.Tag;
                    tagStructure.Subscribe(_event, true, false);
                    r.tagEvent.Add(_event);
                }
            }
            catch (Exception ex)
            {
                // Failures outside the per-event lookup are logged through Logger, not
                // RuntimeLogger.
                Logger.Log(LogLevel.MessageSeverity.Error, ex);
            }
        }

        /// <summary>
        /// Any show/hide toggle drops the subscriptions of every row through RefreshTagRows.
        /// </summary>
        void OnShowHideToggled(Object o, RoutedEventArgs e) 
        {
            RefreshTagRows();
        }
        
        void RefreshTagRows()
        {
            // o starts as the reconnecting flag and is read again after each event it lets
            // through. Once it reads false, it stays false for the rest of the loop, including all
            // later rows. Example: if the flag is true while the first two events are handled and
            // false afterwards, only those two events are looked up, and every later event is only
            // disposed.
            bool o = isReconnecting;

            foreach (TreeNode tn in tree.Rows)
            {
                RowStruct r = tn.Tag as RowStruct;

                if (r is null || r.tagEvent is null || r.tagEvent.Count == 0)
                    continue;

                for (int i = 0; i < r.tagEvent.Count; i++)
                {
                    ITagEvent _event = r.tagEvent[i];

                    if (o)
                    {
                        // Events without a Tag skip the lookup and resubscription but still reach
                        // Dispose below.
                        if (isReconnecting && _event.Tag is not null)
                        {
                            ITagProperty tagStructure = null;

                            // Lookup or subscribe failures are logged here so the event below is
                            // still disposed.
                            try
                            {
                                switch (r.rowType == RowStructType.VECTOR)
                                {
                                    case true:
                                        tagStructure = ViewerTagManager.GetDynamicVectorSize(_event.Tag.ToString());
                                        break;
                                    default:
                                        tagStructure = ViewerTagManager.GetTagProperty(_event.Tag.ToString(), false);
                                        break;
                                }

                                if (tagStructure is not null)
                                    tagStructure.Subscribe(_event, false, false);
                            }
                            catch (Exception ex)
                            {
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.DataWatcher, "Data Watcher Tag Rows Refresh -- ", ex);
                            }
                        }

                        o = isReconnecting;
                    }

                    // Every event is disposed whatever the flag. The list is then cleared and set
                    // to null, so the row keeps no reference to disposed events.
                    _event.Dispose();
                }

                r.tagEvent.Clear();
                r.tagEvent = null;
            }

            // This runs only after every row's events are gone, and it resets the system-tag
            // checkbox to unchecked.
            tree.CleanRows();
            cbShowHideSystemTags.IsChecked = false;
        }
    }
}
