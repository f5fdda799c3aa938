/*
 * Completes driver read and write operations for the runtime log: it records the value written to
 * a tag, reports communication errors with text fetched from the driver, resets tag quality, and
 * forwards driver log messages. Whether anything is logged depends on
 * ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured, a map from driver name to a list of
 * file names. IsSupportedDocument and IsSupportedGroup both reduce their input to a driver name
 * and file name and pass them to IsDriverConfigured. When that map is null, every driver counts as
 * configured.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;
using DriverEditor;
using Editors;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;

namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        /// <summary>
        /// Sets quality to 192 before the group check, so quality changes even for tags whose group
        /// is not logged. Only the log line depends on the group.
        /// </summary>
        private void WriteTagValues(ITag commTag, object documentInstance, int valueIndex, bool readFinished)
        {
            var oldName = string.Empty;
            object writedValue = null;
            if (commTag == null || documentInstance == null) return;

            commTag.Quality.Value = 192;
            if (readFinished)
                NotifyDriverTagChanged(commTag, 0, false);

            if (!IsSupportedGroup(commTag.CommUri.Group)) return;

            // For a name like "Group/Tag/X", the second segment "Tag" is used for the log text.
            if (commTag.Name.ValueString.Contains("/")) oldName = commTag.Name.ValueString.Split('/')[1];
            else oldName = commTag.AtomicName;

            // The runtime type of documentInstance decides the value source. A ValuesWrited queue
            // is preferred, and a Values list is used only when that property does not exist.
            var oldValueWritedProperty = documentInstance.GetType().GetProperty("ValuesWrited");
            if (oldValueWritedProperty != null)
            {
                var writedValueQueue = oldValueWritedProperty.GetValue(documentInstance) as Queue<object>;
                // The queue's head is removed, not the item at valueIndex. For example, with Count
                // 3 and valueIndex 1, the first queued object is taken and two remain.
                if (writedValueQueue != null && writedValueQueue.Count > valueIndex)
                    writedValue = writedValueQueue.Dequeue();
            }
            else
            {
                var writedValueProperty = documentInstance.GetType().GetProperty("Values");
                if (writedValueProperty != null)
                {
                    var writedTagInstance = writedValueProperty.GetValue(documentInstance) as List<object>;
                    if (writedTagInstance != null)
                    {
                        // Nested lists are flattened before indexing, so with [[1,2],3] and
                        // valueIndex 2 the value is 3.
                        var sourceItems = FlattenList(writedTagInstance);
                        if (sourceItems.Count > valueIndex)
                            writedValue = sourceItems[valueIndex];
                    }
                }
            }

            // Falls back to the tag's current value when no source held an item at valueIndex.
            if (writedValue == null)
                writedValue = commTag.Value.Value;

            RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.DriverMainThread, string.Format(StringTable.DriverExternDll_WriteFinished, oldName, writedValue));
        }

        /// <summary>
        /// Flatten multidimensional List to single dimensional List
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static List<object> FlattenList(List<object> input)
        {
            // Recursion goes depth first and keeps the order of the input. Only elements typed
            // exactly as List<object> are expanded. Other collections and null elements are copied
            // as single items.
            List<object> convertedList = new List<object>();
            foreach (object o in input)
            {
                List<object> subList = o as List<object>;
                if (subList != null)
                    convertedList.AddRange(FlattenList(subList));
                else
                    convertedList.Add(o);
            }

            return convertedList;
        }

        /// <summary>
        /// Fetches the driver's error text once and applies it to every tag in tagComms.
        /// documentInstance is unboxed with an (int) cast, so it must hold a boxed int, or the cast
        /// throws.
        /// </summary>
        private void ReportCommError(object driverId, object documentInstance, List<ITagComm> tagComms, bool readFinished)
        {
            if (driverId == null || ConcurrentDlls == null) return;
            DriverExternDll driver;
            if (!ConcurrentDlls.TryGetValue(driverId, out driver) || driver == null)
                return;

            var errorInfo = GetErrorText(driver, documentInstance);
            foreach (var tagComm in tagComms)
            {
                NotifyDriverTagChanged(tagComm, (int) documentInstance, readFinished);
                var messageDefault = StringTable.DriverExternDll_WriteFinish_Error;
                var source = RuntimeSource.DriverMainThread;
                // Read failures are logged from the parallel thread source with the read message,
                // and write failures from the main thread source.
                if (readFinished)
                {
                    messageDefault = StringTable.DriverExternDll_ReadFinish_Error;
                    source = RuntimeSource.DriverParallelThread;
                }

                if (IsSupportedGroup(tagComm.CommUri.Group))
                {
                    string driverTagName = null;
                    var tag = tagComm as ITag;
                    if (tag != null)
                    {
                        driverTagName = tag.Name.ValueString.Contains("/") ? tag.Name.ValueString.Split('/')[1] : tag.AtomicName;
                    }
                    else
                    {
                        var typeTag = tagComm as TagManager;
                        if (typeTag != null)
                        {
                            driverTagName = Paths.GetParcialPath(typeTag.Name);
                        }
                    }

                    // The continue also skips the quality reset below, so a tag whose name cannot
                    // be resolved keeps its quality.
                    if (string.IsNullOrEmpty(driverTagName)) continue;
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, source, string.Format(messageDefault, driverTagName, errorInfo));
                }

                // A plain tag gets quality 0 directly. A composite TagManager gets quality 0 on
                // each of its flattened member tags, with null members skipped.
                var readingTag = tagComm as ITag;
                if (readingTag != null)
                    SetTagQuality(readingTag, 0);
                else
                {
                    var readingTypeTag = tagComm as TagManager;
                    if (readingTypeTag != null)
                    {
                        foreach (ITag typeTag in readingTypeTag.FlatTags)
                        {
                            if (typeTag == null) continue;
                            var readingTagType = typeTag;
                            SetTagQuality(readingTagType, 0);
                        }
                    }
                }
            }
        }

        private void LogCallbackException(string action, object sender, Exception error)
        {
            string senderTypeName;

            if (sender != null)
            {
                // FullName can be null for some runtime types, so "<null>" covers both that case
                // and a null sender.
                senderTypeName = sender.GetType().FullName ?? "<null>";
            }
            else
            {
                senderTypeName = "<null>";
            }

            var message = string.Format("Unhandled exception in driver {0} callback for item type '{1}'.", action, senderTypeName);
            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, message, error);
        }

        private bool IsSupportedDocument(DriverDocument driverDocument)
        {
            string driverAddFullPath;
            // This check comes before the null check on the document, so a null document is
            // accepted when no drivers are configured.
            if (ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured == null)
                return true;

            if (driverDocument == null)
                return false;

            driverAddFullPath = driverDocument.FullNameDocument;

            // A separator at position 0 leaves the path unchanged. Either separator is cut, so
            // "Dir/a.xml" and "Dir\a.xml" both become "a.xml".
            if (driverAddFullPath.IndexOfAny(new[] {'/', '\\'}) > 0)
                driverAddFullPath = driverAddFullPath.Substring(driverAddFullPath.IndexOfAny(new[] {'/', '\\'}) + 1);

            // The document's DriverType serves as the driver key, matched against the file name
            // left after the directory is cut.
            return IsDriverConfigured(driverDocument.DriverType, driverAddFullPath);
        }

        /// <summary>
        /// Expects a group of the form "Driver/File" and splits it at the first separator. For
        /// example, "Modbus/dev.dll" checks driver "Modbus" with file "dev.dll", while "Modbus/a/b"
        /// checks file "a/b". A group with no separator is rejected.
        /// </summary>
        private bool IsSupportedGroup(String currentDriver)
        {
            if (ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured == null) return true;
            if (String.IsNullOrEmpty(currentDriver)) return false;
            var timestampDriverSeparatorIndex = currentDriver.IndexOfAny(new[] { '/', '\\' });
            if (timestampDriverSeparatorIndex >= 0)
            {
                var driverFileName = currentDriver.Substring(0, timestampDriverSeparatorIndex);
                var driverDeviceDrllFileName = currentDriver.Substring(timestampDriverSeparatorIndex + 1);
                return IsDriverConfigured(driverFileName, driverDeviceDrllFileName);
            }

            return false;
        }

        /// <summary>
        /// A trailing "Lnx" is removed first, so "ModbusLnx" is looked up as "Modbus". The file
        /// name must equal a list entry exactly, with case counted, through List.IndexOf. When the
        /// settings map is null, the result is true even for null names.
        /// </summary>
        private bool IsDriverConfigured(String driverFileName, String driverDeviceDllFileName)
        {
            List<String> driverDeviceDrllFileNames;
            if (driverFileName != null && driverFileName.EndsWith("Lnx")) driverFileName = driverFileName.Substring(0, driverFileName.Length - 3);
            if (ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured == null) return true;
            return driverFileName != null && driverDeviceDllFileName != null && ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured.TryGetValue(driverFileName, out driverDeviceDrllFileNames) && driverDeviceDrllFileNames.IndexOf(driverDeviceDllFileName) >= 0;
        }

        /// <summary>
        /// Event to broadcast to system event with message from driver
        /// </summary>
        /// <param name="severity"></param>
        /// <param name="message"></param>
        public void Driver_SendLogEvent(Int32 severity, String message)
        {
            // Messages are dropped while the engine is not running.
            LogLevel.MessageSeverity logSeverity;

            if (!IsRunning)
                return;

            // Codes 0 to 3 map to Fatal, Error, Warning and Info. Any other value, including
            // negative ones, is logged as Debug.
            switch (severity)
            {
                case 0:
                    logSeverity = LogLevel.MessageSeverity.Fatal;
                    break;
                case 1:
                    logSeverity = LogLevel.MessageSeverity.Error;
                    break;
                case 2:
                    logSeverity = LogLevel.MessageSeverity.Warning;
                    break;
                case 3:
                    logSeverity = LogLevel.MessageSeverity.Info;
                    break;
                default:
                    logSeverity = LogLevel.MessageSeverity.Debug;
                    break;

            }

            RuntimeLogger.Log(logSeverity, RuntimeSource.Driver, message);
            return;
        }

        private string GetErrorText(DriverExternDll driver, object tagConnectionIndex)
        {
            String errorInfo = null;
            int indexId;

            // The index is parsed from its ToString form, so a boxed int or a numeric string both
            // work. Anything else gives the default text.
            if (driver != null && tagConnectionIndex != null && int.TryParse(tagConnectionIndex.ToString(), out indexId))
            {
                // The GetErrorInfo method is found by reflection on the driver's runtime instance
                // and cached on the driver, so the lookup runs once per driver.
                if (driver.GetErrorInfoMethod == null)
                {
                    driver.GetErrorInfoMethod = driver.RuntimeInstance.GetType().GetMethod("GetErrorInfo");
                }
                if (driver.GetErrorInfoMethod != null)
                {

                    var callResult = driver.GetErrorInfoMethod.Invoke(driver.RuntimeInstance, new object[] { indexId });
                    if (callResult != null)
                    {
                        errorInfo = callResult.ToString();
                    }
                }
            }

            // A null result from the driver, a missing method, or an unparsable index all give
            // Error_NotSpecified.
            return errorInfo ?? StringTable.Error_NotSpecified;
        }
    }
}
