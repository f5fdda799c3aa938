using System;

namespace WebAppServerApi
{
    /// <summary>
    /// Linux side of the operator message that Program (shared with the Windows build) shows when the
    /// web API host cannot start: the Windows build shows it in a WPF message box, the Linux runtime is a
    /// console program, so the text goes to the standard error stream. Lookup inside the namespace
    /// WebAppServerApi finds this class before the imported System.Windows.
    /// </summary>
    internal static class MessageBox
    {
        public static void Show(string messageBoxText)
        {
            Console.Error.WriteLine(messageBoxText);
        }
    }
}
