/*
 * Holds the text-replacement tables this converter uses to turn C# method calls into their script
 * counterparts, and rewrites TimeSpan calls in script text. Each table property builds a fresh
 * dictionary on every read, so callers may change the result without touching later reads.
 * AddImportList works on a string and returns the rewritten copy.
 */
using ConfigSuite.Api;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WPFHelpers.Compilers
{
    public partial class CsToJsObject : IDisposable
    {
        /// <summary>
        /// Pure scripts might be convertible into summary scripts. C# to SummaryJS conversions will always happen.
        /// </summary>
        private Dictionary<string, string> JSPureMethodReplaces => new Dictionary<string, string>
        {
            // JSMDBOutside
            { "$$String", "" },
            { "$$Int32", "" },
            { ".ctor", "" },
            { "System.IO.Path.", "Path." }, { "IO.Path.", "Path." },
            { "System.IO.File.", "File." }, { "IO.File.", "File." },
            { "System.IO.Directory.", "Directory." }, { "IO.Directory.", "Directory." },
            { "Path.GetFileName(", "SVFile.GetFileName(" },
            { "Path.GetFileNameWithoutExtension(", "SVFile.GetFileNameWithoutExtension(" },
            { "SVFile.", "SVFileNOREPLACE." },
            { "File.AppendAllText(", "SVFile.Write2([P0], [P1][R)]" },
            { "File.Copy(", "SVFile.Copy2([P0], [P1][R)]" },
            { "File.Create(", "SVFile.Create([P0][R)]" },
            { "File.Delete(", "SVFile.DeleteFile2(" },
            { "File.Exists(", "SVFile.FileExists(" },
            { "File.Move(", "SVFile.Move2([P0], [P1][R)]" },
            { "File.Open(", "SVFile.Open([P0], true[R)]" },
            { "File.OpenRead(", "SVFile.Open([P0], false[R)]" },
            { "File.OpenText(", "SVFile.Open([P0], false[R)]" },
            { "File.OpenWrite(", "SVFile.Open([P0], true[R)]" },
            { "File.ReadAllLines(", "SVFile.ReadAllLines(" },
            { "File.ReadAllText(", "SVFile.ReadBuffer([R)]" },
            { "File.ReadLines(", "SVFile.ReadAllLines(" },
            { "File.WriteAllText(", "SVFile.Write(" },
            { "SVFileNOREPLACE.", "SVFile." },
            { "Directory.CreateDirectory(", "SVFile.CreateDirectory([P0][R)]" },
            { "Directory.Delete(", "SVFile.DeleteDirectory([P0][R)]" },
            { "Directory.EnumerateDirectories(", "SVFile.GetDirectories([P0][R)]" },
            { "Directory.Exists(", "SVFile.DirectoryExists(" },
            { "Directory.GetDirectories(", "SVFile.GetDirectories([P0][R)]" },
            { "Directory.GetDirectoryRoot(", "SVFile.GetDirectoryRoot([P0][R)]" },
            { "Directory.Move(", "SVFile.MoveDirectory(" },
        };

        /// <summary>
        /// Used in the much heavier MDB
        /// </summary>
        private Dictionary<string, string> JSMDBMethodReplaces => new Dictionary<string, string>
        {
            { "System.Net.Dns.GetHostName()", "SVGetHostName()" },
        };

        /// <summary>
        /// Static, so it can be read without an instance. Like the other tables, it returns a new
        /// dictionary on each access. Its one entry maps the C# array-creation prefix "new int[" to
        /// the token "[R;".
        /// </summary>
        private static Dictionary<string, string> JSVariableDeclarationReplaces => new Dictionary<string, string>
        {
            { "new int[", "[R;" },
        };
        
        /// <summary>
        /// Make sure that the methods are imported into the JS
        /// </summary>
        private string AddImportList(string s)
        {
            // Replace is ordinal and case-sensitive, and does nothing when the text is absent. So
            // text without the exact call comes back unchanged, whatever ImportMode is.
            if (s.Contains("System.TimeSpan.FromSeconds(") || ScriptCompilerSettings.Instance.Options.ImportMode == 0)
            {
                // Every occurrence is rewritten, and arguments stay in place. For example,
                // "System.TimeSpan.FromSeconds(5)" becomes "JsTimeSpanFromSeconds(5)".
                s = s.Replace("System.TimeSpan.FromSeconds(", "JsTimeSpanFromSeconds(");
            }
            // Strings are immutable, so the caller must use the returned value. The string passed
            // in is never modified.
            return s;
        }
    }
}
