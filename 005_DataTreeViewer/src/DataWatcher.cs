/*
 * Refreshes a watched tree row's subscriptions to tag engine change events and sets the value the
 * row shows first. UpdateTag reads the row's RowStruct and stops early for error, system and
 * viewer-scope rows, setting their display value instead. Otherwise it builds a formatted full tag
 * name and unsubscribes and disposes the row's previous events. It then creates new asynchronous
 * events for the row's type (expression, tag, vector or property), each carrying the RowStruct as
 * Info and this control as Handler. Exceptions are logged, not rethrown.
 */
using Aga.Controls.Tree;
using ConfigSuite.ProjectSettings;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WPFHelpers.Converters;

namespace DataTreeViewer
{
    /// <summary>
    /// Interaction logic for DataWatcher.xaml
    /// </summary>
    public partial class DataWatcher : UserControl, IEventHandler
    {
        public void UpdateTag(int row)
        {
            try
            {
                // A negative index means no row to update, so nothing on the row is changed.
                if (row < 0)
                    return;
                string tagFullName;
                RowStruct rowStruct = (RowStruct)tree.Rows[row].Tag;

                // This @-free copy is used only for the system-tag and viewer-tag checks below;
                // the name used for subscribing is rebuilt from rowStruct.tagName further down.
                string tagName = rowStruct.tagName.Replace("@", "");
                ITagEvent tagEvent = null;

                // A null or "Error" value blanks the display and returns before the old-event
                // cleanup, so any events already held in rowStruct.tagEvent are left in place.
                if (rowStruct.value == null || rowStruct.value.Equals("Error"))
                {
                    rowStruct.value = "";
                    return;
                }

                if (rowStruct.tagName != null)
                {
                    // System tags are matched case-insensitively, so "level" and "LEVEL" both hit
                    // an entry "Level"; such rows show an empty value and get no subscription.
                    foreach (string systemTag in TagManager.ViewerSystemTags)
                    {
                        if (systemTag.Equals(tagName, StringComparison.OrdinalIgnoreCase))
                        {
                            rowStruct.value = "";
                            return;
                        }
                    }
                }

                if (ViewerTagManager.IsViewerTag(tagName))
                {
                    rowStruct.value = "Viewer Tag Scope";
                    return;
                }

                tagName = rowStruct.tagName;
                // Property rows and names starting with "." or "[" are members or indices, so the
                // name to subscribe comes from BuildFullTagName on the tree row rather than from
                // the row's own name.
                if (rowStruct.isProp || rowStruct.tagName.StartsWith(".") || rowStruct.tagName.StartsWith("["))
                {
                    tagName = BuildFullTagName(tree.Rows[row]);
                }

                // Substring(1) removes only the first character, so this expects the @ to lead the
                // name: "@Level" becomes "Level".
                if (tagName.Contains("@"))
                    tagName = tagName.Substring(1);

                tagFullName = ServiceCommonTypes.Tags.TagKey.FormatTagName(tagName);

                // Old events are released before new ones are created, so a row never holds two
                // sets of subscriptions at once. Subscribe is called with false here, where the
                // subscribing branches below pass true.
                if (rowStruct.tagEvent != null && rowStruct.tagEvent.Count > 0)
                {
                    for (int i = 0; i < rowStruct.tagEvent.Count; i++)
                    {
                        ITagEvent oldEvent = rowStruct.tagEvent[i];
                        ITagProperty oldProperty = null;
                        try
                        {
                            // Vector rows were subscribed on their dynamic vector size property,
                            // so that same property is looked up to undo the subscription.
                            if (rowStruct.rowType == RowStructType.VECTOR)
                                oldProperty = ViewerTagManager.GetDynamicVectorSize(oldEvent.Tag.ToString());
                            else
                                oldProperty = ViewerTagManager.GetTagProperty(oldEvent.Tag.ToString(), false);

                            // The unsubscribe only runs while the runtime is running, but the
                            // event is disposed in every case, even after a logged failure.
                            if (oldProperty != null && IsRunTimeRunning())
                                oldProperty.Subscribe(oldEvent, false, false);
                        }
                        catch (Exception ex)
                        {
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.DataWatcher, "Data Watcher - Tag Update -- ", ex);
                        }
                        ((IDisposable)oldEvent).Dispose();
                    }
                    rowStruct.tagEvent.Clear();
                    // The list is set to null as well as cleared. Any branch below that returns
                    // before creating a new list leaves the row with no events.
                    rowStruct.tagEvent = null;
                }

                // Expression rows get one value event for each tag the expression refers to. A
                // null expressionTags list returns here and leaves the row with no events.
                if (rowStruct.rowType == RowStructType.EXPRESSION)
                {
                    if (rowStruct.expressionTags == null)
                        return;

                    rowStruct.tagEvent = new List<ITagEvent>();

                    foreach (string expressionTag in rowStruct.expressionTags)
                    {
                        string expressionTagName = expressionTag.StartsWith("@") ? expressionTag.Substring(1) : expressionTag;
                        tagFullName = ServiceCommonTypes.Tags.TagKey.FormatTagName(expressionTagName);

                        // The returned properties are keyed by number: key 0 is the value property
                        // and the only one subscribed in this branch.
                        var tmp = ViewerTagManager.GetTagProperties(tagFullName, keyMaterial.ToList());
                        ITagProperty valueProp = tmp[0];
                        ITagProperty declarationType = tmp[3];
                        ITagProperty tagProperty = tmp[4];

                        tagEvent = (ITagEvent)tagEngine.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);
                        ((IEvent)tagEvent).Info = rowStruct;
                        ((IEvent)tagEvent).Handler = this;
                        tagEvent.Tag = valueProp.Tag;
                        valueProp.Subscribe(tagEvent, true, false);
                        rowStruct.tagEvent.Add(tagEvent);
                    }

                    return;
                }

                // A row with no Tag object gets no new subscription.
                if (rowStruct.Tag == null)
                    return;

                if (rowStruct.rowType == RowStructType.TAG)
                {
                    rowStruct.tagEvent = new List<ITagEvent>();

                    var tmp = ViewerTagManager.GetTagProperties(tagFullName, keyMaterial.ToList());

                    ITagProperty valueProp = null;
                    ITagProperty declarationType = null;
                    ITagProperty tagProperty = null;

                    // Keys 0, 3 and 4 give the value, declaration type and tag property, and other
                    // keys are ignored. Each one found gets its own event, so a TAG row can end up
                    // holding up to three.
                    foreach (KeyValuePair<int, ITagProperty> prop in tmp)
                    {
                        switch (prop.Key)
                        {
                            case 0:
                                valueProp = prop.Value;
                                break;
                            case 3:
                                declarationType = prop.Value;
                                break;
                            case 4:
                                tagProperty = prop.Value;
                                break;
                        }
                    }

                    if (valueProp != null)
                    {
                        tagEvent = (ITagEvent)tagEngine.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);
                        ((IEvent)tagEvent).Info = rowStruct;
                        ((IEvent)tagEvent).Handler = this;
                        tagEvent.Tag = valueProp.Tag;
                        valueProp.Subscribe(tagEvent, true, false);
                        rowStruct.tagEvent.Add(tagEvent);

                        // Float values go through ExponentialToDoubleConverter with the current
                        // thread culture, so the first display follows the same formatting rule.
                        // Other types use ValueScript as a string.
                        if (valueProp.Type.Equals(EnumTagType.Float))
                        {
                            var tagValue = valueProp.ValueReal;
                            var convert = new ExponentialToDoubleConverter();

                            rowStruct.value = (convert.Convert(tagValue, typeof(string), null, Thread.CurrentThread.CurrentCulture)).ToString();
                        }
                        else
                        {
                            rowStruct.value = (string)valueProp.ValueScript;
                        }
                    }

                    if (declarationType != null)
                    {
                        tagEvent = (ITagEvent)tagEngine.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);
                        ((IEvent)tagEvent).Info = rowStruct;
                        ((IEvent)tagEvent).Handler = this;
                        tagEvent.Tag = declarationType.Tag;
                        declarationType.Subscribe(tagEvent, true, false);
                        rowStruct.tagEvent.Add(tagEvent);
                    }

                    if (tagProperty != null)
                    {
                        tagEvent = (ITagEvent)tagEngine.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);
                        ((IEvent)tagEvent).Info = rowStruct;
                        ((IEvent)tagEvent).Handler = this;
                        tagEvent.Tag = tagProperty.Tag;
                        tagProperty.Subscribe(tagEvent, true, false);
                        rowStruct.tagEvent.Add(tagEvent);
                    }
                }
                else if (rowStruct.rowType == RowStructType.VECTOR)
                {
                    rowStruct.tagEvent = new List<ITagEvent>();

                    ITagProperty vectorSize = ViewerTagManager.GetDynamicVectorSize(tagFullName);

                    // The event is created before the null check; when no vector size property
                    // exists it is neither subscribed nor added, so the row holds an empty list.
                    tagEvent = (ITagEvent)tagEngine.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);
                    ((IEvent)tagEvent).Info = rowStruct;
                    ((IEvent)tagEvent).Handler = this;

                    if (vectorSize != null)
                    {
                        tagEvent.Tag = vectorSize.Tag;
                        vectorSize.Subscribe(tagEvent, true, false);
                        rowStruct.tagEvent.Add(tagEvent);
                    }
                }
                else if (rowStruct.rowType == RowStructType.PROPERTY)
                {
                    // Names without a ";" property separator are first mapped by
                    // GetPropertyFromName.
                    if (!tagFullName.Contains(";"))
                        tagFullName = ViewerTagManager.GetPropertyFromName(tagFullName);

                    rowStruct.tagEvent = new List<ITagEvent>();

                    // The text from the last ';' is kept as the property suffix, and everything
                    // from the last '.' onward is dropped before the suffix is put back:
                    // "Tank.Level;Unit" becomes "Tank" + ";Unit" = "Tank;Unit".
                    if (tagFullName.Contains("."))
                    {
                        string propertySuffix = tagFullName.Substring(tagFullName.LastIndexOf(';'));
                        int i = tagFullName.LastIndexOf('.');
                        tagFullName = tagFullName.Substring(0, i);
                        tagFullName += propertySuffix;
                    }

                    // Lookup or subscribe failures here are logged under the DataWatcher source,
                    // and the row keeps whatever list was created above.
                    try
                    {
                        ITagProperty tag = ViewerTagManager.GetTagProperty(tagFullName, false);

                        if (tag != null)
                        {
                            tagEvent = (ITagEvent)tagEngine.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);
                            ((IEvent)tagEvent).Info = rowStruct;
                            ((IEvent)tagEvent).Handler = this;
                            tagEvent.Tag = tag.Tag;
                            tag.Subscribe(tagEvent, true, false);
                            rowStruct.tagEvent.Add(tagEvent);
                        }
                    }
                    catch (Exception ex)
                    {
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.DataWatcher, "Data Watcher Tag Update -- ", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other failure is logged and swallowed, so the row can be left with only part
                // of its subscriptions made.
                Logger.Log(LogLevel.MessageSeverity.Error, ex);
            }
        }
    }
}
