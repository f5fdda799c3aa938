/*
 * Keeps one process-wide "loaded file" path and offers file and folder operations, most in two
 * forms: one that takes a path and one that works on the file chosen by Open. The path-less
 * wrappers fetch that path through GetLoadedFile and do nothing, or return -1 or an empty value,
 * when no file has been opened. Reads, writes, the Run-based operations and every access to
 * loadedFile hold the one static fileLock, so they never overlap across threads. Failures are
 * turned into a logged error plus a fallback value or a false result, instead of an exception
 * reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Kernel.Messages;

using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace ZentaDex.Libs
{
    /// <summary>
    /// SVFile library: text files and folders on the runtime host (the web SVFileController calls it). Open loads a file
    /// that the forms without a path (LineCount, ReadBuffer, ReadLine, Write, WriteLine, Copy, Move) then act on. Lines
    /// are numbered from 0. Write and WriteLine append. The forms with an out parameter report whether the operation
    /// succeeded; the others log the failure.
    /// </summary>
    [BriteDex]
    public abstract class SVFile
    {
        /// <summary>
        /// Shared by every caller in the process. It serializes file I/O with changes to
        /// loadedFile, so a Move cannot retarget the path while a read or write on it is running.
        /// </summary>
        private static readonly object fileLock = new object();

        /// <summary>
        /// Stays null until Open succeeds. After that, only Open and a successful
        /// Move(destFileName) change it.
        /// </summary>
        private static string loadedFile;

        [DrasaLin("bool FileExists(string filePath)", "ZentaDex_PHIFile_fileExists1")]
        public static bool FileExists(string filePath)
        {
            // The null or empty check comes first, so File.Exists is never given such a path and
            // the result is simply false.
            return !string.IsNullOrEmpty(filePath) && File.Exists(filePath);
        }

        [DrasaLin("bool Open(string filePath, bool overwrite)", "ZentaDex_PHIFile_open1")]
        public static bool Open(string filePath, bool overwrite)
        {
            // If WriteAllText throws, loadedFile keeps its previous value. A null path fails
            // inside WriteAllText and returns false.
            try
            {
                lock (fileLock)
                {
                    // overwrite empties an existing file; otherwise the file is created only when missing.
                    if (overwrite || !File.Exists(filePath))
                        File.WriteAllText(filePath, string.Empty);
                    // The path is recorded inside the same lock as the truncate, so no other
                    // caller can see the new path before the file exists.
                    loadedFile = filePath;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogError("Open", ex);
                return false;
            }
        }

        [DrasaLin("int LineCount()", "ZentaDex_PHIFile_linecount1")]
        public static int LineCount()
        {
            // The -1 fallback is the same value LineCount(filePath) returns on error, so a caller
            // cannot tell "no file loaded" from a failed read.
            string file = GetLoadedFile();
            return file == null ? -1 : LineCount(file);
        }

        public static int LineCount(string filePath)
        {
            try
            {
                // Count() uses up the lazy ReadLines enumeration while the lock is held. A
                // trailing newline adds no line, so "a\nb\n" counts 2 and an empty file counts 0.
                lock (fileLock)
                    return File.ReadLines(filePath).Count();
            }
            catch (Exception ex)
            {
                LogError("LineCount", ex);
                return -1;
            }
        }

        [DrasaLin("string ReadBuffer()", "ZentaDex_PHIFile_readbuffer1")]
        public static string ReadBuffer()
        {
            string file = GetLoadedFile();
            return file == null ? string.Empty : ReadBuffer(file);
        }

        public static string ReadBuffer(string filePath)
        {
            try
            {
                // An empty file and a failed read both give string.Empty. Only the log shows which
                // one happened.
                lock (fileLock)
                    return File.ReadAllText(filePath);
            }
            catch (Exception ex)
            {
                LogError("ReadBuffer", ex);
                return string.Empty;
            }
        }

        [DrasaLin("string ReadLine(int line)", "ZentaDex_PHIFile_readline1")]
        public static string ReadLine(int line)
        {
            string file = GetLoadedFile();
            return file == null ? string.Empty : ReadLine(file, line);
        }

        public static string ReadLine(string filePath, int line)
        {
            try
            {
                // Lines are numbered from 0. For a file "a\nb", ReadLine(1) gives "b", while
                // ReadLine(2) and ReadLine(-1) both give an empty string.
                if (line < 0)
                    return string.Empty;
                // FirstOrDefault returns null past the last line, and ?? turns that into an empty
                // string, so callers never get null.
                lock (fileLock)
                    return File.ReadLines(filePath).Skip(line).FirstOrDefault() ?? string.Empty;
            }
            catch (Exception ex)
            {
                LogError("ReadLine", ex);
                return string.Empty;
            }
        }

        [DrasaLin("void Write(string text)", "ZentaDex_PHIFile_write1")]
        public static void Write(string text)
        {
            string file = GetLoadedFile();
            if (file != null)
                Write(file, text);
        }

        public static void Write(string filePath, string text)
        {
            try
            {
                // AppendAllText creates the file if it is missing. A null text still appends
                // nothing and creates the file.
                lock (fileLock)
                    File.AppendAllText(filePath, text ?? string.Empty);
            }
            catch (Exception ex)
            {
                LogError("Write", ex);
            }
        }

        [DrasaLin("void WriteLine(string text)", "ZentaDex_PHIFile_writeLine1")]
        public static void WriteLine(string text)
        {
            string file = GetLoadedFile();
            if (file != null)
                WriteLine(file, text);
        }

        public static void WriteLine(string filePath, string text)
        {
            // The newline is added here and the write goes through Write, so a failure is logged
            // under "Write", not "WriteLine".
            Write(filePath, (text ?? string.Empty) + Environment.NewLine);
        }

        [DrasaLin("void Create(string path)", "ZentaDex_PHIFile_Create1")]
        public static void Create(string path)
        {
            Create(path, out _);
        }

        [DrasaLin("void Create(string path, out bool result)", "ZentaDex_PHIFile_Create2")]
        public static void Create(string path, out bool result)
        {
            result = Run("Create", () =>
            {
                // File.Create empties an existing file. The using block closes the stream at once
                // so the handle does not stay open.
                using (File.Create(path)) { }
            });
        }

        [DrasaLin("void Delete(string path)", "ZentaDex_PHIFile_Delete1")]
        public static void Delete(string path)
        {
            Delete(path, out _);
        }

        [DrasaLin("void Delete(string path, out bool result)", "ZentaDex_PHIFile_Delete2")]
        public static void Delete(string path, out bool result)
        {
            // File.Delete does not fail on a missing file, so without this check result would be
            // true. This check runs outside fileLock.
            if (!File.Exists(path))
            {
                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, string.Format(StringTable.SVFile_Delete_NotFound, path));
                result = false;
                return;
            }
            result = Run("Delete", () => File.Delete(path));
        }

        /// <summary>Copies the loaded file to destFileName.</summary>
        [DrasaLin("void Copy(string destFileName, bool overwrite)", "ZentaDex_PHIFile_Copy1")]
        public static void Copy(string destFileName, bool overwrite)
        {
            string file = GetLoadedFile();
            if (file != null)
                Copy(file, destFileName, overwrite);
        }

        [DrasaLin("void Copy(string sourceFileName, string destFileName, bool overwrite)", "ZentaDex_PHIFile_Copy2")]
        public static void Copy(string sourceFileName, string destFileName, bool overwrite)
        {
            Copy(sourceFileName, destFileName, overwrite, out _);
        }

        [DrasaLin("void Copy(string sourceFileName, string destFileName, bool overwrite, out bool result)", "ZentaDex_PHIFile_Copy3")]
        public static void Copy(string sourceFileName, string destFileName, bool overwrite, out bool result)
        {
            // The loaded file stays the source, and loadedFile is not changed by a copy.
            result = Run("Copy", () => File.Copy(sourceFileName, destFileName, overwrite));
        }

        /// <summary>Moves the loaded file to destFileName, which becomes the loaded file.</summary>
        [DrasaLin("void Move(string destFileName)", "ZentaDex_PHIFile_Move1")]
        public static void Move(string destFileName)
        {
            string file = GetLoadedFile();
            if (file == null)
                return;
            // loadedFile follows the file only when the move worked. After a failed move it still
            // points at the old path.
            Move(file, destFileName, out bool result);
            if (result)
            {
                lock (fileLock)
                    loadedFile = destFileName;
            }
        }

        [DrasaLin("void Move(string sourceFileName, string destFileName)", "ZentaDex_PHIFile_Move2")]
        public static void Move(string sourceFileName, string destFileName)
        {
            Move(sourceFileName, destFileName, out _);
        }

        [DrasaLin("void Move(string sourceFileName, string destFileName, out bool result)", "ZentaDex_PHIFile_Move3")]
        public static void Move(string sourceFileName, string destFileName, out bool result)
        {
            result = Run("Move", () => File.Move(sourceFileName, destFileName));
        }

        [DrasaLin("void CreateDirectory(string path)", "ZentaDex_PHIFile_CreateDirectory1")]
        public static void CreateDirectory(string path)
        {
            CreateDirectory(path, out _);
        }

        [DrasaLin("void CreateDirectory(string path, out bool result)", "ZentaDex_PHIFile_CreateDirectory2")]
        public static void CreateDirectory(string path, out bool result)
        {
            // Directory.CreateDirectory also succeeds when the folder already exists, so result is
            // true in that case.
            result = Run("CreateDirectory", () => Directory.CreateDirectory(path));
        }

        [DrasaLin("void DeleteDirectory(string path)", "ZentaDex_PHIFile_DeleteDirectory1")]
        public static void DeleteDirectory(string path)
        {
            // Both overloads without a recursive argument pass false, so a folder that still has
            // content fails, is logged, and gives false.
            DeleteDirectory(path, false, out _);
        }

        [DrasaLin("void DeleteDirectory(string path, out bool result)", "ZentaDex_PHIFile_DeleteDirectory2")]
        public static void DeleteDirectory(string path, out bool result)
        {
            DeleteDirectory(path, false, out result);
        }

        /// <summary>recursive also deletes the sub-folders and files; without it only an empty folder is deleted.</summary>
        [DrasaLin("void DeleteDirectory(string path, bool recursive)", "ZentaDex_PHIFile_DeleteDirectory3")]
        public static void DeleteDirectory(string path, bool recursive)
        {
            DeleteDirectory(path, recursive, out _);
        }

        [DrasaLin("void DeleteDirectory(string path, bool recursive, out bool result)", "ZentaDex_PHIFile_DeleteDirectory4")]
        public static void DeleteDirectory(string path, bool recursive, out bool result)
        {
            if (!Directory.Exists(path))
            {
                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, string.Format(StringTable.SVFile_DeleteDirectory_NotFound, path));
                result = false;
                return;
            }
            // With recursive false, a folder that is not empty makes Directory.Delete throw. Run
            // catches that and returns false.
            result = Run("DeleteDirectory", () => Directory.Delete(path, recursive));
        }

        [DrasaLin("bool DirectoryExists(string path)", "ZentaDex_PHIFile_DirectoryExists")]
        public static bool DirectoryExists(string path)
        {
            return !string.IsNullOrEmpty(path) && Directory.Exists(path);
        }

        [DrasaLin("string[] GetDirectories(string path)", "ZentaDex_PHIFile_GetDirectories")]
        public static string[] GetDirectories(string path)
        {
            try
            {
                // Returns full paths, not names. Unlike FindFilesName, it is not guarded by an
                // existence check, so a missing folder is logged as an error and gives an empty
                // array.
                return Directory.GetDirectories(path);
            }
            catch (Exception ex)
            {
                LogError("GetDirectories", ex);
                return Array.Empty<string>();
            }
        }

        [DrasaLin("string[] GetFiles(string path)", "ZentaDex_PHIFile_GetFiles")]
        public static string[] GetFiles(string path)
        {
            try
            {
                return Directory.GetFiles(path);
            }
            catch (Exception ex)
            {
                LogError("GetFiles", ex);
                return Array.Empty<string>();
            }
        }

        [DrasaLin("string GetDirectoryRoot(string path)", "ZentaDex_PHIFile_GetDirectoryRoot")]
        public static string GetDirectoryRoot(string path)
        {
            try
            {
                // Returns the volume root only. For example, "C:\data\x" gives "C:\".
                return Directory.GetDirectoryRoot(path);
            }
            catch (Exception ex)
            {
                LogError("GetDirectoryRoot", ex);
                return string.Empty;
            }
        }

        [DrasaLin("bool MoveDirectory(string sourceDirName, string destDirName)", "ZentaDex_PHIFile_MoveDirectory")]
        public static bool MoveDirectory(string sourceDirName, string destDirName)
        {
            return Run("MoveDirectory", () => Directory.Move(sourceDirName, destDirName));
        }

        [DrasaLin("string GetFileName(string path)", "ZentaDex_PHIFile_GetFileName")]
        public static string GetFileName(string path)
        {
            return Path.GetFileName(path);
        }

        [DrasaLin("string GetFileNameWithoutExtension(string path)", "ZentaDex_PHIFile_GetFileNameWithoutExtension")]
        public static string GetFileNameWithoutExtension(string path)
        {
            return Path.GetFileNameWithoutExtension(path);
        }

        /// <summary>Names (without folder) of the files in folderPath, sorted.</summary>
        public static List<string> FindFilesName(string folderPath)
        {
            return FindFilesName(folderPath, "*");
        }

        /// <summary>Names (without folder) of the files in folderPath that match the search pattern filter (e.g. "*.csv"), sorted.</summary>
        public static List<string> FindFilesName(string folderPath, string filter)
        {
            try
            {
                // A missing folder gives an empty list without any log entry.
                if (!Directory.Exists(folderPath))
                    return new List<string>();
                // An empty or null filter falls back to "*", so the one-argument overload and an
                // empty filter act the same.
                string pattern = string.IsNullOrEmpty(filter) ? "*" : filter;
                // Sorting ignores case. For example, "b.csv" and "A.csv" come back as "A.csv",
                // "b.csv".
                return Directory.GetFiles(folderPath, pattern).Select(Path.GetFileName)
                                .OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToList();
            }
            catch (Exception ex)
            {
                LogError("FindFilesName", ex);
                return new List<string>();
            }
        }

        private static string GetLoadedFile()
        {
            string file;
            // The field is read under the lock, but the warning is logged after the lock is
            // released.
            lock (fileLock)
                file = loadedFile;
            if (file == null)
                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.FunctionLibrary, StringTable.SVFile_NoFileLoaded_Msg);
            return file;
        }

        private static bool Run(string function, Action action)
        {
            try
            {
                // Every Run-based file or folder change holds the same lock as the reads and
                // writes, so it cannot overlap them.
                lock (fileLock)
                    action();
                return true;
            }
            catch (Exception ex)
            {
                LogError(function, ex);
                return false;
            }
        }

        private static void LogError(string function, Exception ex)
        {
            // Only ex.Message is logged, for example "SVFile.Copy: <message>". The exception type
            // and stack trace are dropped.
            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.FunctionLibrary, "SVFile." + function + ": " + ex.Message);
        }
    }
}
