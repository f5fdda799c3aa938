/*
 * Turns user-defined type (UDT) interface XML, stored in the loaded UDT map, and data block
 * interface XML, fetched over the connection, into ordered member lists. TryResolveUdtName maps a
 * free-form type string to one map key through exact, underscore-suffix and normalized
 * comparisons. GetUdtMembers and GetDbMembers both pass their XML through SelectMemberElements and
 * ParseSymbolElement, drop unnamed members, and sort by ordinal and then offset. GetDbMembers
 * caches each successful result per relation id in ChildrenByParentId, so later calls for that
 * block skip the connection. XML parse failures are logged and yield empty lists.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Xml.Linq;
using static S7CommPlusDriver.S7CommPlusConnection;

namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// Loads the maps first, then gathers every key that UdtNameMatches accepts. It succeeds
        /// only when exactly one key matches. Several matches count as ambiguous and resolve
        /// nothing, so the ordering only affects how the ambiguous log line lists them.
        /// </summary>
        private bool TryResolveUdtName(string dataType, out string udtName)
        {
            udtName = null;
            if (string.IsNullOrWhiteSpace(dataType))
            {
                return false;
            }

            TryLoadUdtMaps();
            if (udtsByName.Count == 0)
            {
                return false;
            }

            var candidates = udtsByName.Keys
                .Where(candidate => UdtNameMatches(dataType, candidate))
                .OrderBy(DelegateCache.Instance.GetStringLength)
                .ToList();

            if (candidates.Count == 1)
            {
                udtName = candidates[0];
                LogTreeEvent($"UDT context match hit context={dataType} udtName={udtName}");
                return !string.IsNullOrWhiteSpace(udtName);
            }
            else if (candidates.Count > 1)
            {
                LogTreeEvent($"UDT context match ambiguous context={dataType} matches={string.Join(",", candidates)}");
                return false;
            }
            else
            {
                LogTreeEvent($"UDT context match miss context={dataType} normalized={NormalizeName(dataType)}");
                return false;
            }
        }

        /// <summary>
        /// Tries checks from strictest to loosest. First comes trimmed case-insensitive equality,
        /// then an underscore-prefixed suffix, then equality or suffix after NormalizeName.
        /// Example: "DB_Motor" matches "Motor" by the underscore suffix. "Main.Motor Data" and
        /// "MotorData" normalize to "MAINMOTORDATA" and "MOTORDATA" and match by suffix. The last
        /// suffix check has no boundary, so "SuperMotor" also matches "Motor".
        /// </summary>
        private bool UdtNameMatches(string dataType, string udtName)
        {
            if (string.IsNullOrWhiteSpace(dataType) || string.IsNullOrWhiteSpace(udtName))
            {
                return false;
            }

            var trimmedDataType = dataType.Trim();
            var trimmedUdtName = udtName.Trim();
            if (string.Equals(trimmedDataType, trimmedUdtName, StringComparison.OrdinalIgnoreCase)
                || trimmedDataType.EndsWith("_" + trimmedUdtName, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            var normalizedDataType = NormalizeName(trimmedDataType);
            var normalizedUdtName = NormalizeName(trimmedUdtName);
            // Without this guard, an empty normalized name would match every data type, because
            // any string ends with the empty string.
            if (normalizedUdtName.Length == 0)
            {
                return false;
            }

            if (string.Equals(normalizedDataType, normalizedUdtName, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return normalizedDataType.EndsWith(normalizedUdtName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Keeps only letters and digits, uppercased with the invariant culture. For example,
        /// "my_Udt-1" becomes "MYUDT1". Null or whitespace input gives an empty string.
        /// </summary>
        private string NormalizeName(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return string.Empty;
            }

            var builder = new System.Text.StringBuilder(value.Length);
            foreach (var ch in value)
            {
                if (char.IsLetterOrDigit(ch))
                {
                    builder.Append(char.ToUpperInvariant(ch));
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Looks up the given string directly as a map key, with no fuzzy matching. It returns true
        /// only when the entry has a non-blank interface description. When the entry exists but the
        /// description is blank, it returns false while udtInfo still holds that entry.
        /// </summary>
        private bool TryGetUdtInfo(string dataType, out UdtInfo udtInfo)
        {
            if (string.IsNullOrWhiteSpace(dataType))
            {
                udtInfo = null;
                return false;
            }

            TryLoadUdtMaps();
            if (udtsByName.TryGetValue(dataType, out udtInfo) && udtInfo != null)
            {
                return !string.IsNullOrWhiteSpace(udtInfo.udt_interface_description);
            }

            udtInfo = null;
            return false;
        }

        /// <summary>
        /// Unlike GetDbMembers, this method caches nothing, so each call parses the stored XML
        /// again. Malformed XML is caught and logged and yields an empty list. Lookup and map
        /// loading happen before the try block.
        /// </summary>
        private List<DbMember> GetUdtMembers(string udtName)
        {
            if (!TryGetUdtInfo(udtName, out var udt))
            {
                return new List<DbMember>();
            }

            try
            {
                var xml = XDocument.Parse(udt.udt_interface_description);
                // Elements whose parsed member has no name are dropped. The rest are ordered by
                // ordinal, with ties broken by offset.
                var members = SelectMemberElements(xml, out var topLevelCandidates, out var nestedCandidates)
                    .Select(ParseSymbolElement)
                    .Where(DelegateCache.Instance.HasMemberName)
                    .OrderBy(DelegateCache.Instance.GetMemberOrdinal)
                    .ThenBy(DelegateCache.Instance.GetMemberOffset)
                    .ToList();
                LogTreeEvent($"UDT XML members parsed name={udtName} count={members.Count} members={string.Join(", ", members.Select(DelegateCache.Instance.BuildMemberDescriptor))}");
                return members;
            }
            catch (Exception ex)
            {
                LogTreeEvent($"UDT XML members parse failed name={udtName} error={ex.Message}");
                return new List<DbMember>();
            }
        }

        /// <summary>
        /// A zero relation id or a missing connection returns a fresh empty list without caching. A
        /// cache hit returns the stored list instance itself, so changes a caller makes to it also
        /// change the cache. Failures are never cached, so the next call for the same block asks
        /// the connection again.
        /// </summary>
        private List<DbMember> GetDbMembers(uint blockRelId, string blockName)
        {
            if (blockRelId == 0 || connection == null)
            {
                return new List<DbMember>();
            }

            if (ChildrenByParentId.TryGetValue(blockRelId, out var nodes))
            {
                return nodes;
            }

            string blockFileName = null;
            ProgrammingLanguage programmingLanguage = default;
            uint programmingLanguageTypeId = 0;
            BlockType blockType = default;
            string blockBodyXml = null;
            Dictionary<uint, string> structureDataTypeMap = null;
            string interfaceXml = null;
            string[] interfaceParts = null;
            string propertyList = null;
            string[] attributeKeys = null;
            string[] attributeValues = null;

            try
            {
                // Of the many ref outputs filled here, only blockFileName and interfaceXml are
                // used. A nonzero result or a blank interface both count as failure.
                int result = connection.GetBlockXml(blockRelId, ref blockFileName, ref programmingLanguage, ref programmingLanguageTypeId, ref blockType, ref blockBodyXml, ref structureDataTypeMap, ref interfaceXml, ref interfaceParts, ref propertyList, ref attributeKeys, ref attributeValues);
                if (result != 0 || string.IsNullOrWhiteSpace(interfaceXml))
                {
                    LogTreeEvent($"DB XML overlay load failed block={blockName} blockRelId=0x{blockRelId:X8} result={result} hasInterface={!string.IsNullOrWhiteSpace(interfaceXml)}");
                    LogInfo($"Driver Siemens-TIA-TLS - Tree XML metadata unavailable Block={blockName} RelationId=0x{blockRelId:X8} result={FormatResultCode(result)} hasInterface={!string.IsNullOrWhiteSpace(interfaceXml)} SymbolSource={symbolSource}");
                    return new List<DbMember>();
                }

                // The dump is named after the block file name when one was returned, otherwise
                // after the display name.
                DumpXmlToTemp("db", string.IsNullOrWhiteSpace(blockFileName) ? blockName : blockFileName, blockRelId, interfaceXml);
                var xml = XDocument.Parse(interfaceXml);
                var nodesFromXml = SelectMemberElements(xml, out var topLevelCandidates, out var nestedCandidates)
                    .Select(ParseSymbolElement)
                    .Where(DelegateCache.Instance.HasMemberName)
                    .OrderBy(DelegateCache.Instance.GetMemberOrdinal)
                    .ThenBy(DelegateCache.Instance.GetMemberOffset)
                    .ToList();
                // The cache entry is written only after parsing succeeds. The exception path
                // therefore leaves ChildrenByParentId untouched for this block.
                ChildrenByParentId[blockRelId] = nodesFromXml;
                LoadCpuCache(config, cpuInfo);
                LogTreeEvent($"DB XML overlay parsed block={blockName} xmlBlock={blockFileName} blockRelId=0x{blockRelId:X8} count={nodesFromXml.Count} xmlTopLevelCandidates={topLevelCandidates} xmlNestedIgnored={nestedCandidates} members={string.Join(", ", nodesFromXml.Select(DelegateCache.Instance.BuildMemberDescriptor))}");
                return nodesFromXml;
            }
            catch (Exception ex)
            {
                LogTreeEvent($"DB XML overlay parse failed block={blockName} blockRelId=0x{blockRelId:X8} error={ex.Message}");
                LogInfo($"Driver Siemens-TIA-TLS - Tree XML metadata parse failed Block={blockName} RelationId=0x{blockRelId:X8} error={ex.Message} SymbolSource={symbolSource}");
                return new List<DbMember>();
            }
        }

        /// <summary>
        /// Collects every Member element at any depth and keeps those that pass
        /// HasNoMatchingAncestor. If any of those are interface sections, the result is the
        /// matching children of those sections; otherwise it is the kept list itself. The ignored
        /// count covers everything not selected, excluding section elements, and is clamped at
        /// zero. Example: sections Input and Static with 3 and 4 children, plus 5 deeper members,
        /// give members=14, selected=7 and ignored=14-2-7=5.
        /// </summary>
        private List<XElement> SelectMemberElements(XDocument document, out int topLevelCount, out int nestedIgnoredCount)
        {
            topLevelCount = 0;
            nestedIgnoredCount = 0;
            if (document == null)
            {
                return new List<XElement>();
            }

            var members = document
                .Descendants()
                .Where(IsMemberElement)
                .ToList();
            var topLevelCandidates = members
                .Where(HasNoMatchingAncestor)
                .ToList();
            var interfaceSections = topLevelCandidates
                .Where(IsInterfaceMember)
                .ToList();
            var selectedTopLevel = interfaceSections.Count == 0
                ? topLevelCandidates
                : interfaceSections
                    .SelectMany(GetMatchingChildren)
                    .ToList();
            topLevelCount = selectedTopLevel.Count;
            nestedIgnoredCount = interfaceSections.Count > 0
                ? Math.Max(members.Count - interfaceSections.Count - selectedTopLevel.Count, 0)
                : Math.Max(members.Count - selectedTopLevel.Count, 0);
            return selectedTopLevel;
        }

        private bool IsMemberElement(XElement element)
        {
            if (element == null)
            {
                return false;
            }

            return string.Equals(element.Name.LocalName, "Member", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A section needs both a non-blank SubPartIndex attribute and one of six names, compared
        /// case-insensitively. An ordinary member named "Input" without SubPartIndex is therefore
        /// kept as data, not treated as a section.
        /// </summary>
        private bool IsInterfaceMember(XElement element)
        {
            if (!IsMemberElement(element))
            {
                return false;
            }

            var name = GetAttributeValue(element, "Name");
            if (string.IsNullOrWhiteSpace(GetAttributeValue(element, "SubPartIndex")))
            {
                return false;
            }

            return string.Equals(name, "Input", StringComparison.OrdinalIgnoreCase)
                || string.Equals(name, "Output", StringComparison.OrdinalIgnoreCase)
                || string.Equals(name, "InOut", StringComparison.OrdinalIgnoreCase)
                || string.Equals(name, "Static", StringComparison.OrdinalIgnoreCase)
                || string.Equals(name, "Temp", StringComparison.OrdinalIgnoreCase)
                || string.Equals(name, "Constant", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Does nothing unless DumpXmlEnabled is set and the XML is non-blank. Files go into a
        /// fixed subfolder of the temp path, named from the sanitized name plus the relation id as
        /// eight hex digits, such as "MyDb_0000ABCD.xml". A repeated name and id overwrite the
        /// earlier file.
        /// </summary>
        private void DumpXmlToTemp(string kind, string name, uint relationId, string xml)
        {
            if (!DumpXmlEnabled)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(xml))
            {
                return;
            }

            try
            {
                var dir = Path.Combine(Path.GetTempPath(), "ADSV-7531-udt-xml");
                Directory.CreateDirectory(dir);
                var baseName = name ?? kind ?? "xml";
                var safeName = new string(baseName.Select(DelegateCache.Instance.SanitizeChar).ToArray());
                // An empty name or one that sanitizes to blank falls back to kind, so the file
                // name never starts with a bare underscore.
                if (string.IsNullOrWhiteSpace(safeName))
                {
                    safeName = kind ?? "xml";
                }

                File.WriteAllText(Path.Combine(dir, $"{safeName}_{relationId:X8}.xml"), xml);
            }
            catch
            {
            }
        }
    }
}
