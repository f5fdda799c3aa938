/*
 * Reads OPC UA node attributes and values through the wrapped client, either returning raw
 * DataValue arrays or copying a single value into a Kernel tag. The batch readers build one
 * ReadValueId per node or attribute, pass them to client.Read and record the returned status in
 * LastReadStatus. The tag reader parses node text, checks the connection and the current action,
 * and then sets tag quality and value. On each outcome it passes a status code to
 * UpdateDriverStatusDocument for every entry in docNames and writes a log line. ReadAll drives the
 * tag reader once per dictionary entry.
 */
using System;
using System.Linq;
using ConfigSuite.Internationalization;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using ConfigSuite.ProjectSettings;
using Kernel.Registries;
using Kernel.Tag;
using System.Collections.Generic;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace LibUA
{
    public partial class SVClientUaWrapper
    {
        #region To Read
        /// <summary>
        /// Returns null when nodeId is null or attributes is null or empty, and LastReadStatus is
        /// left unchanged in those cases. When CheckClient fails, it also returns null but copies
        /// clientStatus into LastReadStatus.
        /// </summary>
        public LibUA.Core.DataValue[] ReadAttributes(LibUA.Core.NodeId nodeId, params LibUA.Core.NodeAttribute[] attributes)
        {
            if (nodeId == null)
            {
                return (null);
            }

            if (attributes == null)
            { return(null); }

            if (attributes.Length == 0)
            { return(null); }

            if (!CheckClient())
            {
                LastReadStatus = clientStatus;
                return (null);
            }

            // Each requested attribute becomes its own request on the same node, with no index
            // range and a default qualified name. For example, Value and DisplayName produce two
            // ReadValueIds.
            var nodeAttribute = attributes.Select(attribute => new LibUA.Core.ReadValueId(nodeId, attribute, null, default(LibUA.Core.QualifiedName))).ToArray();

            LastReadStatus = client.Read(nodeAttribute, out var dvRes);
            return (dvRes);
        }

        /// <summary>
        /// Requests only the Value attribute, once per node. A null list returns null and leaves
        /// LastReadStatus unchanged, while an empty list still calls client.Read with an empty
        /// array.
        /// </summary>
        public LibUA.Core.DataValue[] Read(List<LibUA.Core.NodeId> nodes)
        {
            LibUA.Core.DataValue[] DataValueResult = null;

            if (nodes != null)
            {
                List<LibUA.Core.ReadValueId> attributes = new List<LibUA.Core.ReadValueId>();
                foreach (var node in nodes)
                {
                    LibUA.Core.ReadValueId attribut = new LibUA.Core.ReadValueId(node, LibUA.Core.NodeAttribute.Value, null, default(LibUA.Core.QualifiedName));
                    attributes.Add(attribut);
                }
                LastReadStatus = client.Read(attributes.ToArray(), out DataValueResult);

            }
            return (DataValueResult);
        }

        /// <summary>
        /// Preform synchronous Read
        /// </summary>
        /// <param name="item">String containing correct NodeText</param>
        /// <param name="tag">"Kernel" Tag object. Quality, Timestamp, Value from this tag will be updated.</param>
        public void Read(string item, ITag tag)
        {
            // Any exception thrown during the read goes to the catch block, which sets quality to
            // 0 and logs the message instead of letting the exception reach the caller.
            try
            {
                LibUA.Core.DataValue[] DataValueResult = null;

                if (!CheckClient())
                {
                    return;
                }

                if (client == null)
                {
                    return;
                }

                string ErrorDescription = null;

                // Reads only when the current action is IDLE, READ or READWRITE. For any other
                // action the method returns without changing the tag or logging.
                if (
                    (currentAction == Actions.IDLE)
                    ||
                    (currentAction == Actions.READ)
                    ||
                    (currentAction == Actions.READWRITE)
                )
                {
                    // This branch returns, so no read is tried over the disconnected client.
                    if (!client.IsConnected)
                    {
                        if (docNames != null)
                        {
                            foreach (var element in docNames)
                            {
                                UpdateDriverStatusDocument(5, 1, element);
                            }
                        }

                        tag.Quality.Value = 0;

                        // The device id is Target alone when Path is null or empty, otherwise
                        // Target, a slash and Path. For example, Target "T" with Path "P" gives
                        // "T/P".
                        string DeviceId = $"{client.Target}{(string.IsNullOrEmpty(client.Path) ? "" : $"/{client.Path}")}";
                        ErrorDescription = string.Format(StringTable.OPCUAClient_Read_Error, "Server is not connected", DeviceId, tag.CommUri.Item);

                        RuntimeLogger.Log(MessageSeverity.WARN, RuntimeSource.IO_TAG, ErrorDescription);
                        return;
                    }

                    // TryParse returns null for node text it cannot parse, and the next branch
                    // handles that case.
                    LibUA.Core.NodeId nodeId = LibUA.Core.NodeId.TryParse(item);

                    if (nodeId == null)
                    {
                        // can not create Node - bad node text
                        ErrorDescription = string.Format(StringTable.OPCUAClient_Read_Error, StringTable.OPCUaClient_InvalidNodeId, $"{client.Target}{(string.IsNullOrEmpty(client.Path) ? "" : $"/{client.Path}")}", item);
                        RuntimeLogger.Log(MessageSeverity.ERROR, RuntimeSource.IO_TAG, ErrorDescription);

                        tag.Quality.Value = 0;

                        if (docNames != null)
                        {
                            foreach (var element in docNames)
                            {
                                UpdateDriverStatusDocument(2, 1, element);
                            }
                        }
                        return;
                    }

                    client.Read(new LibUA.Core.ReadValueId[] { new LibUA.Core.ReadValueId(nodeId, LibUA.Core.NodeAttribute.Value, null, default(LibUA.Core.QualifiedName)) }, out DataValueResult);

                    // A null or empty result leaves the tag's quality and value unchanged and logs
                    // nothing.
                    if ((DataValueResult == null)||(DataValueResult.Length==0))
                    {
                        return;
                    }

                    // A value whose status code has the severity bit set is not stored.
                    if (DataValueResult[0].StatusCode.HasValue && (((uint)DataValueResult[0].StatusCode.Value) & 0x80000000u) != 0)
                    {
                        tag.Quality.Value = 0;
                        // The status code is written as eight uppercase hex digits, so a code of
                        // 0x80000000 appears as "0x80000000".
                        ErrorDescription = string.Format(StringTable.OPCUAClient_Read_Error, $"0x{(uint)DataValueResult[0].StatusCode.Value:X8}", $"{client.Target}{(string.IsNullOrEmpty(client.Path) ? "" : $"/{client.Path}")}", tag.CommUri.Item);
                        RuntimeLogger.Log(MessageSeverity.WARN, RuntimeSource.IO_TAG, ErrorDescription);
                        return;
                    }

                    if (docNames != null)
                    {
                        foreach (var element in docNames)
                        {
                            UpdateDriverStatusDocument(0, 1, element);
                        }
                    }

                    // Quality is marked good before the value is stored, and only after the status
                    // check has passed.
                    tag.Quality.Value = (int)Quality.GOOD;

                    // Info becomes the tag's server and group joined by an underscore, for example
                    // "S1_G2". It travels with the value into SetValueWithEngineInfo.
                    client.EngineInfo.Info = $"{tag.CommUri.Server}_{tag.CommUri.Group}";

                    tag.SetValueWithEngineInfo(DataValueResult[0].Value, client.EngineInfo);

                    //Report read
                    var nameAll = $"{client.Target}{(String.IsNullOrEmpty(client.Path) ? "" : $"/{client.Path}")}";
                    string ValueLog = string.Format(StringTable.OPCUAClient_Read, nameAll, tag.CommUri.Item, DataValueResult[0].Value);
                    RuntimeLogger.Log(MessageSeverity.WARN, RuntimeSource.IO_TAG, ValueLog);
                }

            }
            catch (Exception ex)
            {
                // Any exception marks the tag bad and reports code 6 to every status document. The
                // exception message then goes into the warning text.
                tag.Quality.Value = 0;

                if (docNames != null)
                {
                    foreach (var element in docNames)
                    {
                        UpdateDriverStatusDocument(6, 1, element);
                    }
                }

                var dev = $"{client.Target}{(string.IsNullOrEmpty(client.Path) ? "" : $"/{client.Path}")}";
                string ErrorDescription = string.Format(StringTable.OPCUAClient_Read_Error, ex.Message, dev, tag.CommUri.Item);
                RuntimeLogger.Log(MessageSeverity.WARN, RuntimeSource.IO_TAG, ErrorDescription);
            }


            return;
        }

        /// <summary>
        /// Each dictionary value is the node text for the tag used as its key, and entries are read
        /// one at a time in the dictionary's enumeration order. Exceptions raised while reading an
        /// entry are caught inside Read, so later entries are still read.
        /// </summary>
        public void ReadAll(Dictionary<ITag, string> dic)
        {
            foreach (KeyValuePair<ITag, string> entry in dic)
            {
                Read(entry.Value, entry.Key);
            }

        }
        #endregion
    }
}
