/*
 * Sets or clears the trigger-on-read flag and its tag in a driver's stored document, and returns
 * true only when the document was changed and saved. The driver type string is mapped to a server
 * type. Database and OPC client drivers are rejected with a message naming the driver. Mqtt-typed
 * drivers are resolved to a concrete name before their document is loaded. Any other server type
 * is treated as an invalid parameter. After a save, UpdateReadWriteEvent subscribers are notified.
 * Every path that does not return true logs its message once at Error severity and returns false.
 */
using System;







using ConfigSuite.ProjectSettings;
using Kernel.Messages;
using Kernel.Helpers;
using ConfigSuite.Internationalization;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

using Newtonsoft.Json.Linq;

namespace DriverEditor.Util
{
    public abstract partial class DriverUtil
    {
        public static bool SetTriggerOnRead(string docName, string type, bool enable, string tag)
        {
            // Holds the most recent failure or status text. Only the shared tail of the method
            // logs it as an error; the success path logs its own debug message instead.
            var logMsg = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(docName))
                {

                    var serverType = GetDriverServerType(type);
                    bool trigger = false;
                    string drvName = string.Empty;

                    if (serverType == ServerType.Database || serverType == ServerType.OpcDA ||
                        serverType == ServerType.OpcHDA || serverType == ServerType.OpcUA)
                    {
                        // Maps the enum to a display name for the rejection message. Database has
                        // no case, so it falls to default and is reported by its enum name.
                        switch (serverType.ToString())
                        {                  
                            case "OpcDA":
                                drvName = "OPC DA Client";
                                break;
                            case "OpcHDA":
                                drvName = "OPC HDA Client";
                                break;
                            case "OpcUA":
                                drvName = "OPC UA Client";
                                break;
                            default:
                                drvName = serverType.ToString();
                                break;
                        }

                        //Trigger on read is not available for this driver
                        logMsg = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTriggerOnRead", "Trigger", drvName);
                    }
                    else if (serverType == ServerType.Mqtt)
                    {
                        JObject jsonConfig;
                        string resolvedType = ResolveDriverName(type, out jsonConfig);
                        // An empty resolved name means the type string matched no known driver.
                        if (string.IsNullOrEmpty(resolvedType))
                        {
                            logMsg = string.Format(StringTable.SVDriver_No_Type, "SVDrivers.SetTriggerOnRead", type);
                        }
                        else if (resolvedType == "Mqtt")
                        {
                            logMsg = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTriggerOnRead", "Trigger", "Mqtt");
                        }
                        else
                        {
                            // Reassigning type makes the file path, the document lookup and the
                            // event all use the resolved driver name instead of the caller's
                            // string.
                            type = resolvedType;

                            string fileName = GetDriverFilePath(docName, type);
                            var doc = GetDriverDocument(docName, type);
                            if (doc != null)
                            {
                                // A null tag becomes empty so that the ToUpper comparison below
                                // cannot throw on it.
                                if (tag == null)
                                {
                                    tag = string.Empty;
                                }

                                // This informational message is logged whenever the document is
                                // found, before it is known whether anything will change.
                                logMsg = string.Format(StringTable.SVDriver_SetReadWritePropertyToFalse, "Trigger", "Tag", "SVDrivers.SetTriggerOnRead", "string.Empty");
                                RuntimeLogger.Log(MessageSeverity.Information, RuntimeSource.User, logMsg);

                                trigger = doc.IsTriggerRead;
                                string oldTag = doc.TriggerRead;

                                // The tag match ignores case. For example, enable true with stored
                                // "Tag1" and passed "TAG1" counts as unchanged. That call ends
                                // with the already-defined message logged as an error and returns
                                // false.
                                if (enable == trigger && oldTag.ToUpper() == tag.ToUpper())
                                {
                                    //Trigger already set to the same state and tag
                                    logMsg = string.Format(StringTable.SVDriver_ValueAlreadyDefined, "SVDrivers.SetTriggerOnRead", "Trigger", fileName);
                                }
                                else
                                {
                                    doc.IsTriggerRead = enable;
                                    if (enable)
                                    {
                                        doc.TriggerRead = tag;
                                    }
                                    else
                                    {
                                        // When disabling, the event receives the tag that was
                                        // removed rather than the caller's argument.
                                        tag = oldTag;
                                        doc.TriggerRead = string.Empty;
                                    }
                                    
                                    // The document is saved before subscribers are notified.
                                    doc.Save();

                                    // Copying the delegate to a local keeps the null check and the
                                    // invoke on the same instance even if handlers change between
                                    // them.
                                    UpdateReadWrite ev = UpdateReadWriteEvent;
                                    if (ev != null)
                                        ev(docName, type, true, enable, true, tag);

                                    logMsg = string.Format(StringTable.SVDriver_SetReadWrite_Debug, "SVDrivers.SetTriggerOnRead", "Trigger", fileName);
                                    RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.User, logMsg);
                                    return true;
                                }
                            }
                            else
                            {
                                logMsg = string.Format(StringTable.SVDriver_DocumentNotFound, "SVDrivers.SetTriggerOnRead", fileName);
                            }
                        }
                    }
                    else
                    {
                        logMsg = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.SetTriggerOnRead");
                    }
                }
                else
                {
                    logMsg = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.SetTriggerOnRead");
                }
            }
            catch (Exception ex)
            {
                logMsg = string.Format(StringTable.SVDriver_Exception, "SVDrivers.SetTriggerOnRead", ex.Message);
            }

            // This line is reached by every non-success path, including the unchanged case and
            // caught exceptions.
            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.User, logMsg);
            return false;
        }
    }
}
