/*
 * Reads the Value attribute of OPC UA nodes into runtime tags. Read checks the client and the
 * current action, parses the item string into a node id and sends a one-element read. It then sets
 * the tag's quality and value and logs the outcome. On most paths it also pushes a status code to
 * every host in DocumentNames. ReadAll calls Read once per dictionary entry, keyed by tag with the
 * node id string as the value.
 */
using System;
using System.Collections.Generic;
using ConfigSuite;
using ConfigSuite.Internationalization;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using LibUA.Core;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace LibUA
{
    public partial class SVClientUaWrapper
    {
        public void Read(string item, ITag tag)
        {
            DataValue[] res;
            var endpoint = "";
            string description = "";
            try
            {
                if (!CheckClient()) return;
                if (client == null) return;
                // Reads go ahead only when no action is set or the action includes reading;
                // otherwise the call exits without touching the tag.
                if (CurrentAction != Actions.None && CurrentAction != Actions.Read && CurrentAction != Actions.ReadWrite)
                    return;
                if (!client.IsConnected)
                {
                    // Each listed document gets status 5 for a disconnected server; the other
                    // paths use 2 for a bad node id, 0 for success and 6 for an exception.
                    if (DocumentNames != null)
                        foreach (var host in DocumentNames)
                            UpdateStatusTagByDocFullName(5, 1, host);
                    tag.Quality.Value = 0;
                    // The endpoint text is Target followed by "/" and Path, or Target alone when
                    // Path is null or empty.
                    endpoint = $"{client.Target}{((string.IsNullOrEmpty(client.Path)) ? "" : $"/{client.Path}")}";
                    description = string.Format(StringTable.OPCUAClient_Read_Error, "Server is not connected", endpoint, tag.CommUri.Item);
                    RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.OPCUA_Client, description);
                    return;
                }
                res = null;
                NodeId nodeId = NodeId.TryParse(item);
                // A string that cannot be parsed yields null, so the tag is marked bad without
                // sending a request.
                if (nodeId == null)
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPCUA_Client,
                        string.Format(StringTable.OPCUAClient_Read_Error, StringTable.OPCUaClient_InvalidNodeId,
                            $"{client.Target}{((string.IsNullOrEmpty(client.Path)) ? "" : $"/{client.Path}")}", item));
                    tag.Quality.Value = 0;
                    if (DocumentNames != null)
                        foreach (var host in DocumentNames)
                            UpdateStatusTagByDocFullName(2, 1, host);
                    return;
                }
                client.Read(new ReadValueId[]
                {
                    new ReadValueId(nodeId, NodeAttribute.Value, null, default(QualifiedName))
                }, out res);
                // An empty or missing result leaves the tag's quality, value and document statuses
                // as they were.
                if (res == null || res.Length == 0) return;

                // A value whose status code has the severity bit set is not stored.
                if (res[0].StatusCode.HasValue && (res[0].StatusCode.Value & 0x80000000u) != 0)
                {
                    // For example, 0x80340000 has the top bit set and ends here, while 0x40000000
                    // passes and is stored with Good quality.
                    tag.Quality.Value = 0;
                    endpoint = $"{client.Target}{((string.IsNullOrEmpty(client.Path)) ? "" : $"/{client.Path}")}";
                    description = string.Format(StringTable.OPCUAClient_Read_Error, $"0x{res[0].StatusCode.Value:X8}", endpoint, tag.CommUri.Item);
                    RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.OPCUA_Client, description);
                    return;
                }

                if (DocumentNames != null)
                    foreach (var host in DocumentNames)
                        UpdateStatusTagByDocFullName(0, 1, host);
                tag.Quality.Value = (int)EnumQuality.Good;
                // The client's shared EngineInfo is rewritten before every store, so server "S1"
                // and group "G2" give "S1_G2" for this value.
                client.EngineInfo.Info = tag.CommUri.Server + "_" + tag.CommUri.Group;
                tag.SetValueWithEngineInfo(res[0].Value, client.EngineInfo);
                endpoint = $"{client.Target}{((string.IsNullOrEmpty(client.Path)) ? "" : $"/{client.Path}")}";
                RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.OPCUA_Client,
                    string.Format(StringTable.OPCUAClient_Read, endpoint, tag.CommUri.Item, res[0].Value));
            }
            catch (Exception e)
            {
                tag.Quality.Value = 0;
                if (DocumentNames != null)
                    foreach (var host in DocumentNames)
                        UpdateStatusTagByDocFullName(6, 1, host);
                endpoint = $"{client.Target}{((string.IsNullOrEmpty(client.Path)) ? "" : $"/{client.Path}")}";
                description = string.Format(StringTable.OPCUAClient_Read_Error, e.Message, endpoint, tag.CommUri.Item);
                RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.OPCUA_Client, description);
            }
        }

        public void ReadAll(Dictionary<ITag, string> dic)
        {
            // Calls run one after another, each sending its own single-node request.
            foreach (var pair in dic)
                Read(pair.Value, pair.Key);
        }
    }
}
