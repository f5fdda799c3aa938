/*
 * Deletes a driver or OPC UA client document and detaches every tag that points at it. The method
 * checks the name and turns the type string into a server type. It refuses OPC DA, OPC HDA and
 * Database, and resolves generic driver names. It then deletes the document file and any companion
 * custom-logic assembly, clears the communication URI of each engine tag whose server and group
 * match, and saves each affected root tag manager once. It raises FinishDriverEvent at the end.
 * Failures are logged and reported as false, not thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;

using ConfigSuite.Internationalization;

using Editors;

using Kernel.Helpers;
using Kernel.ProjectStructures;
using Kernel.Tag;

using Newtonsoft.Json.Linq;

using OPCUAClientEditor;

namespace DriverEditor.Util
{
    public abstract partial class DriverUtil
    {
        /// <summary>
        /// Deletes a driver and its associated files given the name, including extension
        /// </summary>
        /// <param name="docName">NEEDS to be the Full Name</param>
        /// <param name="type">NEEDS to be the DriverTypeAsString</param>
        public static bool Delete(string docName, string type)
        {
            // Stays false until every step, including tag cleanup and the finish event, has run;
            // the catch block resets it too.
            var ret = false;

            string logMessage;

            try
            {
                if (string.IsNullOrEmpty(docName))
                {
                    logMessage = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.Delete");

                    Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Project, logMessage);

                    return ret;
                }

                // Keeps the caller's name, because docName is later rewritten into the group form
                // used by tag URIs, while FinishDriverEvent must receive the name as requested.
                string requestedName = docName;

                AbstractDocument adoc;

                ServerType serverType = GetDriverServerType(type);

                switch (serverType)
                {
                    // These server types cannot be deleted here; the enum names of the two OPC
                    // types are turned into readable client names for the message, while Database
                    // keeps its enum name.
                    case ServerType.OpcDA:
                    case ServerType.OpcHDA:
                    case ServerType.Database:
                        string serverName = serverType.ToString();

                        if (serverName == "OpcDA")
                        {
                            serverName = "OPC DA Client";
                        }
                        else if (serverName == "OpcHDA")
                        {
                            serverName = "OPC HDA Client";
                        }

                        logMessage = string.Format(StringTable.SVDriver_Delete_InvalidFunctionality, serverName);

                        Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Project, logMessage);

                        return false;

                    case ServerType.OpcUA:
                        adoc = new OPCUADocument();
                        break;

                    case ServerType.Driver:
                        // The resolved name replaces type, so the path lookup, document lookup and
                        // FinishDriverEvent all see the resolved driver name rather than the
                        // original type string.
                        string driverName = ResolveDriverName(type, out JObject _);

                        if (string.IsNullOrEmpty(driverName))
                        {
                            logMessage = string.Format(StringTable.SVDriver_No_Type, "SVDrivers.Delete", type);

                            Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Project, logMessage);

                            return false;
                        }

                        type = driverName;

                        adoc = new DriverDocument { Type = DriverTypes.Generic };
                        break;

                    default:
                        logMessage = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.Delete");

                        Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Project, logMessage);

                        return false;
                }

                // The path is computed before the document lookup so it can appear in the
                // not-found message.
                var path = GetDriverFilePath(docName, type);

                // This lookup supplies the Name used for the custom-logic file and the FullName
                // used to match tag groups.
                adoc = GetAbstractDriverDocument(docName, type);

                if (adoc is null)
                {
                    logMessage = string.Format(StringTable.SVDriver_DocumentNotFound, "SVDrivers.Delete", path);

                    Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Project, logMessage);

                    return false;
                }

                // A missing file skips only the file deletion; tag cleanup and the finish event
                // still run.
                if (File.Exists(path))
                {
                    var fileName = adoc.Name;

                    string customLogicFileName = "SmartView.CustomLogic." + fileName + ".dll";

                    //documents created with a SVE 10.3.8 have a filename with the extension .drv
                    //this is imporatant for the custom logic code file
                    string customLogicPath = string.Empty;
                    //check what extension the current driver has .drv or .opcuacl, ...
                    //and adapt customlogic accordingly:
                    //.drv     -> SmartView.CustomLogic.MF3_1_1_1.dll
                    //.opcuacl -> SmartView.CustomLogic.OPCUA1.dll
                    if (path.Contains(".drv"))
                    {
                        customLogicPath = path.Replace(fileName + ".drv", customLogicFileName);
                    }
                    else if (path.Contains(".opcuacl"))
                    {
                        customLogicPath = path.Replace(fileName + ".opcuacl", customLogicFileName);
                    }

                    // If the path has neither extension, customLogicPath stays empty, File.Exists
                    // returns false and nothing extra is deleted.
                    if (File.Exists(customLogicPath))
                    {
                        File.Delete(customLogicPath);
                    }

                    // The companion assembly is removed before the driver file; if either delete
                    // throws, the catch logs it and earlier deletions are not undone.
                    File.Delete(path);
                }

                string fullName = adoc.FullName;
                // Drops everything up to the first '/', but only when it is not the first
                // character; for example "Drivers/Line1/PLC" becomes "Line1/PLC", then "Line1\PLC"
                // on Windows.
                int indexOfConversionName = fullName.IndexOf('/');

                if (indexOfConversionName > 0)
                {
                    int indexAfterSeparator = indexOfConversionName + 1;

                    docName = fullName.Substring(indexAfterSeparator, fullName.Length - indexAfterSeparator);
                }
                else
                {
                    docName = fullName;
                }

                docName = docName.Replace('/', Path.DirectorySeparatorChar);

                var changedTagManagers = new List<TagManager>();

                var engineTags = TagManager.RetrieveEngineTags(listenerRule);

                foreach (var childNode in engineTags)
                {
                    if (childNode is ITag currTag)
                    {
                        var currTagUri = currTag.CommUri;

                        // The server is compared with the enum name, such as "OpcUA" or "Driver",
                        // and the group with the separator-converted name built above.
                        if (currTagUri.Server == serverType.ToString() && currTagUri.Group == docName)
                        {
                            // Assigning an empty URI detaches the tag from the deleted driver.
                            CommURI newCommURI = new CommURI("");

                            currTag.Comm.Value = newCommURI.Uri;

                            // Walks up to the topmost parent so that tags from the same tree share
                            // one manager to save.
                            var rootManager = currTag.GetParent();

                            while (rootManager is not null && rootManager.GetParent() is not null)
                            {
                                rootManager = rootManager.GetParent();
                            }

                            // The Contains check keeps each root manager in the list once, so it
                            // is saved once.
                            if (rootManager is not null && !changedTagManagers.Contains(rootManager))
                            {
                                changedTagManagers.Add(rootManager);
                            }
                        }
                    }
                }

                // Saving happens only after every matching tag has been updated.
                foreach (var tagManager in changedTagManagers)
                {
                    tagManager.Save();
                }

                // The pattern copies the delegate into a local, so the null check and the call use
                // the same value.
                if (FinishDriverEvent is { } finishDriver)
                {
                    finishDriver(requestedName, type);
                }

                logMessage = string.Format(StringTable.SVDriver_Delete_Debug, path);

                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Debug, Kernel.Messages.RuntimeSource.Project, logMessage);

                ret = true;
            }
            catch (Exception ex)
            {
                // Any exception from lookup, file deletion, tag updates or saving ends here and is
                // logged with its message.
                logMessage = string.Format(StringTable.SVDriver_Exception, "SVDrivers.Delete", ex.Message);

                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Project, logMessage);

                ret = false;
            }

            return ret;
        }
    }
}
