/*
 * Gathers tooltip text from the XAML symbol files kept in per-category subfolders of the symbol
 * library path. On first access, the AllSymbolsByCategories getter calls PrepareSearchDictionary,
 * which scans the categories in parallel and maps each folder name to its tooltips. Warmup
 * separately opens every XAML file and reads its start, keeping IsWarming true while it runs and
 * swallowing any failure.
 */
using Kernel.Helpers;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;

#nullable enable

namespace Kernel.Helpers
{
    public class SymbolLibraryCache
    {
        private bool _isWarming;

        public bool IsWarming { get => _isWarming; set => _isWarming = value; }

        /// <summary>
        /// Stays null until PrepareSearchDictionary runs, and also serves as the lock object for
        /// its parallel workers.
        /// </summary>
        private Dictionary<string, List<string>>? searchDictionary;

        public Dictionary<string, List<string>> AllSymbolsByCategories
        {
            get
            {
                if (searchDictionary is null)
                {
                    PrepareSearchDictionary();
                }

                return searchDictionary!;
            }
        }

        /// <summary>
        /// Replaces any earlier dictionary. A XAML file that yields no tooltip still adds an empty
        /// string, so each list has one entry per XAML file in its category.
        /// </summary>
        public void PrepareSearchDictionary()
        {
            string[] categories = Directory.GetDirectories(Paths.SymbolLibraryPath);
            searchDictionary = new Dictionary<string, List<string>>();

            System.Threading.Tasks.Parallel.ForEach<string>(categories, (c) =>
            {
                string[] files = Directory.GetFiles(c);
                List<string> tmp = new List<string>();

                foreach (var file in files)
                {
                    if (!file.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase)) continue;

                    var tooltip = GetToolTip(file);
                    tmp.Add(tooltip);
                }

                // Dictionary is not thread-safe, so each worker publishes its finished list under
                // this lock, keyed by the bare folder name.
                lock (searchDictionary)
                {
                    searchDictionary[Path.GetFileName(c)] = tmp;
                }
            });
        }

        public void Warmup()
        {
            Stopwatch sw = new Stopwatch();

            // The finally block clears this flag even if the folder scan throws.
            _isWarming = true;

            try
            {
                sw.Start();
                string[] folders = Directory.GetDirectories(Paths.SymbolLibraryPath);
                int y = 0;

                for (int i = 0; i < folders.Length; ++i)
                {
                    string[] files = Directory.GetFiles(folders[i]);

                    for (y = 0; y < files.Length; ++y)
                    {
                        string filepath = files[y];

                        if (!(filepath.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase))) continue;

                        var fs = new FileStream(filepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                        try
                        {
                            // Only the first 1024 bytes of each file are read, and they are then
                            // discarded.
                            var buf = new byte[1024];
                            fs.Read(buf, 0, buf.Length);
                        }
                        finally
                        {
                            if (fs != null)
                                fs.Dispose();
                        }
                    }
                }
            }
            catch { }
            finally
            {
                sw.Stop();
                _isWarming = false;
            }
        }

        /// <summary>
        /// Scans elements in document order, skips those without attributes, and returns the first
        /// non-empty ToolTip attribute. A file with none, malformed XML or an unreadable file
        /// yields string.Empty.
        /// </summary>
        private string GetToolTip(string path)
        {
            string? tmp;
            try
            {
                using (XmlReader r = XmlReader.Create(path, new XmlReaderSettings() { IgnoreComments = true, IgnoreWhitespace = true }))
                {
                    while (r.Read())
                    {
                        if (r.NodeType == XmlNodeType.Element)
                        {
                            if (r.HasAttributes)
                            {
                                tmp = r.GetAttribute("ToolTip");

                                if (String.IsNullOrEmpty(tmp)) continue;

                                return tmp;
                            }
                        }
                    }
                }
            }
            catch { }

            return string.Empty;
        }
    }
}
