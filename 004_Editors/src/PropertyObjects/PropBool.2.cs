using Editors.Interfaces;
using Kernel.UndoRedo;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows;

namespace Editors.PropertyObjects
{
    /// <summary>
    /// will be used to provide more details about boolean properties
    /// (attribute in tag class for which the field is to be displayed using
    /// a specific editor.
    /// </summary>
    public class PropBool : AbstractPropertyContainer, ICloneable, IComparable, ICommonTagProperty
    {
        /// <summary>
        /// Boolean value of class
        /// </summary>
        protected bool m_bValue;

        /// <summary>
        /// These fields hold editor state only and are left out of serialization.
        /// </summary>
        [NonSerialized]
        private bool m_bForceChanged;

        [NonSerialized]
        private bool m_bInitialValue;

        [NonSerialized]
        private Visibility m_nVisibility;

        [System.NonSerializedAttribute]
        private bool m_bIsCommonPropertyEqual;

        [NonSerialized]
        private bool m_bIsSampleProperty;
        /// <summary>
        /// Retrieve value of class.
        /// </summary>
        [HideProperty]
        public virtual bool Value
        {
            get { return m_bValue; }
            set
            {
                // An equal value is normally ignored. ForceChanged lets it through once, because
                // the flag is cleared at once.
                if (m_bValue == value && !m_bForceChanged) return;
                m_bForceChanged = false;

                // While undo/redo replays a value, SetChanging is skipped. SetChanged still fires
                // so bound views refresh.
                if (!InUndoRedo)
                    SetChanging("Value");
                m_bValue = value;
                SetChanged("Value");
            }
        }

        /// <summary>
        /// Will force a set changed, even if the value does not changed. This
        /// is used for commonly changed properties where the changed value equal
        /// the old value - but shall be forced to be set.
        /// </summary>
        public virtual bool ForceChanged
        {
            get { return m_bForceChanged; }
            set { m_bForceChanged = value; }
        }

        /// <summary>
        /// Retrieve initial value of class.
        /// </summary>
        [Browsable(false)]
        public bool InitialValue
        {
            get { return m_bInitialValue; }
        }

        public virtual Visibility Visibility
        {
            get { return m_nVisibility; }
            set
            {
                // Raises only SetChanged, never SetChanging.
                if (m_nVisibility == value) return;
                m_nVisibility = value;
                SetChanged("Visibility");
            }
        }

        /// <summary>
        /// After deserialization, store an initial value.
        /// Be aware that InitialValue is a property that refers to a member variable, not a parameter.
        /// </summary>
        [OnDeserialized]
        private void OnInitDeserialize(StreamingContext context)
        {
            // Captures the loaded value so later edits can be compared with it. Instances built by
            // the constructor keep InitialValue false.
            m_bInitialValue = m_bValue;
        }

        public PropBool()
        {
            // A new property starts out as equal across the common selection.
            m_bIsCommonPropertyEqual = true;
        }

        /// <summary>
        /// Will create a clone of this object.
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            PropBool tClone;
            // Always produces a plain PropBool with only Value copied. Visibility and the other
            // flags start at their defaults.
            tClone = new PropBool();
            tClone.Value = Value;
            return tClone;
        }



        /// <summary>
        /// Compare function
        /// </summary>
        /// <param name="obj">other object</param>
        /// <returns>-1  0  1  if smaler, equal, greater</returns>
        public virtual int CompareTo(object obj)
        {
            PropBool tComp;
            tComp = obj as PropBool;
            if (tComp == null) return 1;
            // A non-PropBool sorts after this one. Between PropBools, false sorts before true.
            return Value.CompareTo(tComp.Value);
        }

        public virtual void SetValue(object newValue, string propertyName)
        {
            PropBool tConfig;
            tConfig = newValue as PropBool;
            // Input that is not a PropBool is ignored without notification.
            if (tConfig == null) return;
            // For "Value" the assignment is forced, so notifications fire even when the value is
            // unchanged. For other names, notifications fire only on an actual change.
            if (propertyName == "Value")
            {
                m_bForceChanged = true;
                Value = tConfig.Value;
                m_bForceChanged = false;
            }
            else
                Value = tConfig.Value;
        }

        [Browsable(false)]
        public virtual bool IsCommonPropertyEqual
        {
            get { return m_bIsCommonPropertyEqual; }
            set
            {
                if (m_bIsCommonPropertyEqual == value) return;
                m_bIsCommonPropertyEqual = value;
                SetChanged("IsCommonPropertyEqual");
            }
        }

        [Browsable(false)]
        public virtual bool IsSampleProperty
        {
            get { return m_bIsSampleProperty; }
            set
            {
                // Changes here raise no notification at all.
                if (m_bIsSampleProperty == value) return;
                m_bIsSampleProperty = value;
            }
        }
    }

}
