/*
 * Packs the project folder into an in-memory ZIP and streams it to the other redundancy server in
 * length-prefixed chunks. Files with the .HF, .ALR, .EV or .zip extensions, and entries under the
 * Backups and web folders, are left out. A chunk is sent through
 * MasterListenerClientHelper.SaveProject until a send fails or an empty chunk ends the transfer.
 * Success and failure are both reported only through RuntimeLogger.
 */
using ConfigSuite;
using ConfigSuite.ProjectSettings;
using Kernel.AppClient;
using Kernel.Messages;
using ServiceCommonTypes;
using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Helpers
{
    /// <summary>
    /// This class implements the logic related to the project transfer
    /// </summary>
    public abstract class ProjectHelper
    {
        #region METHODS
        /// <summary>
        /// Sends the redundancy project.
        /// </summary>
        public static void SendRedundancyProject()
        {
            // The first two bytes carry the chunk length, which leaves up to 4093 payload bytes
            // per chunk.
            byte[] message = new byte[4095];
            // Connects to the listener on the other server, whose IP comes from GetOtherServerIP.
            MasterListenerClientHelper masterListener = new MasterListenerClientHelper(MasterListenerClientHelper.GetOtherServerIP());
            Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.RedundancyIHM, ConfigSuite.Internationalization.StringTable.Redundancy_StartSendProject);
            try
            {
                string[] endData = [ ".HF", ".ALR", ".EV", ".zip"];
                string[] pathFiles = Directory.GetFiles(Paths.ProjectPath, "*", SearchOption.AllDirectories).Where(f => !endData.Contains(Path.GetExtension(f), StringComparer.OrdinalIgnoreCase)).ToArray();
                // Entry names are relative to Paths.ProjectPath and line up index by index with
                // pathFiles.
                string[] pathEntry = BackupHelper.GetEntryNames(pathFiles, Paths.ProjectPath, false);
                bool otherServerIsLinux = masterListener.IsRedundancyServerLinux(), sentCorrect =  false;
                int bytesRead = 0;
                MemoryStream zipMemoryStream = new MemoryStream();
                try
                {
                    // The last argument is leaveOpen set to true, so disposing the archive does
                    // not close zipMemoryStream before it is read.
                    ZipArchive archiver = new ZipArchive(zipMemoryStream, ZipArchiveMode.Create, true);
                    try
                    {
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.RedundancyIHM, "Starting compression of the project into a ZIP file");
                        for (int n = 0; n < pathFiles.Length; n++)
                        {
                            // Project backups and the web folder are not copied to the other
                            // server.
                            if (pathEntry[n].StartsWith("Backups" + Path.DirectorySeparatorChar, StringComparison.InvariantCultureIgnoreCase))
                                continue;
                            else if (pathEntry[n].StartsWith("web" + Path.DirectorySeparatorChar, StringComparison.InvariantCultureIgnoreCase))
                                continue;
                            else if (pathEntry[n].ToUpper().EndsWith(".HF".ToUpper()))
                                continue;
                            else if (pathEntry[n].ToUpper().EndsWith(".ALR".ToUpper()))
                                continue;
                            else if (pathEntry[n].ToUpper().EndsWith(".EV".ToUpper()))
                                continue;
                            // The receiving Linux side expects forward slashes in both source
                            // paths and entry names.
                            if (otherServerIsLinux)
                            {
                                pathFiles[n] = pathFiles[n].Replace("\\", "/");
                                pathEntry[n] = pathEntry[n].Replace("\\", "/");
                            }
                            archiver.CreateEntryFromFile(pathFiles[n], pathEntry[n], CompressionLevel.Fastest);
                        }

                        RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.RedundancyIHM, string.Format("File compressed successfully. Size: {0} bytes", zipMemoryStream.Length));
                    }
                    finally
                    {
                        // Disposing the archive writes its central directory into the stream, so
                        // the ZIP is only complete after this line.
                        if (archiver != null) ((IDisposable)archiver).Dispose();
                    }

                    // Rewinds the stream so that chunks are read from the start of the ZIP.
                    zipMemoryStream.Position = 0;
                    bool finished = false;
                    while (!finished)
                    {
                        bytesRead = zipMemoryStream.Read(message, 2, message.Length - 2);
                        // The length goes in big-endian order. For example, a last data chunk of
                        // 1814 bytes (0x0716) gives message[0] = 0x07 and message[1] = 0x16.
                        message[0] = (byte)((bytesRead & 65280) >> 8);
                        message[1] = (byte)(bytesRead & 255);
                        sentCorrect = masterListener.SaveProject(message);
                        // A zero-length chunk is sent after the data and marks the end. A
                        // 10000-byte ZIP goes out as 4093, 4093, 1814 and then 0.
                        if (!sentCorrect || bytesRead == 0)
                            finished = true;
                    }
                    // After a failed send the method logs a lost-communication error and returns,
                    // so the finish message is not logged.
                    if (!sentCorrect)
                    {
                        string errorTxt = string.Format(ConfigSuite.Internationalization.StringTable.Redundancy_ErrorSendProject, ConfigSuite.Internationalization.StringTable.RedudancyServer_Lost_Communication);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.RedundancyIHM, errorTxt);
                        return;
                    }
                }
                finally
                {
                    if (zipMemoryStream != null) ((IDisposable)zipMemoryStream).Dispose();
                }
            }
            catch (Exception ex)
            {
                // Any exception while reading files, compressing or sending is logged with its
                // message, and the method returns.
                string errorTxt = string.Format(ConfigSuite.Internationalization.StringTable.Redundancy_ErrorSendProject, ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.RedundancyIHM, errorTxt);
                return;
            }
            // This is logged only when the project was sent.
            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.RedundancyIHM, ConfigSuite.Internationalization.StringTable.Redundancy_FinishSendProject);
        }
        #endregion
    }
}
