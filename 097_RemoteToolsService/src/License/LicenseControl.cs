/*
 * The machine and dongle identifiers the remote tools' licence service sends to the licence issuer on Linux
 * (LicenseHelper.GetHardwareId / WriteDongleTicket). Both come from the licence runtime through LicenseApi, as on
 * Windows; without the licence runtime they are empty and the dongle is not found. Nothing here grants a licence.
 */
using Kernel.License;

namespace LicenseControl
{
    public static class LicenseControl
    {
        /// <summary>
        /// The request number the licence runtime gives for this machine; empty when it does not answer.
        /// </summary>
        public static string GetMachineIdentifier()
        {
            return LicenseApi.GetRequestNumber();
        }
    }

    public static class Dongle
    {
        /// <summary>
        /// [0] the dongle's signature, [1] the folder on the dongle that holds its ticket, as the licence runtime
        /// reports them ("folder;signature"). Without a dongle: [0] empty, [1] LicenseApi.DongleNotFound.
        /// </summary>
        public static string[] GetSerialNumberFromRemovableDisks()
        {
            string[] array = LicenseApi.GetDongleFolderSignature().Split(';');
            if (array.Length == 2 && !string.IsNullOrEmpty(array[0]) && !array[0].Contains(LicenseApi.DongleNotFound))
            {
                return new string[] { array[1], array[0] };
            }
            return new string[] { string.Empty, LicenseApi.DongleNotFound };
        }
    }
}
