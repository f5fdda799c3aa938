/*
 * Builds an in-memory zip of the project folder and streams it to the other redundancy server in
 * length-prefixed chunks. SendRedundancyProject collects every file under the project path and
 * leaves out the Backups and web folders and .hf files. It converts path separators when the peer
 * runs Linux, then sends each chunk through MasterListenerClientHelper.SaveProject. The start, the
 * failure and the finish of the transfer are each logged.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.AppClient;
using Kernel.Messages;
using System;
using System.IO;
using System.IO.Compression;

namespace Kernel.Helpers
{
    public abstract class ProjectHelper
    {
        /// <summary>
        /// Envio do projeto do servidor principal para o servidor de redundancia.
        /// </summary>
        public static void SendRedundancyProject()
        {
            byte[] array2;
            // Each frame uses two header bytes for the payload length, leaving 4093 data bytes, so
            // the count always fits in 16 bits.
            array2 = new byte[4095];
            MasterListenerClientHelper masterListenerClientHelper = new MasterListenerClientHelper(MasterListenerClientHelper.GetOtherServerIP());
            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.RedundancyIHM, StringTable.Redundancy_StartSendProject);
            try
            {
                string[] files = Directory.GetFiles(Paths.ProjectPath, "*", SearchOption.AllDirectories);
                // Entry names are paths relative to the project folder and run parallel to files,
                // so index j refers to the same file in both arrays.
                string[] array5 = BackupHelper.GetEntryNames(files, Paths.ProjectPath, true);
                bool isRedundancyServerLinux = masterListenerClientHelper.IsRedundancyServerLinux();
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // leaveOpen keeps memoryStream alive after the archive is disposed; disposal
                    // writes the zip directory, so reading must wait until this block ends.
                    using (ZipArchive zipArchive = new ZipArchive(memoryStream, ZipArchiveMode.Create, true))
                    {
                        for (int j = 0; j < files.Length; j++)
                        {
                            if (array5[j].StartsWith("Backups" + Path.DirectorySeparatorChar, StringComparison.InvariantCultureIgnoreCase))
                            {
                                continue;
                            }
                            if (array5[j].StartsWith("web" + Path.DirectorySeparatorChar, StringComparison.InvariantCultureIgnoreCase))
                            {
                                continue;
                            }
                            // Case-insensitive match of the ".hf" extension.
                            if (array5[j].ToUpper().EndsWith(".HF".ToUpper()))
                            {
                                continue;
                            }
                            if (isRedundancyServerLinux)
                            {
                                files[j] = files[j].Replace("\\", "/");
                                array5[j] = array5[j].Replace("\\", "/");
                            }
                            zipArchive.CreateEntryFromFile(files[j], array5[j], CompressionLevel.Fastest);
                        }
                    }
                    // Rewinds the stream so chunks are read from the start of the finished
                    // archive.
                    memoryStream.Position = 0L;
                    bool flag = false;
                    bool flag2 = false;
                    while (!flag2)
                    {
                        // For a 10000-byte archive, reads return 4093, 4093, 1814, then 0. For
                        // 1814 (0x0716), the header bytes are 0x07 and 0x16.
                        int num3 = memoryStream.Read(array2, 2, array2.Length - 2);
                        array2[0] = (byte)((num3 & 0xFF00) >> 8);
                        array2[1] = (byte)(num3 & 0xFF);
                        flag = masterListenerClientHelper.SaveProject(array2);
                        // The zero-length frame is still sent and marks the end of the stream. The
                        // whole buffer goes out every time, so the receiver must trust the header
                        // length rather than leftover bytes.
                        if (num3 == 0 || !flag)
                        {
                            flag2 = true;
                        }
                    }
                    if (!flag)
                    {
                        string a = string.Format(StringTable.Redundancy_ErrorSendProject, StringTable.RedudancyServer_Lost_Communication);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.RedundancyIHM, a);
                        // Returning here skips the finish message, so it is logged only on success.
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures in enumerating, zipping or sending are logged with the exception
                // message and not rethrown.
                string message = string.Format(StringTable.Redundancy_ErrorSendProject, ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.RedundancyIHM, message);
                return;
            }
            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.RedundancyIHM, StringTable.Redundancy_FinishSendProject);
        }
    }
}
