/*
 * Loads the symbol metadata of the connected PLC once per connection, either from a cache file or
 * by browsing data blocks and variables online, and records whether the type-info tree is
 * complete. The static constructor builds JSON options that store the private fields of Runtime's
 * nested cache types, and the maps it creates are static, so all instances share them. The
 * instance constructor creates the per-instance lookup maps that the loading path fills.
 * LoadSymbolMetadataTimed drives the load. UpdateTreeMetadataComplete and
 * CollectMissingRelationIds then walk the type relations from each data block to find type info
 * the connection lacks.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using S7CommPlusDriver;
using CacheLocking;

namespace SvDrivers
{
    public partial class Runtime
    {
        static Runtime()
        {
            JsonOptions = new JsonSerializerOptions
            {
                WriteIndented = true,
                TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { UsePrivateFields } }
            };
            // Ordinal comparison: names differing only in case are separate entries.
            ConnectionsByName = new ConcurrentDictionary<string, LockedResource>(StringComparer.Ordinal);
            ObjectCache = new ConcurrentDictionary<string, object>(StringComparer.Ordinal);
        }

        public Runtime()
        {
            syncRoot = new object();
            // Format "N" gives 32 hex digits with no hyphens.
            channelRuntimeId = Guid.NewGuid().ToString("N");
            plcVariables = new List<VarInfo>();
            TagCache = new Dictionary<string, VarInfo>(StringComparer.Ordinal);
            TypeInfoByName = new Dictionary<string, ArrayInfo>(StringComparer.Ordinal);
            BlockNamesById = new Dictionary<uint, string>();
            ObjectNamesById = new Dictionary<uint, string>();
            AliasMap = new Dictionary<string, string>(StringComparer.Ordinal);
            LooseShapeNames = new Dictionary<string, string>(StringComparer.Ordinal);
            // Unlike the other name maps, UDT lookups ignore case.
            udtsByName = new Dictionary<string, S7CommPlusConnection.UdtInfo>(StringComparer.OrdinalIgnoreCase);
            ChildrenByParentId = new Dictionary<uint, List<DbMember>>();
            ProcessedNames = new HashSet<string>(StringComparer.Ordinal);
        }

        /// <summary>
        /// The symbol cache holders keep their values in private fields behind Get/Set methods; the cache file
        /// carries those fields.
        /// </summary>
        private static void UsePrivateFields(JsonTypeInfo typeInfo)
        {
            // Only object contracts of types declared directly inside Runtime are changed;
            // collections, primitives and other types keep their default contracts.
            if (typeInfo.Kind != JsonTypeInfoKind.Object || typeInfo.Type.DeclaringType != typeof(Runtime))
                return;

            // Clearing removes public properties such as DataBlockEntry.Name, so only instance
            // fields are written, each under its field name.
            typeInfo.Properties.Clear();
            foreach (FieldInfo field in typeInfo.Type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                JsonPropertyInfo property = typeInfo.CreateJsonPropertyInfo(field.FieldType, field.Name);
                property.Get = field.GetValue;
                property.Set = field.SetValue;
                typeInfo.Properties.Add(property);
            }
        }

        /// <summary>
        /// Loads the symbols of the connected PLC: from the symbol cache file when it matches this endpoint, else
        /// online (data blocks and variables), then saves the cache. A reconnect keeps the symbols already loaded.
        /// Returns 0, or the library's error code.
        /// </summary>
        private int LoadSymbolMetadataTimed(Configuration configuration, S7CommPlusConnection.CpuInfo cpu, bool isReconnect)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            // A first connect, or a reconnect while not polling, goes on to reload; a reconnect
            // while polling skips both the cache and the browse.
            if (isReconnect && IsPolling)
            {
                LogInfo("Driver Siemens-TIA-TLS - Symbol metadata kept on reconnect SymbolSource=" + symbolSource + " Tags=" + plcVariables.Count);
                return 0;
            }

            if (TryLoadCache(configuration, BuildPointsFileName(configuration), out string reason))
            {
                symbolSource = "cache";
            }
            else
            {
                LogInfo("Driver Siemens-TIA-TLS - Symbol cache not used: " + reason);
                // Either library call failing returns its code before any field is assigned, so
                // earlier datablocks and plcVariables stay in place.
                int result = connection.GetListOfDatablocks(out List<S7CommPlusConnection.DatablockInfo> blocks);
                if (result != 0)
                    return result;

                result = connection.Browse(out List<VarInfo> variables);
                if (result != 0)
                    return result;

                // The new lists must be assigned before tag normalization and the cache rebuild,
                // which read them.
                datablocks = blocks;
                plcVariables = variables;
                NormalizeTagNames();
                RebuildTagCache();
                ClearNodes();
                // IsPolling must be set before UpdateTreeMetadataComplete, which returns false
                // while it is unset.
                IsPolling = true;
                symbolSource = "online";
                UpdateTreeMetadataComplete();
                LoadCpuCache(configuration, cpu);
            }

            LogInfo("Driver Siemens-TIA-TLS - Symbol metadata loaded SymbolSource=" + symbolSource + " Tags=" + plcVariables.Count + " TreeMetadataComplete=" + treeMetadataComplete + " elapsedMs=" + stopwatch.ElapsedMilliseconds);
            return 0;
        }

        /// <summary>
        /// True when the symbols and the type-info cache are loaded, which is what a cache file must hold to be
        /// loaded again.
        /// </summary>
        private bool HasUsableMetadata()
        {
            // The type-info cache is exported just to count it, so each call builds that export
            // again.
            return IsPolling && plcVariables != null && plcVariables.Count > 0
                && connection != null && connection.ExportTypeInfoCache().Count > 0;
        }

        private void UpdateTreeMetadataComplete()
        {
            // Example: with IsPolling false the result is false even when no relation id is
            // missing.
            treeMetadataComplete = IsPolling && CollectMissingRelationIds().Count == 0;
        }

        /// <summary>
        /// The type-info relation ids of the data blocks, and of the types they refer to, whose type info the
        /// connection does not hold.
        /// </summary>
        private List<uint> CollectMissingRelationIds()
        {
            List<uint> missing = new List<uint>();
            if (connection == null || datablocks == null)
                return missing;

            HashSet<uint> seen = new HashSet<uint>();
            // Seeds the walk with the nonzero type-info ids of the non-null blocks.
            Queue<uint> pending = new Queue<uint>(datablocks.Where(b => b != null && b.db_block_ti_relid != 0).Select(b => b.db_block_ti_relid));
            while (pending.Count > 0)
            {
                uint relationId = pending.Dequeue();
                // The seen set stops cycles and duplicates, so each id is checked once.
                if (!seen.Add(relationId))
                    continue;
                if (!connection.HasTypeInfo(relationId))
                {
                    // A missing id is not expanded, since its referenced ids cannot be read.
                    // Example: block A refers to B; if B is missing the result is [B] and B's
                    // children are never visited.
                    missing.Add(relationId);
                    continue;
                }
                foreach (uint child in connection.GetReferencedTypeInfoRelationIds(relationId))
                    pending.Enqueue(child);
            }
            return missing;
        }
    }
}
