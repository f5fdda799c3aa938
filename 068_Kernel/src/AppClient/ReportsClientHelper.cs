/*
 * Wraps a lazily created gRPC Reports client so report files can be printed, converted to another
 * format, and saved to a path. Each public operation gets the client through Client and sends its
 * request with a deadline 60000 ms from the moment of the call. Print and SaveFile first call a V2
 * RPC and send the older RPC only when the reply sets TryOldReport. After every operation, whether
 * it succeeds, fails or is rejected early, the cached client is set to null, so the next call
 * builds a new channel. Exceptions are logged, not rethrown.
 */
#nullable enable

namespace Kernel.AppClient
{
    using ConfigSuite.Internationalization;
    using ConfigSuite.ProjectSettings;
    using Grpc.Core;
    using GrpcProto.Protos;
    using Kernel.Helpers;
    using System;
    using System.IO;
    using LogLevel = ConfigSuite.ProjectSettings.LogLevel;
    using Logger = Kernel.Helpers.Logger;

    public abstract class ReportsClientHelper
    {
        /// <summary>
        /// Shared cached client. Null means the next read of Client creates one from a new channel.
        /// </summary>
        private static Reports.ReportsClient? client;

        public static Reports.ReportsClient Client
        {
            get
            {
                if (client == null)
                {
                    client = new(GrpcCertificateHelper.CreateGrpcChannel(false));
                }
                return client;
            }
        }

        /// <summary>
        /// Only drops the reference. The next use of Client builds a fresh channel.
        /// </summary>
        public static void Close()
        {
            client = null;
        }

        public static void Print(string reportFileName)
        {
            try
            {
                // PrintV2 runs first. The older Print is sent with the same file name only when
                // the V2 reply asks for it, and each call computes its own deadline.
                if (Client.PrintV2(new PrintRequest() { ReportFileName = reportFileName }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).TryOldReport)
                    Client.Print(new PrintRequest() { ReportFileName = reportFileName }, deadline: DateTime.UtcNow.AddMilliseconds(60000));
                // The client is discarded even on success, so no channel is reused between
                // operations.
                client = null;
            }
            catch (Exception ex)
            {
                client = null;
                Logger.Log(LogLevel.MessageSeverity.Error, ex, nameof(ReportsClientHelper) + "." + nameof(Print));
            }
        }

        public static void ChangeFormat(string reportFileName, string newFormat, bool delete)
        {
            try
            {
                Client.ChangeFormat(new ChangeFormatRequest() { ReportFileName = reportFileName, NewFormat = newFormat, Delete = delete }, deadline: DateTime.UtcNow.AddMilliseconds(60000));
                client = null;
            }
            catch (Exception ex)
            {
                client = null;
                Logger.Log(LogLevel.MessageSeverity.Error, ex, nameof(ReportsClientHelper) + "." + nameof(ChangeFormat));
            }
        }

        public static void SaveFile(string reportFile, string path)
        {
            try
            {
                var filepath = "";
                var filename = "";
                var exists = false;

                // Blank report names are rejected before any RPC is made.
                if (string.IsNullOrWhiteSpace(reportFile))
                {
                    client = null;
                    Logger.Log(LogLevel.MessageSeverity.Error, string.Format(StringTable.FileNotFound, reportFile));
                    return;
                }

                // The target path needs an extension: "out" is rejected, "out.pdf" passes.
                if (string.IsNullOrWhiteSpace(Path.GetExtension(path)))
                {
                    client = null;
                    Logger.Log(LogLevel.MessageSeverity.Error, StringTable.Filewithoutextension);
                    return;
                }

                // Separators are made to match the local platform before the name is sent and
                // before it is split below.
                VerifyFilePath(ref reportFile);

                if (Client.SaveFileV2(new SaveFileRequest() { ReportFile = reportFile, Path = path }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).TryOldReport)
                {
                    // The older SaveFile is only sent if the report exists locally under
                    // Paths.ReportPath. For example, on Linux "sub/daily" splits at index 3,
                    // giving the file name "daily" and the folder ReportPath + "sub".
                    if (reportFile.Contains(Path.DirectorySeparatorChar))
                    {
                        var split = reportFile.LastIndexOf(Path.DirectorySeparatorChar);

                        filename = reportFile.Substring(split + 1);
                        filepath = Paths.ReportPath + reportFile.Substring(0, split);
                    }
                    else
                    {
                        filename = reportFile;
                        filepath = Paths.ReportPath;
                    }

                    if (!Directory.Exists(filepath))
                    {
                        client = null;
                        Logger.Log(LogLevel.MessageSeverity.Error, StringTable.Directory_Error);
                        return;
                    }

                    var files = Paths.GetFiles(filepath, "*.rep");

                    for (int i = 0; i < files.Length; i++)
                    {
                        // This is an exact string match against names with their extension
                        // removed. So "daily" matches "daily.rep", but a reportFile of "daily.rep"
                        // would never match.
                        if (Path.GetFileNameWithoutExtension(files[i]) == filename)
                        {
                            exists = true;
                            break;
                        }
                    }

                    if (!exists)
                    {
                        client = null;
                        Logger.Log(LogLevel.MessageSeverity.Error, string.Format(StringTable.FileNotFound, filename));
                        return;
                    }

                    Client.SaveFile(new SaveFileRequest() { ReportFile = reportFile, Path = path }, deadline: DateTime.UtcNow.AddMilliseconds(60000));
                }

                client = null;
            }
            catch (Exception ex)
            {
                client = null;
                Logger.Log(LogLevel.MessageSeverity.Error, ex, nameof(ReportsClientHelper) + "." + nameof(SaveFile));
            }
        }

        private static void VerifyFilePath(ref string path)
        {
            var c = Path.DirectorySeparatorChar;

            // On '/' platforms every backslash becomes '/', so "a\b" becomes "a/b".
            if (c == '/')
            {
                while (path.Contains('\\'))
                {
                    path = path.Replace('\\', c);
                }
                return;
            }

            // On '\' platforms forward slashes become '\'. On any other separator the path is left
            // unchanged.
            if (c == '\\')
            {
                path = path.Replace('/', c);
            }
        }
    }
}
