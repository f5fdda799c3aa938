/*
 * Reads the argument metadata of an OPC UA method node and invokes such methods through the
 * connected client. GetMethodInfo resolves the method's InputArguments and OutputArguments child
 * nodes by browse path. It passes each found node to ReadMethodArguments, which reads the node's
 * Value and turns each decoded Argument into a MethodItem. Call sends a single method call request
 * and copies its outputs into caller-supplied tags by position. Both public methods act only when
 * Client is non-null and connected.
 */
using System;
using System.Collections.Generic;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings.Helpers;
using Kernel;
using Kernel.Helpers;
using Kernel.Tag;
using LibUA.Core;
using SVServices.GenTag;

namespace LibUA
{
    public partial class SVClientUaWrapper
    {
        /// <summary>
        /// Returns an empty list when the id is null or empty, cannot be parsed, or the client is
        /// not connected. Otherwise input parameters come before output parameters in the list.
        /// </summary>
        public List<MethodItem> GetMethodInfo(string nodeMethod)
        {
            var methodsNodes = new List<MethodItem>();

            if (!string.IsNullOrEmpty(nodeMethod) && this.Client != null && this.Client.IsConnected)
            {
                var nodeid = NodeId.TryParse(nodeMethod);
                if (nodeid == null)
                {
                    return methodsNodes;
                }

                // The switch below tells inputs from outputs only by result index, so this order
                // (InputArguments at 0, OutputArguments at 1) must match the order of the results.
                var paths = new BrowsePath[]
                {
                    new(nodeid,
                        new[] { new RelativePathElement(null, false, false, new QualifiedName("InputArguments")) }),
                    new(nodeid,
                        new[] { new RelativePathElement(null, false, false, new QualifiedName("OutputArguments")) })
                };            
                this.Client.TranslateBrowsePathsToNodeIds(paths, out var targetNodeIds);

                if (targetNodeIds != null)
                {
                    for (var j = 0; j < targetNodeIds.Length; j++)
                    {
                        var targetNodeId = targetNodeIds[j];
                        // A path whose status is not Good is skipped. For example, a method with
                        // no InputArguments child yields only OutParam items.
                        if (targetNodeId.StatusCode == StatusCode.Good)
                        {
                            switch (j)
                            {
                                case 0:
                                {
                                    // Only the first target of each path is read, and a path with
                                    // no targets adds nothing.
                                    if (targetNodeId.Targets.Length == 0)
                                        continue;

                                    var nId = targetNodeId.Targets[0].Target;
                                    methodsNodes.AddRange(ReadMethodArguments(nId, Kernel.Helpers.OpcUaMethodItemType.InParam));
                                    break;
                                }
                                case 1:
                                    if (targetNodeId.Targets.Length == 0)
                                        break;

                                    var nIdIn = targetNodeId.Targets[0].Target;
                                    methodsNodes.AddRange(ReadMethodArguments(nIdIn, Kernel.Helpers.OpcUaMethodItemType.OutParam));
                                    break;
                            }
                        }
                    }

                }
            }

            return methodsNodes;
        }

        /// <summary>
        /// Reads the Value attribute of an arguments node and returns one MethodItem per Argument
        /// found in it, tagged with the given parameter type. A null node gives an empty list.
        /// </summary>
        private List<MethodItem> ReadMethodArguments(NodeId nId, Kernel.Helpers.OpcUaMethodItemType type)
        {
            var methodsNodes = new List<MethodItem>();

            if (nId != null)
            {
                DataValue[] inputArgumentsAsExtensionObjects = null;
                if (nId != null)
                {
                    this.Client.Read(
                        new ReadValueId[]
                        {
                            new(nId, NodeAttribute.Value)
                        },
                        out inputArgumentsAsExtensionObjects);
                }

                // A null read result is treated as an empty array, so nothing is added.
                foreach (var arg in inputArgumentsAsExtensionObjects ?? Array.Empty<DataValue>())
                {
                    // Only values that are ExtensionObject arrays are processed; any other value
                    // shape is ignored.
                    if (arg.Value is not ExtensionObject[] value) continue;

                    foreach (var extensionObject in value)
                    {
                        // The payload is decoded first, so the Argument type check below can
                        // match.
                        extensionObject.TryDecodeByteString();

                        if (extensionObject.Payload is not Argument arg2) continue;

                        // When the argument has no DataType, the fallback identifier 12 is used.
                        // Type then holds the UAConst member name, or the bare number if the value
                        // is not a defined member.
                        var typeArg = (UAConst)(arg2.DataType?.NumericIdentifier ?? 12);
                        var methodInfo = new MethodItem()
                        {
                            Name = arg2.Name,
                            Description = arg2.Description?.Text,
                            Type = typeArg.ToString(),
                            MethodType = type
                        };
                        methodsNodes.Add(methodInfo);
                    }
                }
            }

            return methodsNodes;
        }


        /// <summary>
        /// Invokes the method identified by methodName on the node returned by GetParentNode and
        /// returns the call status.
        /// </summary>
        public StatusCode Call(string methodName, object[] args, List<ITag> itagsResult)
        {
            if (this.Client != null && this.Client.IsConnected)
            {

                var nodeid = NodeId.TryParse(methodName);
                var parentNode = GetParentNode(nodeid);
                var methodConfiguration = new[]
                    { new CallMethodRequest(parentNode, nodeid, args) };            
                var status = this.Client.Call(methodConfiguration, out var result);

                // Outputs are written into itagsResult by position, and only when the call is
                // Good. Extra outputs are dropped and null tags are skipped. For example, 3
                // outputs and 2 tags update only tags 0 and 1.
                if (itagsResult != null && status == StatusCode.Good && result.Length > 0)
                {
                    var firstResult = result[0];
                    for (var ii = 0; ii < firstResult.Outputs.Length; ii++)
                    {
                        if(itagsResult.Count <= ii)
                            break;
                        if(itagsResult[ii] != null)
                            itagsResult[ii].Value.Value = firstResult.Outputs[ii];
                    }
                }
                
                return status;
            }
            
            
            // When not connected, no call is made and BadNotConnected is returned.
            return StatusCode.BadNotConnected;
        }
    }
}
