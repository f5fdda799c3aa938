/*
 * Serves remote project operations on a target machine: uploads and chunked file transfer into a
 * target folder, starting, detecting and stopping the local runtime process, zipping a project for
 * chunked download, reading files back, and reading or changing a project's web folder setting.
 * Uploads pass each destination through IsInsideFolder before anything is written. Chunked uploads
 * keep open file streams in _fileStreams under ids returned by OpenFileStream until
 * ReceiveFileChunk has written the announced size. Downloads need ZipProject first, then repeated
 * DownloadRemoteProject calls on its id, then FinalizeDownloadRemoteProject to release the
 * buffered archive. All state is static and shared by every caller.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Kernel.Clients;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace RemoteToolsService.Helpers
{
    public class ProjectHelper
    {
        #region properties
        /// <summary>
        /// True when at least one process with the runtime's name exists, which is RunTimeLnx on
        /// Linux and RunTime elsewhere; any error while listing processes is printed in red and
        /// counts as not running.
        /// </summary>
        private static bool IsRuntimeRunning
        {
            get
            {
                bool res = false;
                try
                {
                    var processName = "RunTime";
                    if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                        processName = "RunTimeLnx";
                    var processes = Process.GetProcessesByName(processName);
                    res = processes.Length != 0;
                }
                catch (Exception ec)
                {
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine(string.Format("\n" + ConfigSuite.Internationalization.StringTable.RMT_UnexpectedError + "\n", ec.Message));
                    Console.ResetColor();
                    res = false;
                }
                return res;
            }
        }
        #endregion

        #region data

        private static MemoryStream _downloadFile;
        private static long _lastFileStreamId = 0;
        /// <summary>
        /// Open upload targets keyed by the id from OpenFileStream, each paired with the number of
        /// bytes still expected before the file is complete.
        /// </summary>
        private static ConcurrentDictionary<long, (FileStream fileStream, long remainingSize)> _fileStreams
            = new ConcurrentDictionary<long, (FileStream, long)>();
        /// <summary>
        /// In-memory zip archives from ZipProject, keyed by the id handed to the caller, kept until
        /// FinalizeDownloadRemoteProject removes them.
        /// </summary>
        private static Dictionary<long, MemoryStream> _streams = new Dictionary<long, MemoryStream>();
        private static long _streamRef = 0;
        #endregion

        #region cons and des
        public ProjectHelper()
        {
        }
        #endregion

        #region Methods
        public static MapField<String, bool> GetNodeNames(string dirPath, bool showFiles, ref string firtNode, string filter)
        {
            return Kernel.Helpers.Paths.GetNodeNames(dirPath, showFiles, ref firtNode, filter);
        }

        /// <summary>
        /// Returns -1 for a null or empty path, 2 while the runtime is running, 1 when the folder
        /// exists and holds a .prj file, and 0 otherwise. The running check comes before the folder
        /// check, so a missing folder still gives 2 while the runtime is up.
        /// </summary>
        public static int CanUploadProject(string path)
        {
            int res;
            res = -1;
            if (string.IsNullOrEmpty(path))
                return res;
            if (IsRuntimeRunning)
                return 2;
            res = 0;
            if (!Directory.Exists(path))
                return res;
            if (Directory.GetFiles(path, "*.prj").Length != 0)
                return 1;
            return res;
        }

        /// <summary>
        /// Creates a desktop .lnk that opens the project's first .prj file with the runtime.
        /// Returns 2 off Windows, 1 when the target folder is missing or has no .prj file, and 0
        /// otherwise, including when the shell gives back no shortcut object.
        /// </summary>
        public static int Shortcut(string targetPath, string projectName)
        {
            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                return 2;
            if (!Directory.Exists(targetPath))
                return 1;
            var exe = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            var exePath = Path.Combine(exe, @"QUAMELIN" + Path.DirectorySeparatorChar + @"Quamelin SmartView" + Path.DirectorySeparatorChar + @"Bin" + Path.DirectorySeparatorChar + @"RunTime.exe");
            var projectFilePath = Path.Combine(targetPath, projectName);
            var projectFiles = Directory.GetFiles(projectFilePath, "*.prj");
            if (projectFiles.Length == 0)
                return 1;
            var projectFile = projectFiles[0];
            var dekstopDir = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
            // An existing shortcut with the same name is deleted so the one saved below starts
            // fresh.
            var shortcutPath = dekstopDir + $@"\{projectName}.lnk";
            if (File.Exists(shortcutPath))
                File.Delete(shortcutPath);// delete old shortcut

            IWshRuntimeLibrary.IWshShortcut shortcut = shell.CreateShortcut(shortcutPath) as IWshRuntimeLibrary.IWshShortcut;
            if (shortcut == null)
                return 0;

            shortcut.Description = string.Format("QUAMELIN SmartView runtime shortcut for project'{0}'", projectName);
            shortcut.IconLocation = Kernel.Helpers.Paths.AppendInstallPath("Quamelin.ico");
            shortcut.TargetPath = exePath;
            // The project path is quoted so that a path containing spaces reaches the runtime as
            // one argument.
            shortcut.Arguments = "\"" + projectFile + "\"";

            shortcut.Save();

            // After Save, the byte at offset 21 of the saved .lnk file is overwritten with the
            // value 34; the finally block closes the file even if the seek or write throws.
            var fs = new FileStream(shortcutPath, FileMode.Open, FileAccess.ReadWrite);
            try
            {
                fs.Seek(21, SeekOrigin.Begin);
                fs.WriteByte((byte)34);
            }
            finally
            {
                fs.Dispose();
            }
            return 0;
        }

        /// <summary>
        /// Writes every map entry as a file under targetPath, with the key as the relative path.
        /// Returns false for a null map, or when any entry points outside targetPath or fails to
        /// write; such entries are skipped and the remaining ones are still written.
        /// </summary>
        public static bool SendFiles(string targetPath, MapField<string, ByteString> map)
        {
            var res = false;
            if (map != null)
            {
                res = true;
                foreach (var keyValuePair in map)
                {
                    try
                    {
                        var bytes = keyValuePair.Value.ToByteArray();
                        var fileName = keyValuePair.Key;
                        var filePath = Path.Combine(targetPath, fileName);
                        if (!IsInsideFolder(targetPath, filePath))
                        {
                            res = false;
                            continue;
                        }

                        // A project is uploaded with its sub-folders (Tags/, Alarms/...): create the file's folder.
                        Directory.CreateDirectory(Path.GetDirectoryName(filePath));

                        using (FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                        {
                            fileStream.Write(bytes, 0, bytes.Length);
                        }
                    }
                    catch
                    {
                        res = false;
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Creates the file and registers it for chunked writing, returning its id, or -1 when the
        /// path escapes targetPath, creation throws, or the id is already taken. The id counter
        /// advances even on failure, so a failed call leaves a gap in the ids.
        /// </summary>
        public static long OpenFileStream(string targetPath, string fileName, long fileSize)
        {
            long result;
            result = _lastFileStreamId++;
            var filePath = Path.Combine(targetPath, fileName);
            FileStream fileStream = null;
            try
            {
                if (IsInsideFolder(targetPath, filePath))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                    fileStream = File.Create(filePath);
                }
            }
            catch
            {
            }
            if (fileStream == null)
                return -1;
            // If the id cannot be added, the newly created file is closed so no handle is left
            // open.
            if (_fileStreams.TryAdd(result, (fileStream, fileSize)))
                return result;
            fileStream.Close();
            return -1;
        }

        /// <summary>
        /// Appends one chunk to a registered upload and returns false for an unknown id or a failed
        /// write; a failed write also closes the file and unregisters it.
        /// </summary>
        public static bool ReceiveFileChunk(long fileStreamId, byte[] data)
        {
            if (!_fileStreams.TryGetValue(fileStreamId, out (FileStream fileStream, long remainingSize) value))
                return false;

            FileStream fileStream = value.fileStream;
            long remainingSize = value.remainingSize;

            try
            {
                fileStream.Write(data);
            }
            catch
            {
                try
                {
                    fileStream.Flush();
                    fileStream.Dispose();
                }
                catch { }
                _fileStreams.TryRemove(fileStreamId, out _);
                return false;
            }

            // The file is closed and unregistered only when the remaining count reaches exactly
            // zero. Example: fileSize 10 with chunks of 6 and 4 leaves 4 after the first call and
            // 0 after the second, which closes the file.
            remainingSize -= data.Length;
            if (remainingSize == 0)
            {
                try
                {
                    fileStream.Flush();
                    fileStream.Dispose();
                }
                catch { }

                _fileStreams.TryRemove(fileStreamId, out _);
                return true;
            }

            // Stores the reduced count so the next chunk continues from it.
            _fileStreams[fileStreamId] = (fileStream, remainingSize);
            return true;
        }

        /// <summary>
        /// Starts the runtime on the project's first .prj file. Returns 1 when targetPath is
        /// missing, 0 when there is no .prj file or on success, 2 when the runtime is already
        /// running, 3 when no Windows executable is found, and -1 when the Linux start throws.
        /// </summary>
        public static int PlayRemote(string targetPath, string projectName)
        {
            if (!Directory.Exists(targetPath))
                return 1;

            var projectFilePath = Path.Combine(targetPath, projectName);
            var projectFiles = Directory.GetFiles(projectFilePath, "*.prj");
            if (projectFiles.Length == 0)
                return 0;

            if (IsRuntimeRunning)
                return 2;

            var projectFile = projectFiles[0];

            // Off Linux, the executable is tried under Program Files (x86), then Program Files,
            // then the install path, and the first one that exists is launched.
            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                var programFileDir = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
                var exeRelativePath = @"QUAMELIN" + Path.DirectorySeparatorChar + @"Quamelin SmartView" + Path.DirectorySeparatorChar + @"Bin" + Path.DirectorySeparatorChar + @"RunTime.exe";
                var exePath = Path.Combine(programFileDir, exeRelativePath);
                if (StartRuntime(exePath, projectFile))
                    return 0;

                programFileDir = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                exePath = Path.Combine(programFileDir, exeRelativePath);
                if (StartRuntime(exePath, projectFile))
                    return 0;

                exePath = Kernel.Helpers.Paths.AppendInstallPath(@"RunTime.exe");
                if (StartRuntime(exePath, projectFile))
                    return 0;

                return 3;
            }

            try
            {
                // On Linux the executable gets its execute permission before launch, and its
                // arguments are passed as ProjectPath= and, in debug context, IsDebugContext=.
                string exePath1 = Kernel.Helpers.Paths.AppendInstallPath(@"RunTimeLnx");
                Kernel.Helpers.LinuxHelper.SetFileExecutablePermission(exePath1);

                ProcessStartInfo ps = new ProcessStartInfo(exePath1);
                ps.ArgumentList.Add($"ProjectPath={projectFile}");
                if (Program.IsDebugContext)
                    ps.ArgumentList.Add($"IsDebugContext={Program.IsDebugContext}");

                Process proc = new Process();
                proc.StartInfo = ps;
                proc.Start();

                Console.ForegroundColor = ConsoleColor.Green;
                Console.WriteLine("\n" + ConfigSuite.Internationalization.StringTable.RMT_Started_Successfully + "\n");
                Console.ResetColor();
            }
            catch (Exception ec)
            {
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine(string.Format("\n" + ConfigSuite.Internationalization.StringTable.RMT_Started_Failed + "\n", ec.Message));
                Console.ResetColor();
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Both paths are made absolute, which resolves any ".." segments, before the prefix test,
        /// and an empty base means the current directory. The trailing separator keeps a sibling
        /// such as /data/proj2/x from matching the base /data/proj. The comparison ignores case on
        /// Windows and is exact elsewhere.
        /// </summary>
        private static bool IsInsideFolder(string basePath, string filePath)
        {
            var baseFull = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseFull += Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(filePath);
            var comparison = RuntimeInformation.IsOSPlatform(OSPlatform.Windows)
                ? StringComparison.OrdinalIgnoreCase
                : StringComparison.Ordinal;
            return fullPath.StartsWith(baseFull, comparison);
        }

        /// <summary>
        /// Returns false without starting anything when the file is missing. Otherwise it starts
        /// the process with the quoted argument and returns true at once, without waiting for the
        /// process.
        /// </summary>
        private static bool StartRuntime(string exePath, string arguments)
        {
            if (!File.Exists(exePath))
                return false;
            Process.Start(exePath, "\"" + arguments + "\"");
            return true;
        }

        public static bool IsRunningRemote()
        {
            return IsRuntimeRunning;
        }


        /// <summary>
        /// Returns 0 when no runtime process remains afterwards and -1 when an error occurs or one
        /// is still found.
        /// </summary>
        public static int StopRemote()
        {
            try
            {
                var prcessName = "RunTime";
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                {
                    prcessName = "RunTimeLnx";
                }

                var processes = Process.GetProcessesByName(prcessName);
                if (processes != null && processes.Length != 0)
                {
                    // Retentive data is saved once, before any runtime process is killed.
                    HelpersServiceClients.SaveRetentiveFile(true, true);
                    for (int i = 0; i < processes.Length; i++)
                    {
                        var process = processes[i];
                        process.Kill();
                        // Waiting for each process to exit lets the final IsRuntimeRunning check
                        // see the result of the kills.
                        process.WaitForExit();
                        Console.ForegroundColor = ConsoleColor.DarkYellow;
                        Console.WriteLine("\n" + ConfigSuite.Internationalization.StringTable.RMT_Stopped_Successfully + "\n");
                        Console.ResetColor();
                    }
                }
            }
            catch (Exception ec)
            {
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine(string.Format("\n" + ConfigSuite.Internationalization.StringTable.RMT_UnexpectedError
                    + "\n", ec.Message));
                Console.ResetColor();
                return -1;
            }

            if (!IsRuntimeRunning)
                return 0;
            return -1;
        }

        /// <summary>
        /// Atomic increment, so the first id is 1 and ids stay positive, which keeps them apart
        /// from the -1 error value of ZipProject.
        /// </summary>
        static long NextStreamRef()
        {
            return Interlocked.Increment(ref _streamRef);
        }
        /// <summary>
        /// Zips every file under path into a memory stream and returns the id under which
        /// DownloadRemoteProject can read it, or -1 on any error; a failed call still consumes an
        /// id.
        /// </summary>
        public static long ZipProject(string path)
        {
            long result = 0;
            result = NextStreamRef();

            try
            {
                DirectoryInfo directory = new DirectoryInfo(path);
                List<FileInfo> Files = directory.GetFiles("*", SearchOption.AllDirectories).ToList<FileInfo>();
                var paths = new string[Files.Count];
                for (int i = 0; i < Files.Count; i++)
                {
                    FileInfo f = Files[i];
                    paths[i] = f.FullName;
                }

                var names = Kernel.Helpers.BackupHelper.GetEntryNames(paths, path, true);
                var backPath = Path.Combine(directory.Name, "Backups") + Path.DirectorySeparatorChar;
                var subDir = Path.Combine(directory.Name, "web") + Path.DirectorySeparatorChar;

                var memoryStream = new MemoryStream();
                // The archive leaves the memory stream open, so the stream survives the archive's
                // disposal, which finishes writing the zip before the stream is rewound.
                using (ZipArchive zipArchive = new ZipArchive(memoryStream, ZipArchiveMode.Create, true))
                {
                    for (int i = 0; i < paths.Length; ++i)
                    {
                        // Entries whose names begin with the project folder's name followed by
                        // Backups or web are left out of the archive.
                        if (names[i].StartsWith(backPath) || names[i].StartsWith(subDir))
                            continue;
                        zipArchive.CreateEntryFromFile(paths[i], names[i], CompressionLevel.Fastest);
                    }
                }
                memoryStream.Seek(0, SeekOrigin.Begin);
                _streams.Add(result, memoryStream);
            }
            catch { result = -1; }
            return result;
        }

        /// <summary>
        /// Each call reads the next part of the archive, so repeated calls walk it in order and
        /// null marks an unknown id or the end of the data. The array holds at most 1,500,000
        /// bytes, four of them a header.
        /// </summary>
        public static byte[] DownloadRemoteProject(long id)
        {
            byte[] res = null;
            if (!_streams.ContainsKey(id))
                return null;

            var memoryStream = _streams[id];
            long length1 = Math.Min(1500000, memoryStream.Length + 4);
            byte[] bytes = new byte[length1];

            var length = memoryStream.Read(bytes, 4, bytes.Length - 4);
            // The array can be longer than the data read, so callers rely on the header count
            // rather than the array length.
            if (length <= 0)
                return null;

            // The count goes into the first four bytes, most significant first. Example: 1000
            // (0x3E8) gives 0, 0, 3, 232. The count is at most 1,499,996, so it always fits in the
            // lower three bytes.
            bytes[0] = (byte)((length & 0xFF000000) >> 32);
            bytes[1] = (byte)((length & 0xFF0000) >> 16);
            bytes[2] = (byte)((length & 0xFF00) >> 8);
            bytes[3] = (byte)(length & 0xFF);
            res = bytes;
            return res;
        }

        /// <summary>
        /// Releases the buffered archive and forgets its id; an unknown id is ignored.
        /// </summary>
        public static void FinalizeDownloadRemoteProject(long id)
        {
            if (!_streams.ContainsKey(id))
                return;
            MemoryStream memoryStream = _streams[id];
            memoryStream.Flush();
            memoryStream.Close();
            memoryStream.Dispose();
            _streams.Remove(id);
        }

        /// <summary>
        /// Reads each existing file into a map keyed by its bare file name. Missing files are
        /// skipped, and when two paths share a file name only the first is kept.
        /// </summary>
        public static MapField<string, ByteString> GetRemoteFiles(List<string> files)
        {
            var resultMapField = new MapField<string, ByteString>();

            foreach (var file in files)
            {
                if (!File.Exists(file)) continue;

                var fileInfo = new FileInfo(file);
                if (resultMapField.ContainsKey(fileInfo.Name)) continue;

                var bytes = File.ReadAllBytes(file);
                resultMapField.Add(fileInfo.Name, ByteString.CopyFrom(bytes));
            }

            return resultMapField;
        }

        /// <summary>
        /// Returns an empty string when targetPath is missing or the project has no .prj file.
        /// Otherwise it loads the settings from the first .prj and returns the default web folder,
        /// falling back to the web root plus the project name when that setting is empty.
        /// </summary>
        public static string GetWebTargetPath(string targetPath, string projectName)
        {
            string res = "";
            if (!Directory.Exists(targetPath))
                return res;
            var projectFilePath = Path.Combine(targetPath, projectName);
            var projectFiles = Directory.GetFiles(projectFilePath, "*.prj");
            if (projectFiles.Length == 0)
                return res;
            var projectFile = projectFiles[0];
            ConfigSuite.ProjectSettings.ProjectSettingsHandler.initProjectSettings(projectFile);
            res = ConfigSuite.ProjectSettings.ProjectSettingsHandler.DefaultWebFolder;

            if (string.IsNullOrEmpty(res))
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                {
                    res = @"/var/www/html/" + projectName;
                }
                else
                {
                    res = @"C:\inetpub\wwwroot\" + projectName;
                }
            }

            return res;
        }

        /// <summary>
        /// Loads the settings from the project's first .prj file and then assigns the new default
        /// web folder; nothing happens when the folder or the .prj file is missing.
        /// </summary>
        public static void SetWebTargetPath(string targetPath, string projectName, string newValue)
        {
            if (!Directory.Exists(targetPath))
                return;

            var projectFilePath = Path.Combine(targetPath, projectName);
            var projectFiles = Directory.GetFiles(projectFilePath, "*.prj");
            if (projectFiles.Length == 0)
                return;
            var projectFile = projectFiles[0];
            ConfigSuite.ProjectSettings.ProjectSettingsHandler.initProjectSettings(projectFile);
            ConfigSuite.ProjectSettings.ProjectSettingsHandler.DefaultWebFolder = newValue;
        }
        #endregion
    }
}
