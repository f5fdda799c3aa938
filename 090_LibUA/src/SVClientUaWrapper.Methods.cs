/*
 * Reads the argument definitions of an OPC UA method node and invokes methods through the wrapped
 * client connection. GetMethodInfo translates browse paths to the method's InputArguments and
 * OutputArguments children, then passes each node it finds to ReadMethodArguments.
 * ReadMethodArguments reads that node's Value and turns each decoded Argument into a MethodItem
 * marked as input or output. Call finds the owning object through GetParentNode, sends one call
 * request and writes the outputs back into caller-supplied tags by position. Both public methods
 * use the shared client field only while it reports a connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Kernel;
using Kernel.Tag;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Messages;
using LibUA.Core;

namespace LibUA
{
    public partial class SVClientUaWrapper
    {
        /// <summary>
        /// Returns inputs first, then outputs, in the order the server lists them. An empty list
        /// comes back for a null or empty id, a closed connection, an id that does not parse, or
        /// failed translations, so callers cannot tell those cases from a method without arguments.
        /// </summary>
        public List<MethodItem> GetMethodInfo(string nodeMethod)
        {
            List<MethodItem> list = new List<MethodItem>();
            if (!string.IsNullOrEmpty(nodeMethod))
            {
                if (client != null && client.IsConnected)
                {
                    NodeId nodeId = NodeId.TryParse(nodeMethod);
                    if (nodeId == null)
                    {
                        return list;
                    }

                    // Each path element carries a default reference type id with includeSubtypes
                    // false, so only the browse names select the two children.
                    NodeId dataType = default(NodeId);
                    BrowsePath[] browsePaths = new BrowsePath[2]
                    {
                        new BrowsePath(nodeId, new RelativePathElement[1]
                        {
                            new RelativePathElement(dataType, isInverse: false, includeSubtypes: false, new QualifiedName("InputArguments"))
                        }),
                        new BrowsePath(nodeId, new RelativePathElement[1]
                        {
                            new RelativePathElement(dataType, isInverse: false, includeSubtypes: false, new QualifiedName("OutputArguments"))
                        })
                    };
                    BrowsePathResult[] translation;
                    // Results come back in request order, so index 0 is the input path and index 1
                    // the output path, which the switch below relies on.
                    client.TranslateBrowsePathsToNodeIds(browsePaths, out translation);
                    if (translation != null)
                    {
                        for (int i = 0; i < translation.Length; i++)
                        {
                            BrowsePathResult browsePathResult = translation[i];
                            // A path with a nonzero status is skipped without affecting the other
                            // path.
                            if (browsePathResult.StatusCode != 0)
                            {
                                continue;
                            }

                            switch (i)
                            {
                                case 0:
                                {
                                    if (browsePathResult.Targets.Length == 0)
                                    {
                                        continue;
                                    }

                                    // When a path resolves to several nodes, only the first target
                                    // is used.
                                    NodeId target = browsePathResult.Targets[0].Target;
                                    list.AddRange(ReadMethodArguments(target, OpcUaMethodItemType.Input));
                                    continue;
                                }
                                case 1:
                                {
                                    if (browsePathResult.Targets.Length != 0)
                                    {
                                        NodeId target = browsePathResult.Targets[0].Target;
                                        list.AddRange(ReadMethodArguments(target, OpcUaMethodItemType.Output));
                                    }

                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Expects the node's Value to be an array of extension objects; any other value shape
        /// yields no items.
        /// </summary>
        private List<MethodItem> ReadMethodArguments(NodeId node, OpcUaMethodItemType inputType)
        {
            List<MethodItem> list = new List<MethodItem>();
            if (node != null)
            {
                DataValue[] values = null;
                if (node != null)
                {
                    client.Read(new ReadValueId[1]
                    {
                        new ReadValueId(node, NodeAttribute.Value, null, default(QualifiedName))
                    }, out values);
                }


                DataValue[] array = values ?? Array.Empty<DataValue>();
                foreach (DataValue dataValue in array)
                {
                    if (dataValue.Value is ExtensionObject[] { Length: > 0 } array2)
                    {
                        for (int j = 0; j < array2.Length; j++)
                        {
                            // The payload is decoded in place before the type test; objects that
                            // do not decode to an Argument are dropped.
                            array2[j].TryDecodeByteString();
                            if (array2[j].Payload is Argument { } argument)
                            {
                                // When the argument has no data type id, 12 is used instead. The
                                // enum member name becomes the Type text, or the bare number if no
                                // member matches.
                                UAConst uAConst = (UAConst)(argument.DataType?.NumericIdentifier ?? 12);
                                MethodItem item = new MethodItem
                                {
                                    Name = argument.Name,
                                    Description = argument.Description?.Text,
                                    Type = uAConst.ToString(),
                                    MethodType = inputType
                                };
                                list.Add(item);
                            }
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Calls the method on the object that owns it; with no open connection nothing is sent and
        /// BadNotConnected is returned.
        /// </summary>
        public StatusCode Call(string methodName, object[] args, List<ITag> itagsResult)
        {
            if (client != null && client.IsConnected)
            {
                // The parsed id is sent as the method id, and its parent as the object id of the
                // request.
                NodeId objectId = NodeId.TryParse(methodName);
                NodeId parentNode = GetParentNode(objectId);
                StatusCode val = client.Call(new CallMethodRequest[1]
                {
                    new CallMethodRequest(parentNode, objectId, args)
                }, out var results);
                // Outputs are copied only on a zero status with at least one result. For example,
                // three outputs and a list of two tags fill both tags and ignore the third output;
                // a null slot is skipped but still uses up its position.
                if (itagsResult != null && val == 0 && results.Length != 0)
                {
                    CallMethodResult callMethodResult = results[0];
                    for (int i = 0; i < callMethodResult.Outputs.Length; i++)
                    {
                        if (itagsResult.Count <= i)
                        {
                            break;
                        }

                        if (itagsResult[i] != null)
                        {
                            itagsResult[i].Value.Value = callMethodResult.Outputs[i];
                        }
                    }
                }

                // The service status is returned even when no outputs were copied.
                return val;
            }

            return StatusCode.BadNotConnected;
        }
    }
}
