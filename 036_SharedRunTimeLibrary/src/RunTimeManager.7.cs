/*
 * Starts a five-second repeating timer that calls VerifyRedundancyIsOnline, but only when a
 * current project setting exists and marks the app as redundant.
 */
namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {
        #region < Private Methods >

        private void EnableVerifyRedundancyTime()
        {
            if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting != null &&
                ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.IsAppRedundant)
            {
                // The timer is created once and reused, so repeated calls do not attach a second
                // Elapsed handler.
                if (m_oVerifyRedundancyTimer == null)
                {
                    m_oVerifyRedundancyTimer = new System.Timers.Timer(5000);
                    m_oVerifyRedundancyTimer.Elapsed += VerifyRedundancyIsOnline;
                }
                m_oVerifyRedundancyTimer.Enabled = true;
                m_oVerifyRedundancyTimer.Start();
            }
        }
        #endregion
    }
}
