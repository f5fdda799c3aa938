/*
 * Looks up the user's nation-level geo ID and default locale ID through kernel32, then asks
 * GetGeoInfo for text about that location in that locale and returns it trimmed.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace WPFHelpers.Utils
{
    public abstract class RegionAndLanguageHelper
    {
        private enum GeoClass
        {
            GEOCLASS_ALL = 0,
            GEOCLASS_REGION = 14,
            GEOCLASS_NATION = 16
        }

        [DllImport("kernel32.dll", ExactSpelling = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int GetUserGeoID(GeoClass p0);

        [DllImport("kernel32.dll")]
        private static extern int GetUserDefaultLCID();

        [DllImport("kernel32.dll")]
        private static extern int GetGeoInfo(int p0, int p1, StringBuilder p2, int p3, int p4);

        /// <summary>
        /// 获取本机当前地区
        /// </summary>
        /// <returns></returns>
        public static string? GetMachineCurrentLocation()
        {
            int getUserGeoId = GetUserGeoID(GeoClass.GEOCLASS_NATION);
            int getUserDefaultUiLanguage = GetUserDefaultLCID();
            var strValue = new StringBuilder(100);
            // The buffer's capacity of 100 is passed as its size, so the call cannot write past
            // it; the second argument chooses which piece of geo information is returned.
            GetGeoInfo(getUserGeoId, 8, strValue, strValue.Capacity, getUserDefaultUiLanguage);
            return strValue.ToString().Trim();
        }

    }
}
