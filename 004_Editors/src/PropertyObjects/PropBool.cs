/*
 * Wraps one boolean as an editable property that reports changes through the base container, can
 * be cloned, ordered and assigned from another instance, and keeps the value it had after
 * deserialization. Every change to Value goes through the setter, and SetValue uses the force flag
 * to make a "Value" assignment always notify.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Runtime.Serialization;

namespace Editors.PropertyObjects
{
  public class PropBool : AbstractPropertyContainer, ICloneable, IComparable, ICommonTagProperty
  {
    protected bool m_bValue;
    /// <summary>
    /// Makes the next Value assignment notify even when the value is unchanged; the setter clears
    /// it.
    /// </summary>
    bool m_bForceChanged;
    private bool m_bInitialValue;
    private Visibility m_ValueVisibility;
    private bool m_bCommonPropertyEqual;
    private bool m_bIsSample;

    public PropBool()
    {
      m_bCommonPropertyEqual = true;
    }

    [HideProperty]
    public virtual bool Value
    {
      get { return m_bValue; } 
      set 
      {
        if ((value != m_bValue) || m_bForceChanged)
        {
          m_bForceChanged = false;

          // During undo/redo only SetChanged is raised, not SetChanging.
          if (!InUndoRedo)
            SetChanging("Value");
          m_bValue = value;
          SetChanged("Value");
        } 
      }
    }

    public virtual bool ForceChanged
    {
      get { return m_bForceChanged; }
      set { m_bForceChanged = value; }
    }

    [Browsable(false)]
    public bool InitialValue
    {
      get { return m_bInitialValue; }
    }

    public virtual System.Windows.Visibility Visibility
    {
      get { return m_ValueVisibility; }
      set 
      {
        if (m_ValueVisibility != value)
        {
          m_ValueVisibility = value;
          SetChanged("Visibility"); 
        }
      }
    }

    [OnDeserialized]
    void OnDeserializedMethod(StreamingContext sc)
    {
      // InitialValue is assigned only here, so it stays false for instances that were never
      // deserialized.
      m_bInitialValue = m_bValue;
    }

    public virtual object Clone()
    {
      PropBool p = new PropBool();
      // Only Value is copied; Visibility, the flags and InitialValue start at their defaults.
      p.Value = this.Value;
      return p;
    }

    public virtual int CompareTo(object obj)
    {
      if (null == (obj as PropBool)) return 1;
      bool bThisValue = ((PropBool)obj).Value;
      // The other value is compared to this one, so the order is reversed: a true instance against
      // a false one gives -1 and sorts first. A null or non-PropBool argument gives 1.
      return bThisValue.CompareTo(this.Value);
    }

    public virtual void SetValue(object newValue, string propertyName)
    {
      PropBool newbool = newValue as PropBool;
      if (newbool is null)
        return;

      if (propertyName == "Value")
      {
        // With "Value" a notification is raised even if the value is equal; any other name assigns
        // normally.
        m_bForceChanged = true;
        this.Value = newbool.Value;
        m_bForceChanged = false;
        return;
      }

      Value = newbool.Value;
    }

    [Browsable(false)]
    public virtual bool IsCommonPropertyEqual
    {
      get 
      {
        return m_bCommonPropertyEqual;
      }
      set 
      {
        if (value == m_bCommonPropertyEqual) return;

        m_bCommonPropertyEqual = value;
        SetChanged("IsCommonPropertyEqual");
      }
    }

    [Browsable(false)]
    public virtual bool IsSampleProperty
    {
      get { return m_bIsSample; }
      // Unlike the other properties, this setter raises no change notification.
      set { m_bIsSample = value; }
    }
  }
}
