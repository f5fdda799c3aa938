using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;
using DriverEditor.Util;
using DriverEditor.Controls.TreeViewModels.BusinessObjects;
using Editors;
using Editors.Controls;
using Editors.Utilities;
using Editors.Views.MainViews;
using Kernel.AppClient;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;

namespace ZentaDex.Libs;

/// <summary>
/// SVDrivers library to be aded in SVScripts
/// </summary>
[BriteDex]
public abstract class SVDrivers
{
    #region Driver Functions
    /// <summary>
    /// Creates a new driver item and appends it to the list.
    /// </summary>
    /// <param name="docName">Project path e.g.: "ImportStatic"</param>
    /// <param name="type">Driver type; Possible values: "OPC UA", "OPC UA Client", "XMLRPC", "XMLRPC Client"</param>
    /// <param name="configurations">dic with config type string and config value</param>
    [DrasaLin(
        "bool Create(string docName, string type, Dictionary<string, string> configurations)",
        "ZentaDex_PHIDrivers_Create")]
    public static bool Create(string docName, string type,
       Dictionary<string, string> configurations)
    {
        // Program.IsRemote selects the client helper or the local DriverUtil, so both must accept
        // the same arguments. This overload forwards an empty channel name; use the channelName
        // overload to target a specific channel.
        return Program.IsRemote
            ? DriversClientHelper.Create("", docName, type, configurations)
            : DriverUtil.Create("", docName, type, configurations);
    }

    /// <summary>
    /// Creates a new driver item and appends it to the list.
    /// </summary>
    /// <param name="channelName">Channel name where driver is located, for SVTimer the
    /// default value is TIMER</param>
    /// <param name="docName">Project path e.g.: "ImportStatic"</param>
    /// <param name="type">Driver type; Possible values: "OPC UA", "OPC UA Client",
    /// "XMLRPC", "XMLRPC Client"</param>
    /// <param name="configurations">dic with config type string and config value</param>
    ///
    [DrasaLin(
        "bool Create(string channelName, string docName, string type, Dictionary<string, string> configurations)",
        "SVFunctionLibrary_PHIDrivers_Create1")]
    public static bool Create(string channelName, string docName, string type,
       Dictionary<string, string> configurations)
    {
        return Program.IsRemote
        ? DriversClientHelper.Create(channelName, docName, type, configurations)
        : DriverUtil.Create(channelName, docName, type, configurations);
    }

    /// <summary>
    /// Deletes a driver item from the list.
    /// </summary>
    /// <param name="docName">Project path e.g.: "ImportStatic"</param>
    /// <param name="type">Driver type; Possible values: "OPC UA", "OPC UA Client", "XMLRPC", "XMLRPC Client"</param>
    [DrasaLin(
        "bool Delete(string docName, string type)",
        "ZentaDex_PHIDrivers_Delete")]
    public static bool Delete(string docName, string type)
    {
        return Program.IsRemote
            ? DriversClientHelper.Delete(docName,  type)
            : DriverUtil.Delete(docName ,type);
    }

    /// <summary>
    /// Appends a new tag to the driver and its configurations.
    /// </summary>
    /// <param name="docName">Project path e.g.: "ImportStatic"</param>
    /// <param name="type">Driver type; Possible values: "OPC UA", "OPC UA Client", "XMLRPC", "XMLRPC Client"</param>
    /// <param name="tagName">New tag name</param>
    /// <param name="configurations">Tag configurations</param>
    [DrasaLin(
        "bool AppendTags(string docName, string type, string tagName, Dictionary<string, string> configurations)",
        "ZentaDex_PHIDrivers_AppendTags")]
    public static bool AppendTags(string docName, string type, string tagName,
         Dictionary<string, string> configurations)
    {
        // Checked before wrapping, so a null configuration set never gets into the map. The call
        // logs and returns false without touching the driver. docName and type are not checked
        // here.
        if (string.IsNullOrEmpty(tagName) || configurations == null)
        {
            var message = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.AppendTags");
            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Drivers, message);
            return false;
        }

        // Wrapping one tag as a one-entry map lets both overloads share the same forwarding path.
        var driverConfigurations = new Dictionary<string, Dictionary<string, string>>()
        {
            { tagName, configurations }
        };
        return AppendTags(docName, type, driverConfigurations);
    }

    /// <summary>
    /// Appends new tags to the driver and its configurations.
    /// </summary>
    /// <param name="docName">Project path e.g.: "ImportStatic"</param>
    /// <param name="type">Driver type; Possible values: "OPC UA", "OPC UA Client",
    ///  "XMLRPC", "XMLRPC Client"</param>
    /// <param name="configurations">List of tag names with their configurations</param>
    [DrasaLin(
        "bool AppendTags(string docName, string type, Dictionary<string, Dictionary<string, string>> configurations)",
        "ZentaDex_PHIDrivers_AppendTags1")]
    public static bool AppendTags(string docName, string type, Dictionary<string, Dictionary<string, string>> configurations)
    {
        // The trailing false is passed in both branches; BrowseItem passes true instead.
        return Program.IsRemote
        ? DriversClientHelper.AppendTags(docName, type, configurations, false)
        : DriverUtil.AppendTags(docName, type, configurations, false);
    }

    /// <summary>
    /// Removes a tag and its configurations.
    /// </summary>
    /// <param name="docName">Project path e.g.: "ImportStatic"</param>
    /// <param name="type">Driver type; Possible values: "OPC UA", "OPC UA Client", "XMLRPC", "XMLRPC Client"</param>
    /// <param name="tagName">Tag name</param>
    [DrasaLin(
        "bool RemoveTags(string docName, string type, string tagName)",
        "ZentaDex_PHIDrivers_RemoveTags")]
    public static bool RemoveTags(string docName, string type, string tagName)
    {
        // Same guard as AppendTags: a null or empty tag name logs an error and returns false.
        if (string.IsNullOrEmpty(tagName))
        {
            var message = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.RemoveTags");
            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Drivers, message);
            return false;
        }

        // A one-entry list, so single and list removal share one path.
        List<string> tags = new List<string> {tagName};
        return RemoveTags(docName, type, tags);
    }
    

    /// <summary>
    /// Removes a list of tags and their configurations.
    /// </summary>
    /// <param name="docName">Project path e.g.: "ImportStatic"</param>
    /// <param name="type">Driver type; Possible values: "OPC UA", "OPC UA Client", "XMLRPC", "XMLRPC Client"</param>
    /// <param name="tags">List of tag names</param>
    [DrasaLin(
        "bool RemoveTags(string docName, string type, List<string> tags)",
        "ZentaDex_PHIDrivers_RemoveTags1")]
    public static bool RemoveTags(string docName, string type, List<string> tags)
    {
        return Program.IsRemote
        ? DriversClientHelper.RemoveTags(docName, type, tags)
        : DriverUtil.RemoveTags(docName, type, tags);
    }

    /// <summary>
    /// Sets the driver's trigger on read configurations.
    /// </summary>
    /// <param name="docName">Project path e.g.: "ImportStatic"</param>
    /// <param name="type">Driver type; Possible values: "OPC UA", "OPC UA Client", "XMLRPC", "XMLRPC Client"</param>
    /// <param name="enable">Trigger on read configurations flag</param>
    /// <param name="tag">Tag value</param>
    [DrasaLin(
        "bool SetTriggerOnRead(string docName, string type, bool enable, string tag)",
        "ZentaDex_PHIDrivers_SetTriggerOnRead")]
    public static bool SetTriggerOnRead(string docName, string type,
        bool enable, string tag)
    {
        // enable and tag pass through unchanged in both branches; tag is not checked here.
        return Program.IsRemote
        ? DriversClientHelper.SetTriggerOnRead(docName, type, enable,  tag)
        : DriverUtil.SetTriggerOnRead(docName ,type, enable,  tag);
    }

    /// <summary>
    /// Sets the driver's trigger refresh time on read configurations.
    /// </summary>
    /// <param name="docName">Project path e.g.: "ImportStatic"</param>
    /// <param name="type">Driver type; Possible values: "OPC UA", "OPC UA Client", "XMLRPC", "XMLRPC Client"</param>
    /// <param name="enable">Trigger refresh time on read configurations flag</param>
    /// <param name="time">Refresh time value</param>
    [DrasaLin(
        "bool SetRefreshTimeOnRead(string docName, string type, bool enable, int time)",
        "ZentaDex_PHIDrivers_SetRefreshTimeOnRead")]
    public static bool SetRefreshTimeOnRead(string docName, string type,
        bool enable, int time)
    {

            // time is forwarded as given; no range check happens here, even when enable is false.
            return Program.IsRemote
            ? DriversClientHelper.SetRefreshTimeOnRead(docName, type, enable, time)
            : DriverUtil.SetRefreshTimeOnRead(docName, type, enable, time);
    }

    /// <summary>
    /// Sets the driver's trigger on write configurations.
    /// </summary>
    /// <param name="docName">Project path e.g.: "ImportStatic"</param>
    /// <param name="type">Driver type; Possible values: "OPC UA", "OPC UA Client", "XMLRPC", "XMLRPC Client"</param>
    /// <param name="enable">Trigger on write configurations flag</param>
    /// <param name="tag">Tag value</param>
    [DrasaLin(
        "bool SetTriggerOnWrite(string docName, string type, bool enable, string tag)",
        "ZentaDex_PHIDrivers_SetTriggerOnWrite")]
    public static bool SetTriggerOnWrite(string docName, string type,
        bool enable, string tag)
    {
        return Program.IsRemote
        ? DriversClientHelper.SetTriggerOnWrite(docName, type, enable,  tag)
        : DriverUtil.SetTriggerOnWrite(docName ,type, enable,  tag);
    }

    /// <summary>
    /// Sets the driver's tag changed on write configurations.
    /// <para>Only valid for OPC UA driver</para>  
    /// </summary>
    /// <param name="docName">Project path e.g.: "ImportStatic"</param>
    /// <param name="type">Driver type; Possible values: "OPC UA", "OPC UA Client", "XMLRPC", "XMLRPC Client"</param>
    /// <param name="enable">Tag changed on write configurations flag</param>
    [DrasaLin(
        "bool SetTagChangedOnWrite(string docName, string type, bool enable)",
        "ZentaDex_PHIDrivers_SetTagChangedOnWrite")]
    public static bool SetTagChangedOnWrite(string docName, string type,
     bool enable)
    {
        // Takes only the flag. The summary limits it to OPC UA, but type is not checked here.
        return Program.IsRemote
        ? DriversClientHelper.SetTagChangedOnWrite(docName, type, enable)
        : DriverUtil.SetTagChangedOnWrite(docName ,type, enable);
    }

    /// <summary>
    /// Header and tag-list reads follow the same remote/local switch as the edit calls.
    /// </summary>
    [DrasaLin(
        "List<string> GetDriverHeader(string docName, string type)",
        "ZentaDex_PHIDrivers_GetDriverHeader")]
    public static List<string> GetDriverHeader(string docName, string type)
    {
        return Program.IsRemote
        ? DriversClientHelper.GetDriverHeader(docName, type)
        : DriverUtil.GetDriverHeader(docName, type);
    }

    [DrasaLin(
        "List<string> GetDriverTagsList(string docName, string type)",
        "ZentaDex_PHIDrivers_GetDriverTagsList")]
    public static List<string> GetDriverTagsList(string docName, string type)
    {
        return Program.IsRemote
        ? DriversClientHelper.GetDriverTagsList(docName, type)
        : DriverUtil.GetDriverTagsList(docName, type);
    }

    [DrasaLin(
        "int SetDriverHeaders(string document, string type, Dictionary<string, string> dic)",
        "ZentaDex_PHIDrivers_SetDriverHeaders")]
    public static int SetDriverHeaders(string document, string type, Dictionary<string, string> dic)
    {
        // Only the local branch takes a fourth argument, passed here as true.
        return Program.IsRemote
        ? DriversClientHelper.SetDriverHeaders(document, type, dic)
        : DriverUtil.SetDriverHeaders(document, type, dic, true);
    }

    [DrasaLin(
        "int OpenTagIntegration(string documentPath, string type)",
        "ZentaDex_SVDrivers_OpenTagIntegration")]
    public static int OpenTagIntegration(string docName, string type)
    {
        // Same viewer gate and code 4 as BrowseItem. Past the gate, the result comes straight from
        // DriverUtil, whatever Program.IsRemote holds.
        if (!Program.IsViewer
            )
        {
            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Drivers, StringTable.OpenTagIntegration_ViewerOnly);
            return 4;
        }
        return DriverUtil.OpenTagIntegration(docName, type);
    }
    #endregion
}
