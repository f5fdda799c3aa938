/*
 * Holds an integer for an editor and runs every change of that integer through the container's
 * SetChanging and SetChanged notifications. The IsEnable, Visibility, IsCommonPropertyEqual and
 * IsSampleProperty flags raise only SetChanged. Only the integer carries a DataMember, so it alone
 * is in the data contract. Clone, CompareTo and SetValue all work on the integer and are virtual,
 * so subclasses can add their own state to them.
 */
using Kernel.Helpers;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows;

namespace Editors.PropertyObjects
{
  [DataContract(Name = "PropEditInt", Namespace = "Editors.PropertyObjects")]
  public class PropEditInt : AbstractPropertyContainer, ICloneable, IComparable, ICommonTagProperty, IPGVisibility, ICommonProperty
  {
    [DataMember(Name = "Value")]
    protected int m_nValue;
    private bool m_bIsEnable;
    private Visibility m_visibility;
    private bool m_bIsCommonPropertyEqual;
    private bool m_bIsSampleProperty;

    [HideProperty]
    public virtual int Value
    {
      get => m_nValue;
      set
      {
        // Assigning the same number does nothing. Inside undo or redo, SetChanging is skipped and
        // only SetChanged follows. Otherwise SetChanging comes before the field is written.
        if (m_nValue != value)
        {
          if (InUndoRedo)
          {
            m_nValue = value;
          }
          else
          {
            SetChanging(nameof(Value));
            m_nValue = value;
          }
          SetChanged(nameof(Value));
        }
      }
    }

    public bool IsEnable
    {
      get => m_bIsEnable;
      set
      {
        if (m_bIsEnable != value)
        {
          m_bIsEnable = value;
          SetChanged(nameof(IsEnable));
        }
      }
    }

    public Visibility Visibility
    {
      get => m_visibility;
      set
      {
        if (m_visibility != value)
        {
          m_visibility = value;
          SetChanged(nameof(Visibility));
        }
      }
    }

    public virtual object Clone()
    {
      // Creating an instance of GetType() rather than PropEditInt lets a subclass's Clone cast the
      // result to its own type, so that type needs a public parameterless constructor. The copy
      // goes through the setters, so the clone may raise change notifications.
      // IsCommonPropertyEqual and IsSampleProperty are not copied.
      var propEditInt = (PropEditInt) Activator.CreateInstance(GetType());
      propEditInt.Value = Value;
      propEditInt.IsEnable = IsEnable;
      propEditInt.Visibility = Visibility;
      return propEditInt;
    }

    public virtual int CompareTo(object obj)
    {
      if (obj is PropEditInt propEditInt)
      {
        var otherValue = propEditInt.Value;
        // Compares the other value to this one. With this at 3 and the other at 5, the result is
        // 5.CompareTo(3), which is positive. Anything that is not a PropEditInt, null included,
        // gives 1.
        return otherValue.CompareTo(Value);
      }
      return 1;
    }

    public virtual void SetValue(
      object newValue,
      string propertyName)
    {
      // propertyName is not used here. Only a PropEditInt source changes anything, and its Value
      // goes through the setter with its notifications.
      var propEditInt = newValue as PropEditInt;
      if (propEditInt == null)
        return;
      Value = propEditInt.Value;
    }

    [Browsable(false)]
    public virtual bool IsCommonPropertyEqual
    {
      get => m_bIsCommonPropertyEqual;
      set
      {
        if (m_bIsCommonPropertyEqual == value)
          return;
        m_bIsCommonPropertyEqual = value;
        SetChanged(nameof(IsCommonPropertyEqual));
      }
    }

    [Browsable(false)]
    public virtual bool IsSampleProperty
    {
      get => m_bIsSampleProperty;
      set
      {
        if (m_bIsSampleProperty == value)
          return;
        m_bIsSampleProperty = value;
        SetChanged(nameof(IsSampleProperty));
      }
    }

    public void CloneValidationEvents(
      object oTargetObject)
    {
    }

    public PropEditInt()
    {
      // IsEnable and IsCommonPropertyEqual start true, while Visibility keeps the enum's default.
      m_bIsEnable = true;
      m_bIsCommonPropertyEqual = true;
    }
  }
}
