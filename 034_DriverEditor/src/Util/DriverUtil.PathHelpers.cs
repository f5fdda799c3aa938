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

        private static bool IsValidPathSyntax(object a)
        {
            var reservedWords = new ReservedWords();
            var c = Path.DirectorySeparatorChar;
            if (!((string)a).Contains(c))
            {
                // path's can only contain characters not in [<>:"/\\|?*\x00-\x1F]
                if (!RegularExpressions.ValidPathSintax.IsMatch((string)a))
                    return false;

                // only the name is passed, no extensions
                if (!reservedWords.IsValid((string)a, false))
                    return false;

                // file name can't start with a number
                if (int.TryParse(((string)a).AsSpan(0, 1), out _))
                    return false;

                return true;
            }

            // path's can only end with a file name
            if (((string)a).EndsWith(c))
                return false;

            var n = ((string)a).Split(c);
            var l = n.Length;
            var k = 0;
            foreach (var s in n)
            {
                // Empty parts from a leading or doubled separator fail the pattern, so the
                // first-character check never sees an empty string.
                k++;
                // path's can only contain characters not in [<>:"/\\|?*\x00-\x1F]
                if (!RegularExpressions.ValidPathSintax.IsMatch(s))
                    return false;

                if (k == l)
                {
                    // the file name can't be a reserved word
                    if (!reservedWords.IsValid(s, false))
                        return false;
                    // file name can't start with a number
                    if (int.TryParse(s.AsSpan(0, 1), out _))
                        return false;

                    return true;
                }

                // directory names can't start with a number
                if (int.TryParse(s.AsSpan(0, 1), out _))
                    return false;
            }

            return true;
        }

        private static bool IsPathWithinDriverDirectory(object a, object b)
        {
            var reservedWords = new ReservedWords();
            var c = Path.DirectorySeparatorChar;
            var arg = (string)b;
            var file = (string)a;

            if (!file.Contains(c))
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

            if (file.EndsWith(c)) return false;

            // The full path must contain the project's Driver folder followed by the driver name,
            // compared case-sensitively here but case-insensitively below.
            if (!file.Contains(string.Concat(Paths.ProjectPath, "Driver", c.ToString(), arg)))
                return false;

            var f = new Regex("^[^<>:\"/\\\\|?*\\x00-\\x1F]+$");
            var parts = file.Split(c);
            var len = parts.Length;
            var index = Array.FindIndex(parts, p => p.Equals(arg, StringComparison.OrdinalIgnoreCase));

            // The driver folder must be followed by at least one subfolder and then a file; a file
            // directly inside it, or a path ending at it, is rejected.
            if (index == len - 2) return false;
            if (index == len - 1) return false;

            var k = 0;
            foreach (var p in parts)
            {
                k++;
                // The driver folder name is exempt from the name rules, so it may start with a
                // digit.
                if (p.Equals(arg, StringComparison.OrdinalIgnoreCase))
                    continue;

                string i;
                bool valid;
                if (k == len)
                {
                    i = Path.GetFileNameWithoutExtension(p);
                    valid = RegularExpressions.ValidPathSintax.IsMatch(i);
                }
                else
                {
                    i = p;
                    // path's can only contain characters not in [<>:"/\\|?*\x00-\x1F]
                    valid = f.IsMatch(i);
                }

                // names can't be reserved words nor start with a number
                if (valid && reservedWords.IsValid(i, false) && !int.TryParse(i.AsSpan(0, 1), out _))
                    continue;

                // the first part may be a drive
                if (k == 1 && i.EndsWith(":") && i.Length == 2)
                    continue;

                return false;
            }

            return true;
        }

        private static string GetPathSegmentAfter(object a, object b)
        {
            var name = (string)b;
            var sep = new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
            var parts = ((string)a).Split(sep);
            // Matches the first part ending with the name, so a longer folder name ending the same
            // way also counts; returns null when none matches or it is the last part.
            var index = Array.FindIndex(parts, p => p.EndsWith(name));
            if (index >= 0 && index + 1 < parts.Length)
                return parts[index + 1];
            return null;
        }

        private static string GetDocumentFileName(object a)
        {
            string s;
            if (a != null)
            {
                s = ((AbstractDocument)a).FullName;
            }
            else
            {
                return null;
            }

            // Everything up to the first '/' is dropped, so "P/Driver/a.json" becomes
            // "Driver\a.json" on Windows.
            var index = s.IndexOf('/');
            if (index >= 0)
                s = s.Substring(index + 1);

            return s.Replace('/', Path.DirectorySeparatorChar);
        }

        private static string GetDriverNameFromJson(object a, out JObject b)
        {
            b = JsonHelper.GetJsonDocByType((string)a);
            if (b == null) return string.Empty;

            var driver = (string)b.Property("name", StringComparison.OrdinalIgnoreCase);
            if (string.IsNullOrEmpty(driver)) return string.Empty;

            if (driver == "AllenBradley")
                driver = "Allen-Bradley";

            return driver;
        }

        private static string GetConfigurationValue(Dictionary<string, string> a, object b)
        {
            // Keys in the dictionary are expected upper-case and trimmed; a missing key falls back
            // to the default value.
            var configurationItem = ((ConfigurationItem)b).Name.ToUpper().Trim();
            var component = ((ConfigurationItem)b).Component;
            var s = a.ContainsKey(configurationItem) ? a[configurationItem] : ((ConfigurationItem)b).DefaultValue;
            if (component == "combobox")
            {
                var list = ((ConfigurationItem)b).Items;
                if (string.IsNullOrEmpty(s))
                    s = list != null && list.Count > 0 ? list[0] : s;
                else if (list != null && !list.Contains(s) && int.TryParse(s, out var result))
                    s = result >= 0 && list.Count > result ? list[result] : s;
            }
            else if (component == "passwordbox")
            {
                // The mask keeps the password's length, so "abc" shows as "***".
                var length = s.Length;
                s = "";
                for (var i = 0; i < length; i++)
                    s += "*";
            }

            // Only "true" or "false" in any case is trimmed and lowered; other text is kept as is.
            var upperS = s.ToUpper().Trim();
            var booleanValue = upperS == "TRUE" || upperS == "FALSE";
            s = booleanValue ? s.ToLower().Trim() : s;

            return s;
        }

        private static string GetDocumentationPath(object a)
        {
            var docPath = GetDocumentFileName(a);
            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                return docPath;

            var path = string.Empty;
            IList<string> documents = new List<string>();
            var editor = ((AbstractDocument)a).Editor;

            if (editor is DatabaseEditor.DBEditor)
            {
                documents = DBDocs;
                path = "Database" + Path.DirectorySeparatorChar;
            }
            else if (editor is global::DriverEditor.DriverEditor)
            {
                // The empty prefix makes the IndexOf test below match every driver document.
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

            // Documents match on file name without extension, ignoring case, and must contain the
            // editor's folder prefix.
            var doc = documents.FirstOrDefault(
                d => Path.GetFileNameWithoutExtension(docPath).Equals(Path.GetFileNameWithoutExtension(d), StringComparison.OrdinalIgnoreCase) &&
                     d.IndexOf(path) > -1);

            // With no match, including editors outside the four listed, the document's own file
            // name is returned.
            return doc != null ? string.Concat(path, doc) : docPath;
        }

        private static string GetRelativeDocumentPath(object a)
        {
            var path = GetDocumentationPath(a);
            // Drops the leading folder, so "Database\x.pdf" becomes "x.pdf".
            var index = path.IndexOf(Path.DirectorySeparatorChar);
            return index >= 0 ? path.Substring(index + 1) : path;
        }

        #endregion
    }
}
