/*
 * Implements the server side of the gRPC Reports service, where each call loads a report document
 * by file name and then saves, prints or converts it. The V2 calls use ReportV2Editor helpers and
 * answer with TryOldReport set when no V2 document could be loaded. The other calls use
 * ReportEditor utilities, throw at once on Linux, and log failures instead of returning them,
 * replying with an empty message in every case. Print and ChangeFormat block on work queued to a
 * four-thread StaTaskScheduler that is created and disposed on each call.
 */
using System.Threading.Tasks;
using Grpc.Core;
using GrpcProto.Protos;
using Microsoft.Extensions.Logging;

namespace GrpcService.Services
{
    /// <summary>
    /// It holds no state besides the injected logger, so separate calls share nothing through
    /// fields.
    /// </summary>
    public class ReportsService : GrpcProto.Protos.Reports.ReportsBase
    {
        private readonly ILogger<ReportsService> _logger;

        public ReportsService(ILogger<ReportsService> logger)
        {
            _logger = logger;
        }

        #region SaveFileV2 / PrintV2

        public override Task<SaveFileReply> SaveFileV2(SaveFileRequest request, ServerCallContext context)
        {
            bool tryOldReport = false;

            // A null result means request.ReportFile did not yield a V2 document; the flag is then
            // returned to the client and no file is written.
            var doc = ReportV2Editor.Helpers.ReportV2Util.GetReportDocument(request.ReportFile);
            if (doc == null)
            {
                tryOldReport = true;
            }
            else
            {
                ReportV2Editor.Helpers.ReportFileHelper.GenerateFile(doc, request.Path, false);
            }

            return Task.FromResult(new SaveFileReply
            {
                TryOldReport = tryOldReport
            });
        }

        public override Task<PrintReply> PrintV2(
            PrintRequest request,
            ServerCallContext context)
        {
            bool tryOldReport = false;

            var doc =
                ReportV2Editor.Helpers.ReportV2Util.GetReportDocument(
                    request.ReportFileName);

            if (doc == null)
            {
                tryOldReport = true;
            }
            else
            {
                // Printing starts with no cancellation token, and the reply is built without
                // waiting for the returned task. TryOldReport therefore only shows whether the
                // document loaded, not whether printing succeeded.
                ReportV2Editor.Helpers.PrintHelper.PrintAsync(doc, default(System.Threading.CancellationToken));
            }

            return Task.FromResult(new PrintReply
            {
                TryOldReport = tryOldReport
            });
        }

        #endregion

        #region Print

        public override Task<PrintReply> Print(PrintRequest request, ServerCallContext context)
        {
            try
            {
                // On Linux this throws straight away, so the NotImplementedException handler below
                // reports it through LinuxHelper and nothing is loaded or printed.
                if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Linux))
                    throw new System.NotImplementedException();

                ReportEditor.ReportDocument doc =
                    HelpersGrpc.PHIReportsUtil.GetReportDocument(request.ReportFileName);

                // A missing document is logged with the requested file name rather than raised as
                // an exception; the client still gets an empty reply.
                if (doc == null)
                {
                    Kernel.Helpers.RuntimeLogger.Log(
                        ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error,
                        Kernel.Messages.RuntimeSource.ReportGenerator,
                        string.Format(
                            ConfigSuite.Internationalization.StringTable.PHIReport_Error_Print_NotFound,
                            request.ReportFileName));
                }
                else
                {
                    // Blocks the calling thread until DoPrint finishes. Exceptions thrown inside
                    // the scheduled work are rethrown by the await and reach the general catch
                    // below.
                    DoPrint(doc, request.ReportFileName).GetAwaiter().GetResult();
                }
            }
            catch (System.NotImplementedException)
            {
                Kernel.Helpers.LinuxHelper.HandleLinuxNotImplementedException("SVReport.Print()");
            }
            catch (System.Exception e)
            {
                Kernel.Helpers.RuntimeLogger.Log(
                    ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error,
                    Kernel.Messages.RuntimeSource.ReportGenerator,
                    string.Format(ConfigSuite.Internationalization.StringTable.PHIReport_Error_Print_Exception, e.Message));
            }
            // Every path, failures included, ends with an empty PrintReply, so the client cannot
            // tell success from failure by the reply.
            return Task.FromResult(new PrintReply());
        }

        /// <summary>
        /// Queues a single unit of work on a new StaTaskScheduler with four threads and awaits it.
        /// The scheduler is disposed only after that work completes.
        /// </summary>
        private async Task DoPrint(ReportEditor.ReportDocument doc, string reportFileName)
        {
            if (doc == null)
                return;

            var taskScheduler = new Kernel.Helpers.StaTaskScheduler(numberOfThreads: 4);

            await System.Threading.Tasks.Task.Factory.StartNew(
                () =>
                {
                    // No target file name is passed here, and the output kind comes from the
                    // document. A null result skips the work silently. File output is written out,
                    // Printer output is printed, and any other output kind does nothing.
                    var reportFileInfo = ReportEditor.Utils.ReportUtil.GetReportInfo(reportFileName, null, doc.Output);
                    if (reportFileInfo.HasValue)
                    {
                        if (doc.Output == Kernel.Helpers.eReportOutput.File)
                            ReportEditor.Utils.ReportUtil.ProcessFileOutput(reportFileInfo.Value, false);
                        else if (doc.Output == Kernel.Helpers.eReportOutput.Printer)
                            ReportEditor.Utils.ReportUtil.PrintReport(reportFileInfo.Value);
                    }
                }, System.Threading.CancellationToken.None, System.Threading.Tasks.TaskCreationOptions.None, taskScheduler);

            if (taskScheduler != null)
                taskScheduler.Dispose();
        }

        #endregion

        #region ChangeFormat

        public override Task<ChangeFormatReply> ChangeFormat(ChangeFormatRequest request, ServerCallContext context)
        {
            try
            {
                if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Linux))
                    throw new System.NotImplementedException();

                string newFormat = request.NewFormat;
                string reportFileName = request.ReportFileName;

                // Checks run in this order: format, then file name, then document lookup. Each
                // failure logs its own message and returns an empty reply.
                if (string.IsNullOrEmpty(newFormat))
                {
                    Kernel.Helpers.RuntimeLogger.Log(
                        ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error,
                        Kernel.Messages.RuntimeSource.ReportGenerator,
                        ConfigSuite.Internationalization.StringTable.PHIReport_Error_ChangeFormat_EmptyFormat);
                    return Task.FromResult(new ChangeFormatReply());
                }

                if (string.IsNullOrEmpty(reportFileName))
                {
                    Kernel.Helpers.RuntimeLogger.Log(
                        ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error,
                        Kernel.Messages.RuntimeSource.ReportGenerator,
                        ConfigSuite.Internationalization.StringTable.PHIReport_Error_ChangeFormat_EmptyPath);
                    return Task.FromResult(new ChangeFormatReply());
                }

                var doc = HelpersGrpc.PHIReportsUtil.GetReportDocument(request.ReportFileName);

                // A null document yields an empty directory, so the next check covers both a
                // missing document and a path with no directory part; past it, doc is non-null.
                var pathFile = doc != null ? System.IO.Path.GetDirectoryName(doc.Path) : "";

                if (string.IsNullOrEmpty(pathFile))
                {
                    Kernel.Helpers.RuntimeLogger.Log(
                        ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error,
                        Kernel.Messages.RuntimeSource.ReportGenerator,
                        string.Format(ConfigSuite.Internationalization.StringTable.PHIReport_Error_ChangeFormat_NotFound, reportFileName));
                    return Task.FromResult(new ChangeFormatReply());
                }

                // The old file is deleted before the new one is produced, so if conversion fails
                // later, neither file remains. Path.Combine returns doc.FileName unchanged when it
                // is rooted.
                if (request.Delete)
                {
                    var oldFile = System.IO.Path.Combine(pathFile, doc.FileName);

                    if (System.IO.File.Exists(oldFile))
                        System.IO.File.Delete(oldFile);
                }

                var fileDir = System.IO.Path.GetDirectoryName(doc.FileName);
                // The directory here comes from doc.FileName, not from doc.Path as in the
                // deletion. Example: ReportFileName "Sales.rpt", NewFormat "pdf" and doc.FileName
                // "Out\Sales.xlsx" give "Out\Sales.pdf". A leading dot in NewFormat, as in ".pdf",
                // would give "Sales..pdf".
                var newFile = System.IO.Path.Combine(fileDir, System.IO.Path.GetFileNameWithoutExtension(reportFileName) + "." + newFormat);

                // Blocks until the conversion finishes, so its exceptions land in the general
                // catch and are logged with the ChangeFormat message.
                DoChangeFormat(request.ReportFileName, newFile).GetAwaiter().GetResult();
            }
            catch (System.NotImplementedException)
            {
                Kernel.Helpers.LinuxHelper.HandleLinuxNotImplementedException("SVReport.ChangeFormat()");
            }
            catch (System.Exception e)
            {
                Kernel.Helpers.RuntimeLogger.Log(
                    ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error,
                    Kernel.Messages.RuntimeSource.ReportGenerator,
                    string.Format(ConfigSuite.Internationalization.StringTable.PHIReport_Error_ChangeFormat_Exception, e.Message));
            }
            return Task.FromResult(new ChangeFormatReply());
        }

        /// <summary>
        /// Follows the same scheduling pattern as DoPrint, but passes the new file name and always
        /// requests File output, whatever the document's own output kind is.
        /// </summary>
        private async Task DoChangeFormat(string reportFileName, string fileName)
        {
            var taskScheduler = new Kernel.Helpers.StaTaskScheduler(numberOfThreads: 4);

            await System.Threading.Tasks.Task.Factory.StartNew(
                () =>
                {
                    var reportFileInfo = ReportEditor.Utils.ReportUtil.GetReportInfo(reportFileName, fileName, Kernel.Helpers.eReportOutput.File);
                    if (reportFileInfo.HasValue)
                    {
                        ReportEditor.Utils.ReportUtil.ProcessFileOutput(reportFileInfo.Value, false);
                    }
                }, System.Threading.CancellationToken.None, System.Threading.Tasks.TaskCreationOptions.None, taskScheduler);

            if (taskScheduler != null)
                taskScheduler.Dispose();
        }

        #endregion

        #region SaveFile

        public override Task<SaveFileReply> SaveFile(SaveFileRequest request, ServerCallContext context)
        {
            try
            {
                if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Linux))
                    throw new System.NotImplementedException();

                // Receives the raw report file and the target path unchanged. Any exception is
                // logged with only its message, and the reply stays empty.
                ReportEditor.Utils.ReportUtil.Save(request.ReportFile, request.Path);
            }
            catch (System.NotImplementedException)
            {
                Kernel.Helpers.LinuxHelper.HandleLinuxNotImplementedException("SVReport.SaveFile()");
            }
            catch (System.Exception e)
            {
                Kernel.Helpers.RuntimeLogger.Log(
                    ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error,
                    Kernel.Messages.RuntimeSource.ReportGenerator,
                    e.Message);
            }
            return Task.FromResult(new SaveFileReply());
        }

        #endregion
    }
}
