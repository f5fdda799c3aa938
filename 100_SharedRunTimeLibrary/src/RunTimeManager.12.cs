/*
 * The licence checks RunApplication and OnStandBy call (declared nowhere in 100/036; the Windows program 033 has the
 * same checks in App.xaml.cs). They read the licence through LicenseApi, on Linux through LicenseControl.LicenseManager.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using ConfigSuite.Internationalization;
using Kernel.AppClient;
using Kernel.License;
using Kernel.ProjectInfo;
using Kernel.Tag;

namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {
        /// <summary>
        /// Reads the licence and checks its version. An engineering licence or a first trial limits the run to two
        /// hours; a redundancy licence is recorded in IsRedundancyLicense. The status itself is checked by the caller
        /// (LicenseApi.CanExecuteQuamelinSmartView).
        /// </summary>
        private bool CheckLicense(ref string error)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                LicenseControl.LicenseManager.CheckLicenseWaiting();
            }
            else
            {
                LicenseApi.ReadLicenseActivationCode();
                LicenseApi.CheckLicenseWaiting();
                LicenseApi.FillLicenseInformations();
            }

            if (!LicenseApi.CheckLicenseVersion())
            {
                error = StringTable.Runtime_license_error_version;
                return false;
            }

            if (LicenseInfo.LicenseType == "ENG" || LicenseApi.LicenseStatus == LicenseApi.Status.FirstTrial)
                new Thread(KillRuntimeAfter2hoursThread).Start();

            IsRedundancyLicense = LicenseInfo.LicenseType == "RED";

            return true;
        }

        /// <summary>
        /// The project's tags must fit in the number of tags the licence allows.
        /// </summary>
        private bool CheckLicenseNumberOfTags(ref string error)
        {
            if (TagManager.findNumberOfTags() > LicenseInfo.NumberOfTags)
            {
                error = StringTable.Runtime_license_error;
                return false;
            }

            return true;
        }

        /// <summary>
        /// A timer due time holds at most int.MaxValue ms (about 24.8 days): until the expiry is closer than that, the
        /// timer is set again; then CheckLicenseCallback runs at the expiry.
        /// </summary>
        public void WaitLicenseCallback(object sender)
        {
            m_timerLicense.Dispose();

            TimeSpan timeToExpire = LicenseApi.ExpirationDate.Value.Subtract(DateTime.Now);

            if (timeToExpire.TotalMilliseconds > int.MaxValue)
                m_timerLicense = new Timer(WaitLicenseCallback, true, int.MaxValue, 300000);
            else
                m_timerLicense = new Timer(CheckLicenseCallback, true, (int)timeToExpire.TotalMilliseconds, 300000);
        }

        /// <summary>
        /// A standby server runs the engines only with a licence that can run and that covers the master's tags.
        /// Without an answer from the master the check fails.
        /// </summary>
        private bool CheckRedundancyLicense()
        {
            RedundancyLicenseInfo masterLicense = Client.GetRedundancyLicenseInfo();

            if (masterLicense == null)
                return false;

            if (!LicenseApi.CanExecuteQuamelinSmartView())
                return false;

            return masterLicense.NumberOfTags <= LicenseInfo.NumberOfTags;
        }
    }
}
