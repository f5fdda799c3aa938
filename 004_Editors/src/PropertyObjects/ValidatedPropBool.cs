/*
 * A boolean property whose switch to true can be refused by handlers of AcceptValueBoolEvent. The
 * verdict is kept in m_bIsAccepted, which starts true so that a value set with no handlers is
 * accepted. Clone, CompareTo, SetValue and the two flags pass straight to PropBool.
 */
using System;
using System.ComponentModel;

namespace Editors.PropertyObjects
{
  public class ValidatedPropBool : PropBool
  {
    private bool m_bIsAccepted;
    private AcceptValueBoolHandler m_acceptValueBoolHandler;

    [HideProperty]
    public override bool Value
    {
      get => m_bValue;
      set
      {
        // The handlers run on every assignment of true, even when the value is already true. With
        // several handlers only the last one's return counts, and with none the answer is true.
        if (value)
          m_bIsAccepted = m_acceptValueBoolHandler?.Invoke(this, value) ?? true;
        if (m_bValue == value)
          return;
        // A refused switch-on is dropped without notice. Switching off asks no one and is always
        // carried out.
        if (!value || m_bIsAccepted)
        {
          // Inside undo or redo SetChanging is skipped, but SetChanged is still raised.
          if (InUndoRedo)
          {
            m_bValue = value;
          }
          else
          {
            SetChanging(nameof(Value));
            m_bValue = value;
          }
          SetChanged(nameof(Value));
        }
      }
    }

    public event AcceptValueBoolHandler AcceptValueBoolEvent
    {
      add
      {
        // Lock-free add: the combined delegate is swapped in only if the field still holds the
        // delegate read before. If another thread changed it in between, the loop rereads and
        // retries.
        AcceptValueBoolHandler acceptValueBoolHandler = m_acceptValueBoolHandler, comparand;
        do
        {
          comparand = acceptValueBoolHandler;
          AcceptValueBoolHandler source = (AcceptValueBoolHandler)Delegate.Combine(comparand, value);
          acceptValueBoolHandler = System.Threading.Interlocked.CompareExchange(ref m_acceptValueBoolHandler, source, comparand);
        }
        while (acceptValueBoolHandler != comparand);
      }
      remove
      {
        // The same compare-and-swap loop as add, with Delegate.Remove building the new list.
        AcceptValueBoolHandler acceptValueBoolHandler = m_acceptValueBoolHandler, comparand;
        do
        {
          comparand = acceptValueBoolHandler;
          AcceptValueBoolHandler source = (AcceptValueBoolHandler)Delegate.Remove(comparand, value);
          acceptValueBoolHandler = System.Threading.Interlocked.CompareExchange(ref m_acceptValueBoolHandler, source, comparand);
        }
        while (acceptValueBoolHandler != comparand);
      }
    }

    public override object Clone() => base.Clone();

    public override int CompareTo(object obj) => base.CompareTo(obj);

    public override void SetValue(object newValue, string propertyName)
    {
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

    public ValidatedPropBool()
    {
      m_bIsAccepted = true;
    }
  }
}
