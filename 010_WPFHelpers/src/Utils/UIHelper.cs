using System.Windows.Threading;

namespace WPFHelpers.Utils
{
    /// <summary>
    /// The dispatcher of an auxiliary UI thread (the function library view sets it to its own while it is open and
    /// clears it when it closes); documents and views post their UI work to it when it is set, else to the current one.
    /// </summary>
    public static class UIHelper
    {
        public static Dispatcher AuxDispatcher { get; set; }
    }
}
