/*
 * Private helpers of DriverUtil that check the syntax of file paths typed for drivers and derive
 * file and documentation paths from editor documents. IsValidPathSyntax and
 * IsPathWithinDriverDirectory split a path on the platform separator. They test each segment
 * against the shared path regex, the reserved-word list and a rule that names must not start with
 * a digit. The second also requires the path to contain the project's Driver folder for the given
 * driver. GetDocumentFileName, GetDocumentationPath and GetRelativeDocumentPath build on each
 * other in that order, and GetConfigurationValue turns a stored or default configuration value
 * into display text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Editors;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Newtonsoft.Json.Linq;
using RegularExpressions = Kernel.Helpers.RegularExpressions;
#pragma warning disable CS8602
#pragma warning disable CS8618
#pragma warning disable CS8625

namespace DriverEditor.Util
{
    public abstract partial class DriverUtil
    {
        #region Private Methods

        private static bool IsValidPathSyntax(object path)
        {
            var reservedWords = new ReservedWords();
            var separator = Path.DirectorySeparatorChar;
            // Without a separator the whole string is treated as a single file name with no
            // extension.
            if (!((string)path).Contains(separator))
            {
                // path's can only contain characters not in [<>:"/\\|?*\x00-\x1F]
                if (!RegularExpressions.ValidPathSintax.IsMatch((string)path))
                    return false;

                // only the name is passed, no extensions
                if (!reservedWords.IsValid((string)path, false))
                    return false;

                // file name can't start with a number
                if (int.TryParse(((string)path).AsSpan(0, 1), out _))
                    return false;

                return true;
            }

            // path's can only end with a file name
            if (((string)path).EndsWith(separator))
                return false;

            // For example, on Windows "Logs\Run1\Out" gives three parts and only "Out" gets the
            // reserved-word check, while "Logs\1x" fails because its last part starts with a
            // digit.
            var parts = ((string)path).Split(separator);
            var partCount = parts.Length;
            var position = 0;
            foreach (var part in parts)
            {
                // The position is 1-based, so it equals partCount on the last segment.
                position++;
                // path's can only contain characters not in [<>:"/\\|?*\x00-\x1F]
                if (!RegularExpressions.ValidPathSintax.IsMatch(part))
                    return false;

                if (position == partCount)
                {
                    // the file name can't be a reserved word
                    if (!reservedWords.IsValid(part, false))
                        return false;
                    // file name can't start with a number
                    if (int.TryParse(part.AsSpan(0, 1), out _))
                        return false;

                    return true;
                }

                // directory names can't start with a number
                if (int.TryParse(part.AsSpan(0, 1), out _))
                    return false;
            }

            return true;
        }

        private static bool IsPathWithinDriverDirectory(object path, object driverName)
        {
            var reservedWords = new ReservedWords();
            var separator = Path.DirectorySeparatorChar;
            var arg = (string)driverName;
            var file = (string)path;

            if (!file.Contains(separator))
            {
                // path's can only contain characters not in [<>:"/\\|?*\x00-\x1F]
                if (!RegularExpressions.ValidPathSintax.IsMatch(file))
                    return false;

                if (!reservedWords.IsValid(file, false))
                    return false;

                // file name can't start with a number
                if (int.TryParse(file.AsSpan(0, 1), out _))
                    return false;

                return true;
            }

            if (file.EndsWith(separator)) return false;

            // The path must contain ProjectPath, "Driver", a separator and the driver name in that
            // order; ProjectPath is joined directly to "Driver", so its own trailing separator
            // decides the folder boundary.
            if (!file.Contains(string.Concat(Paths.ProjectPath, "Driver", separator.ToString(), arg)))
                return false;

            var namePattern = new Regex("^[^<>:\"/\\\\|?*\\x00-\\x1F]+$");
            var parts = file.Split(separator);
            var len = parts.Length;
            // The index is of the first segment equal to the driver name, ignoring case, or -1
            // when no segment matches exactly.
            var index = Array.FindIndex(parts, p => p.Equals(arg, StringComparison.OrdinalIgnoreCase));

            // The file must sit at least two levels below the driver folder. For example, [C:,
            // Proj, Driver, Acme, F.txt] has index 3 = len-2 and is rejected, while [..., Acme,
            // Sub, F.txt] passes.
            if (index == len - 2) return false;
            if (index == len - 1) return false;

            var position = 0;
            foreach (var p in parts)
            {
                position++;
                // Segments equal to the driver name skip every check, so they may start with a
                // digit or be a reserved word.
                if (p.Equals(arg, StringComparison.OrdinalIgnoreCase))
                    continue;

                string name;
                bool valid;
                if (position == len)
                {
                    // The extension is removed first, so "Out.txt" is tested as "Out".
                    name = Path.GetFileNameWithoutExtension(p);
                    valid = RegularExpressions.ValidPathSintax.IsMatch(name);
                }
                else
                {
                    // The local pattern needs at least one allowed character, so empty segments
                    // from doubled separators fail here.
                    name = p;
                    // path's can only contain characters not in [<>:"/\\|?*\x00-\x1F]
                    valid = namePattern.IsMatch(name);
                }

                // names can't be reserved words nor start with a number
                if (valid && reservedWords.IsValid(name, false) && !int.TryParse(name.AsSpan(0, 1), out _))
                    continue;

                // the first part may be a drive
                if (position == 1 && name.EndsWith(":") && name.Length == 2)
                    continue;

                return false;
            }

            return true;
        }

        /// <summary>
        /// Splits on both separators and returns the segment after the first one ending with
        /// folderName. For example, "Proj/Driver/Acme/x.json" with "Driver" gives "Acme". The match
        /// uses EndsWith, so "MyDriver" also matches, and null comes back when there is no match or
        /// it is the last segment.
        /// </summary>
        private static string GetPathSegmentAfter(object path, object folderName)
        {
            var name = (string)folderName;
            var sep = new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
            var parts = ((string)path).Split(sep);
            var index = Array.FindIndex(parts, p => p.EndsWith(name));
            if (index >= 0 && index + 1 < parts.Length)
                return parts[index + 1];
            return null;
        }

        private static string GetDocumentFileName(object document)
        {
            string fileName;
            if (document != null)
            {
                fileName = ((AbstractDocument)document).FullName;
            }
            else
            {
                return null;
            }

            // Everything up to and including the first '/' is dropped, then the remaining '/'
            // become the platform separator. For example, "Root/Acme/Setup.md" becomes
            // "Acme\Setup.md" on Windows.
            var index = fileName.IndexOf('/');
            if (index >= 0)
                fileName = fileName.Substring(index + 1);

            return fileName.Replace('/', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// jsonDoc is always assigned, and the result is an empty string when there is no document
        /// or no name property.
        /// </summary>
        private static string GetDriverNameFromJson(object type, out JObject jsonDoc)
        {
            jsonDoc = JsonHelper.GetJsonDocByType((string)type);
            if (jsonDoc == null) return string.Empty;

            var driver = (string)jsonDoc.Property("name", StringComparison.OrdinalIgnoreCase);
            if (string.IsNullOrEmpty(driver)) return string.Empty;

            // This one driver name is mapped to its hyphenated form.
            if (driver == "AllenBradley")
                driver = "Allen-Bradley";

            return driver;
        }

        private static string GetConfigurationValue(Dictionary<string, string> values, object item)
        {
            // The lookup key is the item name upper-cased and trimmed, so the keys in values must
            // be in that form; otherwise the item's DefaultValue is used.
            var configurationItem = ((ConfigurationItem)item).Name.ToUpper().Trim();
            var component = ((ConfigurationItem)item).Component;
            var value = values.ContainsKey(configurationItem) ? values[configurationItem] : ((ConfigurationItem)item).DefaultValue;
            // An empty combobox value becomes the first list entry, and a number that is not
            // itself an entry is used as an index. With [A,B,C], "2" gives "C" and "5" stays "5".
            if (component == "combobox")
            {
                var list = ((ConfigurationItem)item).Items;
                if (string.IsNullOrEmpty(value))
                    value = list != null && list.Count > 0 ? list[0] : value;
                else if (list != null && !list.Contains(value) && int.TryParse(value, out var result))
                    value = result >= 0 && list.Count > result ? list[result] : value;
            }
            else if (component == "passwordbox")
            {
                // The password is shown as one asterisk per character, so "abc" becomes "***".
                var length = value.Length;
                value = "";
                for (var i = 0; i < length; i++)
                    value += "*";
            }

            // Only boolean text is normalized, so " TRUE " becomes "true" while other values keep
            // their case and spacing.
            var upperS = value.ToUpper().Trim();
            var booleanValue = upperS == "TRUE" || upperS == "FALSE";
            value = booleanValue ? value.ToLower().Trim() : value;

            return value;
        }

        private static string GetDocumentationPath(object document)
        {
            var docPath = GetDocumentFileName(document);
            // Off Windows the document file name is returned unchanged.
            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                return docPath;

            var path = string.Empty;
            IList<string> documents = new List<string>();
            var editor = ((AbstractDocument)document).Editor;

            // Each editor type picks a document list and a folder prefix; the driver editor uses
            // no prefix, and other editors leave the list empty so the file name is returned.
            if (editor is DatabaseEditor.DBEditor)
            {
                documents = DBDocs;
                path = "Database" + Path.DirectorySeparatorChar;
            }
            else if (editor is global::DriverEditor.DriverEditor)
            {
                documents = DriverDocs;
            }
            else if (editor is OPCDAClientEditor.OPCDAEditor)
            {
                documents = OPCDADocs;
                path = "OPC DA Client" + Path.DirectorySeparatorChar;
            }
            else if (editor is OPCUAClientEditor.OPCUAEditor)
            {
                documents = OPCUADocs;
                path = "OPC UA Client" + Path.DirectorySeparatorChar;
            }

            // Entries match by file name without extension, ignoring case, and must contain the
            // prefix; an empty prefix matches any entry because IndexOf of an empty string is 0.
            var doc = documents.FirstOrDefault(
                d => Path.GetFileNameWithoutExtension(docPath).Equals(Path.GetFileNameWithoutExtension(d), StringComparison.OrdinalIgnoreCase) &&
                     d.IndexOf(path) > -1);

            return doc != null ? string.Concat(path, doc) : docPath;
        }

        /// <summary>
        /// Drops the text through the first separator, so "Database\Tables.md" gives "Tables.md".
        /// </summary>
        private static string GetRelativeDocumentPath(object document)
        {
            var path = GetDocumentationPath(document);
            var index = path.IndexOf(Path.DirectorySeparatorChar);
            return index >= 0 ? path.Substring(index + 1) : path;
        }

        #endregion
    }
}
