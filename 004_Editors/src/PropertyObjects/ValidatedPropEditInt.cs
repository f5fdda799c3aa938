/*
 * Holds an int value whose changes are vetted by optional validation handlers, colors the value
 * red or black by the outcome, and reports the outcome to WPF bindings through IDataErrorInfo. The
 * Value setter runs the handlers and records the result and message, which the indexer later
 * returns as the error text for "Value". Handlers are added and removed through the register
 * methods, and the constructor looks up the application's main window to pick up the current
 * configuration control.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows;

namespace Editors.PropertyObjects
{
    /// <summary>
    /// Value editor and validater for an int property. Is used in a ValidatedIntEdit control
    /// </summary>
    [DataContract(Namespace = "Editors.PropertyObjects")]
    public partial class ValidatedPropEditInt : PropEditInt, IDataErrorInfo
    {
        /// <summary>
        /// Null until a differing value has been submitted; the indexer reports no error while it
        /// is null.
        /// </summary>
        private bool? _ok;
        private string _tooltip;

        [HideProperty]			//### HIDE
        public override int Value
        {
            get
            {
                return m_nValue;
            }
            set
            {
                // An unchanged value skips validation. It is the stored value, so an earlier
                // rejection is cleared.
                if (m_nValue.Equals(value))
                {
                    _ok = true;
                    _tooltip = "";
                    Foreground = System.Windows.Media.Brushes.Black;
                    return;
                }

                if (AcceptValueIntEvent != null)
                {
                    // A handler may fill the message through the ref parameter; with several
                    // handlers attached, only the last one's return value is kept in _ok.
                    _ok = AcceptValueIntEvent(this, value, ref _tooltip);
                }
                else
                {
                    _ok = true;
                }

                // A null result counts as accepted.
                if (_ok.HasValue == false) _ok = true;
                // A rejected value is logged at Info level and never stored, so Value keeps
                // returning the previous number. Example: with Value 5, setting 7 that a handler
                // refuses leaves 5, turns the text red and makes the indexer return the handler's
                // message; setting 5 again clears that state through the early return above.
                if (_ok.Value == false)
                {
                    Foreground = System.Windows.Media.Brushes.Red;
                    Kernel.Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, _tooltip);
                }
                else
                {
                    Foreground = System.Windows.Media.Brushes.Black;

                    // During undo or redo the value is validated and colored but not stored, and
                    // no change notifications are raised.
                    if (InUndoRedo == false)
                    {
                        SetChanging("Value");
                        m_nValue = value;
                        SetChanged("Value");
                    }
                }
            }
        }

        private string _name;
        public  string Name
        {
            get 
            { 
                return _name; 
            }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    SetChanged("Name");
                }
            }
        }

        private System.Windows.Media.Brush _foreground;
        public  System.Windows.Media.Brush Foreground
        {
            get 
            { 
                return _foreground; 
            }
            set
            {
                if (_foreground != value)
                {
                    _foreground = value;
                    SetChanged("Foreground");
                }
            }
        }

        public event AcceptValueIntHandler AcceptValueIntEvent;

        public virtual void RegisteAcceptValueIntEvent(AcceptValueIntHandler handler)
        {
            // Removing first keeps the same handler from being attached twice when registration is
            // repeated.
            AcceptValueIntEvent -= handler;
            AcceptValueIntEvent += handler;
        }

        public virtual void UnregisterAcceptValueIntEvent(AcceptValueIntHandler handler)
        {
            if (AcceptValueIntEvent == null)
                return;

            System.Delegate[] deleg = AcceptValueIntEvent.GetInvocationList();
            for (int i = 0; i < deleg.Length; i++)
            {
                System.Delegate d = deleg[i];
                // Matching by method alone removes every attached delegate for that method,
                // whatever object it is bound to. The loop walks a snapshot of the invocation
                // list, so removing entries during it does not disturb the iteration.
                if (d.Method == handler.Method)
                    AcceptValueIntEvent -= (AcceptValueIntHandler)d;
            }
        }

        public ValidatedPropEditInt() : base()
        {
            _name = "";
            _foreground = System.Windows.Media.Brushes.Black;

            try
            {
                _tooltip = "";

                // If the main window is not the expected type, the search falls back to
                // FindParentWindow; when no main window is found the constructor returns without
                // setting ProjectComboBox.
                FrameworkElement anElement = Application.Current.MainWindow;
                MainWindow mb = anElement as MainWindow;

                if (mb == null) //'that did not work', so search for the ParentMainWindow
                {
                    Window parent = FindParentWindow(anElement);
                    mb = parent as MainWindow;
                }
                if (mb == null)
                    return;

                if(mb.MainControl != null)
                    ProjectComboBox = mb.MainControl.CurrentCFGControl;
            }
            catch (System.Exception exp)
            {
                // Failures here, such as having no running application, are logged and swallowed,
                // so construction still succeeds with the defaults set above.
                Kernel.Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.CriticalError, exp.Message);
            }
        }

        //#########################################################################
        //IDataErrorInfo Members
        //#########################################################################
        [BrowsableAttribute(false)]
        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Implements IDataErrorInfo
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public string this[string columnName]
        {
            get
            {
                string result = null; //All OK

                try
                {
                    // With no handler, or before any value has been validated, no error is
                    // reported. The state reflects the last attempted value, not the stored one,
                    // so a rejected entry keeps showing its error.
                    if (columnName == "Value")
                    {
                        // An accepted value with a non-empty message still returns that message,
                        // so handlers can pass a notice through a successful check.
                        if (AcceptValueIntEvent != null)
                        {
                            if (_ok.HasValue)
                            {
                                if (_ok.Value == false)
                                { result = _tooltip; }

                                else
                                {
                                    if (string.IsNullOrEmpty(_tooltip) == false)
                                    { result = _tooltip; }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Error always returns null here, so other column names report no error.
                        if (Error != null) //results of IsValid
                            result = Error;
                    }
                }
                catch (System.Exception exp)
                {
                    // An exception while building the text becomes the error message instead of
                    // propagating to the binding.
                    result = exp.Message;
                }

                return result;
            }
        }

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
            get
            {
                return base.IsCommonPropertyEqual;
            }
            set
            {
                base.IsCommonPropertyEqual = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public override bool IsSampleProperty
        {
            get
            {
                return base.IsSampleProperty;
            }
            set
            {
                base.IsSampleProperty = value;
            }
        }

        /// <summary>
        /// Implements IDisposable
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The guard clears fields only on the first call, while base.Dispose still runs on
            // every call. _name is cleared only when disposing from code, but _foreground is
            // cleared in both paths.
            if (_disposed == false)
            {
                _disposed = true;
                if (disposing == true)
                {
                    _name = null;
                }

                _foreground = null;
            }

            base.Dispose(disposing);
        }
    }
}
