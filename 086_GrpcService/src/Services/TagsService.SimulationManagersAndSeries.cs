/*
 * Handles the tag-service gRPC calls for starting or stopping tag simulation, removing tag
 * communication, listing manager names, resolving a chart series into element names, and preparing
 * tag names for chunked transfer. Simulation and communication requests are passed straight to
 * TagManager and answered with empty replies. GetSerieItems parses a series' x-axis tag expression
 * and calls ManageVectorIndex to replace tag-valued indexes with current values before it looks up
 * the tag. InitRetrieveAllTagsName serializes every tag name into the shared field allTagsNameMS.
 * ReadAllTagsName replies under a static lock, and GetChartValuesNameStream returns
 * length-prefixed chunks from the shared _importStream.
 */
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Helpers;
using Kernel.Tag;
using static ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;
using static ConfigSuite.Internationalization.StringTable;
using static Kernel.Messages.RuntimeSource;

namespace GrpcService.Services;

public partial class TagsService : Tags.TagsBase
{
    /// <summary>
    /// The reply carries no data, so the client gets no result from TagManager beyond the call
    /// completing.
    /// </summary>
    public override Task<StartStopTagSimulationReply> StartStopTagSimulation(StartStopTagSimulationRequest request, ServerCallContext context)
    {
        TagManager.StartStopTagSimulation(request.TagName, request.StartSimulation);
        return Task.FromResult(new StartStopTagSimulationReply());
    }
    
    public override Task<RemoveTagCommunicationReply> RemoveTagCommunication(RemoveTagCommunicationRequest request, ServerCallContext context)
    {
        TagManager.RemoveTagCommunication(request.TagName);
        return Task.FromResult(new RemoveTagCommunicationReply());
    }

    /// <summary>
    /// Collects the Key of each entry in TagManager.Managers in enumeration order; if there are no
    /// managers the reply list is empty.
    /// </summary>
    public override Task<RetrieveAllManagersNamesReply> RetrieveAllManagersNames(RetrieveAllManagersNamesRequest request, ServerCallContext context)
    {
        var managersNames = new List<string>();
        foreach (var manager in TagManager.Managers)
        {
            managersNames.Add(manager.Key);
        }
        
        var reply = new RetrieveAllManagersNamesReply()
        {
            Managers = {managersNames.ToArray()}
        };
        return Task.FromResult(reply);
    }

    /// <summary>
    /// Returns one name per element of the tag the expression resolves to, or null after a warning
    /// when the tag or its parent is missing or the tag is a DynamicVector.
    /// </summary>
    private string[]? GetSerieItems(string serieXAxisTag, string serieName)
    {
        string serieXAxisTagVector = serieXAxisTag;
        object? foundTag = null;
        var currentNumberOfElements = 0;
        TagManager? parentManager = null;

        // This first parse only finds indexes and member indexes that reference other tags, so
        // they can be replaced with those tags' current values.
        VectorTagEnumerator enumerator = new(serieXAxisTagVector, null)
        {
            AllowTagInIndex = true
        };

        if (enumerator.MoveNext())
        {
            if (enumerator.Current.Indexes.Length > 0)
            {
                // Index references are replaced in serieXAxisTag, and the lookup below uses the
                // resolved expression.
                ManageVectorIndex(ref serieXAxisTag, enumerator.Current.Indexes);
            }

            if (enumerator.Current.Member is not null && enumerator.Current.Member.Indexes.Length > 0)
            {
                ManageVectorIndex(ref serieXAxisTag, enumerator.Current.Member.Indexes);
            }

            // The substituted expression is parsed again, so the lookup below sees literal indexes
            // instead of tag references.
            serieXAxisTagVector = serieXAxisTag;

            enumerator = new VectorTagEnumerator(serieXAxisTagVector, null)
            {
                AllowTagInIndex = true
            };

            if (enumerator.MoveNext())
            {
                GeneralTagEnumerator generalTagEnumerator = new(serieXAxisTagVector, null);
                // FindTag runs only when the general parse reports NoError; otherwise foundTag
                // stays null and the warning below is logged.
                if (generalTagEnumerator.MoveNext() &&
                    generalTagEnumerator.Current.ErrorCode.Key == EnumTagStringErrors.NoError)
                {
                    foundTag = generalTagEnumerator.FindTag(enumerator.Current);
                }

                generalTagEnumerator.Dispose();
            }
        }

        if (foundTag is not null)
        {
            parentManager = ((ITypeString)foundTag).GetParent();
        }

        if (foundTag is null || parentManager is null)
        {
            // The message shows serieXAxisTagVector, which is the resolved expression when the
            // first parse succeeded and the original text otherwise.
            RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Tags, string.Format(Graphics_Chart_InvalidTagInSerie, serieXAxisTagVector, serieName));
            return null;
        }

        if (foundTag is DynamicVector)
        {
            RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Tags, Chart_DynamicVector);
            return null;
        }

        // Element count, for example a Vector3Dim with sizes 2, 3 and 4 gives 24 slots, a
        // TagManager gives its FlatTags count, and any other tag gives 1.
        if (foundTag is Vector1Dim v1d)
        {
            currentNumberOfElements = v1d.Size1.ValueInt;
        }
        else if (foundTag is Vector2Dim v2d)
        {
            currentNumberOfElements = v2d.Size1.ValueInt * v2d.Size2.ValueInt;
        }
        else if (foundTag is Vector3Dim v3d)
        {
            currentNumberOfElements = v3d.Size1.ValueInt * v3d.Size2.ValueInt * v3d.Size3.ValueInt;
        }
        else if (foundTag is TagManager tm)
        {
            currentNumberOfElements = tm.FlatTags.Count;
        }
        else
        {
            currentNumberOfElements = 1;
        }

        var serieItems = new string[currentNumberOfElements];
        if (foundTag is TagManager tagManager)
        {
            var tagIndex = 0;
            foreach (var tag in tagManager.FlatTags)
            {
                serieItems[tagIndex] = tag.Name.ValueString;
                tagIndex++;
            }
        }
        else if (foundTag is AbstractVector vector)
        {
            var elementIndex = 0;
            // Reset makes enumeration start at the first element even if the vector had been
            // enumerated before.
            vector.Reset();
            while (vector.MoveNext())
            {
                serieItems[elementIndex] = ((ITag)vector.Current).Name.ValueString;
                elementIndex++;
            }
        }
        else if (foundTag is ITag singleTag)
        {
            serieItems[0] = singleTag.Name.ValueString;
        }

        return serieItems;
    }
    
    private void ManageVectorIndex(ref string xAxisTagsString, string[] indexes)
    {
        for (var position = 0; position < indexes.Length; position++)
        {
            var member = indexes[position];
            var tagValue = member;
            if (!member.Contains('@'))
            {
                continue;
            }

            VectorTagEnumerator enumerator = new(member, null)
            {
                AllowTagInIndex = true
            };
            if (!enumerator.MoveNext())
            {
                continue;
            }

            GeneralTagEnumerator globalTagEnumerator = new(member, null);
            var found = globalTagEnumerator.FindTag(enumerator.Current);
            var parent = found is null ? null : ((ITypeString)found).GetParent();

            if (enumerator.Current.IsValid && parent is not null)
            {
                if (enumerator.Current.Indexes.Length > 0)
                {
                    // Recursion resolves nested references such as @V[@J] into tagValue before the
                    // outer tag is looked up.
                    ManageVectorIndex(ref tagValue, enumerator.Current.Indexes);
                }

                if (enumerator.Current.Member is not null && enumerator.Current.Member.Indexes.Length > 0)
                {
                    ManageVectorIndex(ref tagValue, enumerator.Current.Member.Indexes);
                }

                // The leading '@' is removed because the lookup under the parent uses the bare
                // name.
                if (tagValue.StartsWith('@'))
                {
                    tagValue = tagValue[1..];
                }

                var tag = parent.GetTag(tagValue, false);
                if (tag is null)
                {
                    globalTagEnumerator.Dispose();
                    continue;
                }

                // IndexOf replaces only the first occurrence of the index text for each entry in
                // indexes.
                var indexPosition = xAxisTagsString.IndexOf(member);
                if (indexPosition >= 0)
                {
                    xAxisTagsString = xAxisTagsString.Remove(indexPosition, member.Length);
                    xAxisTagsString = xAxisTagsString.Insert(indexPosition, tag.Value.Value.ToString()!);
                }
            }

            globalTagEnumerator.Dispose();
        }
    }
    
    /// <summary>
    /// Serialization errors are caught and reported as HasInitialized false instead of being
    /// raised; each call replaces allTagsNameMS with a new stream.
    /// </summary>
    public override Task<InitRetrieveAllTagsNameReply> InitRetrieveAllTagsName(InitRetrieveAllTagsNameRequest request, ServerCallContext context)
    {
        var hasInitialized = false;
        var tagList = TagManager.RetrieveAllTags(request.IncludeSystemTags);
        string[] tagNameList = new string[tagList.Count];
        for (int tagIndex = 0; tagIndex < tagList.Count; tagIndex++)
        {
            tagNameList[tagIndex] = tagList[tagIndex].Name.ValueString;
        }

        try
        {
            allTagsNameMS = new MemoryStream();
            ProtoBuf.Serializer.Serialize(allTagsNameMS, tagNameList);
            // The stream is rewound so later reads start at the first serialized byte, not at the
            // end left by Serialize.
            allTagsNameMS.Seek(0, SeekOrigin.Begin);
            hasInitialized = true;
        }
        catch
        {
            hasInitialized = false;
        }

        return Task.FromResult(new InitRetrieveAllTagsNameReply
        {
            HasInitialized = hasInitialized
        });
    }

    /// <summary>
    /// Static, so ReadAllTagsName calls from every service instance run one at a time.
    /// </summary>
    private static readonly object ReadAllTagsNameLock = new();

    public override Task<ReadAllTagsNameReply> ReadAllTagsName(ReadAllTagsNameRequest request, ServerCallContext context)
    {
        ReadAllTagsNameReply reply;
        lock (ReadAllTagsNameLock)
        {
            var buffer = ReadAllTagsName();
            // ByteString.CopyFrom copies the buffer, so the reply is not affected if the buffer is
            // reused afterwards; a null buffer gives a reply with empty FileBytes.
            reply = buffer is not null? new ReadAllTagsNameReply {FileBytes = Google.Protobuf.ByteString.CopyFrom(buffer)}: new ReadAllTagsNameReply();
        }
        return Task.FromResult(reply);
    }

    /// <summary>
    /// Reads up to 16382 bytes after a two-byte big-endian count, for example 300 bytes read gives
    /// prefix 0x01, 0x2C. The buffer is static and reused, and the whole 16384-byte array is
    /// returned, so bytes past the count may be left over from earlier reads. Returns null when
    /// there is no stream or nothing more is read.
    /// </summary>
    private static byte[]? GetChartValuesNameStream()
    {
        if (_importStream is null)
        {
            return null;
        }
        
        _importBuffer ??= new byte[16384];
        var bytesRead = _importStream.Read(_importBuffer, 2, _importBuffer.Length - 2);
        if (bytesRead is 0)
        {
            return null;
        }

        _importBuffer[0] = (byte) ((bytesRead & 0xFF00) >> 8);
        _importBuffer[1] = (byte) (bytesRead & 0xFF);

        return _importBuffer;
    }
}
