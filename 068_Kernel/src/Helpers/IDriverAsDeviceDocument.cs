/*
 * Driver document seen as a device: exposes overall, read and write status text, a channel name,
 * and device value copy and send.
 */
namespace Kernel.Helpers
{
    public interface IDriverAsDeviceDocument
    {
        string FullNameDocument { get; }

        string Status { get; }

        string StatusRead { get; }

        string StatusWrite { get; }

        bool IsDriverDevice { get; set; }

        string GetChannelName(bool isFullPath);

        void CopyDeviceValue();

        void SendDeviceValue();
    }
}
