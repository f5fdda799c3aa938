/*
 * Saves the runtime's symbol metadata (data blocks, variables, UDTs, the member tree and the
 * connection's type info cache) to a JSON cache file, and rebuilds the UDT lookup state from a
 * list of UDT records. SaveSymbolCache checks its inputs, has BuildSymbolCacheDocument assemble a
 * CacheDocument and writes the JSON to a temp file that is then moved over the target. The
 * To*Entry methods copy driver records into document entry types through setters, and
 * ToDatablockInfo, ToVarInfo, ToUdtInfo and ToUdtMemberSource copy them back through getters.
 * LoadUdts replaces the shared name and id dictionaries and then registers relations for each UDT.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using S7CommPlusDriver;

namespace SvDrivers
{
    public partial class Runtime
    {
        private void SaveSymbolCache(Configuration cfg, S7CommPlusConnection.CpuInfo cpu, string fileName)
        {
            // Returns without logging anything when there is no configuration, no usable metadata
            // or a blank file name, so nothing is written in those cases.
            if (cfg == null || !HasUsableMetadata() || string.IsNullOrWhiteSpace(fileName))
                return;

            try
            {
                // A null cpu argument falls back to the cpuInfo field, so the document can still
                // carry CPU details.
                var cache = BuildSymbolCacheDocument(cfg, cpu ?? cpuInfo);
                string json = JsonSerializer.Serialize(cache, JsonOptions);
                // A relative file name is resolved against the process's current directory.
                string path = Path.GetFullPath(fileName);
                string directory = Path.GetDirectoryName(path);
                // GetDirectoryName returns null for a root path, so directory creation runs only
                // when there is a parent directory to create.
                if (!string.IsNullOrWhiteSpace(directory))
                    Directory.CreateDirectory(directory);
                // The temp file sits beside the target and carries a random GUID, so two saves to
                // the same path do not write the same temp file.
                string tempPath = path + "." + Guid.NewGuid().ToString("N") + ".tmp";
                try
                {
                    File.WriteAllText(tempPath, json, Encoding.UTF8);
                    // Overwrite is true, so an existing cache is replaced. A failed write throws
                    // before the move, so a partly written file never reaches the final path.
                    File.Move(tempPath, path, true);
                }
                finally
                {
                    // After a successful move the temp file is gone and this does nothing. It only
                    // removes the leftover when writing or moving failed.
                    if (File.Exists(tempPath))
                        File.Delete(tempPath);
                }
                LogInfo($"Driver Siemens-TIA-TLS - Symbol cache saved: {fileName}");
            }
            catch (Exception ex)
            {
                // Any failure, including serialization, directory or file errors, is logged and
                // swallowed, so the caller cannot tell whether the save succeeded.
                LogInfo($"Driver Siemens-TIA-TLS - Symbol cache save skipped: {ex.Message}");
            }
        }

        private CacheDocument BuildSymbolCacheDocument(Configuration cfg, S7CommPlusConnection.CpuInfo cpu)
        {
            // A single timestamp is taken so that the generated and loaded fields get exactly the
            // same round-trip ("O") string.
            DateTime utcNow = DateTime.UtcNow;
            string utcNowIso = utcNow.ToString("O");
            var document = new CacheDocument();
            document.SetFormat("QUAMELIN.SiemensTIA-TLS.SymbolCache");
            document.SetVersion(2);
            document.SetGeneratedUtc(utcNowIso);
            document.SetLoadedUtc(utcNowIso);
            document.SetIp(cfg?.IP);
            // The host key is the sanitized IP, while the raw IP is kept separately above.
            document.SetHostKey(SanitizeFileSegment(cfg?.IP));
            document.SetProtocol(GetProtocolName(cfg));
            document.SetPolling(IsPolling);
            document.SetTreeMetadataComplete(treeMetadataComplete);
            document.SetCpu(ToCpuInfoEntry(cpu));
            // Null records and records with blank names are dropped, and the remaining data blocks
            // keep their list order.
            document.SetDataBlocks((datablocks ?? new List<S7CommPlusConnection.DatablockInfo>())
                .Where(delegate(S7CommPlusConnection.DatablockInfo x) { return x != null && !string.IsNullOrWhiteSpace(x.db_name); })
                .Select(ToDataBlockEntry)
                .ToList());
            document.SetVariables((plcVariables ?? new List<VarInfo>())
                .Where(delegate(VarInfo x) { return x != null && !string.IsNullOrWhiteSpace(x.Name); })
                .Select(ToVariableEntry)
                .ToList());
            // UDTs are sorted case-insensitively by name, so the output order does not depend on
            // dictionary order.
            document.SetUdts(udtsByName.Values
                .Where(delegate(S7CommPlusConnection.UdtInfo x) { return x != null && !string.IsNullOrWhiteSpace(x.udt_name); })
                .OrderBy(delegate(S7CommPlusConnection.UdtInfo x) { return x.udt_name; }, StringComparer.OrdinalIgnoreCase)
                .Select(ToUdtEntry)
                .ToList());
            // Member groups are ordered by their numeric parent id, which gives a stable order in
            // the file.
            document.SetTypeMembers(ChildrenByParentId
                .OrderBy(delegate(KeyValuePair<uint, List<DbMember>> x) { return x.Key; })
                .Select(ToUdtGroupEntry)
                .ToList());
            // Without a connection the type info cache is written as an empty list, not null.
            document.SetTypeInfoCache(connection != null ? connection.ExportTypeInfoCache() : new List<S7CommPlusConnection.TypeInfoCacheEntry>());
            return document;
        }

        private CpuInfoEntry ToCpuInfoEntry(S7CommPlusConnection.CpuInfo cpu)
        {
            // A null CPU yields a null entry, so the document's CPU field is null.
            if (cpu == null)
                return null;

            var entry = new CpuInfoEntry();
            entry.SetPlcName(cpu.PlcName);
            entry.SetProjectName(cpu.ProjectName);
            entry.SetVersionTia(cpu.VersionTia != null ? cpu.VersionTia.ToString() : null);
            entry.SetVersion2(cpu.Version2 != null ? cpu.Version2.ToString() : null);
            entry.SetMlfb(cpu.CpuMlfb);
            entry.SetSerial(cpu.CpuSerial);
            entry.SetFirmware(cpu.CpuFirmware != null ? cpu.CpuFirmware.ToString() : null);
            return entry;
        }

        private DataBlockEntry ToDataBlockEntry(S7CommPlusConnection.DatablockInfo x)
        {
            // Each data block field goes into a setter slot (number, relid, type info relid), and
            // ToDatablockInfo reads those same slots back.
            var entry = new DataBlockEntry { Name = x.db_name };
            entry.SetLatchedValue(x.db_number);
            entry.SetCounter(x.db_block_relid);
            entry.SetReloadValue(x.db_block_ti_relid);
            return entry;
        }

        private S7CommPlusConnection.DatablockInfo ToDatablockInfo(DataBlockEntry x)
        {
            if (x == null)
                return null;
            // Builds the driver record back from the slots filled by ToDataBlockEntry. A null
            // entry gives null.
            return new S7CommPlusConnection.DatablockInfo
            {
                db_name = x.Name,
                db_number = x.GetLatchedValue(),
                db_block_relid = x.GetCounter(),
                db_block_ti_relid = x.GetReloadValue()
            };
        }

        private FieldDescriptor ToVariableEntry(VarInfo x)
        {
            // Access sequence, optimized address and bit offset, and non-optimized address and bit
            // offset are each stored in their own setter, and ToVarInfo reads them back in the
            // same pairing.
            var entry = new FieldDescriptor { Name = x.Name };
            entry.SetLabel(x.AccessSequence);
            entry.Softdatatype = x.Softdatatype;
            entry.SetMinimum(x.OptAddress);
            entry.SetOffset(x.OptBitoffset);
            entry.SetSize(x.NonOptAddress);
            entry.SetFlags(x.NonOptBitoffset);
            return entry;
        }

        private VarInfo ToVarInfo(FieldDescriptor x)
        {
            if (x == null)
                return null;
            return new VarInfo
            {
                Name = x.Name,
                AccessSequence = x.GetLabel(),
                Softdatatype = x.Softdatatype,
                OptAddress = x.GetMinimum(),
                OptBitoffset = x.GetOffset(),
                NonOptAddress = x.GetSize(),
                NonOptBitoffset = x.GetFlags()
            };
        }

        private ModuleInfo ToUdtEntry(S7CommPlusConnection.UdtInfo x)
        {
            // Every UDT field, including relids, the interface description and the reference
            // lists, is copied so that ToUdtInfo can restore the complete record.
            var entry = new ModuleInfo { Name = x.udt_name };
            entry.SetVersion(x.udt_block_relid);
            entry.SetRevision(x.udt_block_ti_relid);
            entry.SetAuthor(x.udt_title);
            entry.SetDescription(x.udt_comment);
            entry.SetLicense(x.udt_xml_block_name);
            entry.SetWebsite(x.udt_xml_block_type);
            entry.SetCopyright(x.udt_interface_description);
            entry.SetTags(x.udt_int_ref);
            entry.SetDependencies(x.udt_ext_ref);
            entry.SetNotes(x.udt_xml_error);
            return entry;
        }

        private S7CommPlusConnection.UdtInfo ToUdtInfo(ModuleInfo x)
        {
            if (x == null)
                return null;
            // Reverses ToUdtEntry field by field. A null entry gives null.
            return new S7CommPlusConnection.UdtInfo
            {
                udt_name = x.Name,
                udt_block_relid = x.GetVersion(),
                udt_block_ti_relid = x.GetRevision(),
                udt_title = x.GetAuthor(),
                udt_comment = x.GetDescription(),
                udt_xml_block_name = x.GetLicense(),
                udt_xml_block_type = x.GetWebsite(),
                udt_interface_description = x.GetCopyright(),
                udt_int_ref = x.GetTags(),
                udt_ext_ref = x.GetDependencies(),
                udt_xml_error = x.GetNotes()
            };
        }

        private ConfigSection ToUdtGroupEntry(KeyValuePair<uint, List<DbMember>> x)
        {
            var section = new ConfigSection();
            // The parent id that keys ChildrenByParentId is stored through SetCount.
            section.SetCount(x.Key);
            // A null member list is written as an empty list of entries.
            section.SetEntries((x.Value ?? new List<DbMember>())
                .Select(ToUdtMemberEntry)
                .ToList());
            return section;
        }

        private ColumnRecord ToUdtMemberEntry(DbMember x)
        {
            // Copies the member's type, offsets, struct name and up to three array dimensions with
            // their sizes and lower bounds.
            var entry = new ColumnRecord { Name = x.MemberName };
            entry.SetValue(x.PlcType);
            entry.SetSourceName(x.ElementUdtName);
            entry.Softdatatype = x.SoftDataType;
            entry.SetTitle(x.Title);
            entry.TypeName = x.UdtTypeName;
            entry.Rid = x.UdtRelId;
            entry.SetPosition(x.Offset);
            entry.SetDepth(x.BitOffset);
            entry.SetLabel(x.StructName);
            entry.SetPriority(x.ArrayDimension);
            entry.SetIndex(x.Size1);
            entry.SetWidth(x.Size2);
            entry.SetHeight(x.Size3);
            entry.SetStart(x.LowerBound1);
            entry.SetEnd(x.LowerBound2);
            entry.SetOrder(x.LowerBound3);
            return entry;
        }

        private DbMember ToUdtMemberSource(ColumnRecord x)
        {
            if (x == null)
                return null;
            // Rebuilds a DbMember from a ColumnRecord. A null record gives null.
            return new DbMember
            {
                MemberName = x.Name,
                PlcType = x.GetValue(),
                ElementUdtName = x.GetComment(),
                SoftDataType = x.Softdatatype,
                Title = x.GetTitle(),
                UdtTypeName = x.TypeName,
                UdtRelId = x.Rid,
                Offset = x.GetPosition(),
                BitOffset = x.GetDepth(),
                StructName = x.GetLabel(),
                ArrayDimension = x.GetPriority(),
                Size1 = x.GetIndex(),
                Size2 = x.GetWidth(),
                Size3 = x.GetHeight(),
                LowerBound1 = x.GetStart(),
                LowerBound2 = x.GetEnd(),
                LowerBound3 = x.GetOrder()
            };
        }

        private void LoadUdts(List<S7CommPlusConnection.UdtInfo> udts, bool partialLoad)
        {
            // For duplicate ids the first UDT wins, while byName keeps the last one. Example:
            // "Motor" with relid 5 and then "motor" with relid 5 leave blockNames[5] = "Motor",
            // and byName holds the second record under the original "Motor" key.
            var blockNames = new Dictionary<uint, string>();
            var typeInfoNames = new Dictionary<uint, string>();
            var byName = new Dictionary<string, S7CommPlusConnection.UdtInfo>(StringComparer.OrdinalIgnoreCase);
            foreach (S7CommPlusConnection.UdtInfo udt in (udts ?? new List<S7CommPlusConnection.UdtInfo>())
                .Where(delegate(S7CommPlusConnection.UdtInfo x) { return x != null; }))
            {
                if (string.IsNullOrWhiteSpace(udt.udt_name))
                    continue;
                // Keys compare case-insensitively, so names that differ only in case overwrite one
                // another.
                byName[udt.udt_name] = udt;
                if (!blockNames.ContainsKey(udt.udt_block_relid))
                    blockNames.Add(udt.udt_block_relid, udt.udt_name);
                // A type info relid of zero is treated as absent and is not indexed.
                if (udt.udt_block_ti_relid != 0u && !typeInfoNames.ContainsKey(udt.udt_block_ti_relid))
                    typeInfoNames.Add(udt.udt_block_ti_relid, udt.udt_name);
            }

            // All lookup dictionaries are replaced outright, not merged. The alias and loose shape
            // maps start empty before the relation loop below runs.
            BlockNamesById = blockNames;
            ObjectNamesById = typeInfoNames;
            AliasMap = new Dictionary<string, string>(StringComparer.Ordinal);
            LooseShapeNames = new Dictionary<string, string>(StringComparer.Ordinal);
            udtsByName = byName;
            // Records whether the UDT list came from a partial load.
            HasPartialUdtLoad = partialLoad;

            foreach (S7CommPlusConnection.UdtInfo udt in byName.Values)
            {
                // Relations are added only for ids the connection has type info for. Without a
                // connection, only TryEmitTreeInterfaceShape runs.
                if (udt.udt_block_ti_relid != 0u && connection != null && connection.HasTypeInfo(udt.udt_block_ti_relid))
                    AddTypeInfoRelation(udt.udt_block_ti_relid, udt.udt_name);
                // The block relid is registered as a shape map entry only when it is nonzero and
                // the connection has type info for it.
                if (udt.udt_block_relid != 0u && connection != null && connection.HasTypeInfo(udt.udt_block_relid))
                    AddShapeMapEntry(udt.udt_block_relid, udt.udt_name, "cachedObjectRelationId");
                // Runs for every named UDT, whether or not any relation was added above.
                TryEmitTreeInterfaceShape(udt);
            }
        }
    }
}
