/*
 * Runtime logic for a redundant server pair, plus timer callbacks. SwitchOver stops the redundancy
 * server and copies tag property values from the client with GetTagValues. It then registers this
 * machine as master, stamps activation and machine system tags with one timestamp, and clears
 * RedundancyHelper.IsRedundancyServer. The callbacks that take an object parameter check the
 * running mutex, prune and log connected viewers, and refresh system tags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Kernel;
using Kernel.ProjectInfo;
using Kernel.Security;
using Kernel.Tag;
using Kernel.Helpers;
using System.Configuration.Assemblies;
using Kernel.History;
using Kernel.Messages;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Thread = System.Threading.Thread;

namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {
        private void GetTagValues()
        {
            Dictionary<string, Dictionary<string, string>> values = Client.SendTagValues();
            if (values != null)
            {
                foreach (KeyValuePair<string, Dictionary<string, string>> slave in values)
                {
                    if (slave.Key == null)
                        continue;
                    // The tag name is "@" plus the text after the last '/', so "a/b/Pump1" becomes
                    // "@Pump1"; a key without '/' gives -1 + 1 = 0, so the whole key is used.
                    ITag tag = TagManager.GetITag(string.Concat("@", slave.Key.Substring(slave.Key.LastIndexOf('/') + 1)));
                    if (tag != null && slave.Value != null)
                        foreach (KeyValuePair<string, string> pair in slave.Value)
                        {
                            // Property names unknown to the tag give a null property and are
                            // skipped, so unmatched entries are ignored rather than failing.
                            ITagProperty p = tag.GetProperty(tag.GetPropertyIndex(pair.Key));
                            if (p != null)
                                p.Value = pair.Value;
                        }
                }
            }
        }

        void SwitchOver(Kernel.ProjectInfo.ProjectInfo proj, bool sameProject)
        {
            ITag t = null;
            // The returned value is kept as dtActivateRedundancyTime, and tag values are pulled
            // only after the server is stopped.
            dtActivateRedundancyTime = Client.StopRedundancyServer(!sameProject);
            GetTagValues();

            string ip = NetworkHelper.GetRedundancyLocalIp();
            // Server1 is used when it is set; otherwise the local redundancy IP is used. int.Parse
            // throws if RedundancyPort is not numeric.
            Client.SetMasterServer(proj, (String.IsNullOrEmpty(ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.Server1) ? ip : ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.Server1), int.Parse(RedundancyHelper.RedundancyPort));

            // One captured time is written to the RedundancyActivatedTime tag.
            var dt = DateTime.Now;

            t = TagManager.GetSystemTag("RedundancyActivated");
            if(t != null)
                t.Value.Value = true;

            t = TagManager.GetSystemTag("RedundancyActivatedTime");

            if (t != null)
                t.Value.Value = dt;

            t = TagManager.GetSystemTag("ActiveMachine");
            if (t != null)
                t.Value.Value = string.Format("{0}/{1}", ip, System.Environment.MachineName);

            t = TagManager.GetSystemTag("MachineName");
            if (t != null)
                t.Value.Value = string.Format("{0}", System.Environment.MachineName);

            t = TagManager.GetSystemTag("MachineIP");
            if(t != null)
                t.Value.Value = string.Format("{0}",ip);

            // Cleared last, after the master is set and the tags are stamped.
            RedundancyHelper.IsRedundancyServer = false;

        }

        private bool TagPicker_CanCreateNewTag()
        {
            return false;
        }

        #region Logical Helper
        private string LogicalHelper_UserFunctionCallEvent(string code)
        {
            return FunctionLibrary.FunctionLibraryManager.ParseUserFunctionCall(code);
        }
        #endregion

        #region Checks
        void checkOnMutex(object param)
        {
            // If the mutex is acquired within 100 ms, it is released at once and nothing else
            // happens.
            if (_runningSignal.WaitOne(100))
            {
                _runningSignal.ReleaseMutex();
                return;
            }
            // With project settings loaded, the exit depends on shutdown permission; without them,
            // the application exits unconditionally.
            if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting != null)
            {
                if (PermissionHandler.CanShutdownApp())
                    Application_Exit();
                return;
            }
            Application_Exit();
        }
        #endregion

        void VerifyClientsAlive(object param)
        {
            LicenseInfo.tryRemoveViewerConnected();
        }

        void CheckClientsConnected(object param)
        {
            string msg;

            List<string> computers;

            computers = LicenseInfo.GetConnectedViewers(false);

            // With no viewers, only the fixed text is logged; otherwise the count header is
            // followed by one viewer name per line.
            if (computers.Count == 0)
                msg = ConfigSuite.Internationalization.StringTable.CheckClientsConnected_Debug0;
            else
                msg = string.Format(ConfigSuite.Internationalization.StringTable.CheckClientsConnected_Debug2, computers.Count);

            foreach (string computer in computers)
                msg = msg + "\n" + computer;

            RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, RuntimeSource.System, msg);
        }

        void timerTagsTime(object param)
        {
            // Only the first flag is set.
            SetSystemTags(true,false,false,false);
        }
    }
}
