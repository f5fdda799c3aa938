/*
 * Static helpers send print, format-conversion and save requests for report files to a remote gRPC
 * reports service. One cached client is created lazily through the Client property. Every public
 * operation clears that cache afterwards, whether it succeeded, failed or was rejected early, so
 * the next call builds a fresh channel. Each remote call has a 60-second deadline, and failures
 * are logged instead of thrown. SaveFile first checks locally that the report exists under the
 * report folder before asking the service to write it.
 */
using System;
using System.IO;

using Kernel.Helpers;

using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using GrpcProto;
using GrpcProto.Protos;

namespace Kernel.AppClient
{
    public abstract class ReportsClientHelper
    {

        /// <summary>
        /// Shared by all methods; null means the next read of Client creates a new client and
        /// channel.
        /// </summary>
        private static Protos.Reports.ReportsClient m_Client;
        public static Protos.Reports.ReportsClient Client
        {
            get
            {
                if (m_Client == null)
                {
                    m_Client = new Protos.Reports.ReportsClient(GrpcCertificateHelper.CreateGrpcChannel(false));
                }
                return m_Client;
            }
        }

        /// <summary>
        /// Only clears the cached reference, so the next access to Client builds a new client.
        /// </summary>
        public static void Close()
        {
            m_Client = null;
        }

        /// <summary>
        /// Print an report file, data will be the actual (not the data on call of ReportProvider)
        /// </summary>
        /// <param name="reportFileName">File to print</param>
        public static void Print(String reportFileName)
        {
            try
            {
                // The deadline is 60000 ms (60 s) after now in UTC; a timeout throws and is
                // handled by the catch below.
                Client.Print(new GrpcProto.Protos.PrintRequest()
                {
                    ReportFileName = reportFileName
                },
                deadline: DateTime.UtcNow.AddMilliseconds(60000));

                // The client is dropped after each successful call, so no channel is kept between
                // operations.
                m_Client = null;
            }
            catch (Exception e)
            {
                m_Client = null;
                // The exception is logged with the method tag and swallowed, so callers get no
                // failure signal.
                Logger.Log(LogLevel.MessageSeverity.Error, e, "ReportsClientHelper.Print");
            }
        }

        /// <summary>
        /// Write the report in newFormat, in the original folder if delete is false, in the TMP folder otherwise
        /// </summary>
        /// <param name="reportFileName">File to convert</param>
        /// <param name="newFormat">New format in which to write the file (ex .html)</param>
        /// <param name="delete">True to overwrite the file</param>
        public static void ChangeFormat(string reportFileName, string newFormat, bool delete)
        {
            try
            {
                DateTime now = DateTime.UtcNow;
                Client.ChangeFormat(new GrpcProto.Protos.ChangeFormatRequest()
                {
                    ReportFileName = reportFileName,
                    NewFormat = newFormat,
                    Delete = delete
                },
                deadline: now.AddMilliseconds(60000));

                m_Client = null;
            }
            catch (Exception e)
            {
                m_Client = null;
                Logger.Log(LogLevel.MessageSeverity.Error, e, "ReportsClientHelper.ChangeFormat");
            }
        }

        /// <summary>
        /// Write the report as described
        /// </summary>
        /// <param name="reportFile">File to convert</param>
        /// <param name="path">Path, including the file name, where to save the report</param>
        public static void SaveFile(String reportFile, String path)
        {
            try
            {
                bool fileFound = false;
                string name = "";
                string folderName = "";

                // An empty or whitespace name is rejected before any separator handling and before
                // contacting the service.
                if (string.IsNullOrWhiteSpace(reportFile))
                {
                    m_Client = null;
                    Logger.Log(LogLevel.MessageSeverity.Error, string.Format(StringTable.FileNotFound, reportFile));
                    return;
                }

                //the target path must contain a file name with an extension
                if (string.IsNullOrWhiteSpace(Path.GetExtension(path)))
                {
                    m_Client = null;
                    Logger.Log(LogLevel.MessageSeverity.Error, StringTable.Filewithoutextension);
                    return;
                }

                // Unifies separators so the split below finds the last folder boundary; on Windows
                // "sales/q1" becomes "sales\q1".
                NormalizeDirectorySeparators(ref reportFile);

                char directorySeparator = Path.DirectorySeparatorChar;

                if (reportFile.Contains(directorySeparator))
                {
                    // Example with '\': for "sales\q1", lastInd is 5 and nameStart is 6, so name
                    // is "q1" and folderName is ReportPath + "sales". ReportPath is prepended
                    // without adding a separator.
                    var lastInd = reportFile.LastIndexOf(directorySeparator);
                    string fileFullName = reportFile;
                    var nameStart = lastInd + 1;
                    name = fileFullName.Substring(nameStart, fileFullName.Length - nameStart);
                    folderName = Paths.ReportPath + reportFile.Substring(0, lastInd);
                }
                else
                {
                    name = reportFile;
                    folderName = Paths.ReportPath;
                }

                // A missing folder ends the call locally and logs Directory_Error.
                if (!Directory.Exists(folderName))
                {
                    m_Client = null;
                    Logger.Log(LogLevel.MessageSeverity.Error, StringTable.Directory_Error);
                    return;
                }

                // Matching compares name with the .rep file names minus their extension, so "q1"
                // matches "q1.rep". A reportFile passed as "q1.rep" gives name "q1.rep", which
                // matches nothing and is reported as not found.
                var filePaths = Paths.GetFiles(folderName, "*.rep");

                for (var i = 0; i < filePaths.Length; i++)
                {
                    if (Path.GetFileNameWithoutExtension(filePaths[i]) == name)
                    {
                        fileFound = true;
                        break;
                    }
                }
                if (!fileFound)
                {
                    m_Client = null;
                    Logger.Log(LogLevel.MessageSeverity.Error, string.Format(StringTable.FileNotFound, name));
                    return;
                }

                // The service receives the normalized relative reportFile, not the resolved
                // folder, together with the target path unchanged.
                Client.SaveFile(new GrpcProto.Protos.SaveFileRequest()
                {
                    ReportFile = reportFile,
                    Path = path
                },
                deadline: DateTime.UtcNow.AddMilliseconds(60000));

                m_Client = null;
            }
            catch (Exception e)
            {
                m_Client = null;
                Logger.Log(LogLevel.MessageSeverity.Error, e, "ReportsClientHelper.SaveFile");
            }
        }

        /// <summary>
        /// Replaces the other platform's separator with Path.DirectorySeparatorChar; on a platform
        /// whose separator is neither '\\' nor '/', the name is left unchanged.
        /// </summary>
        private static void NormalizeDirectorySeparators(ref string fileName)
        {
            char directorySeparator = Path.DirectorySeparatorChar;

            if (directorySeparator == '\\')
            {
                fileName = fileName.Replace('/', directorySeparator);
            }
            else if (directorySeparator == '/')
            {
                fileName = fileName.Replace('\\', directorySeparator);
            }
        }
    }
}
