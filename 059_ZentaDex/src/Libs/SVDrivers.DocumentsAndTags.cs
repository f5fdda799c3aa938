using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings.LogLevel;
using DriverEditor.Util;
using Kernel.AppClient;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using RuntimeConfiguration = ConfigSuite.RuntimeConfiguration;
using System.Collections.Generic;

namespace ZentaDex.Libs
{
    /// <summary>
    /// Each operation picks one of two paths: the remote client helper when the runtime is remote,
    /// otherwise DriverUtil in process. New members should keep both branches, or remote runtimes
    /// will act on the local project instead.
    /// </summary>
    [BriteDex]
    public abstract class SVDrivers
    {
        #region Create & Delete

        [DrasaLin("bool Create(string docName, string type, Dictionary<string, string> configurations)","ZentaDex_PHIDrivers_Create")]
        public static bool Create(string docName, string type, Dictionary<string,string> configurations)
        {
            // The channel-less overload passes an empty string as channel name, so it is the same
            // as calling the four-argument Create with "".
            if (RuntimeConfiguration.Program.IsRemote)
                return DriversClientHelper.Create("", docName, type, configurations);
            else return DriverUtil.Create("", docName, type, configurations);
        }

        [DrasaLin("bool Create(string channelName, string docName, string type, Dictionary<string, string> configurations)", "SVFunctionLibrary_PHIDrivers_Create1")]
        public static bool Create(string channelName, string docName, string type, Dictionary<string, string> configurations)
        {
            if (RuntimeConfiguration.Program.IsRemote)
                return DriversClientHelper.Create(channelName, docName, type, configurations);
            else return DriverUtil.Create(channelName, docName, type, configurations);
        }

        [DrasaLin("bool Delete(string docName, string type)", "ZentaDex_PHIDrivers_Delete")]
        public static bool Delete(string docName, string type)
        {
            if (RuntimeConfiguration.Program.IsRemote)
                return DriversClientHelper.Delete(docName, type);
            else return DriverUtil.Delete(docName, type);
        }
        #endregion

        #region AppendTags & RemoveTags

        /// <summary>
        /// The single-tag form checks its input before wrapping it, logs an invalid-parameter error
        /// and returns false; the dictionary form below does no such check.
        /// </summary>
        [DrasaLin("bool AppendTags(string docName, string type, string tagName, Dictionary<string, string> configurations)", "ZentaDex_PHIDrivers_AppendTags")]
        public static bool AppendTags(string docName, string type, string tagName, Dictionary<string, string> configurations)
        {
            if (string.IsNullOrEmpty(tagName) || configurations == null)
            {
                string message = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.AppendTags");
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver, message);
                return false;
            }

            // Builds a one-entry map, for example tag "T1" with its settings becomes {"T1":
            // settings}, so both overloads share the same append path.
            var tags = new Dictionary<string, Dictionary<string, string>> { { tagName, configurations } };
            return AppendTags(docName, type, tags);
        }

        [DrasaLin("bool AppendTags(string docName, string type, Dictionary<string, Dictionary<string, string>> configurations)", "ZentaDex_PHIDrivers_AppendTags1")]
        public static bool AppendTags(string docName, string type, Dictionary<string, Dictionary<string, string>> configurations)
        {
            // The trailing false is always passed by this library to both the remote and local
            // AppendTags.
            if (RuntimeConfiguration.Program.IsRemote)
                return DriversClientHelper.AppendTags(docName, type, configurations, false);
            else return DriverUtil.AppendTags(docName, type, configurations, false);
        }

        [DrasaLin("bool RemoveTags(string docName, string type, string tagName)", "ZentaDex_PHIDrivers_RemoveTags")]
        public static bool RemoveTags(string docName, string type, string tagName)
        {
            // Only null or empty tag names are rejected; a name that is only whitespace passes
            // through to the list overload.
            if (string.IsNullOrEmpty(tagName))
            {
                string message = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.RemoveTags");
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver, message);
                return false;
            }

            // Wraps the single name in a one-item list so removal runs through the single
            // list-based path.
            var tags = new List<string>() { tagName };
            return RemoveTags(docName, type, tags);
        }

        [DrasaLin("bool RemoveTags(string docName, string type, List<string> tags)", "ZentaDex_PHIDrivers_RemoveTags1")]
        public static bool RemoveTags(string docName, string type, List<string> tags)
        {
            // The list overload does no null or empty check here, so a null or empty list goes
            // straight to the helper.
            if (RuntimeConfiguration.Program.IsRemote)
                return DriversClientHelper.RemoveTags(docName, type, tags);
            else return DriverUtil.RemoveTags(docName, type, tags);

        }
        #endregion

        #region Common Value

        /// <summary>
        /// Common value settings take an enable flag plus a tag or time; the values are not checked
        /// in this class before forwarding.
        /// </summary>
        [DrasaLin("bool SetTriggerOnRead(string docName, string type, bool enable, string tag)", "ZentaDex_PHIDrivers_SetTriggerOnRead")]
        public static bool SetTriggerOnRead(string docName, string type, bool enable, string tag)
        {
            if (RuntimeConfiguration.Program.IsRemote)
                return DriversClientHelper.SetTriggerOnRead(docName, type, enable, tag);
            else return DriverUtil.SetTriggerOnRead(docName, type, enable, tag);
        }

        [DrasaLin("bool SetRefreshTimeOnRead(string docName, string type, bool enable, int time)", "ZentaDex_PHIDrivers_SetRefreshTimeOnRead")]
        public static bool SetRefreshTimeOnRead(string docName, string type, bool enable, int time)
        {
            if (RuntimeConfiguration.Program.IsRemote)
                return DriversClientHelper.SetRefreshTimeOnRead(docName, type, enable, time);
            else return DriverUtil.SetRefreshTimeOnRead(docName, type, enable, time);
        }

        [DrasaLin("bool SetTriggerOnWrite(string docName, string type, bool enable, string tag)", "ZentaDex_PHIDrivers_SetTriggerOnWrite")]
        public static bool SetTriggerOnWrite(string docName, string type, bool enable, string tag)
        {
            if (RuntimeConfiguration.Program.IsRemote)
                return DriversClientHelper.SetTriggerOnWrite(docName, type, enable, tag);
            else return DriverUtil.SetTriggerOnWrite(docName, type, enable, tag);
        }

        [DrasaLin("bool SetTagChangedOnWrite(string docName, string type, bool enable)", "ZentaDex_PHIDrivers_SetTagChangedOnWrite")]
        public static bool SetTagChangedOnWrite(string docName, string type, bool enable)
        {
            if (RuntimeConfiguration.Program.IsRemote)
                return DriversClientHelper.SetTagChangedOnWrite(docName, type, enable);
            else return DriverUtil.SetTagChangedOnWrite(docName, type, enable);
        }
        #endregion

        #region Driver Header & Tags
        /// <summary>
        /// Gets the driver's header and the column headers
        /// </summary>
        /// <param name="docName">the driver document name (without extension)</param>
        /// <param name="type">the driver type</param>
        /// <returns>a list containing the header and the column headers</returns>
        [DrasaLin("List<string> GetDriverHeader(string docName, string type)", "ZentaDex_PHIDrivers_GetDriverHeader")]
        public static List<string> GetDriverHeader(string docName, string type)
        {
            if (RuntimeConfiguration.Program.IsRemote)
            {
                return DriversClientHelper.GetDriverHeader(docName, type);
            }

            return DriverUtil.GetDriverHeader(docName, type);
        }
        /// <summary>
        /// Gets the list of tags from the document
        /// </summary>
        /// <param name="docName">the driver document name (without extension)</param>
        /// <param name="type">the driver type</param>
        /// <returns>the list of tags</returns>
        [DrasaLin("List<string> GetDriverTagsList(string docName, string type)", "ZentaDex_PHIDrivers_GetDriverTagsList")]
        public static List<string> GetDriverTagsList(string docName, string type)
        {
            if (RuntimeConfiguration.Program.IsRemote)
            {
                return DriversClientHelper.GetDriverTagsList(docName, type);
            }

            return DriverUtil.GetDriverTagsList(docName, type);
        }
        /// <summary>
        /// Sets the header of a driver
        /// </summary>
        /// <param name="document">the driver document name (without extension)</param>
        /// <param name="type">the driver type</param>
        /// <param name="dic">the header and its values</param>
        /// <returns>0 for OK, otherwise an error occured</returns>
        [DrasaLin("int SetDriverHeaders(string document, string type, Dictionary<string, string> dic)", "ZentaDex_PHIDrivers_SetDriverHeaders")]
        public static int SetDriverHeaders(string document, string type, Dictionary<string, string> dic)
        {
            if (RuntimeConfiguration.Program.IsRemote)
            {
                return DriversClientHelper.SetDriverHeaders(document, type, dic);
            }

            // The local path passes true as an extra argument that the remote SetDriverHeaders
            // call has no parameter for, so the two paths are not called identically.
            return DriverUtil.SetDriverHeaders(document, type, dic, true);
        }

        /// <summary>
        /// Unlike the other members there is no remote branch; it always uses DriverUtil, and only
        /// when running as a viewer.
        /// </summary>
        [DrasaLin("int OpenTagIntegration(string documentPath, string type)", "ZentaDex_SVDrivers_OpenTagIntegration")]
        public static int OpenTagIntegration(string docName, string type)
        {
            // Outside a viewer it logs an error and returns 4 without calling DriverUtil, so
            // callers can tell this refusal apart from a 0 result.
            if (!RuntimeConfiguration.Program.IsViewer)
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver, StringTable.OpenTagIntegration_ViewerOnly);
                return 4;
            }
            
#if WINDOWS
            return DriverUtil.OpenTagIntegration(docName, type);
#else
            // The tag integration dialog is a window of the Windows viewer; the Linux build has no viewer.
            return 4;
#endif
        }

        /// <summary>
        /// Creates a new tag for an item selected from the OPC browser dialog.
        /// <para>Only valid for OPC UA driver</para>  
        /// </summary>
        /// <param name="docName">Project path e.g.: "ImportStatic"</param>
        /// <param name="type">Driver type; Possible values: "OPC UA", "OPC UA Client"</param>
        /// <param name="tagName">Name of the new tag to create</param>
        [DrasaLin(
            "int BrowseItem(string docName, string type, string tagName)",
            "ZentaDex_PHIDrivers_BrowseItem")]
        public static int BrowseItem(string docName, string type, string tagName)
        {
            OpcUaTagIntegrationContext context = null;

            // The viewer check runs first, so a non-viewer caller gets 4 even when the type is also
            // wrong. Return codes: 0 appended, -1 dialog cancelled, 1 context or append failure, 2 not
            // an OPC UA type, 3 driver document not found, 4 not in viewer.
            if (!RuntimeConfiguration.Program.IsViewer)
            {
                var message = string.Format(StringTable.SVDriver_ViewerOnly, "SVDrivers.BrowseItem");
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver, message);
                return 4;
            }

            // Checked before any context lookup, so a non-OPC UA type never reaches the connection
            // code. Unlike most members here, this method calls DriverUtil and DriversClientHelper
            // without looking at Program.IsRemote.
            if (DriverUtil.GetDriverServerType(type) != ServerType.OpcUA)
            {
                var typeMessage = string.Format(StringTable.SVDriver_InvalidType, type, "SVDrivers.BrowseItem", "\"OPC UA\", \"OPC UA Client\"");
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver, typeMessage);
                return 2;
            }

            context = DriversClientHelper.GetOpcUaTagIntegrationContext(docName, type);

            if (context == null)
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver,
                    "SVDrivers.BrowseItem could not resolve the OPC UA connection context.");
                return 1;
            }

            // Status 3 must be tested before the generic nonzero test below; otherwise a missing
            // driver document would be reported as 1 instead of 3.
            if (context.Status == 3)
            {
                var driverFilePath = DriverUtil.GetDriverFilePath(docName, type);
                var notFoundMessage = string.Format(StringTable.SVDriver_DocumentNotFound, "SVDrivers.BrowseItem", driverFilePath);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver, notFoundMessage);
                return 3;
            }

            // Any other nonzero status maps to 1, the same code as a null context; only the log
            // message tells them apart.
            if (context.Status != 0)
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver,
                    "SVDrivers.BrowseItem could not resolve the OPC UA connection context.");
                return 1;
            }

#if WINDOWS
            var browser = new Editors.Controls.OPCUABrowser(
                context.BuildServerPath(),
                "",
                docName, 
                context.IsAnonymous,
                context.Username,
                context.Password,
                context.SecurityMode,
                context.SecurityPolicy); 
            // ShowDialog returns bool?, so both false and null count as cancel. The method then
            // returns -1 and appends nothing.
            if (browser.ShowDialog() != true)
            {
                return -1;
            }

            // The new tag gets a single configuration, "Item", holding the node picked in the browser.
            var configs = new Dictionary<string, Dictionary<string, string>>
            {
                [tagName] = new Dictionary<string, string>
                {
                    {"Item", browser.SelectedNode}
                }
            };

            // This is the only path that returns 0. It passes true as the last argument, where the
            // script AppendTags overload passes false.
            if (DriversClientHelper.AppendTagsQuiet(docName, type, configs, true))
                return 0;

            // An append failure also returns 1, so callers cannot tell it apart from a context failure
            // by the code alone.
            var appendMessage = string.Format(StringTable.SVDriver_ErrorAppendTag, tagName, "SVDrivers.BrowseItem");
            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver, appendMessage);
            return 1;
#else
            // The OPC UA browser is a window of the Windows viewer; the Linux build has no viewer.
            return 4;
#endif
        }
        #endregion
    }
}
