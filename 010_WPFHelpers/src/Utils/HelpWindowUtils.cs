using System.Runtime.InteropServices;

namespace WPFHelpers.Utils
{
    /// <summary>
    /// Places the window of another process (the help viewer) on the screen.
    /// </summary>
    public static class HelpWindowUtils
    {
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool MoveWindow(IntPtr hWnd, int x, int y, int width, int height, bool repaint);

        public static bool MoveWindowEx(System.Drawing.Rectangle bounds, IntPtr handle)
        {
            return MoveWindow(handle, bounds.X, bounds.Y, bounds.Width, bounds.Height, true);
        }
    }
}
