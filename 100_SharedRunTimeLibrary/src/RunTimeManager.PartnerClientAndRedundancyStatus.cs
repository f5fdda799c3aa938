/*
 * Keeps a static client aimed at the partner server and copies redundancy state into system tags.
 * The static constructor builds the client and builds a new one whenever project settings start
 * loading. UpdateRedundancyStatus matches this machine's addresses against the configured Server1
 * and Server2. That decides which tag gets its own status and which gets the partner's. Each value
 * is written through UpdateRedundancySystemTag, which skips tags that do not exist.
 */
using System;
using System.Net.NetworkInformation;
using Kernel;
using Kernel.AppClient;
using Kernel.Helpers;
using Kernel.Tag;
using ConfigSuite.ProjectSettings;
using v1 = HistoryEngine;
using v2 = TunnelingEngine;

using ConfigSuite.ProjectSettings.LogLevel;
using static Kernel.AppClient.MasterListenerClientHelper;

namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {
        static RunTimeManager()
        {
            // Runs once, before first use of the type, so the partner client exists before any
            // instance member uses it; each time the project's settings are read it points at the
            // other server again, on the project's port.
            Client = new MasterListenerClientHelper(GetOtherServerIP());
            // When the settings carry no port, the configured gRPC server port is used instead.
            ProjectSettingsHandler.RegisterProjectSettingsStarted(() => Client = new MasterListenerClientHelper(GetOtherServerIP(), ProjectSettingsHandler.Port ?? ConfigSuite.Configuration.SmartViewPorts.GrpcServerPort));
        }

        void UpdateRedundancyStatus()
        {
            int oStatus;
            int eStatus;

            if (ProjectSettingsHandler.CurrentProjectSetting.IsAppRedundant)
            {
                // Server1 is checked first, so if both settings match a local address this machine
                // is treated as Server1; if neither matches, no tag is written at all.
                if (localIps.Contains(ProjectSettingsHandler.CurrentProjectSetting.Server1))
                {
                    eStatus = (int)RedundancyHelper.ServerStatus;
                    oStatus = (int)RedundancyHelper.OtherServerStatus;
                    UpdateRedundancySystemTag("RedundancyServer1Status", eStatus);
                    UpdateRedundancySystemTag("RedundancyServer2Status", oStatus);
                    UpdateRedundancySystemTag("RedundancyCurrentActive", 0);
                }
                else if (localIps.Contains(ProjectSettingsHandler.CurrentProjectSetting.Server2))
                {
                    // Roles swap here: own status goes to the Server2 tag and the partner's to
                    // Server1, so the tags stay keyed by server slot rather than by which machine
                    // writes them.
                    oStatus = (int)RedundancyHelper.ServerStatus;
                    eStatus = (int)RedundancyHelper.OtherServerStatus;
                    UpdateRedundancySystemTag("RedundancyServer1Status", eStatus);
                    UpdateRedundancySystemTag("RedundancyServer2Status", oStatus);
                    UpdateRedundancySystemTag("RedundancyCurrentActive", 1);
                }
            }
            else
            {
                // Without redundancy both status tags are zeroed and CurrentActive gets 2, a value
                // neither server branch writes.
                UpdateRedundancySystemTag("RedundancyServer2Status", 0);
                UpdateRedundancySystemTag("RedundancyServer1Status", 0);
                UpdateRedundancySystemTag("RedundancyCurrentActive", 2);
            }

        }

        static void UpdateRedundancySystemTag(object tagName, int value)
        {
            // A non-string tagName throws InvalidCastException at this cast.
            var redundantStatusTag = TagManager.GetSystemTag((string)tagName);

            if (redundantStatusTag != null)
            {
                redundantStatusTag.Value.Value = value;
            }
        }

        public void OpenConnectedViewersDlg()
        {
        }

        void RunEngineCheck()
        {
            CheckAllEnginesStarted();
        }
    }
}
