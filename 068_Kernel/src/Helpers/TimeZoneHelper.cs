/*
 * Converts a DateTime between this machine's time zone and a remote time zone, but only while
 * Program.IsRuntime is true. The ShowLocalTime project setting picks the direction. The remote
 * zone is fetched on the first runtime call and then cached in a static field.
 */
using System;
using ConfigSuite;
using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;
using Kernel.Clients;

namespace Kernel.Helpers
{
    public abstract class TimeZoneHelper
    {
        static TimeZoneHelper()
        {
            _ourTimeZoneInfo = TimeZoneInfo.Local;
        }

        private static TimeZoneInfo _ourTimeZoneInfo;
        private static TimeZoneInfo _remoteTimeZoneInfo;
        
        public static DateTime GetDateFromTimeZone(DateTime date)
        {
            if (!Program.IsRuntime) return date;

            // The remote zone is resolved once and reused. When the program is not remote it
            // equals the local zone, so the conversions leave the time unchanged.
            if (_remoteTimeZoneInfo == null)
            {
                if (Program.IsRemote)
                    _remoteTimeZoneInfo = HelpersServiceClients.GetRTTimeZoneInfo();
                else
                    _remoteTimeZoneInfo = TimeZoneInfo.Local;
            }

            if (ProjectSettingsHandler.CurrentProjectSetting.ShowLocalTime)
            {
                // Values whose Kind is Local are treated as already shown in local time, and
                // DateTime.MinValue is returned unconverted.
                if (date.Kind == DateTimeKind.Local) return date;
                if (date != DateTime.MinValue)
                    return TimeZoneInfo.ConvertTime(date, _remoteTimeZoneInfo, _ourTimeZoneInfo);
                return date;
            }

            // Otherwise only values whose Kind is Local are shifted from this machine's zone into
            // the remote zone, and other kinds are returned as is.
            if (date.Kind != DateTimeKind.Local) return date;

            if (_remoteTimeZoneInfo != null)
            {
                return TimeZoneInfo.ConvertTime(date, _ourTimeZoneInfo, _remoteTimeZoneInfo);
            }

            return date;
        }
    }
}
