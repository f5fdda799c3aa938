/*
 * The licence entry used on Linux by the runtime (SharedRunTimeLibrary RunTimeManager) and by RemoteToolsService.
 * Every answer comes from LicenseApi, which on Linux asks <InstallPath>/QuickLicenseRT; nothing here grants a licence:
 * without the licence runtime or a valid ticket the status stays None and CanRunSmartViewRuntime() is false.
 */
using System;
using System.IO;
using Kernel.License;
using Kernel.ProjectInfo;

namespace LicenseControl
{
    /// <summary>
    /// The licence as read by the last check, in the shape RemoteToolsService reports it.
    /// </summary>
    public class LicenseDetails
    {
        public int NumberOfTags { get; set; }
        public int NumberOfClients { get; set; }
        public string LicenseType { get; set; } = string.Empty;
        public string LicenseSerialNumber { get; set; }
        public string LicenseVersion { get; set; }
        public bool IsEducational { get; set; }
        public bool IsTrial { get; set; }
        public DateTime? ExpirationDate { get; set; }
    }

    public static class LicenseManager
    {
        /// <summary>
        /// Filled by every check from LicenseInfo and LicenseApi.
        /// </summary>
        public static LicenseDetails _licenseInfo = new LicenseDetails();

        /// <summary>
        /// The licence ticket of the product in the licence runtime's shared folder; an uploaded licence is written here
        /// and then checked.
        /// </summary>
        public static string licenseLicPath => Path.Combine(LicenseApi.GetSharedLocation(), LicenseApi.ProductName + ".Ticket");

        /// <summary>
        /// Checks the licence (waiting at most as long as LicenseApi does), fills LicenseInfo and _licenseInfo and
        /// tells whether the status lets the runtime execute.
        /// </summary>
        public static bool CanRunSmartViewRuntime()
        {
            CheckLicenseWaiting();
            return LicenseApi.CanExecuteQuamelinSmartView();
        }

        public static void CheckLicenseWaiting()
        {
            LicenseApi.ReadLicenseActivationCode();
            LicenseApi.CheckLicenseWaiting();
            LicenseApi.FillLicenseInformations();
            FillLicenseDetails();
        }

        /// <summary>
        /// Run once when RemoteToolsService starts: the first request lets the licence runtime prepare its ticket
        /// folder and trial; the status is whatever the licence runtime answers.
        /// </summary>
        public static void WriteFirstLicenseTrial()
        {
            LicenseApi.SelectProduct();
            LicenseApi.CheckTrial();
            FillLicenseDetails();
        }

        public static bool CheckLicenseLicExists()
        {
            return LicenseApi.CheckLicenseExists();
        }

        public static string BlockComputer()
        {
            return LicenseApi.Block();
        }

        public static string UnblockComputer(string unblockCode)
        {
            return LicenseApi.UnBlock(unblockCode);
        }

        private static void FillLicenseDetails()
        {
            _licenseInfo.NumberOfTags = LicenseInfo.NumberOfTags;
            _licenseInfo.NumberOfClients = LicenseInfo.NumberOfViewers;
            _licenseInfo.LicenseType = LicenseInfo.LicenseType ?? string.Empty;
            _licenseInfo.LicenseSerialNumber = LicenseInfo.LicenseSerialNumber ?? string.Empty;
            _licenseInfo.LicenseVersion = LicenseInfo.LicenseVersion ?? string.Empty;
            _licenseInfo.IsEducational = LicenseInfo.Educational;
            _licenseInfo.IsTrial = LicenseApi.LicenseStatus == LicenseApi.Status.Trial || LicenseApi.LicenseStatus == LicenseApi.Status.FirstTrial;
            _licenseInfo.ExpirationDate = LicenseApi.ExpirationDate;
        }
    }
}
