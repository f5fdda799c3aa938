/*
 * Lists the input and output arguments of OPC UA methods and calls those methods through the
 * wrapper's shared client. GetMethodInfo resolves a method's InputArguments and OutputArguments
 * properties. ReadMethodArguments then reads each property's value as Argument extension objects
 * and turns them into MethodItem entries. Call locates the owning object with GetParentNode, sends
 * a single call request, and copies the outputs into caller tags. Each public method gives up
 * early with null, an empty list or BadNotConnected when the client is missing or disconnected.
 */
using ConfigSuite;
using ConfigSuite.Drivers;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Tags;
using Kernel;
using Kernel.Controls.ControlMx.Toolbox;
using Kernel.Helpers;
using Kernel.Tag;
using LibUA.Core;
using Mx6.Helpers;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace LibUA
{
    public partial class SVClientUaWrapper
    {
        /// <summary>
        /// Finds the node that owns a method by browsing the method's inverse references. It
        /// returns null on a null id, no connection, or any empty browse result.
        /// </summary>
        public NodeId GetParentNode(NodeId methodId)
        {
            if (methodId == null) return null;

            if(client == null) return null;

            if (!client.IsConnected) return null;

            BrowseResult[] referencedTags;
            // One browse description is sent. So when several inverse references exist, the result
            // is whichever target the server lists first.
            client.Browse(new BrowseDescription[] {
                    new BrowseDescription(
                        methodId,
                        BrowseDirection.Inverse, NodeId.Zero,
                        false, uint.MaxValue,
                        BrowseResultMask.All
                        )
                    }, 1, out referencedTags);

            if (referencedTags == null) return null;

            if (referencedTags.Length == 0) return null;

            // Only one description was sent, so only the first result is examined.
            BrowseResult res = referencedTags[0];

            //ahora voy a ver si result tiene elementos
            if (res.Refs == null) return null;

            if (res.Refs.Length == 0) return null;

            return res.Refs[0].TargetId;
            
        }
        /// <summary>
        /// Returns input items before output items, because path index 0 is handled first. An
        /// unparsable or empty id, or no connection, yields an empty list.
        /// </summary>
        public List<MethodItem> GetMethodInfo(string nodeMethod)
        {
            var result = new List<MethodItem>();

            if (string.IsNullOrEmpty(nodeMethod)) return result;

            if (client == null) return result;

            if (!client.IsConnected) return result;

            NodeId methodId = NodeId.TryParse(nodeMethod);

            if (methodId == null) return result;

            // The order of the two paths matters: the switch below treats result 0 as input and
            // result 1 as output.
            BrowsePath[] paths = {
                new BrowsePath(methodId, new []{
                    new RelativePathElement(null, false, false, new QualifiedName("InputArguments"))
                }),
                new BrowsePath(methodId, new []{
                    new RelativePathElement(null, false, false, new QualifiedName("OutputArguments"))
                })
            };

            client.TranslateBrowsePathsToNodeIds(paths, out BrowsePathResult[] pathResults);

            if (pathResults != null)
            {
                for (int i = 0; i < pathResults.Length; i++)
                {
                    BrowsePathResult browseResult = pathResults[i];

                    // A path that fails to translate is skipped. A method with no InputArguments
                    // property therefore yields only output items.
                    if (browseResult.StatusCode == StatusCode.Good)
                    {
                        switch (i)
                        {
                            case 0:
                                //argumento de entrada

                                if (browseResult.Targets.Length == 0) continue;

                                NodeId targetInputArgument = browseResult.Targets[0].Target;

                                result.AddRange(ReadMethodArguments(targetInputArgument, OpcUaMethodItemType.Input));

                                break;
                            case 1:
                                //argumento de salida

                                if (browseResult.Targets.Length == 0) continue;

                                NodeId targetOutputArgument = browseResult.Targets[0].Target;

                                result.AddRange(ReadMethodArguments(targetOutputArgument, OpcUaMethodItemType.Output));

                                break;
                        }
                    }

                }

                
                
                
            }

            return result;
        }

        /// <summary>
        /// Reads the argument property's value and keeps every element that decodes to an Argument,
        /// tagging each with the given input or output kind.
        /// </summary>
        private List<MethodItem> ReadMethodArguments(NodeId nodeVariableArgument, OpcUaMethodItemType methodItemType)
        {
            List<MethodItem> result = new List<MethodItem>();

            if(nodeVariableArgument != null)
            {
                DataValue[] targetArgument = null;

                if (nodeVariableArgument != null)
                {
                    client.Read(new ReadValueId[] {
                            new ReadValueId(
                                nodeVariableArgument,
                                NodeAttribute.Value,
                                null,
                                default(QualifiedName))
                        }, out targetArgument);
                }

                if (targetArgument == null) return result;

                foreach (DataValue dataValue in targetArgument)
                {
                    // Only a value that is an ExtensionObject array is used; any other value shape
                    // contributes nothing.
                    var targetArgumentTyped = dataValue.Value as ExtensionObject[];

                    if (targetArgumentTyped != null)
                    {
                        foreach (var extObj in targetArgumentTyped)
                        {
                            // The decode attempt must come first, since the Argument cast below
                            // only succeeds on a decoded payload. Elements that don't become
                            // Arguments are skipped.
                            extObj.TryDecodeByteString();

                            var arg = extObj.Payload as Argument;

                            if (arg != null)
                            {
                                // A missing DataType defaults to String. A numeric identifier with
                                // no matching UAConst member makes ToString produce the number as
                                // text.
                                var dataType = (UAConst)((arg.DataType == null) ? (uint)UAConst.String : arg.DataType.NumericIdentifier);

                                MethodItem methodItem = new MethodItem()
                                {
                                    Name = arg.Name,
                                    Description = arg.Description?.Text,
                                    Type = dataType.ToString(),
                                    MethodType = methodItemType
                                };

                                result.Add(methodItem);
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Invokes the method given by its node id string and writes its outputs into itagsResult
        /// by position.
        /// </summary>
        public StatusCode Call(string methodName, object[] args, List<ITag> itagsResult)
        {
            if (client == null) return StatusCode.BadNotConnected;

            if (!client.IsConnected) return StatusCode.BadNotConnected;


            NodeId methodId = NodeId.TryParse(methodName);
            // The object id depends on a fresh browse. If that browse finds nothing, null is
            // passed as the object.
            NodeId objectdId = GetParentNode(methodId);
            
                
            var req  = new LibUA.Core.CallMethodRequest[] {
                    new LibUA.Core.CallMethodRequest(
                        objectdId as NodeId,
                        methodId,
                        args)
                };

            CallMethodResult[] results;

            StatusCode statusCode = client.Call(req, out results);

            // Tags are only written when the caller supplied a list and the call returned Good.
            if (itagsResult != null)
            {
                if (statusCode == StatusCode.Good)
                {
                    if (results.Length > 0)
                    {
                        var result = results[0];

                        // Outputs map to tags by index and stop at the shorter list; a null tag
                        // leaves its slot unwritten. For example, 3 outputs and 2 tags write
                        // outputs 0 and 1 and drop output 2.
                        for (int i = 0; i < result.Outputs.Length; i++)
                        {
                            if (itagsResult.Count <= i) break;

                            if (itagsResult[i] != null)
                            {
                                itagsResult[i].Value.Value = result.Outputs[i];
                            }
                        }
                    }
                }
            }

            // The returned status is the one client.Call returned for the whole request.
            return statusCode;

        }

    }
}
