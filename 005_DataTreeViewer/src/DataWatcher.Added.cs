using Kernel.Tag;

namespace DataTreeViewer
{
    // Members of DataWatcher that its pieces use and that no piece declares.
    public partial class DataWatcher
    {
        private sealed partial class EventDispatchState
        {
            public DataWatcher watcher;
            public IEvent forwardedEvent;
        }

        /// <summary>Shows the address the watcher now uses (a redundancy switch changes it).</summary>
        private void HandleSmartViewPortReadOnlyMode()
        {
            IpTextBox.Valor = IP;
        }
    }
}
