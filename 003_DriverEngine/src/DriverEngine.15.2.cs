/*
 * Handles the completion and log callbacks that external driver items raise for the engine. When a
 * write finishes, it looks up the item's tags in tagsByItem and reads the item's Status by
 * reflection. On success it marks each tag good and logs the written value. On failure
 * LogDriverFinish sets an error status and logs text from the owning extern DLL's GetErrorInfo
 * method. Per-tag logging is filtered by IsDriverGroup and IsDriverSupported against the
 * RuntimeLoggerSourceDriversConfigured map, and a null map lets everything through.
 */
using Kernel.Engine;
using Kernel.Messages;
using Kernel.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Kernel;
using Kernel.Tag;
using System.Reflection;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;

namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        public void Driver_WriteFinishEvent(object item)
        {
            string name;
            List<Kernel.Tag.ITag> itags;

            // Items with no registered tags are ignored, and the early return also skips clearing
            // their lastUpdateTimes entry below.
            if (!tagsByItem.ContainsKey(item))
                return;

            itags = tagsByItem[item];

            // Status is read by reflection, so any item type with a Status property works; if the
            // property is absent, no tag status changes but the timing entry is still cleared.
            var t_Status = item.GetType().GetProperty("Status");
            if (t_Status != null)
            {
                object changedvalue = t_Status.GetValue(item, null);

                // Only a status whose text is "0" counts as success; any other value, including
                // null, goes to LogDriverFinish as a failed write.
                if (changedvalue != null && changedvalue.ToString() == "0")
                {
                    for (int i = 0; i < itags.Count; i++)
                    {
                        itags[i].Quality.Value = 192;

                        SetTagStatus(itags[i], 0, false);

                        if (IsDriverGroup(itags[i].CommUri.Group))
                        {
                            // Only the second slash-separated segment is used, so a name like
                            // "Grp/Tag1/x" logs as "Tag1"; names without a slash use AtomicName.
                            name = (itags[i].Name.ValueString.Contains("/")) ? itags[i].Name.ValueString.Split('/')[1] : itags[i].AtomicName;

                            object writtenValue = null;

                            // ValuesWrited takes priority, and one value is dequeued per logged
                            // tag, so the queue is consumed in tag order. The Values list is
                            // consulted only when the ValuesWrited property does not exist, and it
                            // is indexed by tag position i.
                            var t_ValuesWrited = item.GetType().GetProperty("ValuesWrited");
                            if (t_ValuesWrited != null)
                            {
                                var queue = t_ValuesWrited.GetValue(item) as Queue<object>;
                                if (queue != null && queue.Count > 0)
                                    writtenValue = queue.Dequeue();
                            }
                            else
                            {
                                var t_Values = item.GetType().GetProperty("Values");
                                if (t_Values != null)
                                {
                                    var values = t_Values.GetValue(item) as List<object>;
                                    if (values != null && values.Count > i)
                                        writtenValue = values[i];
                                }
                            }

                            // When neither source yields a value, the tag's current value is
                            // logged instead.
                            if (writtenValue == null)
                                writtenValue = itags[i].Value.Value;

                            RuntimeLogger.Log(LogLevel.MessageSeverity.DEBUG, RuntimeSource.Driver, string.Format(StringTable.DriverExternDll_WriteFinished, name, writtenValue));
                        }
                    }
                }
                else
                {
                    LogDriverFinish(item, changedvalue, itags, false);
                }
            }

            // The finished item's last-update entry is removed whether the write succeeded or
            // failed, with the dictionary itself used as the lock.
            lock (lastUpdateTimes)
            {
                if (lastUpdateTimes.ContainsKey(item))
                    lastUpdateTimes.Remove(item);
            }
        }

        /// <summary>
        /// Finds the extern DLL whose DriverItemsDic lists contain the item, then sets each tag's
        /// status from the numeric code and drops its quality to 0. If no DLL owns the item, the
        /// tags are left as they are. isRead switches to the read-finish message and the
        /// UnmanagedDriver source.
        /// </summary>
        void LogDriverFinish(object driverItem, object status, List<Kernel.Tag.ITag> tags, bool isRead)
        {
            if (externDlls == null)
                return;

            DriverExternDll owner = null;

            bool done = false;
            if (externDlls != null)
            {
                foreach (var dll in externDlls.Values)
                {
                    // The break below leaves only the inner loop, so scanning continues over later
                    // DLLs, and a later match replaces owner.
                    if (done)
                        break;

                    if (dll != null && dll.DriverItemsDic != null)
                        foreach (var items in dll.DriverItemsDic.Values)
                            if (items.Contains(driverItem))
                            {
                                owner = dll;
                                break;
                            }
                }
            }

            if (owner != null)
            {
                // The error text is fetched once and reused for every tag.
                string errorInfo = GetDriverError(owner, status);

                foreach (var tag in tags)
                {
                    // A null status converts to 0 here.
                    SetTagStatus(tag, Convert.ToInt32(status), isRead);

                    string format = StringTable.DriverExternDll_WriteFinish_Error;
                    RuntimeSource source = RuntimeSource.Driver;
                    if (isRead)
                    {
                        format = StringTable.DriverExternDll_ReadFinish_Error;
                        source = RuntimeSource.UnmanagedDriver;
                    }

                    if (IsDriverGroup(tag.CommUri.Group))
                    {
                        string tagName = tag.Name.ValueString.Contains("/") ? tag.Name.ValueString.Split('/')[1] : tag.AtomicName;

                        RuntimeLogger.Log(LogLevel.MessageSeverity.ERROR, source, string.Format(format, tagName, errorInfo));
                    }

                    SetTagQuality(tag, 0);
                }
            }
        }

        /// <summary>
        /// Returns true for every document when no driver filter map is configured and false for a
        /// null document; otherwise it checks the document's driver type and its name without the
        /// prefix.
        /// </summary>
        private bool IsDriverConfigured(DriverEditor.DriverDocument document)
        {
            if (ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured == null)
            {
                return true;
            }

            if (document != null)
            {
                var fullName = document.FullNameDocument;

                // The prefix is cut only when a separator is not the first character. Either
                // separator is accepted, so "Modbus/Dev1" and "Modbus\Dev1" both become "Dev1".
                if (fullName.IndexOfAny(new char[] { '/', '\\' }) > 0)
                {
                    fullName = fullName.Substring(fullName.IndexOfAny(new char[] { '/', '\\' }) + 1);
                }

                return IsDriverSupported(document.DriverType, fullName);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Splits the group at its first separator, so "ModbusLnx/Dev1" gives type "ModbusLnx" and
        /// name "Dev1", and "a/b/c" gives name "b/c". An empty group or one without a separator is
        /// rejected once a filter map exists.
        /// </summary>
        bool IsDriverGroup(string group)
        {
            string driverType, driverName;

            if (ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured == null)
            {
                return true;
            }

            if (!String.IsNullOrEmpty(group))
            {
                int separator = group.IndexOfAny(new char[] { '/', '\\' });

                if (separator < 0)
                {
                    return false;
                }

                driverType = group.Substring(0, separator);
                driverName = group.Substring(separator + 1);
            }
            else
            {
                return false;
            }

            return IsDriverSupported(driverType, driverName);
        }

        bool IsDriverSupported(string driverType, string driverName)
        {
            // Removing the "Lnx" suffix lets "ModbusLnx" match the "Modbus" key in the map.
            if (driverType != null && driverType.EndsWith("Lnx"))
            {
                driverType = driverType.Substring(0, driverType.Length - 3);
            }

            if (ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured == null)
            {
                return true;
            }

            bool supported = false;

            if (driverType == null || driverName == null)
                return supported;

            // The name must equal a list entry exactly, with case-sensitive default string
            // equality; an unknown driver type is unsupported.
            if (ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured.TryGetValue(driverType, out List<string> driverNames))
            {
                supported = driverNames.IndexOf(driverName) >= 0;
            }

            return supported;
        }

        /// <summary>
        /// Maps codes 0 to 3 onto EMERGENCY, ERROR, WARNING and INFORMATION; 4 and any other value,
        /// negatives included, become DEBUG. Messages are dropped while the engine is not running.
        /// </summary>
        public void Driver_SendLogEvent(int severity, string message)
        {
            LogLevel.MessageSeverity level;
            switch (severity)
            {
                case 0:
                    level = LogLevel.MessageSeverity.EMERGENCY;
                    break;
                case 1:
                    level = LogLevel.MessageSeverity.ERROR;
                    break;
                case 2:
                    level = LogLevel.MessageSeverity.WARNING;
                    break;
                case 3:
                    level = LogLevel.MessageSeverity.INFORMATION;
                    break;
                case 4:
                default:
                    level = LogLevel.MessageSeverity.DEBUG;
                    break;

            }

           
            if (IsRunning) { RuntimeLogger.Log(level, RuntimeSource.DriverLog, message); }
        }

        /// <summary>
        /// Parses the status as an int and invokes GetErrorInfo on the DLL's runtime instance with
        /// that code. The MethodInfo is cached on the DLL after the first successful lookup. A null
        /// DLL, a null or non-numeric status, a missing method, or a null result all yield
        /// Error_NotSpecified.
        /// </summary>
        string GetDriverError(DriverExternDll dll, object status)
        {
            string errorText = null;

            if (dll != null)
            {
                MethodInfo method;

                if (status != null)
                {
                    int code;
                    if (int.TryParse(status.ToString(), out code))
                    {
                        method = dll.GetErrorInfoMethod;

                        if (method == null)
                        {
                            // A lookup that finds nothing caches nothing, so the search runs again
                            // on the next call.
                            method = dll.RuntimeInstance.GetType().GetMethod("GetErrorInfo");
                            dll.GetErrorInfoMethod = method;
                        }

                        if (method != null)
                        {
                            object[] args = new object[] { code };
                            object result = method.Invoke(dll.RuntimeInstance, args);
                            if (result != null)
                                errorText = result.ToString();
                        }
                    }
                }
            }

            if (errorText == null)
            {
                errorText = StringTable.Error_NotSpecified;
            }

            return errorText;
        }
    }
}
