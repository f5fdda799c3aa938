using System.IO;

namespace Kernel.Helpers
{
    /// <summary>
    /// Names of the archive entries when a folder is zipped.
    /// </summary>
    public static class BackupHelper
    {
        /// <summary>
        /// Entry name of each file: its path relative to <paramref name="root"/>, preceded by the name
        /// of the root folder itself when <paramref name="includeBaseDirectory"/> is set (as
        /// ZipFile.CreateFromDirectory names its entries).
        /// </summary>
        public static string[] GetEntryNames(string[] paths, string root, bool includeBaseDirectory)
        {
            string baseName = new DirectoryInfo(root).Name;
            string[] names = new string[paths.Length];

            for (int i = 0; i < paths.Length; i++)
            {
                string relative = Path.GetRelativePath(root, paths[i]);
                names[i] = includeBaseDirectory ? Path.Combine(baseName, relative) : relative;
            }

            return names;
        }
    }
}
