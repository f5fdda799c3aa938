/*
 * Exposes PHI report operations over gRPC: printing a report, converting a report file to another
 * format, and saving a report to a path. Print and ChangeFormat look the report up with
 * PHIReportsUtil.GetReportDocument, then run the ReportUtil work on the shared, lazily created
 * StaTaskScheduler and block the calling thread until it ends. Every method refuses to run on
 * Linux by throwing NotImplementedException, which its own catch hands to LinuxHelper. Failures
 * are logged through RuntimeLogger instead of reaching the client, so each reply is empty whether
 * or not the work succeeded.
 */
using Grpc.Core;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using Kernel.Helpers;
using Microsoft.Extensions.Logging;
using ReportEditor;
using ReportEditor.Utils;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace GrpcService.Services
{
  //================================================================================
  /// <summary>
  /// Helpers of working with PHI reports.
  /// </summary>
  public class ReportsService : Reports.ReportsBase
  {
    //--------------------------------------------------------------------------------
    /// <summary>
    /// Maximal count of threads of STA task scheduler.
    /// </summary>
    private const int MAX_THREAD_COUNT = 4;

    //--------------------------------------------------------------------------------
    /// <summary>
    /// Shared STA task scheduler.
    /// </summary>
    private static readonly Lazy<StaTaskScheduler> _staScheduler = new Lazy<StaTaskScheduler>(() => new StaTaskScheduler(MAX_THREAD_COUNT));

    //--------------------------------------------------------------------------------
    /// <summary>
    /// Logger instance.
    /// </summary>
    private readonly ILogger<ReportsService> _logger;

    //--------------------------------------------------------------------------------
    /// <summary>
    /// Construct new instance. 
    /// </summary>
    /// <param name="logger">Pass instance of logger. Logger instance can be singleton.</param>
    public ReportsService(ILogger<ReportsService> logger)
    {
      // The logger is stored but none of the methods here use it; errors go to RuntimeLogger.
      _logger = logger;
    }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// Print PHI report by PHI report file name.
    /// </summary>
    /// <param name="request">Request.</param>
    /// <param name="context">Context.</param>
    public override Task<PrintReply> Print(PrintRequest request, ServerCallContext context)
    {
      try
      {
        // Throwing here routes Linux callers into the NotImplementedException catch below, so the
        // report code is never reached there.
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
        {
          throw new System.NotImplementedException();
        }

        var doc = PHIReportsUtil.GetReportDocument(request.ReportFileName);
        // A missing report is only logged; the call still returns an empty PrintReply.
        if (doc == null)
        {
          RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.ReportEditor, string.Format(ConfigSuite.Internationalization.StringTable.PHIReport_Error_Print_NotFound, request.ReportFileName));
        }
        else
        {
          // The first call to Value builds the scheduler with MAX_THREAD_COUNT threads; later
          // calls and other service instances reuse it because the field is static.
          var staScheduler = _staScheduler.Value;
          // GetAwaiter().GetResult() blocks the gRPC thread until the task ends and rethrows any
          // exception from it unwrapped, so the general catch below logs it.
          Task.Factory.StartNew(() =>
          {
            // No target file name is passed, so the report's own output setting decides where the
            // result goes.
            var reportInfo = ReportUtil.GetReportInfo(request.ReportFileName, null, doc.Output);
            if (reportInfo.HasValue)
            {
              // Only the file and printer outputs do anything; any other output value finishes
              // without work.
              if (doc.Output == ReportEditor.eReportOutput.file)
              {
                ReportUtil.ProcessFileOutput(reportInfo.Value, false);
              }
              else if (doc.Output == ReportEditor.eReportOutput.printer)
              {
                ReportUtil.PrintReport(reportInfo.Value);
              }
            }
          },
          CancellationToken.None,
          TaskCreationOptions.None,
          staScheduler).GetAwaiter().GetResult();
        }
      }
      catch (System.NotImplementedException)
      {
        LinuxHelper.HandleLinuxNotImplementedException("SVReport.Print()");
      }
      catch (Exception ex)
      {
        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.ReportEditor, string.Format(ConfigSuite.Internationalization.StringTable.PHIReport_Error_Print_Exception, ex.Message));
      }

      return Task.FromResult(new PrintReply());
    }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// Change format (extension) of PHI report file with/without deleting original file.
    /// </summary>
    /// <param name="request">Request.</param>
    /// <param name="context">Context.</param>
    public override Task<ChangeFormatReply> ChangeFormat(ChangeFormatRequest request, ServerCallContext context)
    {
      try
      {
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
        {
          throw new System.NotImplementedException();
        }

        string newFormat = request.NewFormat;
        string reportFileName = request.ReportFileName;
        // Both inputs must be non-empty; the format is checked first, so when both are empty only
        // the empty-format error is logged.
        if (string.IsNullOrEmpty(newFormat))
        {
          RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.ReportEditor, ConfigSuite.Internationalization.StringTable.PHIReport_Error_ChangeFormat_EmptyFormat);
        }
        else if (string.IsNullOrEmpty(reportFileName))
        {
          RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.ReportEditor, ConfigSuite.Internationalization.StringTable.PHIReport_Error_ChangeFormat_EmptyPath);
        }
        else
        {
          var doc = PHIReportsUtil.GetReportDocument(request.ReportFileName);
          // A missing document and a document path with no directory part both yield an empty path
          // and end in the not-found error.
          var path = doc != null ? System.IO.Path.GetDirectoryName(doc.Path) : "";
          if (string.IsNullOrEmpty(path))
          {
            RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.ReportEditor, string.Format(ConfigSuite.Internationalization.StringTable.PHIReport_Error_ChangeFormat_NotFound, reportFileName));
          }
          else
          {
            // The old file is deleted before the new one is produced, so if conversion fails
            // afterwards the original is already gone.
            if (request.Delete)
            {
              // The file to delete is built from the directory of doc.Path and doc.FileName, not
              // from the request's name.
              string file = System.IO.Path.Combine(path, doc.FileName);
              if (System.IO.File.Exists(file))
              {
                System.IO.File.Delete(file);
              }
            }
            var directory = System.IO.Path.GetDirectoryName(doc.FileName);
            // Keeps the directory of doc.FileName and swaps the extension, e.g. doc.FileName
            // "sub/daily.rpt", request "daily.rpt", format "pdf" gives "sub/daily.pdf"; a format
            // given as ".pdf" would give "daily..pdf".
            var fileName = System.IO.Path.Combine(directory, System.IO.Path.GetFileNameWithoutExtension(reportFileName) + "." + newFormat);
            var staScheduler = _staScheduler.Value;
            Task.Factory.StartNew(() =>
            {
              // Forcing file output with the computed name writes the converted copy regardless of
              // the report's configured output.
              var reportInfo = ReportUtil.GetReportInfo(request.ReportFileName, fileName, ReportEditor.eReportOutput.file);
              if (reportInfo.HasValue)
              {
                ReportUtil.ProcessFileOutput(reportInfo.Value, false);
              }
            },
            CancellationToken.None,
            TaskCreationOptions.None,
            staScheduler).GetAwaiter().GetResult();
          }
        }
      }
      catch (System.NotImplementedException)
      {
        LinuxHelper.HandleLinuxNotImplementedException("SVReport.ChangeFormat()");
      }
      catch (Exception ex)
      {
        // Any other failure, including one raised inside the scheduled task, is logged and an
        // empty reply is still returned.
        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.ReportEditor, string.Format(ConfigSuite.Internationalization.StringTable.PHIReport_Error_ChangeFormat_Exception, ex.Message));
      }

      return Task.FromResult(new ChangeFormatReply());
    }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// Save PHI report to file by specified path.
    /// </summary>
    /// <param name="request">Request.</param>
    /// <param name="context">Context.</param>
    public override Task<SaveFileReply> SaveFile(SaveFileRequest request, ServerCallContext context)
    {
      try
      {
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
        {
          throw new System.NotImplementedException();
        }

        // Unlike the other two methods, this call runs directly on the gRPC thread and not on the
        // shared scheduler.
        ReportUtil.Save(request.ReportFile, request.Path);
      }
      catch (System.NotImplementedException)
      {
        LinuxHelper.HandleLinuxNotImplementedException("SVReport.SaveFile()");
      }
      catch (Exception ex)
      {
        // Only the exception message is logged here, without the localized wrapper text used by
        // Print and ChangeFormat.
        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.ReportEditor, ex.Message);
      }
      return Task.FromResult(new SaveFileReply());
    }
  }
}
