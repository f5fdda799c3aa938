/*
 * Helpers for driver editing: they validate driver paths segment by segment, turn document names
 * into separator-normalised relative paths and match them against the editor's document lists,
 * format configuration values for display, and collect sorted tag names for one server and group.
 * FindMatchingDocument builds on GetDocumentRelativePath, and GetDocumentFileName builds on
 * FindMatchingDocument. FindDriverFiles uses GetSegmentAfter to reduce each found file to the
 * directory name that follows its type folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Editors;
using Kernel.Tag;
using Newtonsoft.Json.Linq;
using Kernel;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;

namespace DriverEditor.Util
{
    public abstract partial class DriverUtil
    {
        #region Reserved directory words checker

        /// <summary>
        /// A bare name with no separator must pass the path-syntax and reserved-word checks and
        /// must not start with a digit. A full path must not end in a separator and must contain
        /// the project path followed by "Driver" and the driver name.
        /// </summary>
        private static bool IsValidDriverPath(object path, object driverName)
        {
            string filePath = (string)path;
            string expectedName = (string)driverName;
            ReservedWords reservedWords = new ReservedWords();
            char separator = Path.DirectorySeparatorChar;

            if (!filePath.Contains(separator))
            {
                if (!Kernel.Helpers.RegularExpressions.ValidPathSintax.IsMatch(filePath)) return false;
                if (!reservedWords.IsValid(filePath, false)) return false;
                return !int.TryParse(filePath.AsSpan(0, 1), out _);
            }

            if (filePath.EndsWith(separator))
            {
                return false;
            }
            else if (!filePath.Contains(String.Concat(Paths.ProjectPath, "Driver", separator.ToString(), expectedName)))
            {
                return false;
            }

            // Accepts one or more characters other than the Windows-invalid file name characters
            // and control codes 0x00-0x1F.
            Regex nameRegex = new Regex("^[^<>:\"/\\\\|?*\\x00-\\x1F]+$");
            var pathTokens = filePath.Split(separator);
            int tokenCount = pathTokens.Length;
            int position = 0;
            // The first token equal to the driver name, ignoring case, may not be one of the last
            // two tokens: with five tokens, a match at index 3 or 4 rejects the path.
            int driverIndex = Array.FindIndex(pathTokens, token => token.Equals(expectedName, StringComparison.OrdinalIgnoreCase));
            if (driverIndex != -1 && (driverIndex == tokenCount - 2 || driverIndex == tokenCount - 1))
            {
                return false;
            }

            foreach (var token in pathTokens)
            {
                // Position is 1-based, so position == tokenCount identifies the last token, the
                // file name.
                ++position;
                // Tokens equal to the driver name skip validation wherever they appear.
                if (token.Equals(expectedName, StringComparison.OrdinalIgnoreCase)) continue;

                string checkedName;
                bool valid;
                if (position == tokenCount)
                {
                    // The extension is removed first, so "Dev1.drv" is checked as "Dev1".
                    checkedName = Path.GetFileNameWithoutExtension(token);
                    valid = Kernel.Helpers.RegularExpressions.ValidPathSintax.IsMatch(checkedName)
                        && reservedWords.IsValid(checkedName, false)
                        && !int.TryParse(checkedName.AsSpan(0, 1), out _);
                }
                else
                {
                    checkedName = token;
                    valid = nameRegex.IsMatch(token)
                        && reservedWords.IsValid(token, false)
                        && !int.TryParse(token.AsSpan(0, 1), out _);
                }

                // only a drive letter ("C:") or an empty root token is accepted as first token when the name is not valid
                if (!valid && !(position == 1 && ((checkedName.EndsWith(":") && checkedName.Length == 2) || checkedName.Length == 0)))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
        #region Working dir methods

        /// <summary>
        /// Splits on both separator characters and finds the first segment that matches the marker
        /// exactly and case-sensitively. Returns the next segment, or null when the marker is
        /// missing or is the last segment, e.g. "a/Database/Db1/x.db" with marker "Database" gives
        /// "Db1".
        /// </summary>
        private static string GetSegmentAfter(object path, object marker)
        {
            string label = (string)marker;
            string[] segments = ((string)path).Split(
            new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar });
            int index = Array.FindIndex(segments, segment => segment == label);

            if (index >= 0 && index + 1 < segments.Length)
            {
                return segments[index + 1];
            }

            return null;
        }

        #endregion

        #region File path action methods

        /// <summary>
        /// Drops everything up to and including the first '/' of FullName, then converts the
        /// remaining '/' to the platform separator, e.g. "Driver/Dev1/a.drv" gives "Dev1\a.drv" on
        /// Windows. A name without '/' is kept whole.
        /// </summary>
        private static string GetDocumentRelativePath(object document)
        {
            if (document == null)
            {
                return null;
            }

            var file = ((AbstractDocument)document);

            var filePath = file.FullName;

            int index = filePath.IndexOf('/');
            string result = index < 0 ? filePath : filePath.Substring(index + 1, filePath.Length - (index + 1));
            return result.Replace('/', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Takes the resolved document path and removes its first separator-delimited segment,
        /// returning the rest unchanged when there is no separator.
        /// </summary>
        private static string GetDocumentFileName(object document)
        {
            string name = FindMatchingDocument(document);
            int index = name.IndexOf(Path.DirectorySeparatorChar);
            if (index < 0)
            {
                return name;
            }
            return name.Substring(index + 1, name.Length - (index + 1));
        }

        /// <summary>
        /// jsonDoc is always assigned the lookup result, so callers get null when the type is
        /// unknown. The display name is empty when there is no document or its name property is
        /// empty.
        /// </summary>
        private static string GetDriverTypeDisplayName(object driverType, out JObject jsonDoc)
        {
            if ((jsonDoc = Kernel.Helpers.Drivers.JsonHelper.GetJsonDocByType((string)driverType)) != null)
            {
                string name = (string)jsonDoc.Property("name", StringComparison.OrdinalIgnoreCase);

                if (string.IsNullOrEmpty(name)) return String.Empty;
                if (name == "AllenBradley") name = "Allen-Bradley";
                return name;
            }
            else
            {
                return String.Empty;
            }
        }

        #endregion

        #region Vendors methods

        /// <summary>
        /// The lookup key is the item name uppercased and trimmed, and the item's DefaultValue is
        /// used when the dictionary lacks that key.
        /// </summary>
        private static string GetConfigurationValue(Dictionary<string, string> values, object item)
        {
            string key = ((ConfigurationItem)item).Name.ToUpper().Trim();
            string component = ((ConfigurationItem)item).Component;

            string value = values.ContainsKey(key) ? values[key] : ((ConfigurationItem)item).DefaultValue;

            // An empty combobox value falls back to the first item. A value that is not an item
            // but parses as an integer is read as an index, so items [A,B,C] with "1" give "B",
            // while "5" stays "5".
            if(component == "combobox")
            {
                List<string> items = ((ConfigurationItem)item).Items;
                if(string.IsNullOrEmpty(value)) {
                    value = items != null && items.Count > 0 ? items[0] : value;
                }
                else if (items != null && !items.Contains(value)) {
                    int index;
                    if (int.TryParse(value, out index)) {
                        value = index >= 0 && items.Count > index ? items[index] : value;
                    }
                }
            }
            else if(component == "passwordbox")
            {
                // The password is shown as asterisks of the same length, e.g. "abc" becomes "***".
                var pass_len = value.Length;
                value = "";
                for(var i=0; i < pass_len; ++i)
                {
                    value += "*";
                }
            }

            var upperValue = value.ToUpper().Trim();
            // Boolean text in any case or padding, such as " TRUE ", is normalised to lowercase
            // trimmed form; other values keep their case.
            value =  upperValue == "TRUE" || upperValue == "FALSE" ? value.ToLower().Trim() : value;
            return value;
        }

        #endregion

        #region DevicesTree methods

        /// <summary>
        /// Outside Windows the relative path is returned as is.
        /// </summary>
        private static string FindMatchingDocument(object document)
        {
            string fullName = GetDocumentRelativePath(document);

            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                return fullName;
            }

            string prefix = String.Empty;
            IList<string> docs = new List<string>();
            Editors.IEditor editor = ((AbstractDocument)document).Editor;

            // The editor type picks the document list and its folder prefix; driver documents have
            // no prefix, and an unrecognised editor leaves the list empty so the relative path is
            // returned unchanged.
            if (editor is DatabaseEditor.DBEditor)
            {
                docs = DBDocs;
                prefix = String.Concat("Database", Path.DirectorySeparatorChar.ToString());
            }
            else if (editor is DriverEditor)
            {
                docs = DriverDocs;
            }
            else if (editor is OPCUAClientEditor.OPCUAEditor)
            {
                docs = OPCUADocs;
                prefix = String.Concat("OPC UA Client", Path.DirectorySeparatorChar.ToString());
            }

            // Matching is a case-sensitive substring test; the first prefixed entry containing the
            // relative path replaces it.
            string match = docs.FirstOrDefault(docName => String.Concat(prefix, docName).Contains(fullName));
            if (match != null)
            {
                fullName = String.Concat(prefix, match);
            }
            return fullName;
        }

        #endregion

        #region ConnectionsTable methods

        /// <summary>
        /// Gathers, in sorted order, the names of engine tags whose server matches
        /// case-insensitively and whose group matches groupName. Dynamic vectors are included only
        /// when forceOnlyTags is set.
        /// </summary>
        private static List<string> RetrieveTagNames(object groupName, object serverName, object engine, bool forceOnlyTags = false)
        {
            DynamicVector dv;
            bool flag;
            var list = new List<string>();

            var engineTags = TagManager.RetrieveEngineTags((string)engine);
            foreach (var tag in engineTags)
            {
                if (tag is ITag)
                {
                    flag = IsSameTagGroup(tag, groupName);
                    if (((string)serverName).ToUpper() == ((ITag)tag).CommUri.Server.ToUpper() && flag)
                    {
                        // The group name is the second '/'-separated part of the tag name, so the
                        // name must contain at least one '/'.
                        string tagGroup = ((ITag)tag).Name.ValueString.Split('/')[1];
                        var tagIter = new GeneralTagEnumerator("@" + tagGroup, null);
                        // The tag is kept only when its group enumerates at least one item.
                        if (tagIter.MoveNext())
                        {
                            list.Add(((ITag)tag).Name.ValueString.Trim().Replace('\\', '/'));
                        }
                        // The enumerator is disposed whether or not it produced an item.
                        tagIter.Dispose();
                    }
                }
                else if (forceOnlyTags)
                {
                    if (tag is DynamicVector)
                    {
                        dv = (DynamicVector)tag;
                        flag = IsSameGroupName(dv, groupName);

                        if (((string)serverName).ToUpper() == dv.CommUri.Server.ToUpper() && flag)
                        {
                            var atomic = dv.Current;
                            // Uses the current element's name cut before any '[' index suffix, or
                            // the vector's atomic name when there is no named current element.
                            list.Add((atomic != null && atomic is ITag currentTag && currentTag.Name != null) ? currentTag.Name.ValueString.Split('[')[0].Trim().Replace('\\', '/') : dv.AtomicName.Trim());
                        }
                    }
                }
            }
            list.Sort();
            return list;
        }

        #endregion

        #region Tags interface methods

        /// <summary>
        /// Group names compare case-insensitively on Windows and exactly on other platforms.
        /// </summary>
        private static bool IsSameGroupName(object dynamicVector, object svrName)
        {
            bool retVal;
            string group;

            DynamicVector vector = (DynamicVector)dynamicVector;
            group = vector.CommUri.Group;
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                retVal = group.ToUpper() == ((string)svrName).ToUpper();
            else
                retVal = group == (string)svrName;

            return retVal;
        }

        /// <summary>
        /// Applies the same platform-dependent comparison as IsSameGroupName, but to a tag's group.
        /// </summary>
        private static bool IsSameTagGroup(object tag, object svrName)
        {
            bool retVal;
            string group;

            ITag itemTag = (ITag)tag;
            group = itemTag.CommUri.Group;
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                retVal = group.ToUpper() == ((string)svrName).ToUpper();
            else
                retVal = group == (string)svrName;

            return retVal;
        }

        #endregion

        #region Getting specific drivers types methods

        /// <summary>
        /// The driver type selects the file extension, with "*.drv" for any type not listed, and
        /// doubles as the marker folder. Every matching file under the directory, searched
        /// recursively, is reduced to the segment after that folder, and files whose path lacks the
        /// folder are dropped.
        /// </summary>
        private static List<string> FindDriverFiles(object directory, object driverType)
        {
            string marker = (string)driverType;
            string pattern;

            if (marker == "OPC DA Client")
                pattern = "*.opcdacl";
            else if (marker == "Database")
                pattern = "*.db";
            else if (marker == "OPC UA Client")
                pattern = "*.opcuacl";
            else
                pattern = "*.drv";

            return Directory.EnumerateFiles((string)directory, pattern, SearchOption.AllDirectories)
                .Select(file => GetSegmentAfter(file, marker))
                .Where(name => name != null).ToList();
        }
        #endregion
    }
}
