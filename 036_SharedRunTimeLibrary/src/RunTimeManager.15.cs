/*
 * Publishes this machine's redundancy state as system tags. The local addresses are matched
 * against the project's two configured servers, the status values from RedundancyHelper are mapped
 * to each server's tag, and the current-active tag is set. Nothing is written unless the project
 * is marked redundant.
 */
using Kernel;
using Kernel.ProjectInfo;
using System;
using Kernel.Tag;
using Kernel.Helpers;
using ProjectSettings = ConfigSuite.ProjectSettings;

namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {
        #region Private Methods

        void UpdateRedundancyStatus()
        {

            int serverStatus,otherServerStatus, activeServer;

            if(localIps.Contains(ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.Server1))
            {
                otherServerStatus = (int)RedundancyHelper.OtherServerStatus;
                serverStatus = (int)RedundancyHelper.ServerStatus;
            }
            else if(localIps.Contains(ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.Server2))
            {
                otherServerStatus = (int)RedundancyHelper.OtherServerStatus;
                serverStatus =(int)RedundancyHelper.ServerStatus;
            }
            else
            {
                // A machine that is neither configured server reports zero for both statuses.
                otherServerStatus = serverStatus = 0;
            }

            if (ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.IsAppRedundant)
            {
                if (localIps.Contains(ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.Server1))
                {
                    UpdateRedundancySystemTag("RedundancyServer1Status", serverStatus);
                    UpdateRedundancySystemTag("RedundancyServer2Status", otherServerStatus);
                }
                else
                {
                    // This branch also runs when the machine is neither server; both values are
                    // then zero.
                    UpdateRedundancySystemTag("RedundancyServer1Status", otherServerStatus);
                    UpdateRedundancySystemTag("RedundancyServer2Status", serverStatus);
                }

                // The value comes from which configured server this machine is, not from the
                // statuses: 1 for Server1, 2 for Server2, and 0 when its addresses match neither.
                activeServer = 0;
                if (ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.IsAppRedundant)
                {
                    if (localIps.Contains(ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.Server1))
                    {
                        activeServer= 1;
                    }
                    else if (localIps.Contains(ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.Server2))
                    {
                        activeServer = 2;
                    }

                }
                // Written after both status tags in every redundant run, even when the value is 0.
                UpdateRedundancySystemTag("RedundancyCurrentActive", activeServer);
            }
        }
        #endregion
    }
}
