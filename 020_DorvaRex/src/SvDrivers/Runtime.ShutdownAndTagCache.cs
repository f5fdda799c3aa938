/*
 * Closes the PLC connection and resets driver state, rewrites tag names into "Tags.Table." or
 * "Blocks." form, builds a name-keyed tag cache, and resolves read and write addresses. Resolution
 * checks TagCache first. On a miss it looks the symbol up over the live connection and stores the
 * result in both TagCache and plcVariables, so later requests for that address are served from the
 * cache. Keys are compared ordinally, so a hit needs the quote-stripped address to equal a stored
 * name exactly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using S7CommPlusDriver;
using S7CommPlusDriver.ClientApi;
using PlcTag = S7CommPlusDriver.ClientApi.PlcTag;

namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// With nw false only the connection is dropped. With nw true every cache, lookup map and
        /// node is also cleared and the state flags are reset, so metadata must be loaded again.
        /// </summary>
        void Shutdown(bool nw)
        {
            if (connection != null)
            {
                try
                {
                    connection.Disconnect();
                    // RetryCount is reset only when Disconnect returns normally; an exception is
                    // swallowed and the connection is still discarded.
                    RetryCount = 0;
                }
                catch { }
            }
            // Once connection is null, TryLoadTagBySymbol returns false until a new connection is
            // assigned.
            connection = null;

            if (!nw)
            {
                return;
            }

            IsClosed = false;
            IsPolling = false;
            treeMetadataComplete = false;

            plcVariables.Clear();
            // datablocks is set to null rather than emptied, unlike the other collections.
            datablocks = null;
            TagCache.Clear();
            BlockNamesById.Clear();
            ObjectNamesById.Clear();
            AliasMap.Clear();
            LooseShapeNames.Clear();
            udtsByName.Clear();
            ChildrenByParentId.Clear();
            ProcessedNames.Clear();
            HasPartialUdtLoad = false;
            ClearNodes();
            IsAborted = false;
        }

        /// <summary>
        /// Removes a six-character area prefix and swaps it for "Tags.Table.", and prefixes any
        /// other name with "Blocks.". For example, "MArea.Speed" becomes "Tags.Table.Speed" and
        /// "DB1.Value" becomes "Blocks.DB1.Value". A second pass would turn "Tags.Table.Speed" into
        /// "Blocks.Tags.Table.Speed".
        /// </summary>
        void NormalizeTagNames()
        {
            if (plcVariables == null)
            {
                return;
            }

            for (int i = 0; i < plcVariables.Count; i++)
            {
                if (plcVariables[i] == null || string.IsNullOrEmpty(plcVariables[i].Name))
                {
                    continue;
                }

                string item = plcVariables[i].Name;

                if (item.StartsWith("IArea.", StringComparison.Ordinal))
                {
                    plcVariables[i].Name = "Tags.Table." + item.Substring(6);
                    continue;
                }

                if (item.StartsWith("MArea.", StringComparison.Ordinal))
                {
                    plcVariables[i].Name = "Tags.Table." + item.Substring(6);
                    continue;
                }

                if (item.StartsWith("QArea.", StringComparison.Ordinal))
                {
                    plcVariables[i].Name = "Tags.Table." + item.Substring(6);
                    continue;
                }

                plcVariables[i].Name = "Blocks." + item;
            }
        }

        /// <summary>
        /// Replaces TagCache with a new dictionary instead of clearing it. Null and unnamed tags
        /// are skipped, and when names repeat the first occurrence is kept.
        /// </summary>
        void RebuildTagCache()
        {
            TagCache = new Dictionary<string, VarInfo>(StringComparer.Ordinal);
            foreach (var tag in plcVariables)
            {
                if (tag == null || string.IsNullOrEmpty(tag.Name) || TagCache.ContainsKey(tag.Name))
                {
                    continue;
                }
                TagCache.Add(tag.Name, tag);
            }
            LogInfo("Driver Siemens-TIA-TLS - Cached tags: " + TagCache.Count.ToString());
        }

        /// <summary>
        /// Uses two forms of the address. The quote-stripped form is the cache key, and
        /// ParseTagAddress's result is the symbol for the live lookup. Either one being empty fails
        /// before any lookup.
        /// </summary>
        bool TryResolveForRead(DriverItem item, out VarInfo varInfo, out string sItemName)
        {
            varInfo = null;
            sItemName = null;

            string sItemLookup = StripQuotes(item.Address);
            if (string.IsNullOrEmpty(sItemLookup))
            {
                LogError("Driver Siemens-TIA-TLS - READ - Invalid address: " + item.Address);
                return false;
            }

            sItemName = ParseTagAddress(item.Address);
            if (string.IsNullOrEmpty(sItemName))
            {
                LogError("Driver Siemens-TIA-TLS - READ - Invalid symbolic address: " + item.Address);
                return false;
            }

            if (TagCache.TryGetValue(sItemLookup, out varInfo))
            {
                return true;
            }

            if (TryLoadTagBySymbol(sItemLookup, sItemName, out varInfo))
            {
                return true;
            }

            LogError("Driver Siemens-TIA-TLS - READ - Symbol not found: " + item.Address);
            return false;
        }

        /// <summary>
        /// Follows the same steps as TryResolveForRead and differs only in its log text.
        /// </summary>
        bool TryResolveForWrite(DriverItem item, out VarInfo varInfo, out string sItemName)
        {
            varInfo = null;
            sItemName = null;

            string sItemLookup = StripQuotes(item.Address);

            if (string.IsNullOrEmpty(sItemLookup))
            {
                LogError("Driver Siemens-TIA-TLS - Write - Invalid address: " + item.Address);
                return false;
            }

            sItemName = ParseTagAddress(item.Address);

            if (string.IsNullOrEmpty(sItemName))
            {
                LogError("Driver Siemens-TIA-TLS - Write - Invalid symbolic address: " + item.Address);
                return false;
            }

            if (TagCache.TryGetValue(sItemLookup, out varInfo))
            {
                return true;
            }

            if (TryLoadTagBySymbol(sItemLookup, sItemName, out varInfo))
            {
                return true;
            }

            LogError("Driver Siemens-TIA-TLS - Write - Symbol not found: " + item.Address);
            return false;
        }

        bool TryLoadTagBySymbol(string address, string symbolic, out VarInfo result)
        {
            result = null;

            if (connection == null)
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(address) || string.IsNullOrWhiteSpace(symbolic))
            {
                return false;
            }

            try
            {
                PlcTag plcTag = null;
                VarInfo varInfo = null;

                // The endpoint lock covers only the connection call; returning from inside the
                // using block still releases it.
                using (IDisposable scope = AcquireEndpointLock(config, true, "XmlRuntimeMetadata"))
                {
                    if (!connection.TryGetPlcTagByXmlSymbol(symbolic, ref plcTag, ref varInfo) || plcTag == null || varInfo == null)
                    {
                        return false;
                    }
                }

                // The tag is renamed to the lookup address so that it matches the cache key and
                // the duplicate check below.
                varInfo.Name = address;
                result = varInfo;
                // The indexer overwrites any existing entry, where Add would throw on a duplicate
                // key.
                TagCache[address] = varInfo;

                // The linear scan keeps plcVariables from getting a second entry with the same
                // name.
                if (!plcVariables.Any(v => v != null && string.Equals(v.Name, address, StringComparison.Ordinal)))
                {
                    plcVariables.Add(varInfo);
                }

                LogTreeEvent("XML runtime symbol resolved address=" + address +
                             " symbolic=" + symbolic +
                             " accessSequence=" + varInfo.AccessSequence +
                             " softdatatype=" + GetSoftDataTypeName(varInfo.Softdatatype));

                // Runs after every successful on-demand resolution, outside the lock.
                LoadCpuCache(config, cpuInfo);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one from LoadCpuCache, is logged and gives false. By
                // then TagCache may already hold the new entry.
                LogTreeEvent("XML runtime symbol resolve failed address=" + address + " symbolic=" + symbolic + " error=" + ex.Message);
                return false;
            }
        }
    }
}
