/*
 * Reads the current Windows mouse pointer speed through the user32 SystemParametersInfo call.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WPFHelpers.Utils
{
    public abstract class GetMouseSpeedHelper
    {
        public const int SPI_GETMOUSESPEED = 0x0070;
        public const int SPIF_SENDCHANGE = 0x0002;
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool SystemParametersInfo(int uiAction, int uiParam, ref int pvParamiValue, int fWinIni);

        public static int GetSpeed()
        {
            // The call overwrites this starting value on success; Windows reports speeds from 1 to
            // 20.
            int mouseSpeed = 10;
            if (SystemParametersInfo(SPI_GETMOUSESPEED, 0, ref mouseSpeed, SPIF_SENDCHANGE) == false)
            {
                // A false return becomes a Win32Exception carrying the last Windows error code,
                // which SetLastError = true preserves.
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            return mouseSpeed;
        }
    }
}
