/*
 * Adds an IsEnabled flag to the integer property, kept apart from the inherited IsEnable. Clone
 * copies the flag, CompareTo checks it, and SetValue copies it when asked for "IsEnabled". The two
 * overridden flags only forward to the base and stay hidden from browsing.
 */
using System;
using System.ComponentModel;

namespace Editors.PropertyObjects
{
  public class PropEditIntEnabled : PropEditInt, IPropertyEnabled, IDisposable
  {
    private bool m_bIsEnabled;

    public bool IsEnabled
    {
      get => m_bIsEnabled;
      set
      {
        if (m_bIsEnabled == value)
          return;
        m_bIsEnabled = value;
        SetChanged(nameof(IsEnabled));
      }
    }

    public override object Clone()
    {
      var propEditIntEnabled = (PropEditIntEnabled) base.Clone();
      propEditIntEnabled.IsEnabled = IsEnabled;
      return propEditIntEnabled;
    }

    public override int CompareTo(object obj)
    {
      if (!(obj is PropEditIntEnabled propEditIntEnabled))
        return 1;
      // Yields only 0 or 1. A pair such as 4/true against 4/true gives 0, while any difference in
      // value or flag, or a non-PropEditIntEnabled argument, gives 1.
      return base.CompareTo(propEditIntEnabled) == 0 && propEditIntEnabled.IsEnabled.CompareTo(IsEnabled) == 0 ? 0 : 1;
    }

    public override void SetValue(object newValue, string propertyName)
    {
      if (!(newValue is PropEditIntEnabled propEditIntEnabled))
        return;
      // Any property name other than "IsEnabled" copies only the integer value through the base.
      if (propertyName == "IsEnabled")
        IsEnabled = propEditIntEnabled.IsEnabled;
      else
        base.SetValue(newValue, propertyName);
    }

    [Browsable(false)]
    public override bool IsCommonPropertyEqual
    {
      get => base.IsCommonPropertyEqual;
      set => base.IsCommonPropertyEqual = value;
    }

    [Browsable(false)]
    public override bool IsSampleProperty
    {
      get => base.IsSampleProperty;
      set => base.IsSampleProperty = value;
    }
  }
}
