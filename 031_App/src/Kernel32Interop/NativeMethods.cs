using System;
using System.Runtime.InteropServices;

namespace Kernel32Interop
{
    /// <summary>
    /// The Windows loader calls LazyNativeLibrary uses to load and free the extracted native file.
    /// </summary>
    static class NativeMethods
    {
        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern IntPtr LoadLibrary(string fileName);

        [DllImport("kernel32", SetLastError = true)]
        public static extern bool FreeLibrary(IntPtr module);
    }
}
