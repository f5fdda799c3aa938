/*
 * Obtains this model's item index from a handler registered through an event, returning 0 when
 * none is registered. Registering a handler first removes any earlier handler built on the same
 * method.
 */
using System;

namespace EventsEditor.Controls;

public partial class WrapperAutomationModel
{
  public event GetItemIndexHandler GetItemIndex;

  public int ItemIndex
  {
    get
    {
      var result = 0;
      // With several handlers attached, Invoke returns only the last handler's result.
      if (this.GetItemIndex != null)
        result = this.GetItemIndex.Invoke();
      return result;
    }
  }

  public int GetIndex() => this.ItemIndex;

  public void RegisterGetItemIndex(GetItemIndexHandler handler)
  {
    if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
      return;
    if (this.GetItemIndex != null)
      this.UnregisterGetItemIndex(handler);
    this.GetItemIndex += handler;
  }

  public void UnregisterGetItemIndex(GetItemIndexHandler handler)
  {
    Delegate[] invocationList;
    if (this.GetItemIndex != null)
      invocationList = this.GetItemIndex.GetInvocationList();
    else
      return;
    for (var index = 0; index < invocationList.Length; ++index)
    {
      var @delegate = invocationList[index];
      // Matching compares only the method and not the target object, so the same method bound to
      // other instances is removed too. Looping over the copied invocation list lets removals
      // happen without disturbing the loop.
      if (@delegate.Method == handler.Method)
        this.GetItemIndex -= (GetItemIndexHandler) @delegate;
    }
  }
}
