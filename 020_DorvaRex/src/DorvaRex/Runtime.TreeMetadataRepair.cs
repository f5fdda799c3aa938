/*
 * Repairs missing type information in the symbol tree and builds the name of the points file.
 * RepairTreeMetadata first tries to load UDT maps, then asks the connection for type info on every
 * missing relation ID. It repeats in passes until a pass repairs nothing, then recomputes
 * completeness and reloads the CPU cache if anything changed. FormatRelationIds turns the
 * remaining IDs into log text. BuildPointsFileName combines a sanitized host value with a
 * normalized protocol label to form a JSON file name.
 */
using S7CommPlusDriver;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Threading.Channels;

namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// Repairs missing type information of the symbol tree for the requested node and reports whether the tree metadata is complete.
        /// </summary>
        /// <param name="node">Tree node the repair is run for, used in the log messages.</param>
        private bool RepairTreeMetadata(string node)
        {
            // Holds relation IDs that failed or had no type info, so later passes skip them
            // instead of retrying them forever.
            HashSet<uint> relatedIds;
            if (connection == null)
            {
                return false;
            }
            if (!IsPolling)
            {
                return false;
            }
            // These snapshots are compared after the repair to decide whether the CPU cache must
            // be reloaded.
            bool completeBefore = treeMetadataComplete;
            bool partialBefore = HasPartialUdtLoad;
            bool typeInfoRepaired = false;
            int repairedCount = 0;
            relatedIds = new HashSet<uint>();
            if (!HasPartialUdtLoad)
            {
                TryLoadUdtMaps();
            }
            // Kept separately so the closing "completed" message is only logged when something was
            // actually missing at the start.
            List<uint> missingAtStart = CollectMissingRelationIds();
            if (missingAtStart.Count > 0)
            {
                LogInfo("Driver Siemens-TIA-TLS - Tree metadata repair started Node=" + node + " SymbolSource=" + symbolSource + " MissingTypeInfoCount=" + missingAtStart.Count.ToString() + " MissingRelationIds=" + FormatRelationIds(missingAtStart));
            }
            while (true)
            {
                // The missing list is collected again on every pass, so IDs that appear only after
                // an earlier repair are picked up.
                List<uint> pending = CollectMissingRelationIds().Where((uint relationId) => !relatedIds.Contains(relationId)).ToList();
                if (pending.Count == 0)
                {
                    break;
                }
                bool progress = false;
                foreach (uint relationId in pending)
                {
                    try
                    {
                        // An ID counts as repaired only when the lookup returns a value and the
                        // connection then reports the type info as present.
                        if (connection.getTypeInfoByRelId(relationId) != null && connection.HasTypeInfo(relationId))
                        {
                            typeInfoRepaired = true;
                            progress = true;
                            repairedCount++;
                            LogInfo("Driver Siemens-TIA-TLS - Tree type-info repaired Node=" + node + " RelationId=0x" + relationId.ToString("X8") + " ChildRelationCount=" + connection.GetReferencedTypeInfoRelationIds(relationId).Count.ToString() + " SymbolSource=" + symbolSource);
                        }
                        else
                        {
                            relatedIds.Add(relationId);
                            LogInfo("Driver Siemens-TIA-TLS - Tree type-info unavailable Node=" + node + " RelationId=0x" + relationId.ToString("X8") + " SymbolSource=" + symbolSource);
                        }
                    }
                    catch (Exception ex)
                    {
                        relatedIds.Add(relationId);
                        string detail = string.IsNullOrWhiteSpace(connection.LastErrorDetail) ? string.Empty : " detail=" + connection.LastErrorDetail;
                        LogInfo("Driver Siemens-TIA-TLS - Tree type-info hydration failed Node=" + node + " RelationId=0x" + relationId.ToString("X8") + " SymbolSource=" + symbolSource + " error=" + ex.Message + detail);
                        // Leaves the current pass early; any remaining pending IDs are retried
                        // only if this pass had already repaired something.
                        break;
                    }
                }
                // Stops once a pass repairs nothing, because every remaining pending ID has now
                // gone into the failed set.
                if (!progress)
                {
                    break;
                }
            }
            UpdateTreeMetadataComplete();
            // Reloads the cache if type info was repaired or if either completeness flag changed,
            // so cached metadata matches the new state.
            if (typeInfoRepaired || completeBefore != treeMetadataComplete || partialBefore != HasPartialUdtLoad)
            {
                LoadCpuCache(config, cpuInfo);
            }
            List<uint> stillMissing = CollectMissingRelationIds();
            if (!treeMetadataComplete)
            {
                LogInfo("Driver Siemens-TIA-TLS - Tree metadata repair pending Node=" + node + " SymbolSource=" + symbolSource + " MissingTypeInfoCount=" + stillMissing.Count.ToString() + " MissingRelationIds=" + FormatRelationIds(stillMissing));
                return treeMetadataComplete;
            }
            if (missingAtStart.Count > 0)
            {
                LogInfo("Driver Siemens-TIA-TLS - Tree metadata repair completed Node=" + node + " SymbolSource=" + symbolSource + " RepairedTypeInfoCount=" + repairedCount.ToString());
            }
            return treeMetadataComplete;
        }

        /// <summary>
        /// Formats compact relation-id text for diagnostics and snapshot messages.
        /// </summary>
        /// <param name="relationIds">Missing relation identifiers to report.</param>
        private string FormatRelationIds(IEnumerable<uint> relationIds)
        {
            if (relationIds == null)
            {
                return "<none>";
            }
            // Duplicates are removed and the IDs sorted before the output is capped at 16. For
            // example, {0x10, 0x2, 0x10} gives "0x00000002,0x00000010".
            List<uint> list = relationIds.Distinct().OrderBy((uint relationId) => relationId).ToList();
            string result = string.Join(",", list.Take(16).Select((uint relationId) => "0x" + relationId.ToString("X8")));
            if (list.Count > 16)
            {
                result += ",...";
            }
            if (string.IsNullOrEmpty(result))
            {
                return "<none>";
            }
            return result;
        }

        /// <summary>
        /// Builds the points file name from the host address and the protocol name.
        /// </summary>
        /// <param name="configuration">Configuration supplying the host address.</param>
        private string BuildPointsFileName(Configuration configuration)
        {
            // A null configuration or blank IP becomes "Unknown", giving
            // "TlsPointsUnknown_TLS.json"; an IP value of "PLC 1" gives "TlsPointsPLC_1_TLS.json".
            return "TlsPoints" + SanitizeFileSegment(configuration?.IP) + "_" + SanitizeFileSegment(GetProtocolName(configuration)) + ".json";
        }

        /// <summary>
        /// Returns the protocol name used in the points file name.
        /// </summary>
        /// <param name="configuration">Driver configuration.</param>
        private string GetProtocolName(Configuration configuration)
        {
            // The configuration is not read, so this always returns "TLS".
            return NormalizeMode("TLS");
        }

        /// <summary>
        /// Normalizes a mode label to TLS, Legacy or Auto; other labels are returned trimmed.
        /// </summary>
        /// <param name="mode">Mode label to normalize.</param>
        private static string NormalizeMode(object mode)
        {
            // A null or blank mode defaults to "TLS".
            if (string.IsNullOrWhiteSpace((string)mode))
            {
                return "TLS";
            }
            string text = ((string)mode).Trim();
            // Matching ignores case and returns the canonical spelling, so " legacy " becomes
            // "Legacy"; labels that are not recognized come back trimmed but keep their original
            // casing.
            if (text.Equals("TLS", StringComparison.OrdinalIgnoreCase))
            {
                return "TLS";
            }
            if (text.Equals("Legacy", StringComparison.OrdinalIgnoreCase))
            {
                return "Legacy";
            }
            if (text.Equals("Auto", StringComparison.OrdinalIgnoreCase))
            {
                return "Auto";
            }
            return text;
        }

        /// <summary>
        /// Replaces every character other than a letter or digit in a file name segment.
        /// </summary>
        /// <param name="value">IP address or protocol name to sanitize.</param>
        private string SanitizeFileSegment(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return "Unknown";
            }
            StringBuilder stringBuilder = new StringBuilder(value.Length);
            string trimmed = value.Trim();
            for (int i = 0; i < trimmed.Length; i++)
            {
                char c = trimmed[i];
                // char.IsLetterOrDigit also accepts non-ASCII Unicode letters and digits, so these
                // pass through unchanged.
                if (char.IsLetterOrDigit(c))
                {
                    stringBuilder.Append(c);
                }
                else
                {
                    stringBuilder.Append('_');
                }
            }
            // Underscores at either end are removed after replacement. For example, "-A.b-"
            // becomes "_A_b_" and then "A_b"; input made only of symbols, such as "...", trims to
            // empty and falls back to "Unknown".
            string segment = stringBuilder.ToString().Trim('_');
            if (!string.IsNullOrWhiteSpace(segment))
            {
                return segment;
            }
            return "Unknown";
        }
    }
}
