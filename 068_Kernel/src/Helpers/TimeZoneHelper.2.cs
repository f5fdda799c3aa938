/*
 * Converts timestamps between the runtime system's time zone and this machine's local zone, but
 * only when running as runtime, in the direction chosen by the project's ShowLocalTime setting.
 * The runtime zone is looked up once and cached in a static field.
 */
using ConfigSuite;
using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;
using Kernel.Clients;

using System;

namespace Kernel.Helpers
{
    public abstract class TimeZoneHelper
    {

        #region Private Fields
        private static TimeZoneInfo _RTTimeZoneInfo;

        private static TimeZoneInfo _localTimeZoneInfo;
        #endregion Private Fields

        #region Protected Constructors
        static TimeZoneHelper()
        {
            _localTimeZoneInfo = TimeZoneInfo.Local;
        }

        #endregion Protected Constructors

        #region Public Methods

        public static DateTime GetDateFromTimeZone(DateTime date)
        {
            if (!Program.IsRuntime)
                return date;

            if (_RTTimeZoneInfo == null)
            {
                // A remote client asks the runtime through a service client; otherwise the runtime
                // is this machine.
                if (Program.IsRemote)
                {
                    // Remote system, need to get RT info.
                    _RTTimeZoneInfo = HelpersServiceClients.GetRTTimeZoneInfo();
                }
                else
                {
                    // A RT system.
                    _RTTimeZoneInfo = TimeZoneInfo.Local;
                }
            }

            // When local time is shown, dates that are not local, except DateTime.MinValue, are
            // converted from the runtime zone into the local zone.
            if (ProjectSettingsHandler.CurrentProjectSetting.ShowLocalTime)
            {
                if (date.Kind == DateTimeKind.Local)
                    return date;
                else if (date == DateTime.MinValue)
                    return date;
                else
                    return TimeZoneInfo.ConvertTime(date, _RTTimeZoneInfo, _localTimeZoneInfo);
            }
            else
            {
                // Otherwise only local-kind dates are moved into the runtime zone, and the null
                // check covers a lookup that returned no zone.
                if (date.Kind == DateTimeKind.Local)
                {
                    if (_RTTimeZoneInfo == null)
                        return date;
                    return TimeZoneInfo.ConvertTime(date, _localTimeZoneInfo, _RTTimeZoneInfo);
                }
                else
                    return date;
            }
        }
        #endregion Public Methods
    }
}
