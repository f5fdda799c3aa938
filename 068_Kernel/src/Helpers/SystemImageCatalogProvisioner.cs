/*
 * Extracts the System image set from the install folder's Images.zip into the project's
 * Images/System folder, using catalog.json there as the marker that the work is done. TryEnsure
 * returns true at once if the marker exists. Otherwise it opens the archive and has
 * TryGetContainer map each matching entry to a destination path, rejecting the archive if any
 * entry resolves outside the target or if the root catalog is not present exactly once. The listed
 * entries then go to ExtractEntry with the catalog last, and success is judged only by whether the
 * marker file now exists.
 */
#nullable disable

using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace Kernel.Helpers
{
    public static partial class SystemImageCatalogProvisioner
    {
        public static bool TryEnsure(string projectPath, string installPath)
        {
            // Blank or null paths give false before any file-system access.
            if (string.IsNullOrWhiteSpace(projectPath) || string.IsNullOrWhiteSpace(installPath))
                return false;

            // Any exception, from path resolution, archive reading or extraction, ends in false
            // rather than propagating.
            try
            {
                var target = Path.GetFullPath(Path.Combine(projectPath, "Images", "System"));
                var marker = Path.Combine(target, "catalog.json");
                if (File.Exists(marker))
                    return true;

                var zipPath = Path.Combine(installPath, "Images.zip");
                if (!File.Exists(zipPath))
                    return false;

                using var zip = ZipFile.OpenRead(zipPath);
                if (!TryGetContainer(zip, target, marker, out var pairs))
                    return false;

                // Non-catalog entries are handled first and the catalog last, so the marker path
                // is the final one reached.
                foreach (var pair in pairs.Where(p => !p.IsCatalog))
                    ExtractEntry(pair);

                // Single cannot fail here because TryGetContainer returned true only with exactly
                // one catalog entry.
                ExtractEntry(pairs.Single(p => p.IsCatalog));
                return File.Exists(marker);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Builds the entry list and returns false if any entry escapes the target or the catalog
        /// count is not exactly one; entries outside the Images/System/ prefix are ignored.
        /// </summary>
        static bool TryGetContainer(ZipArchive zip, string target, string catalogPath, out List<CatalogEntry> result)
        {
            result = new List<CatalogEntry>();
            var modern = NormalizeDirectory(target);
            var catalogCount = 0;

            foreach (var entry in zip.Entries)
            {
                var normalized = entry.FullName.Replace('\\', '/');
                if (!normalized.StartsWith("Images/System/", StringComparison.OrdinalIgnoreCase))
                    continue;

                var name = normalized.Substring("Images/System/".Length);
                // Skips the entry for the Images/System/ folder itself, whose relative name is
                // empty.
                if (string.IsNullOrEmpty(name))
                    continue;

                // An entry whose Name is empty ends in a slash and is treated as a directory.
                var isDir = string.IsNullOrEmpty(entry.Name);

                var full = Path.GetFullPath(Path.Combine(target, name.Replace('/', Path.DirectorySeparatorChar)));
                // For example, "Images/System/../x" resolves beside the target, fails this prefix
                // test and aborts the whole archive.
                var outside = !full.StartsWith(modern, StringComparison.OrdinalIgnoreCase);
                if (outside)
                    return false;

                // Only a file named catalog.json at the root counts; "sub/catalog.json" is an
                // ordinary entry.
                var isCatalog = !isDir && name.Equals("catalog.json", StringComparison.OrdinalIgnoreCase);
                if (isCatalog)
                {
                    full = catalogPath;
                    catalogCount++;
                }

                result.Add(new CatalogEntry(entry, full, isDir, isCatalog));
            }

            return catalogCount == 1;
        }

        /// <summary>
        /// Ensures exactly one trailing separator, so "...\System" becomes "...\System\" and a
        /// sibling such as "...\SystemX\a" does not pass the prefix test.
        /// </summary>
        static string NormalizeDirectory(string value)
        {
            return value.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                        + Path.DirectorySeparatorChar;
        }

        sealed class CatalogEntry
        {
            public CatalogEntry(ZipArchiveEntry source, string path, bool isDirectory, bool isCatalog)
            {
                Source = source;
                Path = path;
                IsDirectory = isDirectory;
                IsCatalog = isCatalog;
            }

            public ZipArchiveEntry Source { get; }
            public string Path { get; }
            public bool IsDirectory { get; }
            public bool IsCatalog { get; }
        }
    }
}
