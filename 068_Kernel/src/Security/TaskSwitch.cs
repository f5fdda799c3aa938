using System;
using System.Runtime.InteropServices;

namespace Kernel.Security
{
    /// <summary>
    /// Native calls of the low-level keyboard hook that SecurityHandler installs on Windows to
    /// block task switching. Nothing here is called on other platforms.
    /// </summary>
    internal static class TaskSwitch
    {
        internal const int WH_KEYBOARD_LL = 13;

        private const int VK_SHIFT = 0x10;
        private const int VK_CONTROL = 0x11;
        private const int VK_MENU = 0x12;

        internal delegate IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", SetLastError = true)]
        internal static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hMod, uint dwThreadId);

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool UnhookWindowsHookEx(IntPtr hhk);

        [DllImport("user32.dll")]
        internal static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        internal static extern IntPtr GetModuleHandle(string lpModuleName);

        [DllImport("user32.dll")]
        private static extern short GetKeyState(int nVirtKey);

        /// <summary>
        /// The modifier keys held now, in the flags of Keys. Always Keys.None off Windows.
        /// </summary>
        internal static Keys ModifierKeys
        {
            get
            {
                if (!OperatingSystem.IsWindows())
                    return Keys.None;

                Keys modifiers = Keys.None;
                if (GetKeyState(VK_SHIFT) < 0)
                    modifiers |= Keys.Shift;
                if (GetKeyState(VK_CONTROL) < 0)
                    modifiers |= Keys.Control;
                if (GetKeyState(VK_MENU) < 0)
                    modifiers |= Keys.Alt;
                return modifiers;
            }
        }
    }

    /// <summary>
    /// The key codes the keyboard hook checks: Windows virtual-key codes, and the modifier flags
    /// with the values Windows Forms gives them.
    /// </summary>
    [Flags]
    internal enum Keys
    {
        None = 0,
        Tab = 0x09,
        Menu = 0x12,
        Pause = 0x13,
        KanaMode = 0x15,
        HanjaMode = 0x19,
        Escape = 0x1B,
        IMEConvert = 0x1C,
        IMEModeChange = 0x1F,
        Space = 0x20,
        Delete = 0x2E,
        Help = 0x2F,
        LWin = 0x5B,
        RWin = 0x5C,
        Apps = 0x5D,
        Sleep = 0x5F,
        LMenu = 0xA4,
        RMenu = 0xA5,
        BrowserBack = 0xA6,
        BrowserHome = 0xAC,
        MediaNextTrack = 0xB0,
        LaunchApplication2 = 0xB7,
        ProcessKey = 0xE5,
        OemClear = 0xFE,
        Shift = 0x10000,
        Control = 0x20000,
        Alt = 0x40000
    }
}
