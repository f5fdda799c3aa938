/*
 * Restores a controller's symbol metadata from a JSON cache file and writes it back under a
 * per-configuration lock. TryLoadCache reads and deserializes the file, vets it with
 * IsCacheCompatible and only then passes it to ApplyCacheDocument. ApplyCacheDocument replaces the
 * runtime's symbol state and rebuilds the tag cache. Saving takes the same lock object as reading.
 */
using S7CommPlusDriver;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace SvDrivers;

public partial class Runtime
{
    /// <summary>
    /// Never throws: a blank or nonexistent path, an incompatible document and any exception from
    /// reading, parsing or applying all return false with reason set.
    /// </summary>
    private bool TryLoadCache(Configuration configuration, string path, out string reason)
    {
        reason = null;
        if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
        {
            reason = "cache file not found";
            return false;
        }

        try
        {
            string text;
            // SaveSymbolCacheLocked also locks on the object GetCachedValue returns, so a read and
            // a save that share that object cannot interleave.
            lock (GetCachedValue(configuration))
            {
                text = File.ReadAllText(path, Encoding.UTF8);
            }

            // A JSON literal null deserializes to a null document, which IsCacheCompatible rejects
            // as an empty cache.
            CacheDocument document = JsonSerializer.Deserialize<CacheDocument>(text, JsonOptions);
            if (!IsCacheCompatible(document, configuration, out reason))
            {
                return false;
            }

            ApplyCacheDocument(document);
            return true;
        }
        catch (Exception ex)
        {
            reason = "cache load failed: " + ex.Message;
            return false;
        }
    }

    /// <summary>
    /// Checks stop at the first failure, so reason names only that problem; a version 1 file yields
    /// "unsupported version 1" even if its IP also differs.
    /// </summary>
    private bool IsCacheCompatible(CacheDocument document, Configuration configuration, out string reason)
    {
        reason = null;
        if (document == null)
        {
            reason = "empty cache";
            return false;
        }

        if (!string.Equals(document.GetFormat(), "QUAMELIN.SiemensTIA-TLS.SymbolCache", StringComparison.Ordinal))
        {
            reason = "unexpected format";
            return false;
        }

        if (document.GetVersion() != 2)
        {
            reason = "unsupported version " + document.GetVersion().ToString();
            return false;
        }

        string ip = SanitizeFileSegment(configuration?.IP);
        if (!string.Equals(document.GetIpAddress(), ip, StringComparison.OrdinalIgnoreCase))
        {
            reason = "IP mismatch";
            return false;
        }

        string protocol = GetProtocolName(configuration);
        if (!string.Equals(document.GetProtocol(), protocol, StringComparison.OrdinalIgnoreCase))
        {
            reason = "security mode mismatch";
            return false;
        }

        // The datablock list may be empty but not null, while the variable list must hold at least
        // one entry.
        if (document.GetDatablocks() == null || document.GetVariables() == null || document.GetVariables().Count == 0)
        {
            reason = "missing symbol lists";
            return false;
        }

        if (document.GetTypeInfoCache() == null || document.GetTypeInfoCache().Count == 0)
        {
            reason = "missing type-info cache";
            return false;
        }

        if (!document.GetCoreMetadataComplete())
        {
            reason = "core metadata is incomplete";
            return false;
        }

        return true;
    }

    /// <summary>
    /// Each stored list is converted to its runtime type and filtered by a DelegateCache predicate,
    /// and a missing list counts as empty.
    /// </summary>
    private void ApplyCacheDocument(CacheDocument document)
    {
        if (document == null)
        {
            throw new InvalidOperationException("cache is null");
        }

        List<DataBlockEntry> datablockEntries = document.GetDatablocks() ?? new List<DataBlockEntry>();
        List<S7CommPlusConnection.DatablockInfo> datablockInfos = datablockEntries
            .Select(ToDatablockInfo)
            .Where(DelegateCache.Instance.HasDatablockName)
            .ToList();

        List<FieldDescriptor> fields = document.GetVariables() ?? new List<FieldDescriptor>();
        List<VarInfo> variables = fields
            .Select(ToVarInfo)
            .Where(DelegateCache.Instance.HasNamedVar)
            .ToList();

        List<ConfigSection> members = document.GetMembers() ?? new List<ConfigSection>();
        // Members failing HasItem are dropped, and each key group becomes one dictionary entry
        // built by BuildNodeGroup.
        Dictionary<uint, List<DbMember>> children = members
            .Where(DelegateCache.Instance.HasItem)
            .GroupBy(DelegateCache.Instance.GetItemKey)
            .ToDictionary(DelegateCache.Instance.GetUintGroupKey, BuildNodeGroup);

        List<ModuleInfo> modules = document.GetUdts() ?? new List<ModuleInfo>();
        List<S7CommPlusConnection.UdtInfo> udts = modules
            .Select(ToUdtInfo)
            .Where(DelegateCache.Instance.HasUdt)
            .ToList();

        // Without a connection nothing is imported, but the runtime fields below are still
        // replaced.
        if (connection != null)
        {
            connection.ImportTypeInfoCache(document.GetTypeInfoCache());
            connection.ImportDatablockInfoCache(datablockInfos);
        }

        datablocks = datablockInfos;
        plcVariables = variables;
        ChildrenByParentId = children;
        IsPolling = true;
        LoadUdts(udts, document.GetTreeMetadataComplete());

        // The stored flag is kept for comparison with the value UpdateTreeMetadataComplete
        // recalculates, and a mismatch logs the missing relation ids.
        bool advertisedTreeMetadataComplete = document.GetTreeMetadataComplete();
        UpdateTreeMetadataComplete();
        int missingTypeInfoCount = CollectMissingRelationIds().Count;
        LogInfo("Driver Siemens-TIA-TLS - Symbol core cache loaded AdvertisedTreeMetadataComplete=" + advertisedTreeMetadataComplete.ToString()
            + " CalculatedTreeMetadataComplete=" + treeMetadataComplete.ToString()
            + " MissingTypeInfoCount=" + missingTypeInfoCount.ToString());

        if (advertisedTreeMetadataComplete && !treeMetadataComplete)
        {
            LogInfo("Driver Siemens-TIA-TLS - Symbol cache tree metadata requires repair MissingTypeInfoCount=" + missingTypeInfoCount.ToString()
                + " MissingRelationIds=" + FormatRelationIds(CollectMissingRelationIds()));
        }

        // Runs last, after every symbol field has been replaced.
        ClearNodes();
        RebuildTagCache();
    }

    /// <summary>
    /// Writes the symbol cache to the path BuildPointsFileName derives, holding the
    /// per-configuration lock.
    /// </summary>
    private void LoadCpuCache(Configuration configuration, S7CommPlusConnection.CpuInfo cpuInfo)
    {
        SaveSymbolCacheLocked(configuration, cpuInfo, BuildPointsFileName(configuration));
    }

    private void SaveSymbolCacheLocked(Configuration configuration, S7CommPlusConnection.CpuInfo cpuInfo, string path)
    {
        lock (GetCachedValue(configuration))
        {
            SaveSymbolCache(configuration, cpuInfo, path);
        }
    }
}
