/*
 * Wraps one DateTime as an editable property object whose setter reports changes through the base
 * container. Clone and SetValue copy the value through that setter, so they follow the same change
 * rules.
 */
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Highlighting;
using System;
using System.CodeDom;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;

#pragma warning disable 1591

namespace Editors.PropertyObjects {
    public class PropDateTime : AbstractPropertyContainer, ICloneable, IComparable, ICommonTagProperty {

        private DateTime fValue;

        [HideProperty]
        public virtual DateTime Value {
            get {
                return fValue;
            }
            // Equal values do nothing. A real change records SetChanging only outside undo/redo,
            // but always records SetChanged after the field is updated.
            set {
                if (!fValue.Equals(value)) {
                    if (!InUndoRedo) {
                        SetChanging("Value");
                    }
                    fValue = value;
                    SetChanged("Value");
                }
            }
        }

        public virtual System.Object Clone() {
            PropDateTime n = new PropDateTime();
            n.Value = Value;
            return n;
        }

        /// <summary>
        /// Compares the other object's value against this one, so a later other value gives a
        /// positive result: other at noon, this at nine gives 1. Any object that is not a
        /// PropDateTime, including null, also yields 1.
        /// </summary>
        public virtual int CompareTo(System.Object obj) {
            if (obj is PropDateTime p) {
                DateTime dt = p.Value;
                return dt.CompareTo(Value);
            } else {
                return 1;
            }
        }

        private bool fCommonPropEqual = true;
        [Browsable(false)]
        public virtual bool IsCommonPropertyEqual {
            get {
                return fCommonPropEqual;
            }
            // Notifies only when the flag actually flips.
            set {
                if (fCommonPropEqual != value) {
                    fCommonPropEqual = value;
                    SetChanged("IsCommonPropertyEqual");
                }
            }
        }


        private bool fSampleProperty = false;
        [Browsable(false)]
        public virtual bool IsSampleProperty {
            get {
                return fSampleProperty;
            }
            // Unlike the other properties, this one raises no change notification.
            set {
                fSampleProperty = value;
            }
        }


        /// <summary>
        /// Set new object
        /// </summary>
        public virtual void SetValue(System.Object newValue, System.String propertyName) {
            if (newValue is PropDateTime n) {
                Value = n.Value;
            }
        }
    }
}
