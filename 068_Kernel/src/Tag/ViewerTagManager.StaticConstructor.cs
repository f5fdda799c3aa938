/*
 * Sets up the shared static state of ViewerTagManager once, before any static member is used, and
 * declares TagRequest, a fixed holder for one request's names and batching settings. Collections
 * and lock objects start empty here. The fake tags, the removal timer and the retentive store
 * start null and are created later on demand.
 */
using ConfigSuite;
using Kernel;
using Kernel.Tag;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Timers;

#nullable enable
namespace Kernel.Tag;

public partial class ViewerTagManager
{
  static ViewerTagManager()
  {
    // Besides mapping keys to properties, this dictionary is the object that subscription removal
    // and clearing lock on, so it must exist before any of them run.
    ViewerTagManager.m_tdpDictionaryTags = new Dictionary<TagKey, ITagProperty>();
    // These stay null until GetFakeTag first asks for their type.
    ViewerTagManager.m_tgBoolIsPartOfRecipe = null;
    ViewerTagManager.m_tgDateCurrentTime = null;
    ViewerTagManager.m_tgMilliSeconds = null;
    ViewerTagManager.fakeIntegerTag = null;
    ViewerTagManager.fakeStringTag = null;
    ViewerTagManager.m_oLock = new object();
    // The name ends with ProcessGuid, so processes with different GUIDs never build the same name.
    ViewerTagManager.CLEAR_LOCK_MUTEX_NAME = "ClearLock" + ConfigSuite.RuntimeConfiguration.Program.ProcessGuid;
    // OrdinalIgnoreCase makes names that differ only in case, such as "Tank1" and "TANK1", count
    // as one entry.
    ViewerTagManager.registeredKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    ViewerTagManager.pendingKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    ViewerTagManager.refreshKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    ViewerTagManager.m_unitStaticValuesCache = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    ViewerTagManager.m_rValueLock = new object();
    // These two use the default case-sensitive comparison, and lookups upper-case the name first,
    // so entries match only in their upper-case form.
    ViewerTagManager.m_tabViewPathTags = new HashSet<string>();
    ViewerTagManager.m_dLastValues = new Dictionary<string, object>();
    // FillViewerTags creates the timer, and LoadViewerTagsValues fills the store on the first
    // timer tick or the first read.
    ViewerTagManager.m_tmrRemoveViewSubscription = null;
    ViewerTagManager.m_rmvRValue = null;
    ViewerTagManager.Id = new Guid();
    ViewerTagManager.m_cSysVarValue = "";
    ViewerTagManager.m_cPlantModelTimeZoneId = "";
    ViewerTagManager.m_iCount = 0L;
    // Starting at DateTime.MinValue means any real timestamp compares later than these.
    ViewerTagManager.m_tPlantModelOffsetUpdatedUtc = DateTime.MinValue;
    ViewerTagManager.m_tPlantModelOffsetResultCacheExpiryUtc = DateTime.MinValue;
    ViewerTagManager.m_log = new Dictionary<long, List<ChangedItemWithTypeServer>>();
    ViewerTagManager.CanAddSubscriptions = true;
  }

  /// <summary>
  /// Holds one request's values unchanged after construction. The caller's list is stored as given,
  /// not copied, so later edits to it show through Names.
  /// </summary>
  private sealed class TagRequest
  {
    private readonly List<string> names;
    private readonly bool batchingEnabled;
    private readonly int batchSize;
    private readonly int batchDelay;

    internal TagRequest(List<string> names, bool batchingEnabled, int batchSize, int batchDelay)
    {
      this.names = names;
      this.batchingEnabled = batchingEnabled;
      this.batchSize = batchSize;
      this.batchDelay = batchDelay;
    }

    internal List<string> Names => this.names;

    internal bool BatchingEnabled => this.batchingEnabled;

    internal int BatchSize => this.batchSize;

    internal int BatchDelay => this.batchDelay;
  }
}
