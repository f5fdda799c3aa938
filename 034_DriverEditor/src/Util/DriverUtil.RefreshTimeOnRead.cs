/*
 * Turns the refresh-time-on-read setting on or off, and sets its time, in a driver document, but
 * only for file-based driver types. The method checks the document name and normalizes its
 * separators, then sorts the type with GetDriverServerType. OPC DA, UA and HDA clients, databases
 * and the Mqtt driver are refused with a logged error. For other drivers it resolves the driver
 * name, loads the DriverDocument and raises UpdateReadWriteEvent once before the write and once
 * after it. It writes and saves only when a value differs, and every failure, exceptions included,
 * is logged through RuntimeLogger and returns false.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Newtonsoft.Json.Linq;
using System;

namespace DriverEditor.Util
{
    public abstract partial class DriverUtil
    {
        #region [METHODS]
        /// <summary>
        /// Set Refresh Time on read declared in the driver file
        /// </summary>
        /// <param name="docName">Name of the configuration file contains the driver paramenters</param>
        /// <param name="type">Driver type</param>
        /// <param name="enable">Enable or disable</param>
        /// <param name="time">Time on read</param>
        /// <returns>True if the parameter is set, false otherwise</returns>
        public static bool SetRefreshTimeOnRead(string docName, string type, bool enable, int time)
        {
            string logText = "";  // Store log information
            bool retVal = false; // Store return value

            // Everything runs inside this try, so an exception from the helpers, from loading the
            // document or from Save is logged and turned into false instead of reaching the
            // caller.
            try
            {
                // 1.- Check Input Parameters
                if (string.IsNullOrEmpty(docName))
                {
                    // Only the document name is checked up front; an unknown type is not rejected
                    // here but in the switch below.
                    logText = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.SetRefreshTimeOnRead");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, logText);
                    return false;
                }

                // docName is rewritten in place, so the later path and document lookups all get
                // the normalized form.
                NormalizePathSeparators(ref docName);

                // 1.1.- Check Server Type
                ServerType tes = GetDriverServerType(type);

                // Only the ServerType.Driver branch can set retVal to true; every other branch
                // logs an error and leaves it false.
                switch (tes)
                {
                    // OPC DA, OPC UA, OPC HDA and Database types do not take this property; each
                    // branch logs the same invalid-property message with its own kind name.
                    case ServerType.OpcDA:
                        {
                            logText = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetRefreshTimeOnRead", "RefreshTime", "OPC DA Client");
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, logText);
                            retVal = false;
                            break;
                        }
                    case ServerType.OpcUA:
                        {
                            logText = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetRefreshTimeOnRead", "RefreshTime", "OPC UA Client");
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, logText);
                            retVal = false;
                            break;
                        }
                    case ServerType.OpcHDA:
                        {
                            logText = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetRefreshTimeOnRead", "RefreshTime", "OPC HDA Client");
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, logText);
                            retVal = false;
                            break;
                        }

                    case ServerType.Database:
                        {
                            logText = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetRefreshTimeOnRead", "RefreshTime", "Database");
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, logText);
                            retVal = false;
                            break;
                        }

                    case ServerType.Driver:
                        {
                            JObject driverConfig;
                            // Resolves the given type to a driver name and also returns its JSON
                            // configuration; an empty result means the type is unknown, and the
                            // method returns at once.
                            string typeOk = GetDriverNameFromJson(type, out driverConfig);
                            if (string.IsNullOrEmpty(typeOk))
                            {
                                logText = string.Format(StringTable.SVDriver_No_Type, "SVDrivers.SetRefreshTimeOnRead", type);
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, logText);
                                return false;
                            }

                            // Mqtt resolves as a Driver type but is still refused; the match is an
                            // exact, case-sensitive string comparison.
                            if (typeOk == "Mqtt")
                            {
                                logText = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetRefreshTimeOnRead", "RefreshTime", "Mqtt");
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, logText);
                                return false;
                            }

                            // From here on the resolved name replaces the caller's type, so the
                            // file path, the document lookup and both events use it.
                            type = typeOk;

                            // 2.- Get filename configuration
                            string filename = GetDriverFilePath(docName, type);

                            // Get the DriverDocument 
                            DriverDocument document = GetDriverDocument(docName, type);

                            // Check if Driver document exists
                            if (document == null)
                            {
                                // The file name is worked out before the lookup so that this
                                // message can name the file that was expected.
                                logText = string.Format(StringTable.SVDriver_DocumentNotFound, "SVDrivers.SetRefreshTimeOnRead", filename);
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, logText);
                                return false;
                            }

                            // Event handlers get this relative path, not docName.
                            string documentPath = GetRelativeDocumentPath(document);

                            // The delegate is copied to a local before the null check, so a
                            // handler that unsubscribes between the check and the call cannot
                            // cause a call on null. This first call passes false as the fifth
                            // argument; the call after the save passes true.
                            var updateReadWriteEvent = UpdateReadWriteEvent;
                            if (updateReadWriteEvent != null)
                            {
                                // The caller's time is sent as text even when enable is false,
                                // although in that case 1000 is what gets stored.
                                updateReadWriteEvent(documentPath, type, true, enable, false, time.ToString());
                            }

                            // 5.- Read parameters
                            bool readParameters = document.IsRefreshTimeRead;
                            int refreshTime = document.RefreshTime;

                            // Example: stored true and 500, call (true, 500) gives no change, so
                            // the method returns false. A call of (false, 500) writes false and
                            // 1000 and returns true. If stored is false and 1000, a call of
                            // (false, 500) still differs on time, so it rewrites 1000, saves and
                            // returns true.
                            if (readParameters != enable || refreshTime != time)
                            {
                                // Write Parameter
                                if (enable)
                                {
                                    document.IsRefreshTimeRead = enable;
                                    document.RefreshTime = time;

                                }
                                else  // Disable: To avoid Validation Error of XML, when the value is set to false, write default time 1000
                                {
                                    document.IsRefreshTimeRead = enable;
                                    // When disabling, the time argument is ignored.
                                    document.RefreshTime = 1000;
                                    logText = string.Format(StringTable.SVDriver_SetReadWritePropertyToFalse, "RefreshTime", "Time", "SVDrivers.SetRefreshTimeOnRead", "1000");
                                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Driver, logText);
                                }
                                // Save runs only when something changed, so a call with the same
                                // values leaves the file untouched.
                                document.Save();
                            }
                            else
                            {
                                // Values that are already set count as a failure: the message is
                                // logged at Error level, and the method returns before the second
                                // event is raised.
                                logText = string.Format(StringTable.SVDriver_ValueAlreadyDefined, "SVDrivers.SetRefreshTimeOnRead", "RefreshTime", filename);
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, logText);
                                return false;
                            }

                            // The event is read again here because its handlers may have changed
                            // during the first call or the save.
                            updateReadWriteEvent = UpdateReadWriteEvent;
                            if (updateReadWriteEvent != null)
                            {
                                // Update Edit Mode Parameter
                                updateReadWriteEvent(documentPath, type, true, enable, true, time.ToString());
                            }

                            // The success message names the file path built earlier, not the
                            // relative document path.
                            logText = string.Format(StringTable.SVDriver_SetReadWrite_Debug, "SVDrivers.SetRefreshTimeOnRead", "RefreshTime", filename);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Driver, logText);

                            // Set Result
                            retVal = true;
                            // Leaving the switch here returns true.
                            break;
                        }
                    default:
                        {
                            // Any other ServerType value, such as one for a type that was not
                            // recognized, is reported as an invalid parameter.
                            logText = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.SetRefreshTimeOnRead");
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, logText);
                            retVal = false;
                            break;
                        }

                } // end switch

                // Return Result
                return retVal;
            }
            catch (Exception ex)
            {
                // Only the exception message is logged; the stack trace is dropped, and the method
                // returns false.
                logText = string.Format(StringTable.SVDriver_Exception, "SVDrivers.SetRefreshTimeOnRead", ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, logText);
                retVal = false;
                return retVal;
            }
        }
        #endregion

    }

}
