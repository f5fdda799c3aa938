/*
 * Wraps an int as an editable property object. Value, IsEnable and Visibility each store a new
 * value only when it differs, then report the change by name through SetChanged. Value also calls
 * SetChanging first unless an undo or redo is running. Clone copies state into a new instance,
 * SetValue copies Value from another instance, and CompareTo orders instances by Value.
 */
using System;
using System.Runtime.Serialization;
using WPFHelpers.InterfacesWpf;
using Kernel.Helpers;
using System.Windows;
using System.ComponentModel;

namespace Editors.PropertyObjects
{
    public class PropEditInt : AbstractPropertyContainer, ICloneable, IComparable, ICommonTagProperty, IPGVisibility, ICommonProperty
    {
        /// <summary>
        /// Serialized under the contract name Value rather than under the field name.
        /// </summary>
        [DataMember(Name = "Value")]
        protected int m_nValue;
        private bool bIsEnable;
        private Visibility visibility;
        private bool isCommonPropertyEqual;
        private bool isSampleProperty;

        [HideProperty]
        public virtual int Value
        {
            get { return m_nValue; }
            set
            {
                // Equal assignments return early, so no notification fires. SetChanging is skipped
                // during undo or redo, while SetChanged still runs after every store.
                if (m_nValue != value)
                {
                    if (!InUndoRedo)
                        this.SetChanging("Value");

                    m_nValue = value;

                    this.SetChanged("Value");
                }
            }
        }

        public bool IsEnable
        {
            get { return bIsEnable; }
            set
            {
                if (bIsEnable != value)
                {
                    bIsEnable = value;

                    this.SetChanged("IsEnable");
                }
            }
        }

        public Visibility Visibility
        {
            get { return visibility; }
            set
            {
                if (visibility != value)
                {
                    visibility = value;

                    this.SetChanged("Visibility");
                }
            }
        }

        public virtual object Clone()
        {
            // Creating the runtime type rather than PropEditInt means subclasses come back as
            // their own type, so each subclass needs a public parameterless constructor; subclass
            // Clone overrides cast the result to themselves and rely on this.
            PropEditInt prop = (PropEditInt)Activator.CreateInstance(this.GetType());

            // Copies go through the setters, so the new object reports each field that differs
            // from its constructor defaults; IsCommonPropertyEqual and IsSampleProperty are not
            // copied and keep their defaults.
            prop.Value = this.Value;
            prop.IsEnable = this.IsEnable;
            prop.Visibility = this.Visibility;

            return prop;
        }

        public virtual int CompareTo(object obj)
        {
            int nValue;
            PropEditInt m_oProp;

            if (obj == null)
            {
                return 1;
            }
            else
            {
                // Any object that is not a PropEditInt is compared as if its value were 0.
                m_oProp = obj as PropEditInt;

                if (m_oProp != null)
                    nValue = m_oProp.Value;
                else
                    nValue = 0;

                // The other value is compared against this one: with this.Value 5 and the other
                // value 3, 3.CompareTo(5) gives -1.
                return nValue.CompareTo(this.Value);
            }
        }


        /// <summary>
        /// propertyName is not consulted; only Value is copied, and input that is not a PropEditInt
        /// leaves this object unchanged.
        /// </summary>
        public virtual void SetValue(object newValue, string propertyName)
        {
            PropEditInt edit = newValue as PropEditInt;

            if (edit != null)
            {
                this.Value = edit.Value;

            }
        }

        [Browsable(false)]
        public virtual bool IsCommonPropertyEqual
        {
            get { return this.isCommonPropertyEqual; }
            set
            {
                if (this.isCommonPropertyEqual != value)
                {
                    this.isCommonPropertyEqual = value;
                    this.SetChanged("IsCommonPropertyEqual");
                }
            }
        }
        [Browsable(false)]
        public virtual bool IsSampleProperty
        {
            get { return this.isSampleProperty; }
            set
            {
                if (this.isSampleProperty != value)
                {
                    this.isSampleProperty = value;

                    this.SetChanged("IsSampleProperty");
                }
            }
        }

        public void CloneValidationEvents(object oTargetObject)
        {

        }

        /// <summary>
        /// Fields are set directly, so no notifications fire; a new instance starts with IsEnable
        /// true, IsCommonPropertyEqual true and IsSampleProperty false.
        /// </summary>
        public PropEditInt()
        {
            this.bIsEnable = true;
            this.isCommonPropertyEqual = true;
        }
    }
}
