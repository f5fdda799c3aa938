/*
 * Maintains a JSON manifest that maps the relative paths of a project's protected files to SHA-256
 * hashes, and checks files against it. GenerateManifest builds the whole list from a directory
 * scan. The RefreshManifestAfter* methods patch entries after a save, delete or rename, then
 * export the public key and re-sign the manifest through KeyManager and ManifestSigner while
 * holding one shared lock. IsProtectedPath and IsProtectedDeletePath decide which files count,
 * using the ProtectedFolders table. Every entry name comes from GetRelativePath, so lookups,
 * removals and validation compare the same key format.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Security.Cryptography;
using Kernel.Helpers;
using ConfigSuite.ProjectSettings;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Security.Integrity;

public static class ManifestHelper
{
    /// <summary>
    /// Serializes the load, modify, save and sign sequence of the three Refresh methods inside this
    /// process, so one update cannot save over another's changes before signing.
    /// </summary>
    private static readonly object ManifestRefreshLock = new();
    
    /// <summary>
    /// Pairs of project subfolder and file extension. A file is protected when it lies under one of
    /// these folders and ends with that folder's extension or with ".dll". Nested folders such as
    /// "Driver\\Database" still match the broader "Driver" pair, so either extension is accepted
    /// there.
    /// </summary>
    private static readonly (string Folder, string Extension)[] ProtectedFolders = new[]
    {
        ("Tags", "tg"),
        ("Data Types", "dt"),
        ("Graphics", "gra"),
        ("Templates", "tplt"),
        ("Service", "script"),
        ("Events", "events"),
        ("Alarms", "alm"),
        ("History", "hist"),
        ("Recipe", "rcp"),
        ("Reports", "rep"),
        ("Driver\\Database", "db"),
        ("Driver\\OPC DA Client", "opcdacl"),
        ("Driver\\OPC UA Client", "opcuacl"),
        ("Tunneling", "tun"),
        ("Driver", "drv"),
        ("Images", "img"),
        ("Language", "lang"),
        ("FunctionLibrary", "flb"),
        ("Rule Based System", "rbs"),
        ("Tags\\Tags Group", "tgr"),
        ("Alarm Notification", "anot"),
        ("Machine Learning", "ml"),
        ("ReportsV2", "rpt"),
        ("ZentaDex", "plb")
    };

    /// <summary>
    /// Genera il manifest per tutti i file protetti nella directory base (es. pannello).
    /// </summary>
    public static void GenerateManifest(string baseDirectory, string manifestPath)
    {
        // Starts from an empty manifest, so any earlier manifest at manifestPath is replaced, not
        // merged. The manifest is not signed here.
        var manifest = new Manifest();
        string[] files = Directory.GetFiles(baseDirectory, "*.*", SearchOption.AllDirectories);

        foreach (var file in files)
        {
            // IsProtectedPath rejects manifest.json, its ".sig" file and public.key, so the
            // manifest never lists itself.
            if (!IsProtectedPath(file))
                continue;

            string relativePath = GetRelativePath(baseDirectory, file);
            string hash = ComputeFileHash(file);
            manifest.Files.Add(new FileEntry
            {
                Name = relativePath,
                Hash = hash
            });
        }

        SaveManifest(manifest, manifestPath);
    }
    
    /// <summary>
    /// Aggiorna l’entry nel manifest per un singolo file derivando la chiave dal percorso assoluto.
    /// </summary>
    public static void UpdateManifest(string manifestPath, string updatedFile, string baseDirectory)
    {
        // Unlike UpdateManifestAfterFileCreateOrUpdate, this always rewrites the file when the
        // path is protected, even if the stored hash is already equal.
        if (!IsProtectedPath(updatedFile))
            return;

        var manifest = LoadManifest(manifestPath);
        string relative = GetRelativePath(baseDirectory, updatedFile);
        string hash = ComputeFileHash(updatedFile);

        // Names are matched case-insensitively, so "Tags/A.tg" and "tags/a.tg" refer to one entry.
        var entry = manifest.Files.FirstOrDefault(f => string.Equals(f?.Name, relative, StringComparison.OrdinalIgnoreCase));
        if (entry != null)
            entry.Hash = hash;
        else
            manifest.Files.Add(new FileEntry { Name = relative, Hash = hash });

        SaveManifest(manifest, manifestPath);
    }

    /// <summary>
    /// Any failed guard returns silently. An absent manifest.json is never created here; only
    /// GenerateManifest creates one.
    /// </summary>
    public static void RefreshManifestAfterFileSave(string updatedFile, string? baseDirectory = null)
    {
        if (string.IsNullOrWhiteSpace(updatedFile))
            return;

        if (!File.Exists(updatedFile))
            return;

        if (!OperatingSystem.IsWindows())
            return;

        // Only null falls back to the project path; an empty or blank string is rejected by the
        // next check.
        if (baseDirectory == null)
            baseDirectory = Paths.ProjectPath;

        if (string.IsNullOrWhiteSpace(baseDirectory))
            return;

        if (!Directory.Exists(baseDirectory))
            return;

        var manifestPath = Path.Combine(baseDirectory, "manifest.json");

        if (!File.Exists(manifestPath))
            return;

        if (!IsProtectedPath(updatedFile))
            return;

        try
        {
            // Order matters: keys must exist before signing, and the signature is computed after
            // SaveManifest so that it covers the updated content. Exceptions from any step are
            // logged and not rethrown, so the caller's save still succeeds.
            lock (ManifestRefreshLock)
            {
                KeyManager.EnsureKeys();
                UpdateManifest(manifestPath, updatedFile, baseDirectory);

                KeyManager.ExportPublicKeyToProject(baseDirectory);
                var privateKey = KeyManager.LoadPrivateKey();
                ManifestSigner.SignManifest(manifestPath, privateKey);
            }
        }
        catch (Exception ex)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, ex);
        }
    }

    /// <summary>
    /// Uses IsProtectedDeletePath, which does not require the file to exist, because the file is
    /// already gone when this runs.
    /// </summary>
    public static void RefreshManifestAfterFileDelete(string deletedFile, string? baseDirectory = null)
    {
        if (string.IsNullOrWhiteSpace(deletedFile))
            return;

        if (!OperatingSystem.IsWindows())
            return;

        if (baseDirectory == null)
            baseDirectory = Paths.ProjectPath;

        if (string.IsNullOrWhiteSpace(baseDirectory))
            return;

        if (!Directory.Exists(baseDirectory))
            return;

        var manifestPath = Path.Combine(baseDirectory, "manifest.json");
        if (!File.Exists(manifestPath))
            return;

        // A deleted folder can no longer be checked with Directory.Exists, so IsManagedOutputPath
        // also treats a final segment without a dot as a folder.
        var isDirectory = IsManagedOutputPath(deletedFile);
        if (!isDirectory && !IsProtectedDeletePath(deletedFile))
            return;

        try
        {
            lock (ManifestRefreshLock)
            {
                KeyManager.EnsureKeys();

                if (isDirectory)
                {
                    var manifest = LoadManifest(manifestPath);
                    // Returning inside the lock releases it; the manifest is neither saved nor
                    // re-signed when no entry was removed.
                    if (!RemoveEntriesInDirectory(manifest, deletedFile, baseDirectory))
                        return;

                    SaveManifest(manifest, manifestPath);
                }
                else if (!RemoveFileEntryFromManifest(manifestPath, deletedFile, baseDirectory))
                {
                    return;
                }

                KeyManager.ExportPublicKeyToProject(baseDirectory);
                var privateKey = KeyManager.LoadPrivateKey();
                ManifestSigner.SignManifest(manifestPath, privateKey);
            }
        }
        catch (Exception ex)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, ex);
        }
    }

    /// <summary>
    /// Handles both files and folders. A file rename removes the old entry and adds or refreshes
    /// the new one. Re-signing happens only if some entry actually changed.
    /// </summary>
    public static void RefreshManifestAfterFileRename(string? oldPath, string? newPath, string? baseDirectory = null)
    {
        if (string.IsNullOrWhiteSpace(oldPath) || string.IsNullOrWhiteSpace(newPath))
            return;

        if (!OperatingSystem.IsWindows())
            return;

        if (baseDirectory == null)
            baseDirectory = Paths.ProjectPath;

        if (string.IsNullOrWhiteSpace(baseDirectory))
            return;

        if (!Directory.Exists(baseDirectory))
            return;

        var manifestPath = Path.Combine(baseDirectory, "manifest.json");
        if (!File.Exists(manifestPath))
            return;

        // The old path no longer exists on disk, so only its protection by name is checked, while
        // the new path must exist to be protected.
        var isDirectory = Directory.Exists(newPath) || IsManagedOutputPath(oldPath) || IsManagedOutputPath(newPath);
        var oldProtected = IsProtectedDeletePath(oldPath);
        var newProtected = IsProtectedPath(newPath);

        if (!isDirectory && !oldProtected && !newProtected)
            return;

        try
        {
            lock (ManifestRefreshLock)
            {
                KeyManager.EnsureKeys();

                var manifest = LoadManifest(manifestPath);
                if (manifest?.Files == null)
                    return;

                var changed = false;

                if (isDirectory)
                {
                    // The "|| changed" form keeps an earlier true value while always running the
                    // call on the left.
                    changed = RenameDirectoryEntries(manifest, oldPath, newPath, baseDirectory) || changed;
                }
                else
                {
                    if (oldProtected)
                        changed = RemoveFileEntries(manifest, oldPath, baseDirectory) || changed;

                    if (newProtected)
                        changed = UpdateManifestAfterFileCreateOrUpdate(manifest, newPath, baseDirectory) || changed;
                }

                if (changed)
                {
                    SaveManifest(manifest, manifestPath);

                    KeyManager.ExportPublicKeyToProject(baseDirectory);
                    var privateKey = KeyManager.LoadPrivateKey();
                    ManifestSigner.SignManifest(manifestPath, privateKey);
                }
            }
        }
        catch (Exception ex)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, ex);
        }
    }

    /// <summary>
    /// Carica un manifest da file. Se il file non esiste, restituisce un manifest vuoto.
    /// </summary>
    public static Manifest LoadManifest(string manifestPath)
    {
        // A missing file, or JSON that deserializes to null, yields an empty manifest. Malformed
        // JSON throws a JsonException to the caller.
        if (!File.Exists(manifestPath))
            return new Manifest();
        string json = File.ReadAllText(manifestPath);
        var manifest = JsonSerializer.Deserialize<Manifest>(json);
        return manifest ?? new Manifest();
    }

    /// <summary>
    /// Salva il manifest su file.
    /// </summary>
    public static void SaveManifest(Manifest manifest, string manifestPath)
    {
        string json = JsonSerializer.Serialize(manifest, new JsonSerializerOptions { WriteIndented = true });
        // Writes indented JSON through a temporary file, so readers never see a half-written
        // manifest.
        WriteTextAtomically(manifestPath, json);
    }

    /// <summary>
    /// Calcola l’hash SHA256 in formato esadecimale per un file.
    /// </summary>
    public static string ComputeFileHash(string filePath)
    {
        using var sha256 = SHA256.Create();
        return ComputeFileHash(sha256, filePath);
    }

    /// <summary>
    /// Reuses the given SHA256 instance, which lets ValidateAllWithDetails hash many files without
    /// creating one per file.
    /// </summary>
    private static string ComputeFileHash(SHA256 sha256, string filePath)
    {
        using var stream = File.OpenRead(filePath);
        byte[] hashBytes = sha256.ComputeHash(stream);
        // Produces uppercase hexadecimal. Comparisons elsewhere ignore case, so lowercase hashes
        // stored in the manifest still match.
        return Convert.ToHexString(hashBytes);
    }

    /// <summary>
    /// Verifica se un singolo file corrisponde all’hash nel manifest.
    /// </summary>
    public static bool ValidateFile(string filePath, string baseDirectory, Manifest? manifest)
    {
        // Returns false for a null manifest, an unknown path, a missing file or a hash mismatch;
        // only a matching hash returns true.
        if (manifest == null || manifest.Files == null)
            return false;
        // Ricava la chiave relativa
        string relative = GetRelativePath(baseDirectory, filePath);
        var entry = manifest.Files.FirstOrDefault(f => string.Equals(f?.Name, relative, StringComparison.OrdinalIgnoreCase));
        if (entry == null || !File.Exists(filePath))
            return false;
        var currentHash = ComputeFileHash(filePath);
        return string.Equals(currentHash, entry.Hash, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Verifica che tutti i file protetti nella directory base corrispondano a quelli nel manifest.
    /// </summary>
    public static bool ValidateAll(string baseDirectory, string manifestPath)
        => ValidateAllWithDetails(baseDirectory, manifestPath).IsValid;

    /// <summary>
    /// Starts as invalid, so malformed JSON or a manifest with no entries is reported as invalid
    /// with an empty InvalidFiles list.
    /// </summary>
    public static ManifestValidationDetails ValidateAllWithDetails(string baseDirectory, string manifestPath)
    {
        var result = new ManifestValidationDetails { IsValid = false };
        Manifest manifest;
        try
        {
            manifest = LoadManifest(manifestPath);
        }
        catch (JsonException)
        {
            return result;
        }
        if (manifest == null || manifest.Files == null || manifest.Files.Count == 0)
            return result;

        var expectedRelativePaths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        using var sha256 = SHA256.Create();

        // Checks one entry. Null or blank names are reported under a placeholder, and blank
        // hashes, repeated names, missing files and changed hashes are reported by name.
        void CheckFile(FileEntry? fileEntry)
        {
            if (fileEntry == null || string.IsNullOrWhiteSpace(fileEntry.Name))
            {
                result.InvalidFiles.Add(fileEntry?.Name ?? "<manifest-entry-invalida>");
                return;
            }

            // Entry names use '/', so they are converted to the platform separator before building
            // the full path.
            var relativePath = fileEntry.Name.Replace('/', Path.DirectorySeparatorChar);
            if (string.IsNullOrWhiteSpace(fileEntry.Hash))
            {
                result.InvalidFiles.Add(fileEntry.Name);
                return;
            }

            // The first occurrence of a name is checked normally; each later duplicate, compared
            // without case, is reported as invalid.
            if (!expectedRelativePaths.Add(fileEntry.Name))
            {
                result.InvalidFiles.Add(fileEntry.Name);
                return;
            }

            var fullPath = Path.GetFullPath(Path.Combine(baseDirectory, relativePath));
            if (!File.Exists(fullPath))
            {
                result.InvalidFiles.Add(fileEntry.Name);
                return;
            }

            if (!string.Equals(ComputeFileHash(sha256, fullPath), fileEntry.Hash, StringComparison.OrdinalIgnoreCase))
                result.InvalidFiles.Add(fileEntry.Name);
        }

        foreach (var fileEntry in manifest.Files)
        {
            CheckFile(fileEntry);
        }

        // Second pass: any protected file on disk whose relative path no entry listed is reported,
        // which catches files added without updating the manifest.
        foreach (string filePath in Directory.EnumerateFiles(baseDirectory, "*.*", SearchOption.AllDirectories))
        {
            if (!IsProtectedPath(filePath))
                continue;

            string relativePath = GetRelativePath(baseDirectory, filePath);

            if (!expectedRelativePaths.Contains(relativePath))
                result.InvalidFiles.Add(relativePath);
        }

        // One file can be reported by both passes, so blanks are dropped and the list is
        // deduplicated and sorted case-insensitively.
        result.InvalidFiles = result.InvalidFiles.Where(path => !string.IsNullOrWhiteSpace(path)).Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(path => path, StringComparer.OrdinalIgnoreCase).ToList();

        result.IsValid = result.InvalidFiles.Count == 0;
        return result;
    }

    private static bool RemoveFileEntryFromManifest(string manifestPath, string deletedFile, string baseDirectory)
    {
        var manifest = LoadManifest(manifestPath);
        if (manifest?.Files == null || manifest.Files.Count == 0)
            return false;

        if (!RemoveFileEntries(manifest, deletedFile, baseDirectory))
            return false;

        SaveManifest(manifest, manifestPath);
        return true;
    }

    /// <summary>
    /// Removes every entry matching the relative path, so duplicate entries for one file are all
    /// removed. Returns true only if at least one entry was removed.
    /// </summary>
    private static bool RemoveFileEntries(Manifest manifest, string filePath, string baseDirectory)
    {
        if (manifest?.Files == null || manifest.Files.Count == 0)
            return false;

        var relative = GetRelativePath(baseDirectory, filePath);
        return manifest.Files.RemoveAll(f => string.Equals(f?.Name, relative, StringComparison.OrdinalIgnoreCase)) > 0;
    }

    private static bool RemoveEntriesInDirectory(Manifest manifest, string directoryPath, string baseDirectory)
    {
        if (manifest?.Files == null || manifest.Files.Count == 0)
            return false;

        // Trailing separators are trimmed so "Graphics/Main/" and "Graphics/Main" give the same
        // prefix. The base directory itself gives ".", which is rejected, so deleting it never
        // empties the manifest.
        var relativeDirectory = GetRelativePath(baseDirectory, directoryPath).TrimEnd('/', '\\');
        if (string.IsNullOrWhiteSpace(relativeDirectory) || relativeDirectory == ".")
            return false;

        return manifest.Files.RemoveAll(f =>
        {
            var name = f?.Name;
            if (string.IsNullOrWhiteSpace(name))
                return false;

            // For "Graphics/Main" this removes "Graphics/Main" and "Graphics/Main/a.gra" but keeps
            // "Graphics/Main2.gra", because the prefix includes the trailing '/'.
            return string.Equals(name, relativeDirectory, StringComparison.OrdinalIgnoreCase)
                || name.StartsWith(relativeDirectory + "/", StringComparison.OrdinalIgnoreCase);
        }) > 0;
    }

    private static bool UpdateManifestAfterFileCreateOrUpdate(Manifest manifest, string updatedFile, string baseDirectory)
    {
        if (manifest?.Files == null)
            return false;

        if (!IsProtectedPath(updatedFile))
            return false;

        var relative = GetRelativePath(baseDirectory, updatedFile);
        var hash = ComputeFileHash(updatedFile);
        var entry = manifest.Files.FirstOrDefault(f => string.Equals(f?.Name, relative, StringComparison.OrdinalIgnoreCase));

        if (entry != null)
        {
            // An unchanged hash reports no change, so a rename that keeps the content does not
            // trigger a re-sign by itself.
            if (string.Equals(entry.Hash, hash, StringComparison.OrdinalIgnoreCase))
                return false;
            entry.Hash = hash;
            return true;
        }

        manifest.Files.Add(new FileEntry { Name = relative, Hash = hash });
        return true;
    }

    private static bool RenameDirectoryEntries(Manifest manifest, string oldDirectory, string newDirectory, string baseDirectory)
    {
        if (manifest?.Files == null)
            return false;

        // Old entries are removed first, then every file under the new folder is rehashed. Files
        // that are not protected are skipped by UpdateManifestAfterFileCreateOrUpdate.
        bool changed = RemoveEntriesInDirectory(manifest, oldDirectory, baseDirectory);
        if (!Directory.Exists(newDirectory))
            return changed;

        foreach (var filePath in Directory.EnumerateFiles(newDirectory, "*.*", SearchOption.AllDirectories))
        {
            changed = UpdateManifestAfterFileCreateOrUpdate(manifest, filePath, baseDirectory) || changed;
        }

        return changed;
    }

    private static bool IsProtectedPath(string filePath)
    {
        // Adds an existence check to IsProtectedDeletePath, so this is used for files that must be
        // on disk now.
        if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
            return false;

        return IsProtectedDeletePath(filePath);
    }

    private static bool IsProtectedDeletePath(string filePath)
    {
        if (string.IsNullOrWhiteSpace(filePath))
            return false;

        var fileName = Path.GetFileName(filePath);
        if (string.Equals(fileName, "manifest.json", StringComparison.OrdinalIgnoreCase) ||
            string.Equals(fileName, "manifest.json.sig", StringComparison.OrdinalIgnoreCase) ||
            string.Equals(fileName, "public.key", StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }

        // Forward slashes become backslashes so the path can be compared with the backslash-joined
        // prefixes below.
        var normalizedPath = filePath.Replace("/", "\\");
        if (string.Equals(normalizedPath, Paths.Project, StringComparison.OrdinalIgnoreCase))
            return true;

        foreach (var pair in ProtectedFolders)
        {
            // Each prefix is the result of Paths.AppendProjectPath for the folder plus a
            // backslash, so a file in a sibling folder whose name merely starts with the same text
            // does not match.
            var folderPrefix = Paths.AppendProjectPath(pair.Folder) + "\\";
            if (!normalizedPath.StartsWith(folderPrefix, StringComparison.OrdinalIgnoreCase))
                continue;

            if (normalizedPath.EndsWith("." + pair.Extension, StringComparison.OrdinalIgnoreCase))
                return true;

            // A ".dll" under any listed folder is protected regardless of that folder's extension.
            if (normalizedPath.EndsWith(".dll", StringComparison.OrdinalIgnoreCase))
                return true;
        }

        return false;
    }

    private static bool IsManagedOutputPath(string path)
    {
        if (string.IsNullOrWhiteSpace(path))
            return false;

        // A path that still exists as a folder counts. Otherwise the last segment is checked:
        // "Graphics\\Main" gives true and "Graphics\\Main.gra" gives false.
        if (Directory.Exists(path))
            return true;

        var trimmed = path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        var fileName = Path.GetFileName(trimmed);
        if (string.IsNullOrWhiteSpace(fileName))
            return false;

        return !fileName.Contains('.');
    }

    /// <summary>
    /// Converte un percorso assoluto in percorso relativo con '/' come separatore.
    /// </summary>
    private static string GetRelativePath(string baseDirectory, string fullPath)
    {
        // Example: base "C:\\P" and file "C:\\P\\Tags\\a.tg" give "Tags/a.tg", the key format
        // stored in the manifest.
        string relative = Path.GetRelativePath(baseDirectory, fullPath);
        return relative.Replace("\\", "/");
    }

    /// <summary>
    /// Scrive un testo evitando di lasciare un file parziale in caso di interruzione inattesa.
    /// </summary>
    private static void WriteTextAtomically(string filePath, string content)
    {
        // The temporary file sits beside the target, for example "manifest.json.tmp", so Replace
        // and Move work within one folder.
        string temporaryFilePath = filePath + ".tmp";

        File.WriteAllText(temporaryFilePath, content);
        if (File.Exists(filePath))
        {
            // File.Replace swaps in the new content when the target exists; File.Move handles the
            // first write, when the target does not exist yet.
            File.Replace(temporaryFilePath, filePath, null);
            return;
        }

        File.Move(temporaryFilePath, filePath);
    }
}
