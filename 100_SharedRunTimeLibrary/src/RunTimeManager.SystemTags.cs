/*
 * SetSystemTags, moved from 036 RunTimeManager.15.cs (whose other member repeats RunTimeManager.PartnerClientAndRedundancyStatus.cs).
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
        /// <summary>
        /// Each system tag is looked up by name and written only when the lookup returns a tag, so
        /// a project without a tag skips it. The flags add groups: appStartup, projectSaved and
        /// msAppStartup stamp start times, and timerTagsTime advances the active-time counter. The
        /// empty catch swallows any exception, so one failure leaves every tag after it unwritten
        /// for that call.
        /// </summary>
        private void SetSystemTags(bool timerTagsTime, bool projectSaved, bool appStartup , bool msAppStartup )
        {
            try
            {
                ITag systemTag;
                // The clock is read once, so Second, Minute, Hour, Day and the other clock tags
                // all come from the same instant.
                DateTime current = DateTime.Now;

                systemTag = TagManager.GetSystemTag("Second");
                if (systemTag != null)
                    systemTag.Value.Value = current.ToString("ss");

                systemTag = TagManager.GetSystemTag("Minute");
                if (systemTag != null)
                    systemTag.Value.Value = current.ToString("mm");

                // The 24-hour value is padded to two digits, so 7 becomes "07" while 23 stays
                // "23".
                systemTag = TagManager.GetSystemTag("Hour24");
                if (systemTag != null)
                    systemTag.Value.Value = (current.Hour).ToString().PadLeft(2, '0');

                // Converts to a 12-hour clock: 13 gives 1, written "01"; 0 (midnight) gives 12; 12
                // (noon) stays 12. No AM/PM marker is written.
                systemTag = TagManager.GetSystemTag("Hour");
                if (systemTag != null)
                    systemTag.Value.Value = (current.Hour > 12 ? current.Hour - 12 : (current.Hour == 0 ? 12 : current.Hour)).ToString().PadLeft(2, '0');

                systemTag = TagManager.GetSystemTag("Day");
                if (systemTag != null)
                    systemTag.Value.Value = current.ToString("dd");

                systemTag = TagManager.GetSystemTag("DateTime");
                if (systemTag != null)
                    systemTag.Value.Value = current.ToString(ProjectSettings.ProjectSettingsHandler.DateTimeFormatWithSeparator);

                systemTag = TagManager.GetSystemTag("Month");
                if (systemTag != null)
                    systemTag.Value.Value = current.ToString("MM");

                systemTag = TagManager.GetSystemTag("Year");
                if (systemTag != null)
                    systemTag.Value.Value = current.ToString(ProjectSettings.ProjectSettingsHandler.YearFormat);

                // This date comes from DateTime.Today, a separate clock read from current.
                systemTag = TagManager.GetSystemTag("Date");
                if (systemTag != null)
                    systemTag.Value.Value = DateTime.Today.ToString(ProjectSettings.ProjectSettingsHandler.DateFormatWithSeparator);

                // Stores the DayOfWeek enum value itself, not formatted text as the tags above do.
                systemTag = TagManager.GetSystemTag("DayOfWeek");
                if (systemTag != null)
                    systemTag.Value.Value = current.DayOfWeek;

                systemTag = TagManager.GetSystemTag("Time");
                if (systemTag != null)
                    systemTag.Value.Value = current.ToString(ProjectSettings.ProjectSettingsHandler.TimeFormat);

                // The value is "local redundancy IP/machine name".
                systemTag = TagManager.GetSystemTag("ActiveMachine");
                if (systemTag != null)
                {
                    systemTag.Value.Value = string.Format("{0}/{1}", Kernel.Helpers.NetworkHelper.GetRedundancyLocalIp(), Environment.MachineName);
                    // In a redundant project the value is also sent to the partner through
                    // Client.SynchronizeTagValue, with the tag's name and the current time.
                    if (ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.IsAppRedundant)
                    {
                        Client.SynchronizeTagValue((string)systemTag.Name.Value!, 0, systemTag.Value.Value!.ToString(), DateTime.Now);
                    }
                }

                // Same sync rule as ActiveMachine, with the machine name alone.
                systemTag = TagManager.GetSystemTag("MachineName");
                if (systemTag != null)
                {
                    systemTag.Value.Value = string.Format("{0}", Environment.MachineName);
                    if( ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.IsAppRedundant)
                    {
                        Client.SynchronizeTagValue((string)systemTag.Name.Value!, 0, systemTag.Value.Value!.ToString(), DateTime.Now);
                    }
                }

                // Same sync rule, with the local redundancy IP alone.
                systemTag = TagManager.GetSystemTag("MachineIP");
                if (systemTag != null)
                {
                    systemTag.Value.Value = string.Format("{0}", Kernel.Helpers.NetworkHelper.GetRedundancyLocalIp());
                    if (ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.IsAppRedundant)
                    {
                        Client.SynchronizeTagValue((string)systemTag.Name.Value!, 0, systemTag.Value.Value!.ToString(), DateTime.Now);
                    }
                }

                // This tag is restamped on every call, whatever the flags are.
                systemTag = TagManager.GetSystemTag("ActivatedTime");
                if (systemTag != null)
                    systemTag.Value.Value = current.ToString(ProjectSettings.ProjectSettingsHandler.DateTimeFormatWithSeparator);

                systemTag = TagManager.GetSystemTag("ExecutingProject");
                if (systemTag != null)
                    systemTag.Value.Value = ProjectInfo.Info.ProjectName;

                // An empty or null version leaves the tag's previous value as it is.
                if (!string.IsNullOrEmpty(ProjectSettings.ProjectSettingsHandler.PHISuiteVersion))
                {
                    systemTag = TagManager.GetSystemTag("QUAMELINSmartViewVersion");
                    if (systemTag != null)
                        systemTag.Value.Value = ProjectSettings.ProjectSettingsHandler.PHISuiteVersion;
                }

                //Redundancy system tags for SERVER

                if (ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.IsAppRedundant)
                {
                    // The two server addresses are copied from the project settings on every call,
                    // and only in a redundant project.
                    systemTag = TagManager.GetSystemTag("RedundancyServer1IP");
                    if (systemTag != null)
                        systemTag.Value.Value = ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.Server1;

                    systemTag = TagManager.GetSystemTag("RedundancyServer2IP");
                    if (systemTag != null)
                        systemTag.Value.Value = ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.Server2;

                    // Runs after the server addresses are written and before the start-time stamps
                    // below.
                    UpdateRedundancyStatus();

                }

                // At start-up the counter's current value is published without being incremented.
                if (appStartup)
                {
                    systemTag = TagManager.GetSystemTag("RuntimeActiveTime");
                    if (systemTag != null)
                        systemTag.Value.Value = ActiveRuntimeTime;
                }

                // A save or a start-up restarts both activation stamps at the current time.
                if (projectSaved || appStartup)
                {
                    systemTag = TagManager.GetSystemTag("RuntimeActivatedTime");
                    if (systemTag != null)
                        systemTag.Value.Value = DateTime.Now.ToString(ProjectSettings.ProjectSettingsHandler.DateTimeFormatWithSeparator);

                    systemTag = TagManager.GetSystemTag("RedundancyActivatedTime");
                    if (systemTag != null)
                        systemTag.Value.Value = DateTime.Now.ToString(ProjectSettings.ProjectSettingsHandler.DateTimeFormatWithSeparator);
                }
                // systemTag is reused: it first holds RedundancyActivated, and
                // RedundancyActivatedTime is looked up and stamped only when that flag reads true.
                if (msAppStartup)
                {

                    systemTag = TagManager.GetSystemTag("RedundancyActivated");
                    if (systemTag != null && systemTag.Value.ValueBool)
                    {
                        systemTag = TagManager.GetSystemTag("RedundancyActivatedTime");
                        if (systemTag != null)
                            systemTag.Value.Value = DateTime.Now.ToString(ProjectSettings.ProjectSettingsHandler.DateTimeFormatWithSeparator);
                    }
                }

                // The counter goes up by one for each call with timerTagsTime. For example,
                // starting from 0, three such calls leave RuntimeActiveTime at 3. The field is
                // updated even when the tag does not exist.
                if (timerTagsTime)
                {
                    ActiveRuntimeTime=ActiveRuntimeTime + 1;

                    systemTag = TagManager.GetSystemTag("RuntimeActiveTime");
                    if (systemTag != null)
                        systemTag.Value.Value = ActiveRuntimeTime;
                }
            }
            catch
            {
            }
        }
    }
}
