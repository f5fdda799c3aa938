using System.IO;
using System.IO.Compression;
using System.Linq;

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

        /// <summary>
        /// Asked whether an existing backup of the project may be replaced.
        /// </summary>
        public delegate bool ConfirmBackupHandler();

        public static event ConfirmBackupHandler ConfirmBackupEvent;

        /// <summary>
        /// Zips the project folder, less its Backups folder, into backupFile (null: the project's name in
        /// Paths.ProjectBackupPath, or in Paths.ProjectMigrationBackupPath for a migration). An existing backup is
        /// replaced only when ConfirmBackupEvent agrees. True once the backup is written.
        /// </summary>
        public static bool BeginProjectBackup(string backupFile, bool isMigration)
        {
            string root = Paths.ProjectPath;
            if (backupFile == null)
            {
                string folder = isMigration ? Paths.ProjectMigrationBackupPath : Paths.ProjectBackupPath;
                backupFile = Path.Combine(folder, Path.GetFileNameWithoutExtension(Paths.ProjectFile) + ".zip");
            }
            if (File.Exists(backupFile))
            {
                if (ConfirmBackupEvent == null || !ConfirmBackupEvent())
                    return false;
                File.Delete(backupFile);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(backupFile));

            string backups = Path.Combine(root, Paths.DEFAULT_PROJECT_BACKUP_FOLDER_NAME) + Path.DirectorySeparatorChar;
            string[] files = Directory.GetFiles(root, "*", SearchOption.AllDirectories)
                .Where(f => !f.StartsWith(backups, System.StringComparison.OrdinalIgnoreCase)).ToArray();
            string[] names = GetEntryNames(files, root, true);
            using (ZipArchive archive = ZipFile.Open(backupFile, ZipArchiveMode.Create))
            {
                for (int i = 0; i < files.Length; i++)
                    archive.CreateEntryFromFile(files[i], names[i], CompressionLevel.Fastest);
            }
            return true;
        }
    }
}
