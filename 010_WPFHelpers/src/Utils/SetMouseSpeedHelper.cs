/*
 * Sets the system mouse pointer speed from the first argument through the Win32
 * SystemParametersInfo call.
 */
using System.Runtime.InteropServices;
namespace WPFHelpers.Utils
{
    public static class SetMouseSpeedHelper
    {
        [DllImport("user32.dll", EntryPoint = "SystemParametersInfo")]
        static extern bool SystemParametersInfo(
          uint uiAction,
          uint uiParam,
          uint pvParam,
          uint fWinIni);

        public const uint SPI_SETMOUSESPEED = 0x0071;

        public static void SetSpeed(string[] args)
        {
            // A missing or non-numeric first argument throws before the call; the call's result is
            // ignored.
            SystemParametersInfo(SPI_SETMOUSESPEED, 0, uint.Parse(args[0]), 0);

        }



    }
}
