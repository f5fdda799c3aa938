/*
 * Hands two document-wide driver jobs, syncing auto-read states and connecting every driver, to
 * the thread pool. Each method packs the engine and document into a closure object and runs that
 * object's method through Task.Run.
 */
namespace DriverEngine
{
  using Kernel.Engine;
  using Kernel.Events;
  using System.Threading.Tasks;
  using DriverEditor;
  using System;
  using Kernel.Base;
  using DriverEditor.Collections;

  public partial class DriverEngine : AbstractEngine
  {
    #region Read

    public async Task AutoReadValuesAsync(DriverDocument doc)
    {
      var syncClosure = new AutoReadSyncClosure();
      syncClosure.Engine = this;
      syncClosure.Document = doc;

      // The sync runs on a pool thread. Awaiting it lets the caller resume only after it finishes
      // and see any exception it throws.
      await Task.Run(syncClosure.SyncAutoReadStates);
    }

    #endregion

        #region Connection

        public async Task ConnectAllDriversAsync(DriverDocument doc, bool tryReconnect, bool isAutoReadEnabledChanged)
        {
            var connectClosure = new ConnectDriverClosure();
            connectClosure.Engine = this;
            connectClosure.Document = doc;
            // tryReconnect is stored as SyncFlag and isAutoReadEnabledChanged as ReconnectFlag.
            // The closure carries both into Connect.
            connectClosure.SyncFlag = tryReconnect;
            connectClosure.ReconnectFlag = isAutoReadEnabledChanged;

            await Task.Run(connectClosure.Connect);
        }

        #endregion
  }
}
