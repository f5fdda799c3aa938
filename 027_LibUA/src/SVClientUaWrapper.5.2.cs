/*
 * Reads OPC UA node values into runtime tags and turns tag contents back into values typed for the
 * server. Read checks the client, the requested action mode and the connection on the LEQpwLJctix
 * field. It then parses the node id, issues a single Value read and sets the tag's quality, the
 * status and a log entry from the result. ReadAll calls Read once per dictionary entry.
 * GetValueParsed reads a node first to learn its current runtime type, then converts the tag's
 * value into that type. For arrays it instead copies the server array and replaces one element.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Kernel.Helpers;
using Kernel.Tag;
using ConfigSuite.ProjectSettings;
using Kernel.Messages;
using LibUA.Core;

namespace LibUA
{
    public partial class SVClientUaWrapper
    {
        /// <summary>
        /// Exits early without touching the tag when the client check fails, the field is null or
        /// the requested action is not a read mode; every later failure path sets quality to 0 and
        /// logs, and only a successful read sets 192.
        /// </summary>
        public void Read(string item, ITag tag)
        {
            try
            {

                if (CheckClient() == false  || LEQpwLJctix == null)
                {
                    return;
                }

                // Only Read, ReadOnLocalEvent and ReadWrite allow reads; any other mode leaves the
                // tag's value and quality as they were.
                if (RequestedActions != Actions.Read
                    && RequestedActions != Actions.ReadOnLocalEvent
                    && RequestedActions != Actions.ReadWrite)
                {
                    return;
                }

                if (this.LEQpwLJctix.IsConnected == false)
                {
                    UpdateStatus(5, 1);
                    tag.Quality.Value = 0;

                    // Uses Target alone when Path is null or empty, otherwise Target + "/" + Path;
                    // the same expression builds the location in every log message here.
                    String target = LEQpwLJctix.Target + (string.IsNullOrEmpty(LEQpwLJctix.Path) ? "" : "/" + LEQpwLJctix.Path);

                    String error = String.Format(ConfigSuite.Internationalization.StringTable.OPCUAClient_Read_Error, "Server is not connected", target, tag.CommUri.Item);

                    RuntimeLogger.Log(LogLevel.MessageSeverity.DEBUG, RuntimeSource.OPCUACLIENT, error);
                    return;
                }

                DataValue[] retVal = null;
                // item is the configured node id text; a null result means it could not be parsed,
                // and no request is sent.
                NodeId nodeId = NodeId.TryParse(item);

               
                if (nodeId == null)
                {
                    String server;

                    server = String.Format(ConfigSuite.Internationalization.StringTable.OPCUAClient_Read_Error, ConfigSuite.Internationalization.StringTable.OPCUaClient_InvalidNodeId, LEQpwLJctix.Target + (string.IsNullOrEmpty(LEQpwLJctix.Path) ? "" : "/" + LEQpwLJctix.Path), item);

                    RuntimeLogger.Log(LogLevel.MessageSeverity.ERROR, RuntimeSource.OPCUACLIENT, server);

                    tag.Quality.Value = 0;
                    UpdateStatus(2, 1);
                    return;
                }

                LEQpwLJctix.Read(new ReadValueId[]
                {
                        new ReadValueId(nodeId, NodeAttribute.Value, null, default(QualifiedName)),
                }, out retVal);

                // An empty or missing result returns without changing quality or status, so the
                // tag keeps its previous state.
                if (retVal == null || retVal.Length is 0)
                    return;

                // A value whose status code has the severity bit set is not stored.
                if (retVal[0].StatusCode.HasValue && (((uint)retVal[0].StatusCode.Value) & 0x80000000u) != 0)
                {
                    tag.Quality.Value = 0;
                    // Example: a status of 0x80340000 has the top bit set and ends here with
                    // quality 0, while 0x40000000 has it clear and the value is stored.
                    String failed = String.Format(ConfigSuite.Internationalization.StringTable.OPCUAClient_Read_Error, $"0x{(uint)retVal[0].StatusCode.Value:X8}",
                        LEQpwLJctix.Target + (string.IsNullOrEmpty(LEQpwLJctix.Path) ? "" : "/" + LEQpwLJctix.Path), tag.CommUri.Item);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.DEBUG, RuntimeSource.OPCUACLIENT, failed);
                    return;
                }

                UpdateStatus(0, 1);
                tag.Quality.Value = 192;

                // EngineInfo is a single object on the field that every tag read through it
                // shares, so Info must be overwritten with this tag's server and group right
                // before the value is set, or the tag would carry the previous tag's info.
                this.LEQpwLJctix.EngineInfo.Info = tag.CommUri.Server + "_" + tag.CommUri.Group;

                tag.SetValueWithEngineInfo(retVal[0].Value, LEQpwLJctix.EngineInfo);

                String log = String.Format(ConfigSuite.Internationalization.StringTable.OPCUAClient_Read,
                    LEQpwLJctix.Target + (string.IsNullOrEmpty(LEQpwLJctix.Path) ? "" : "/" + LEQpwLJctix.Path), tag.CommUri.Item, retVal[0].Value);

                RuntimeLogger.Log(LogLevel.MessageSeverity.DEBUG, RuntimeSource.OPCUACLIENT, log);
            }
            catch (Exception e)
            {
                // Any exception from the read or from storing the value lands here, so Read never
                // throws to its caller; quality drops to 0 even if the value was already set
                // before logging failed.
                tag.Quality.Value = 0;
                UpdateStatus(6, 1);

                String log = String.Format(ConfigSuite.Internationalization.StringTable.OPCUAClient_Read_Error, e.Message, LEQpwLJctix.Target + (string.IsNullOrEmpty(LEQpwLJctix.Path) ? "" : "/" + LEQpwLJctix.Path), tag.CommUri.Item);

                RuntimeLogger.Log(LogLevel.MessageSeverity.DEBUG, RuntimeSource.OPCUACLIENT, log);
            }
        }

        /// <summary>
        /// Reads each pair in turn, with the key as the tag and the value as the node id text;
        /// since Read catches its own exceptions, one failing item does not stop the rest.
        /// </summary>
        public void ReadAll(Dictionary<ITag, string> dic)
        {
            foreach (var pair in dic)
            {
                Read(pair.Value, pair.Key);
            }
        }

        /// <summary>
        /// Converts the tag's own value into the runtime type of the node's current server value;
        /// value receives the raw server value as soon as the read succeeds, even when conversion
        /// then fails and null is returned.
        /// </summary>
        public object GetValueParsed(NodeId nodeId, ITag tag, int currentIndex, ref object value)
        {
            object retVal = null;
            DataValue[] ret;
            Type type;
            List<ITag> vectorTags;
            ITag variableTag;
            string sType;
            Array retArray;
            object teste;
            Array cpArray;
            try
            {
                if (CheckClient() == false)
                    return retVal;

                if (LEQpwLJctix == null || nodeId == null)
                    return retVal;

                LEQpwLJctix.Read(new ReadValueId[]
                {
                        new ReadValueId(nodeId, NodeAttribute.Value, null, default(QualifiedName)),
                }, out ret);

                if (ret == null || ret.Length == 0 || ret[0].Value == null)
                    return retVal;

                type = ret[0].Value.GetType();
                value = ret[0].Value;

                // Array types have names such as "Int32[]"; an empty array skips this branch and
                // then matches no case below, returning null.
                if (type.Name.Contains("[]"))
                {
                    retArray = ret[0].Value as Array;

                    if (retArray != null && retArray.Length > 0)
                    {
                        // vectorTags holds one tag per element; if currentIndex has no matching
                        // tag, null is returned.
                        vectorTags = TagManager.GetVectorTags(tag, retArray.Length);
                        if (vectorTags.Count <= currentIndex)
                            return retVal;

                        variableTag = vectorTags[currentIndex];
                        // The element type comes from the first element; a null first element
                        // throws and ends in the empty catch with a null result.
                        Type arrType = retArray.GetValue(0).GetType();
                        teste = (TypeDescriptor.GetConverter(arrType).ConvertFromInvariantString(GetTagValueString(variableTag)));
                        cpArray = Array.CreateInstance(arrType, retArray.Length);
                        // The server array is copied and only the element at currentIndex is
                        // replaced, so the others are sent unchanged. Example: server [1,2,3],
                        // currentIndex 1 and element tag text "7" give [1,7,3].
                        Array.Copy(retArray, cpArray, retArray.Length);
                        cpArray.SetValue(teste, currentIndex);
                        retVal = cpArray;
                        return retVal;
                    }
                }

                // Matching is on the short type name; any name not listed falls to default and
                // leaves the result null.
                sType = type.Name;
                // Parse calls throw on text that does not fit the type, for example "300" for
                // Byte, and the empty catch turns that into a null result.
                switch (sType)
                {
                    case "Single":
                        {
                            retVal = (object)float.Parse(GetTagValueString(tag));
                            break;
                        }
                    case "Int64":
                        {
                            retVal = (object)Int64.Parse(tag.Value.ValueString);
                            break;
                        }
                    case "UInt32":
                        {
                            retVal = (object)uint.Parse(tag.Value.ValueString);
                            break;
                        }
                    case "Int32":
                        {
                            retVal = (object)tag.Value.ValueInt;
                            break;
                        }
                    case "Int16":
                        {
                            retVal = (object)Int16.Parse(tag.Value.ValueString);
                            break;
                        }
                    case "Double":
                        {
                            retVal = (object)Double.Parse(GetTagValueString(tag));
                            break;
                        }
                    case "Float":
                        {
                            retVal = (object)tag.Value.ValueReal;
                            break;
                        }
                    case "DateTime":
                        {
                            retVal = (object)tag.Value.ValueDateTime;
                            break;
                        }
                    case "Boolean":
                        {
                            retVal = (object)tag.Value.ValueBool;
                            break;
                        }
                    case "UInt16":
                        {
                            retVal = (object)UInt16.Parse(tag.Value.ValueString);
                            break;
                        }
                    case "UInt64":
                        {
                            retVal = (object)UInt64.Parse(tag.Value.ValueString);
                            break;
                        }
                    case "Byte":
                        {
                            retVal = (object)Byte.Parse(tag.Value.ValueString);
                            break;
                        }
                    case "SByte":
                        {
                            retVal = (object)SByte.Parse(tag.Value.ValueString);
                            break;
                        }
                    case "String":
                        {
                            retVal = tag.Value.ValueString;
                            break;
                        }
                    default:
                        break;

                }
            }
            catch (Exception)
            {
            }
            // null means no value could be produced, whether from a failed client check, a null
            // field or node id, an empty read, an unlisted type or any exception.
            return retVal;
        }
    }
}
