/*
 * Handles tag writes and reads posted by web clients. A write looks up the formatted tag name in
 * the server's event index. For a known tag property, the incoming text is normalised to the tag's
 * type and assigned under a shared lock with the server-update flag raised, and the event is
 * signalled if the stored value then compares unequal to the written text. A name missing from the
 * index is treated as a viewer-local tag of the page given by pageGuid: it is updated in place and
 * queued for that viewer. A read returns the indexed property's value string, or null.
 */
using Microsoft.AspNetCore.Mvc;
using System.Net.Http.Headers;
using WebApiServer;
using ServiceCommonTypes.Tags;
using WebAppServerApi.Models;
using Newtonsoft.Json.Linq;
using System.Drawing.Drawing2D;
using Kernel.Helpers;
using Kernel.Engine;
using System;
using System.Threading;
using WebAppServerApi.Classes;

namespace WebAppServerApi.Controllers
{
    public partial class TagController : ControllerBase
    {
        [HttpPost("writeTag")]
        public void WriteTag([FromBody] TagModel model ) {
            // ReadTag applies the same formatting, so both endpoints resolve a property string to
            // the same index key.
            var name = TagKey.FormatTagName(model.property);
            var value = model.value;

            if (WebApiServer.IndexToEvent.ContainsKey(name))
            {
                Kernel.Tag.IEvent ev = WebApiServer.IndexToEvent[name];
                var prop = (ev.Info as Kernel.Tag.ITagProperty);
                if (prop != null) {

                    // The flag is raised before the lock is taken and cleared on every exit: the
                    // NaN return, the normal end and the finally block.
                    Kernel.Security.PermissionHandler.IsServerUpdate = true;
                    // Creates the shared lock object the first time it is needed.
                    if (Kernel.Security.PermissionHandler.ServerUpdateLocker == null)
                    {
                        Kernel.Security.PermissionHandler.ServerUpdateLocker = new object();
                    }
                    object lockObj = Kernel.Security.PermissionHandler.ServerUpdateLocker;

                    bool lockTaken = false;
                    try
                    {
                        // The ref lockTaken overload lets the finally block call Exit only when
                        // the lock was actually acquired.
                        System.Threading.Monitor.Enter(lockObj, ref lockTaken);

                        if (prop.Type == Kernel.Tag.EnumTagType.Discret)
                        {
                            // An integer string is re-rendered, so "007" is written as "7".
                            if (int.TryParse(value, out int intValue))
                            {
                                value = intValue.ToString();
                            }
                            else
                            {
                                // Any conversion failure is swallowed, and the received text is
                                // then written unchanged.
                                try
                                {
                                    if (value.ToUpper().Equals("TRUE"))
                                    {
                                        value = "1";
                                    }
                                    else if (value.ToUpper().Equals("FALSE"))
                                    {
                                        value = "0";
                                    }
                                    else
                                    {
                                        // Other text is parsed by the converter in the current
                                        // thread culture and truncated toward zero, so 2.7 becomes
                                        // "2" and -2.7 becomes "-2".
                                        WPFHelpers.Converters.ExponentialToDoubleConverter converter = new WPFHelpers.Converters.ExponentialToDoubleConverter();
                                        double number = (double)converter.ConvertBack(value, typeof(double), null, Thread.CurrentThread.CurrentCulture);
                                        value = Math.Truncate(number).ToString();
                                    }
                                }
                                catch (Exception) { }
                            }
                        }
                        else if (prop.Type == Kernel.Tag.EnumTagType.Analog)
                        {
                            // Booleans map to 1 and 0, as they do for discrete tags.
                            if (value.ToUpper().Equals("TRUE"))
                            {
                                value = "1";
                            }
                            else if (value.ToUpper().Equals("FALSE"))
                            {
                                value = "0";
                            }
                            else if (value.ToUpper().Equals("NAN"))
                            {
                                // NaN is never written, and the finally block still releases the
                                // lock.
                                Kernel.Security.PermissionHandler.IsServerUpdate = false;
                                return;
                            }
                            else
                            {
                                // This conversion has no catch, so unparsable text throws out of
                                // the method after the finally block clears the flag and releases
                                // the lock.
                                WPFHelpers.Converters.ExponentialToDoubleConverter converter = new WPFHelpers.Converters.ExponentialToDoubleConverter();
                                value = ((double)converter.ConvertBack(value, typeof(double), null, Thread.CurrentThread.CurrentCulture)).ToString();
                            }
                        }

                        // A non-zero Index is assigned directly on the property. Index zero goes
                        // through the owning tag with engine info when that tag is an ITag.
                        if (prop.Index != 0)
                        {
                            prop.Value = value;
                        }
                        else
                        {
                            Kernel.Tag.ITag it = prop.Tag as Kernel.Tag.ITag;
                            if (it != null) {
                                // The EngineInfo is built once from TagHelper.engine and reused by
                                // later calls. An empty docName therefore leaves the Info set by
                                // an earlier request.
                                if (MxRP6vJkPhZ == null)
                                {
                                    MxRP6vJkPhZ = new EngineInfo(WebAppServerApi.Helpers.TagHelper.engine);
                                }
                                if (!string.IsNullOrEmpty(model.docName))
                                {
                                    MxRP6vJkPhZ.Info = model.docName;
                                }

                                if (prop.Type == Kernel.Tag.EnumTagType.DateTime)
                                {
                                    try
                                    {
                                        // If the DateTime conversion or the set fails, the error
                                        // is swallowed and the tag keeps its old value.
                                        DateTime lastDT = ProtobufConverter.ConvertToDatetime(value);
                                        it.SetValueWithEngineInfo(lastDT, MxRP6vJkPhZ);
                                    }
                                    catch { }
                                }
                                else
                                {
                                    it.SetValueWithEngineInfo(value, MxRP6vJkPhZ);
                                }
                            }
                            else
                            {
                                prop.Value = value;
                            }
                        }
                        Kernel.Security.PermissionHandler.IsServerUpdate = false;
                    }
                    finally
                    {
                        Kernel.Security.PermissionHandler.IsServerUpdate = false;
                        if (lockTaken)
                            System.Threading.Monitor.Exit(lockObj);
                    }

                    // The comparison runs after the lock is released. It signals the event only
                    // when the property's value differs from the written text.
                    if (((IComparable)prop).CompareTo(value) != 0)
                    {
                        ev.Set();
                    }
                }
            }
            else
            {
                // No viewer for the page GUID means there is nothing to update.
                WebViewer viewer = WebApiServer.getCurrentWebViewer(model.pageGuid);
                if (viewer == null)
                {
                    return;
                }

                var viewerTagName = name;
                // Only the text before the first ";" is used for the lookup, so "Pump;1" finds
                // "Pump". The queued item still keys on the full name.
                if (viewerTagName.Contains(";"))
                {
                    viewerTagName = viewerTagName.Substring(0, viewerTagName.IndexOf(";"));
                }

                ViewerTagItem item = viewer.GetViewerTagValue(viewerTagName);
                if (item == null)
                {
                    return;
                }
                // An unchanged value queues nothing, which avoids redundant viewer updates.
                if (item.Value != null && item.Value.ToString() == value)
                {
                    return;
                }

                item.Value = value;

                var changed = new ChangedItemWithType();
                changed.Key = name;
                changed.Value = value;
                changed.Type = item.Type;

                // Items is locked so that queuing does not interleave with other code that locks
                // the same collection.
                lock (viewer.Items)
                {
                    viewer.AddItemForUpdate(changed);
                }
            }
        }

        [HttpPost("ReadTag")]
        public string? ReadTag([FromBody] TagModel model)
        {
            var name = TagKey.FormatTagName(model.property);
            if (WebApiServer.IndexToEvent.ContainsKey(name))
            {
                Kernel.Tag.IEvent ev = WebApiServer.IndexToEvent[name];
                var prop = (ev.Info as Kernel.Tag.ITagProperty);
                if (prop != null)
                {
                    // Null is returned when the name is not indexed or the event's Info is not a
                    // tag property.
                    return prop.ValueString;
                }
            }
            return null;
        }
    }

}
