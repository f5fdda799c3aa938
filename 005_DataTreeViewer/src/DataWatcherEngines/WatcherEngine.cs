/*
 * Engine registered under the fixed name "DataWatcher" that holds a reference to its DataWatcher.
 * Starting and Stopping only defer to the base engine.
 */
using System;
using Kernel.Engine;
using DataTreeViewer;

namespace DataWatcherEngines
{
  [Serializable()]
  internal class WatcherEngine : AbstractEngine
  {
    #region Fields

    private object m_DataWatcher;

    #endregion

    #region Constructors

    public WatcherEngine(DataWatcher dataWatcher)
    {
      m_DataWatcher = dataWatcher;
    }

    #endregion

    #region AbstractEngine Members

    protected override void Starting()
    {
      base.Starting();
    }

    protected override void Stopping()
    {
      base.Stopping();
    }

    public override string EngineName
    {
      get { return "DataWatcher"; }
    }

    #endregion
  }
}
