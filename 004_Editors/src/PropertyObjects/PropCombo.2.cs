/*
 * A combo-box property object holding option strings, a selected index and enabled and
 * common-value flags, which reports changes through the base container's SetChanged. Clone copies
 * one object, Clone(object) merges two by marking a differing selection with -1, CompareTo orders
 * by selected index, and SetValue copies the selection from another PropCombo. Dispose empties and
 * drops the option list once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Kernel;
using Editors;


namespace Editors.PropertyObjects
{
    public class PropCombo : AbstractPropertyContainer, ICloneable, IComparable, ICommonTagProperty
    {
        public PropCombo()
         : base()
        {
            // The fields are written directly, so no change notification is raised while the
            // object is built.
            _isEnabled = true;
            _isCommonPropertyEqual = true;
        }

        #region IComboProperty Members

        private List<string> _options;
        [HideProperty]
        public virtual List<string> Options
        {
            get
            {
                return _options;
            }
            set
            {
                _options = value;
                SetChanged("Options");
            }
        }

        private int _selectedIndex;
        [HideProperty]
        public virtual int SelectedIndex
        {
            get
            {
                return _selectedIndex;
            }
            set
            {
                // Equal values and negative values leave the property untouched and raise no
                // notification, so -1 can only be stored by writing the field.
                if (_selectedIndex == value)
                    return;
                if (value < 0)
                    return;
                // SetChanging runs before the field is written, while the old value is still in
                // place, and is skipped during undo or redo.
                if (!InUndoRedo)
                    SetChanging("SelectedIndex");
                _selectedIndex = value;
                SetChanged("SelectedIndex");
            }
        }

        private bool _isEnabled;
        [HideProperty]
        public virtual bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                if (_isEnabled == value)
                    return;
                _isEnabled = value;
                SetChanged("IsEnabled");
            }
        }  

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Options here is a copy of the list, so edits to it do not show in the other copy.
        /// </summary>
        public object Clone()
        {

            // SelectedIndex is copied through the setter, which skips negative values: a source
            // holding -1 gives a copy whose index stays 0.
            PropCombo newP = new PropCombo();
            ((PropCombo)newP).SelectedIndex = SelectedIndex;
            ((PropCombo)newP).Options = Options == null ? null : new List<string>(Options);
            return newP;
        }

        public virtual object Clone(object obj)
        {

            if (obj is PropCombo)
            {
                PropCombo newP = new PropCombo();
                // When the two selections differ the field is set to -1 directly, since the setter
                // ignores negatives; for example 2 against 3 gives -1, while 2 against 2 gives 2.
                if (SelectedIndex != ((PropCombo)obj).SelectedIndex)
                    newP._selectedIndex = -1;
                else
                    newP.SelectedIndex = SelectedIndex;
                newP.Options = new List<string>();
                foreach (string s in Options)
                    newP.Options.Add(s);
                return newP;
            }
            else
                return null;
        }
        #endregion        

        #region IComparable Members

        public int CompareTo(object obj)
        {
            // A null or non-PropCombo argument makes this object compare as greater by returning
            // 1.
            PropCombo p = obj as PropCombo;
            if (p == null)
                return 1;
            int d = p.SelectedIndex;
            // The comparison runs from the other object's index to this one's, so this at 2 and
            // the other at 5 gives 5.CompareTo(2), which is 1.
            return d.CompareTo(SelectedIndex);
        }

        #endregion

        public virtual void SetValue(object newValue, string propertyName)
        {
            PropCombo tmp = newValue as PropCombo;
            if (tmp == null)
                return;
            // Both branches copy SelectedIndex, so any property name gives the same result.
            if (propertyName == "SelectedIndex")
                SelectedIndex = tmp.SelectedIndex;
            else
                SelectedIndex = tmp.SelectedIndex;

        }

        private bool _isCommonPropertyEqual;
        [System.ComponentModel.Browsable(false)]
        public virtual bool IsCommonPropertyEqual
        {
            get
            {
                return _isCommonPropertyEqual;
            }
            set
            {
                if (_isCommonPropertyEqual == value)
                    return;
                _isCommonPropertyEqual = value;
                SetChanged("IsCommonPropertyEqual");
            }
        }

        private bool _isSampleProperty;
        [System.ComponentModel.Browsable(false)]
        public virtual bool IsSampleProperty
        {
            get
            {
                return _isSampleProperty;
            }
            set
            {
                // Unlike the other setters, this one raises no change notification.
                _isSampleProperty = value;
            }
        }


        protected override void Dispose(bool disposing)
        {
            // The _disposed flag turns any repeat call into a no-op; it is set only after the base
            // class has run.
            if (_disposed)
                return;
            if (disposing)
            {
                if (_options != null)
                {
                    for (int i = 0; i < _options.Count;i++ )
                        _options[i] = null;
                    _options.Clear();
                    _options = null;
                }
            }
            base.Dispose(disposing);
            _disposed = true;
        }
    }
}
