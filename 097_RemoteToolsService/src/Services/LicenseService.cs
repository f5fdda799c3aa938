/*
 * Exposes the licence operations over gRPC. Each override reads or sets one value on LicenseApi,
 * or calls one LicenseHelper method, and wraps the result in its reply. Every reply is completed
 * at once with Task.FromResult, so the work runs synchronously on the calling thread. The service
 * keeps no state of its own: the hard-key flag written by SetIsHardKey is the same static
 * LicenseApi.IsHardkey that GetIsHardKey reads. String results that come back null are sent as
 * empty text, because a generated protobuf string field throws when set to null.
 */
using System.Threading.Tasks;
using Grpc.Core;
using Kernel.License;
using RemoteToolsService.Helpers;
using RemoteToolsService.Protos;

namespace RemoteToolsService.Services
{
    /// <summary>
    /// The licence rpcs of the remote tools. Every answer comes from the licence runtime through LicenseApi and
    /// LicenseHelper; without it the status is not a licensed one.
    /// </summary>
    public class LicenseService : License.LicenseBase
    {
        public override Task<GetIsHardKeyReply> GetIsHardKey(GetIsHardKeyRequest request, ServerCallContext context)
        {
            return Task.FromResult(new GetIsHardKeyReply { IsHardKey = LicenseApi.IsHardkey });
        }

        public override Task<SetIsHardKeyReply> SetIsHardKey(SetIsHardKeyRequest request, ServerCallContext context)
        {
            // Writes the shared static flag, so every later GetIsHardKey from any client sees the
            // new value.
            LicenseApi.IsHardkey = request.NewValue;
            return Task.FromResult(new SetIsHardKeyReply());
        }

        public override Task<GetPenDriveInfoReply> GetPenDriveInfo(GetPenDriveInfoRequest request, ServerCallContext context)
        {
            return Task.FromResult(new GetPenDriveInfoReply { Info = LicenseApi.GetPenDriveInfo() ?? string.Empty });
        }

        public override Task<GetLicenseInfoReply> GetLicenseInfo(GetLicenseInfoRequest request, ServerCallContext context)
        {
            var reply = new GetLicenseInfoReply();
            // Info is a repeated field with no setter, so the helper's results are appended with
            // Add rather than assigned.
            reply.Info.Add(LicenseHelper.GetLicenseInfo());
            return Task.FromResult(reply);
        }

        public override Task<GetRequestNumberReply> GetRequestNumber(GetRequestNumberRequest request, ServerCallContext context)
        {
            // The request number the client receives is the hardware id, produced in the form
            // chosen by the Encrypted flag.
            return Task.FromResult(new GetRequestNumberReply { RequestNumber = LicenseHelper.GetHardwareId(request.Encrypted) ?? string.Empty });
        }

        public override Task<GetLicenseStatusReply> GetLicenseStatus(GetLicenseStatusRequest request, ServerCallContext context)
        {
            return Task.FromResult(new GetLicenseStatusReply { Status = LicenseHelper.GetLicenseStatus() });
        }

        public override Task<ValidateLicenseReply> ValidateLicense(ValidateLicenseRequest request, ServerCallContext context)
        {
            // ToByteArray copies the uploaded licence file out of the ByteString into a new array
            // before it is validated.
            return Task.FromResult(new ValidateLicenseReply { Status = LicenseHelper.ValidateLicense(request.FileBytes.ToByteArray()) });
        }

        public override Task<HasLicenseReply> HasLicense(HasLicenseRequest request, ServerCallContext context)
        {
            return Task.FromResult(new HasLicenseReply { HasLicense = LicenseHelper.HasLicense() });
        }

        public override Task<BlockLicenseReply> BlockLicense(BlockLicenseRequest request, ServerCallContext context)
        {
            // As with the other strings, a null code is sent as empty text.
            return Task.FromResult(new BlockLicenseReply { Code = LicenseHelper.BlockLicense(request.Encrypted) ?? string.Empty });
        }
    }
}
