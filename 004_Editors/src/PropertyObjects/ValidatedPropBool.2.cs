/*
 * Adds a veto step to a boolean property. Before true is stored, the AcceptValueBoolEvent handlers
 * are asked whether to accept it, and their answer is kept in a field that decides whether the
 * assignment takes effect. Assigning false is never checked. The event accessors update the
 * handler list atomically, and the remaining overrides forward to PropBool.
 */
using System;
namespace Editors.PropertyObjects
{
    public class ValidatedPropBool : PropBool
    {
        /// <summary>
        /// Holds the last validation answer; it starts true and changes only when true is assigned.
        /// </summary>
        private bool m_bValidationResult;
        private AcceptValueBoolHandler m_oAcceptValueBoolEvent;

        [HideProperty]
        public override bool Value
        {
            get { return m_bValue; }
            set
            {
                // At least one handler must be subscribed before true is assigned, because the
                // field is invoked directly; with several handlers, the result of the last one
                // invoked is used. The handler runs even when the value is already true. Example:
                // the value is false, true is assigned and the handler returns false, so the check
                // below fails and the value stays false.
                if (value == true)
                    this.m_bValidationResult = m_oAcceptValueBoolEvent(this, value);

                // The stored result gates only assignments of true.
                if ((m_bValue != value) && (!value || m_bValidationResult))
                {
                    if (!InUndoRedo)
                    {
                        this.SetChanging("Value");
                    }

                    m_bValue = value;

                    this.SetChanged("Value");
                }
            }
        }

        public event AcceptValueBoolHandler AcceptValueBoolEvent
        {
            add
            {
                // Retries until the compare-exchange finds the field unchanged since it was read,
                // so subscriptions made at the same time on several threads are not lost.
                AcceptValueBoolHandler oTemp;
                AcceptValueBoolHandler oComparand = m_oAcceptValueBoolEvent;
                do
                {
                    oTemp = oComparand;
                    AcceptValueBoolHandler oNewOrder = (AcceptValueBoolHandler)Delegate.Combine(oTemp, value);
                    oComparand = System.Threading.Interlocked.CompareExchange(ref m_oAcceptValueBoolEvent, oNewOrder, oTemp);

                } while (oComparand != oTemp);
            }
            remove
            {
                // Same retry loop as add, removing the handler instead of combining it.
                AcceptValueBoolHandler oTemp;
                AcceptValueBoolHandler oComparand = m_oAcceptValueBoolEvent;
                do
                {
                    oTemp = oComparand;
                    AcceptValueBoolHandler oNewOrder = (AcceptValueBoolHandler)Delegate.Remove(oTemp, value);
                    oComparand = System.Threading.Interlocked.CompareExchange(ref m_oAcceptValueBoolEvent, oNewOrder, oTemp);

                } while (oComparand != oTemp);
            }
        }


        /// <summary>
        /// These overrides add nothing beyond what PropBool does.
        /// </summary>
        public override object Clone()
        {
            return base.Clone();
        }
        public override int CompareTo(object obj)
        {
            return base.CompareTo(obj);
        }

        public override void SetValue(object newValue, string propertyName)
        {
            base.SetValue(newValue, propertyName);
        }


        [System.ComponentModel.Browsable(false)]
        public override bool IsCommonPropertyEqual
        {
            get { return base.IsCommonPropertyEqual; }
            set { base.IsCommonPropertyEqual = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public override bool IsSampleProperty
        {
            get { return base.IsSampleProperty; }
            set { base.IsSampleProperty = value; }
        }

        public ValidatedPropBool()
        {
            this.m_bValidationResult = true;
        }

    }
}
