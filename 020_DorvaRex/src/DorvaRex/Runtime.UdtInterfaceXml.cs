/*
 * Helpers for inspecting and dumping UDT interface XML. They check whether a type name maps to an
 * elementary S7 type, read the first non-blank value from an XML element's attributes or children,
 * and join distinct strings. They also write a UDT's interface description to a temp folder when
 * dumping is enabled, and build a short, truncated summary of a document's element-name groups for
 * logging.
 */
using S7CommPlusDriver;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text.Json;
using System.Threading.Channels;
using System.Xml.Linq;

namespace SvDrivers
{
    public partial class Runtime
    {
        private bool IsElementaryTypeName(string typeName)
        {
            // Blank names return false without calling MapS7DataType.
            if (string.IsNullOrWhiteSpace(typeName))
            {
                return false;
            }

            string mapped = MapS7DataType(typeName);
            // The switch is case-sensitive, so only a mapped result spelled exactly as one of
            // these labels counts as elementary.
            switch (mapped)
            {
                case "DT":
                case "DTL":
                case "INT":
                case "TOD":
                case "BOOL":
                case "BYTE":
                case "CHAR":
                case "DINT":
                case "DATE":
                case "LINT":
                case "REAL":
                case "TIME":
                case "UINT":
                case "WORD":
                case "DWORD":
                case "LWORD":
                case "HWANY":
                case "LREAL":
                case "ULINT":
                case "UDINT":
                case "WCHAR":
                case "STRING":
                case "CONNOUC":
                case "WSTRING":
                    return true;
                default:
                    return false;
            }
        }

        private string GetAttributeOrChildValue(XElement element, params string[] names)
        {
            if (element == null)
            {
                return null;
            }

            // A null names array gives null rather than throwing inside the loop.
            if (names == null)
            {
                return null;
            }

            // Names are tried in order, and for each name the attribute wins over a child element.
            // A value that is empty or whitespace is skipped so the next candidate is tried.
            foreach (string name in names)
            {
                var matcher = new LocalNameMatcher();
                matcher.ExpectedName = name;

                XAttribute attribute = element.Attributes().FirstOrDefault(matcher.MatchesAttribute);
                if (attribute != null && !string.IsNullOrWhiteSpace(attribute.Value))
                {
                    return attribute.Value;
                }

                XElement child = element.Elements().FirstOrDefault(matcher.MatchesElement);
                if (child != null && !string.IsNullOrWhiteSpace(child.Value))
                {
                    return child.Value;
                }
            }

            return null;
        }

        private string JoinDistinctSorted(IEnumerable<string> o)
        {
            if (o == null)
            {
                return null;
            }

            var x = o.Where(Runtime.DelegateCache.NonBlankPartPredicate ?? (Runtime.DelegateCache.NonBlankPartPredicate = new Func<string, bool>(Runtime.DelegateCache.Instance.IsNonBlankPart))).Distinct(StringComparer.Ordinal).OrderBy(Runtime.DelegateCache.PartIdentity ?? (Runtime.DelegateCache.PartIdentity = new Func<string, string>(Runtime.DelegateCache.Instance.GetPart)), StringComparer.Ordinal).ToList();
            // Fewer than two survivors yields null, so a joined string is produced only when at
            // least two distinct entries remain. For example, {"x","x"} collapses to one entry
            // through ordinal Distinct, or to none after filtering, and returns null.
            if (x.Count < 2)
            {
                return null;
            }

            return string.Join("|", x);
        }

        private void SaveUdtInterfaceXml(S7CommPlusDriver.S7CommPlusConnection.UdtInfo udt)
        {
            // Dumping is opt-in, and a UDT without an interface description has nothing to write.
            if (!DumpXmlEnabled)
            {
                return;
            }

            if (udt == null)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(udt.udt_interface_description))
            {
                return;
            }

            try
            {
                var directory = Path.Combine(Path.GetTempPath(), "ADSV-7531-udt-xml");
                Directory.CreateDirectory(directory);

                string path;
                // The relation id is formatted as eight uppercase hex digits. For example, name
                // "Motor" with id 255 gives "Motor_000000FF.xml". The same name and id pair
                // overwrites the earlier file.
                var fileName = SanitizeFileName(udt.udt_name) + "_" + udt.udt_block_relid.ToString("X8") + ".xml";
                path = Path.Combine(directory, fileName);

                File.WriteAllText(path, udt.udt_interface_description);
                LogTreeEvent("UDT interface XML saved name=" + udt.udt_name + " objectRelationId=" + udt.udt_block_relid.ToString() + " path=" + path);
            }
            catch (Exception ex)
            {
                LogTreeEvent("UDT interface XML save failed name=" + udt.udt_name + " error=" + ex.Message);
            }
        }

        private string SanitizeFileName(string name)
        {
            // Blank names fall back to "UDT" so the file name is never just the id suffix.
            string result = string.IsNullOrWhiteSpace(name) ? "UDT" : name.Trim();

            char[] invalidChars = Path.GetInvalidFileNameChars();
            for (int i = 0; i < invalidChars.Length; i++)
            {
                // Each character the platform rejects in file names becomes '_', so "A/B" becomes
                // "A_B".
                result = result.Replace(invalidChars[i], '_');
            }

            return result;
        }

        private string SummarizeElementGroups(XDocument document)
        {
            if (document == null)
            {
                return "<null>";
            }

            string summary;
            try
            {
                // The query is deferred, so its selectors first run inside string.Join below. That
                // keeps their exceptions within this try block.
                var groups = document.Descendants().GroupBy(Runtime.DelegateCache.ElementNameSelector ?? (Runtime.DelegateCache.ElementNameSelector = new Func<XElement, string>(Runtime.DelegateCache.Instance.GetLocalName))).OrderByDescending(Runtime.DelegateCache.GroupCountSelector ?? (Runtime.DelegateCache.GroupCountSelector = new Func<IGrouping<string, XElement>, int>(Runtime.DelegateCache.Instance.CountGroupItems))).ThenBy(Runtime.DelegateCache.GroupKeySelector ?? (Runtime.DelegateCache.GroupKeySelector = new Func<IGrouping<string, XElement>, string>(Runtime.DelegateCache.Instance.GetGroupKey)), StringComparer.Ordinal).Take(12);
                IEnumerable<string> parts = groups.Select(SummarizeGroup);

                // Up to 12 group summaries are joined with " | ", and the joined text is cut to
                // 500 characters by TruncateForLog.
                summary = TruncateForLog(string.Join(" | ", parts), 500);
            }
            catch (Exception ex)
            {
                // A failure becomes part of the returned text instead of propagating.
                summary = "error=" + ex.Message;
            }

            return summary;
        }
    }
}
