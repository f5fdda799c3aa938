/*
 * Provides static helpers for driver documents: turning the tag-changed-on-write flag on or off,
 * running the tag integration dialog and applying what it returns, and checking or shortening
 * document paths. SetTagChangedOnWrite maps the type string to a ServerType. It refuses OPC
 * servers and some JSON driver names, then loads the DriverDocument, saves the new flag and raises
 * UpdateReadWriteEvent. OpenTagIntegration loads the same kind of document, shows
 * TagIntegrationDlg and passes the chosen tags to DriversClientHelper.TagIntegration, turning each
 * outcome into an integer code. The two private helpers check a path string one segment at a time
 * and drop the first segment of a document's FullName.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Newtonsoft.Json.Linq;

using Editors;

using Kernel;
using Kernel.AppClient;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Helpers.RegularExpressions;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Messages;

using WPFHelpers;

using DriverEditor.Dialogs;

using static Kernel.Helpers.RegularExpressions.ValidPathSintax;

namespace DriverEditor.Util
{
    public abstract partial class DriverUtil
    {
        /// <summary>
        /// Returns true only when the flag really changed and was saved. Every rejection, and any
        /// exception, logs a Warning and returns false, so the return value alone does not tell a
        /// caller which check failed.
        /// </summary>
        public static bool SetTagChangedOnWrite(
            string docName,
            string type,
            bool enable)
        {
            // Stays false unless the Json branch runs to the end.
            bool changed = false;
            try
            {
                if (string.IsNullOrEmpty(docName))
                {
                    string debug = string.Format(
                        StringTable.SVDriver_InvalidParameter,
                        "SVDrivers.SetTagChangedOnWrite");
                    RuntimeLogger.Log(
                        LogLevel.MessageSeverity.Warning,
                        RuntimeSource.Drivers,
                        debug);
                    return false;
                }
                // The type string picks the branch, and only ServerType.Json can lead to a change.
                ServerType eService = GetDriverServerType(type);
                string docPath = "";
                string driverType = "";
                switch (eService)
                {
                    case ServerType.OpcDA:
                    case ServerType.OpcHDA:
                    case ServerType.OpcUA:
                    case ServerType.OpcAE:
                        {
                            // The inner switch has no case for OpcAE, so that warning uses the
                            // enum name "OpcAE" as it stands.
                            string serverName = eService.ToString();
                            switch (serverName)
                            {
                                case "OpcDA":
                                    serverName = "OPC DA Client";
                                    break;
                                case "OpcHDA":
                                    serverName = "OPC HDA Client";
                                    break;
                                case "OpcUA":
                                    serverName = "OPC UA Client";
                                    break;
                            }
                            string debug = string.Format(
                                StringTable.SVDriver_SetReadWrite_InvalidProperty,
                                "SVDrivers.SetTagChangedOnWrite",
                                "TagChanged",
                                serverName);
                            RuntimeLogger.Log(
                                LogLevel.MessageSeverity.Warning,
                                RuntimeSource.Drivers,
                                debug);
                        }
                        return false;

                    case ServerType.Json:
                        {
                            JObject jsonDoc;
                            // The type is resolved to a concrete driver name; the JObject output
                            // is not used in this method.
                            driverType =
                                ResolveDriverName(
                                    type,
                                    out jsonDoc);
                            if (string.IsNullOrEmpty(driverType))
                            {
                                string debug = string.Format(
                                    StringTable.SVDriver_No_Type,
                                    "SVDrivers.SetTagChangedOnWrite",
                                    type);
                                RuntimeLogger.Log(
                                    LogLevel.MessageSeverity.Warning,
                                    RuntimeSource.Drivers,
                                    debug);
                                return false;
                            }
                            bool unsupported = false;
                            // The refused names are checked against the resolved driverType, not
                            // the caller's type string.
                            switch (driverType)
                            {
                                case "TxRx":
                                case "Modbus-FC23":
                                case "WebApi":
                                    unsupported = true;
                                    break;
                            }
                            if (unsupported)
                            {
                                string debug = string.Format(
                                    StringTable.SVDriver_SetReadWrite_InvalidProperty,
                                    "SVDrivers.SetTagChangedOnWrite",
                                    "TagChanged",
                                    driverType);
                                RuntimeLogger.Log(
                                    LogLevel.MessageSeverity.Warning,
                                    RuntimeSource.Drivers,
                                    debug);
                                return false;
                            }

                            // The caller's type is replaced with the resolved name, so the path,
                            // the document lookup and the event all use the concrete driver name.
                            type = driverType;
                            // docPath is used only in log messages.
                            docPath = GetDriverFilePath(docName, type);
                            DriverDocument drvDoc =
                                GetDriverDocument(docName, type);
                            if (drvDoc == null)
                            {
                                string debug = string.Format(
                                    StringTable.SVDriver_DocumentNotFound,
                                    "SVDrivers.SetTagChangedOnWrite",
                                    docPath);
                                RuntimeLogger.Log(
                                    LogLevel.MessageSeverity.Warning,
                                    RuntimeSource.Drivers,
                                    debug);
                                return false;
                            }

                            bool current = drvDoc.IsTagChanged;
                            // Setting the value it already has counts as a failure. For example,
                            // enable true while IsTagChanged is already true logs
                            // ValueAlreadyDefined and returns false without saving.
                            if (current == enable)
                            {
                                string debug = string.Format(
                                    StringTable.SVDriver_ValueAlreadyDefined,
                                    "SVDrivers.SetTagChangedOnWrite",
                                    "TagChanged",
                                    docPath);
                                RuntimeLogger.Log(
                                    LogLevel.MessageSeverity.Warning,
                                    RuntimeSource.Drivers,
                                    debug);
                                return false;
                            }

                            // The event and the debug log come only after Save returns, so an
                            // exception from Save skips both and ends in the catch with false.
                            drvDoc.IsTagChanged = enable;
                            drvDoc.Save();
                            // The null check covers the case where nothing has subscribed. Only
                            // the fourth argument carries the new value; the others are passed as
                            // false, false and an empty string.
                            if (UpdateReadWriteEvent != null)
                                UpdateReadWriteEvent(
                                    docName,
                                    type,
                                    false,
                                    enable,
                                    false,
                                    "");

                            string message = string.Format(
                                StringTable.SVDriver_SetReadWrite_Debug,
                                "SVDrivers.SetTagChangedOnWrite",
                                "TagChanged",
                                docPath);
                            RuntimeLogger.Log(
                                LogLevel.MessageSeverity.Debug,
                                RuntimeSource.Drivers,
                                message);
                            changed = true;
                        }
                        break;

                    default:
                        {
                            string debug = string.Format(
                                StringTable.SVDriver_InvalidParameter,
                                "SVDrivers.SetTagChangedOnWrite");
                            RuntimeLogger.Log(
                                LogLevel.MessageSeverity.Warning,
                                RuntimeSource.Drivers,
                                debug);
                        }
                        return false;
                }
            }
            catch (Exception e)
            {
                string debug = string.Format(
                    StringTable.SVDriver_Exception,
                    "SVDrivers.SetTagChangedOnWrite",
                    e.Message);
                RuntimeLogger.Log(
                    LogLevel.MessageSeverity.Warning,
                    RuntimeSource.Drivers,
                    debug);
                return false;
            }
            return changed;
        }

        /// <summary>
        /// Returns 3 when the document is missing, 0 when the user declines or no tags are chosen,
        /// the dialog's Error code when the dialog fails, -1 on an exception, and otherwise the
        /// result of DriversClientHelper.TagIntegration.
        /// </summary>
        public static int OpenTagIntegration(string docName, string type)
        {
            int nRet = 0;

            try
            {
                DriverDocument drvDoc =
                    GetDriverDocument(docName, type);
                if (drvDoc == null)
                {
                    return 3;
                }

                // The offline-only flag is read from the JSON of the file at drvDoc.FullName and
                // decides which mode the dialog opens in.
                bool bOfflineOnly = JsonHelper.CheckTagIntegrationOffline(
                    JsonHelper.GetJsonDoc(drvDoc.FullName));
                TagIntegrationDlg tiDlg =
                    new TagIntegrationDlg(
                        drvDoc.DriverType,
                        drvDoc.PropsDocument,
                        bOfflineOnly);

                // A non-zero Error set while the dialog was built stops here, before the dialog is
                // shown.
                int error = tiDlg.Error;
                if (error != 0)
                    return error;

                bool? yesClicked = tiDlg.ShowDialog();
                // A null result returns the dialog's Error, which can itself be 0.
                if (!yesClicked.HasValue)
                {
                    return tiDlg.Error;
                }
                // False means the user closed without confirming, which is not treated as an
                // error.
                if (!yesClicked.Value)
                {
                    return 0;
                }

                string luaTags = tiDlg.TagsDocument;
                List<TagIntegrationItem> ret = tiDlg.Tags;
                // An empty tags document or a null list returns the dialog's Error, while an empty
                // but non-null list returns 0 without calling the helper.
                if (string.IsNullOrEmpty(luaTags))
                {
                    return tiDlg.Error;
                }

                if (ret == null)
                {
                    return tiDlg.Error;
                }

                if (ret.Count == 0)
                {
                    return 0;
                }

                nRet = DriversClientHelper.TagIntegration(
                    luaTags,
                    ret,
                    drvDoc.Path);
            }
            catch (Exception e)
            {
                string debug = string.Format(
                    StringTable.OpenTagIntegration_Exception,
                    e.Message);
                RuntimeLogger.Log(
                    LogLevel.MessageSeverity.Warning,
                    RuntimeSource.Drivers,
                    debug);
                // -1 lets callers tell an exception apart from the 0 and 3 codes and from the
                // dialog's codes.
                nRet = -1;
            }
            return nRet;
        }

        /// <summary>
        /// The value must be a string: any other type throws on the cast, and null throws at
        /// Contains. The path is split on the platform separator if it holds one, otherwise on '/'.
        /// Each segment must match ValidPathSintax and must not start with a digit, and a trailing
        /// separator is rejected. For example, "Folder/Doc" passes but "Folder/1Doc" and "Folder/"
        /// fail.
        /// </summary>
        private static bool IsValidDocumentPath(object value)
        {
            string path = (string)value;

            int nNumber;
            // When the platform separator is present, any '/' in the path is not split on and
            // stays inside a segment, where ValidPathSintax alone decides.
            if (path.Contains(Path.DirectorySeparatorChar))
            {
                if (path.EndsWith(Path.DirectorySeparatorChar))
                {
                    return false;
                }

                string[] dirnames =
                    path.Split(Path.DirectorySeparatorChar);
                for (int i = 0; i < dirnames.Length; i++)
                {
                    string subpath = dirnames[i];
                    if (!ValidPathSintax.IsMatch(subpath))
                    {
                        return false;
                    }
                    // Parsing only the first character is true only for a leading digit, so a
                    // segment such as "2Tags" is refused even if it matches the pattern.
                    if (int.TryParse(subpath.AsSpan().Slice(0, 1), out nNumber))
                    {
                        return false;
                    }
                }
                return true;
            }

            // Reached only when the platform separator is absent. Where DirectorySeparatorChar is
            // itself '/', the first branch has already handled the path.
            if (path.Contains('/'))
            {
                if (path.EndsWith('/'))
                {
                    return false;
                }

                string[] dirs = path.Split('/');
                for (int i = 0; i < dirs.Length; i++)
                {
                    string subpath = dirs[i];
                    if (!ValidPathSintax.IsMatch(subpath))
                    {
                        return false;
                    }
                    if (int.TryParse(subpath.AsSpan().Slice(0, 1), out nNumber))
                    {
                        return false;
                    }
                }
                return true;
            }

            // With no separator at all, the whole string is checked as a single name under the
            // same two rules.
            if (!ValidPathSintax.IsMatch(path))
            {
                return false;
            }

            if (int.TryParse(path.AsSpan().Slice(0, 1), out nNumber))
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Casts the value to AbstractDocument, so any other non-null type throws. It removes
        /// everything up to and including the first '/' of FullName and turns the remaining '/'
        /// into the platform separator. On Windows, "Project/Drivers/Modbus" becomes
        /// "Drivers\Modbus".
        /// </summary>
        private static string GetRelativeDocumentPath(object value)
        {
            if (value == null)
            {
                return null;
            }

            Editors.AbstractDocument doc =
                (Editors.AbstractDocument)value;

            string s = doc.FullName;

            int index = s.IndexOf('/');
            // Covers -1 (no '/') and 0 (a leading '/'): nothing is removed, so "/Doc" becomes
            // "\Doc" on Windows rather than "Doc".
            if (index <= 0)
            {
                return s.Replace('/', Path.DirectorySeparatorChar);
            }

            string s2 = s.Substring(index + 1);
            return s2.Replace('/', Path.DirectorySeparatorChar);
        }
    }
}
