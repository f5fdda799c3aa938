#nullable disable

using System.IO;
using System.IO.Compression;

namespace Kernel.Helpers
{
    public static partial class SystemImageCatalogProvisioner
    {
        /// <summary>
        /// Writes one entry of the image archive to its target path: a folder entry creates the
        /// folder, a file entry creates its folder and overwrites the file.
        /// </summary>
        static void ExtractEntry(CatalogEntry entry)
        {
            if (entry.IsDirectory)
            {
                Directory.CreateDirectory(entry.Path);
                return;
            }

            Directory.CreateDirectory(Path.GetDirectoryName(entry.Path));
            entry.Source.ExtractToFile(entry.Path, true);
        }
    }
}
