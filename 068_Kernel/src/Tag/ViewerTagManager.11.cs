using ConfigSuite;
using Kernel;
using Kernel.Function;
using Kernel.Tag;
using Kernel.Tag.Retentive;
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
    ViewerTagManager.MYvVeqBdA7 = new Dictionary<TagKey, ITagProperty>();
    ViewerTagManager.RrhVGw5bfk = null;
    ViewerTagManager.XiaV366I1d = null;
    ViewerTagManager.ntbV0WvRFY = null;
    ViewerTagManager.lb6VC49a7Z = null;
    ViewerTagManager.IVbVKdbM5M = null;
    ViewerTagManager.yriVOxjOeL = new object();
    // The name ends with ProcessGuid, so processes with different GUIDs never build the same name.
    ViewerTagManager.CLEAR_LOCK_MUTEX_NAME = "ClearLock" + ConfigSuite.RuntimeConfiguration.Program.ProcessGuid;
    ViewerTagManager.SLaV7Wcqm0 = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    ViewerTagManager.xQ9VU7GLrx = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    ViewerTagManager.XuCVyh2xl8 = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    ViewerTagManager.eMxV11o3RH = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    ViewerTagManager.hBfVXrRYif = new object();
    ViewerTagManager.oYaVAWcKaO = new HashSet<string>();
    ViewerTagManager.BnOVLPhucb = new Dictionary<string, object>();
    ViewerTagManager.HM7VtA5eRj = null;
    ViewerTagManager.cvwVfdhrR3 = null;
    ViewerTagManager.Id = new Guid();
    ViewerTagManager.YPwV4U7SIq = "";
    ViewerTagManager.WPlVgWSucW = "";
    ViewerTagManager.XjxVS9hfGo = 0L;
    // Starting at DateTime.MinValue means any real timestamp compares later than these.
    ViewerTagManager.hESVlMoWcu = DateTime.MinValue;
    ViewerTagManager.naoVnrSK3j = DateTime.MinValue;
    ViewerTagManager.MAnVBk2plt = new Dictionary<long, List<ChangedItemWithTypeServer>>();
    ViewerTagManager.CanAddSubscriptions = true;
  }

  /// <summary>
  /// Holds one request's values unchanged after construction. The caller's list is stored as given,
  /// not copied, so later edits to it show through Names.
  /// </summary>
  private sealed class TagRequest
  {
    private readonly List<string> names;
    private readonly bool option;
    private readonly int firstValue;
    private readonly int secondValue;

    internal TagRequest(List<string> c, bool d, int e, int f)
    {
      this.names = c;
      this.option = d;
      this.firstValue = e;
      this.secondValue = f;
    }

    internal List<string> Names => this.names;

    internal bool Option => this.option;

    internal int FirstValue => this.firstValue;

    internal int SecondValue => this.secondValue;
  }
}
