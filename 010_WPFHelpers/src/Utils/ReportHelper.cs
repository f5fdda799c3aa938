/*
 * Declares Win32 interop for printing and for placing dialog windows, with no logic of its own.
 * PrintDlg takes a PRINTDLG whose Flags combine PrintFlag bits. On return, its hDevMode and
 * hDevNames fields hold global memory handles whose contents follow the DevMode and DevNames
 * layouts; they are read by locking them with GlobalLock and releasing them with GlobalUnlock.
 * GetDeviceCaps queries a device context such as the one PrintDlg can return in hDC, and
 * SendMessage with EM_SETTARGETDEVICE addresses a rich edit control.
 */
using System;
using System.Runtime.InteropServices;

namespace WPFHelpers.Utils
{
    public static class ReportHelper
    {
        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(nint hdc, int nIndex);

        public const int WM_USER = 0x0400;
        /// <summary>
        /// WM_USER + 72, that is 0x0400 + 0x48 = 0x0448.
        /// </summary>
        public const int EM_SETTARGETDEVICE = WM_USER + 72;
        /// <summary>
        /// These are index values passed as nIndex to GetDeviceCaps, and they select which device
        /// capability it reports.
        /// </summary>
        public const int WU_LOGPIXELSX = 88;
        public const int PHYSICALOFFSETX = 112;


        [DllImport("user32.dll")]
        public static extern int SendMessage(nint hWnd, int msg, int wParam, int lParam);

        [DllImport("kernel32.dll")]
        public static extern nint GlobalLock(nint hMem);

        [DllImport("kernel32.dll")]
        public static extern bool GlobalUnlock(nint hMem);


        [DllImport("comdlg32.dll", CharSet = CharSet.Auto)]
        public static extern bool PrintDlg(ref PRINTDLG pdlg);

        /// <summary>
        /// Call this after PrintDlg returns false to learn why; a result of zero means the user
        /// cancelled without an error.
        /// </summary>
        [DllImport("comdlg32.dll", CharSet = CharSet.Auto)]
        private static extern int CommDlgExtendedError();

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern nint SetParent(nint hwndChild, nint hwndNewParent);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern nint GetDlgItem(nint hDlg, int nIDDlgItem);

        /// <summary>
        /// Fills r with the window's bounds in screen coordinates; ScreenToClient can then convert
        /// a corner into a parent's client coordinates.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool GetWindowRect(nint hWnd, ref Rectangle r);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool ScreenToClient(nint hWnd, ref Point p);

        /// <summary>
        /// Holds four 32-bit ints in RECT order, so Pack = 1 leaves the layout unchanged. Width and
        /// Height derive from the edges: for example, left 10 and right 110 give Width 100.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct Rectangle
        {
            public int left,top,right,bottom;
            public int Width { get => right - left; }
            public int Height { get => bottom- top; }
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct Point
        {
            /// <summary>
            /// ScreenToClient rewrites both fields in place through the ref parameter.
            /// </summary>
            public int x, y;
        }

        /// <summary>
        /// cx and cy give the new size, and flags choose which of position, size and z-order are
        /// applied.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool SetWindowPos(nint hWnd, nint hWndInsertAfter,
               int x, int y, int cx, int cy, int flags);


        /// <summary>
        /// Bit values OR-ed into PRINTDLG.Flags; for example, PD_RETURNDC | PD_NOSELECTION gives
        /// 0x104. PD_USEDEVMODECOPIES and PD_USEDEVMODECOPIESANDCOLLATE share one value.
        /// </summary>
        public class PrintFlag
        {
            public const int
            PD_ALLPAGES = 0x00000000,
            PD_SELECTION = 0x00000001,
            PD_PAGENUMS = 0x00000002,
            PD_NOSELECTION = 0x00000004,
            PD_NOPAGENUMS = 0x00000008,
            PD_COLLATE = 0x00000010,
            PD_PRINTTOFILE = 0x00000020,
            PD_PRINTSETUP = 0x00000040,
            PD_NOWARNING = 0x00000080,
            PD_RETURNDC = 0x00000100,
            PD_RETURNIC = 0x00000200,
            PD_RETURNDEFAULT = 0x00000400,
            PD_SHOWHELP = 0x00000800,
            PD_ENABLEPRINTHOOK = 0x00001000,
            PD_ENABLESETUPHOOK = 0x00002000,
            PD_ENABLEPRINTTEMPLATE = 0x00004000,
            PD_ENABLESETUPTEMPLATE = 0x00008000,
            PD_ENABLEPRINTTEMPLATEHANDLE = 0x00010000,
            PD_ENABLESETUPTEMPLATEHANDLE = 0x00020000,
            PD_USEDEVMODECOPIES = 0x00040000,
            PD_USEDEVMODECOPIESANDCOLLATE = 0x00040000,
            PD_DISABLEPRINTTOFILE = 0x00080000,
            PD_HIDEPRINTTOFILE = 0x00100000,
            PD_NONETWORKBUTTON = 0x00200000;
        }


        /// <summary>
        /// DevMode is a class, so it marshals by reference. With CharSet.Unicode, each 32-character
        /// ByValTStr field takes 64 bytes, and the field order must stay as declared because it
        /// defines the unmanaged layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
        public class DevMode
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            internal string dmDeviceName = default!;
            internal short dmSpecVersion = default!;
            internal short dmDriverVersion = default!;
            internal short dmSize = default!;
            internal short dmDriverExtra = default!;
            internal int dmFields = default!;
            internal short dmOrientation = default!;
            internal short dmPaperSize = default!;
            internal short dmPaperLength = default!;
            internal short dmPaperWidth = default!;
            internal short dmScale = default!;
            internal short dmCopies = default!;
            internal short dmDefaultSource = default!;
            internal short dmPrintQuality = default!;
            internal short dmColor = default!;
            internal short dmDuplex = default!;
            internal short dmYResolution = default!;
            internal short dmTTOption = default!;
            internal short dmCollate = default!;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            internal string dmFormName = default!;
            internal ushort dmLogPixels = default!;
            internal uint dmBitsPerPel = default!;
            internal uint dmPelsWidth = default!;
            internal uint dmPelsHeight = default!;
            internal uint dmDisplayFlags = default!;
            internal uint dmDisplayFrequency = default!;
            internal uint dmICMMethod = default!;
            internal uint dmICMIntent = default!;
            internal uint dmMediaType = default!;
            internal uint dmDitherType = default!;
            internal uint dmReserved1 = default!;
            internal uint dmReserved2 = default!;
            internal uint dmPanningWidth = default!;
            internal uint dmPanningHeight = default!;
        }


        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        public struct PRINTDLG
        {
            /// <summary>
            /// Must hold the marshaled size of this struct, such as
            /// Marshal.SizeOf&lt;PRINTDLG&gt;(), before PrintDlg is called.
            /// </summary>
            public int lStructSize;
            public nint hwndOwner;
            public nint hDevMode;
            public nint hDevNames;
            public nint hDC;
            public int Flags;
            public ushort nFromPage;
            public ushort nToPage;
            public ushort nMinPage;
            public ushort nMaxPage;
            public ushort nCopies;
            public nint hInstance;
            public int lCustData;
            /// <summary>
            /// The delegate is called only when PD_ENABLEPRINTHOOK is set. It must stay referenced
            /// while the dialog is open, or the garbage collector may reclaim it.
            /// </summary>
            public PrintHookProc lpfnPrintHook;
            public nint lpfnSetupHook;
            public String lpPrintTemplateName;
            public String lpSetupTemplateName;
            public nint hPrintTemplate;
            public nint hSetupTemplate;
        }


        public delegate nint PrintHookProc
            (nint hdlg, int msg, ushort wparam, int lparam);


        [StructLayout(LayoutKind.Sequential)]
        public class DevNames
        {
            /// <summary>
            /// Offsets are counted in characters from the start of the block to the driver, device
            /// and output port strings.
            /// </summary>
            public short wDriverOffset;
            public short wDeviceOffset;
            public short wOutputOffset;
            public short wDefault;
        }
    }
}
