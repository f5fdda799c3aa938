/*
 * Serves the gRPC Reports contract. PrintV2 and SaveFileV2 return at once with TryOldReport set.
 * On Linux, Print, ChangeFormat and SaveFile raise NotImplementedException, hand a method label to
 * LinuxHelper and return an empty reply. Other failures are either logged with a localized
 * StringTable message (Print, ChangeFormat) or dropped (SaveFile).
 */
using Kernel.Helpers;
using ConfigSuite.ProjectSettings;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;
using Google.Protobuf;
using Grpc.Core;
using GrpcProto.Protos;
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using static System.Runtime.InteropServices.RuntimeInformation;
using static Kernel.Helpers.LinuxHelper;
using ConfigSuite.Internationalization;

namespace GrpcService.Services {
    public class ReportsService : Reports.ReportsBase {
        private readonly Microsoft.Extensions.Logging.ILogger<ReportsService> _logger;
        public ReportsService(Microsoft.Extensions.Logging.ILogger<ReportsService> logger) {
            _logger = logger;
        }

        // The client tries PrintV2/SaveFileV2 first. The report V2 editor is not in the Linux runtime, so no V2 document
        // is found and the client sends Print/SaveFile, which answer as Linux does.
        public override Task<PrintReply> PrintV2(PrintRequest request, ServerCallContext context) {
            // The request is not read, and TryOldReport is the only reply field set.
            return Task.FromResult(new PrintReply { TryOldReport = true });
        }

        public override Task<SaveFileReply> SaveFileV2(SaveFileRequest request, ServerCallContext context) {
            return Task.FromResult(new SaveFileReply { TryOldReport = true });
        }

        public override Task<PrintReply> Print(PrintRequest request, ServerCallContext context) {
            try {
                // Throwing here routes the Linux case to the catch below, so LinuxHelper receives
                // the label of the unsupported call.
                if (IsOSPlatform(OSPlatform.Linux)) {
                    throw new NotImplementedException();
                }
            } catch (NotImplementedException) {
                LinuxHelper.HandleLinuxNotImplementedException("SVReport.Print()");
            } catch (Exception ex) {
                // Only the exception message is placed into the localized StringTable format, so
                // the logged entry carries no stack trace.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Reports,
                            string.Format(StringTable.PHIReport_Error_Print_Exception, ex.Message));
            }
            return Task.FromResult(new PrintReply());
        }

        public override Task<ChangeFormatReply> ChangeFormat(ChangeFormatRequest request, ServerCallContext context) {
            try {
                if (IsOSPlatform(OSPlatform.Linux)) {
                    throw new NotImplementedException();
                }
            } catch (NotImplementedException) {
                LinuxHelper.HandleLinuxNotImplementedException("SVReport.ChangeFormat()");
            } catch (Exception ex) {
                // Same logging as Print, with the ChangeFormat text from StringTable.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Reports,
                            string.Format(StringTable.PHIReport_Error_ChangeFormat_Exception, ex.Message));
            }
            return Task.FromResult(new ChangeFormatReply());
        }

        public override Task<SaveFileReply> SaveFile(SaveFileRequest request, ServerCallContext context) {
            try {
                if (IsOSPlatform(OSPlatform.Linux)) {
                    throw new NotImplementedException();
                }
            } catch (NotImplementedException) {
                LinuxHelper.HandleLinuxNotImplementedException("SVReport.SaveFile()");
            } catch (Exception) { }
            return Task.FromResult(new SaveFileReply());
        }
    }
}
