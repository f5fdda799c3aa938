/*
 * Shows a progress window whose message, minimum, maximum and current value are exposed as
 * change-notifying properties, raising PropertyChanged only when a value actually changes. Every
 * constructor first runs the parameterless one, which sets the default loading message and calls
 * InitializeComponent, so the bar control pb exists before the other overloads touch it. Value
 * drives the dialog: it accepts only numbers inside pb's own range. Once it reaches pb's maximum,
 * it swaps in the finishing message and closes the window with a true DialogResult after half a
 * second.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using ConfigSuite.Internationalization;

namespace SplashDialogs
{
    /// <summary>
    /// Interaction logic for ProgressBarPopupDialog.xaml
    /// </summary>
    internal partial class ProgressBarPopupDialog : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the notifying properties; _Minimum starts at 0 by default, and the
        /// parameterless constructor sets _Maximum to 100.
        /// </summary>
        private string _CurrentMessage;
        private double _Minimum;
        private double _Maximum;
        private double _Value;

        #region Construsctor(s)

        public ProgressBarPopupDialog()
        {
            // Writing the fields directly raises no PropertyChanged; starting from an empty
            // message makes the following CurrentMessage assignment count as a change.
            _CurrentMessage = "";
            _Maximum = 100;
            CurrentMessage = StringTable.SplashDescr_Loading;
            InitializeComponent();
        }

        public ProgressBarPopupDialog(double max)
            : this()
        {
            Maximum = max;
        }

        public ProgressBarPopupDialog(double min, double max)
            : this()
        {
            Minimum = min;
            Maximum = max;
        }

        public ProgressBarPopupDialog(string message, double min, double max)
            : this()
        {
            Title = message;
            CurrentMessage = message;
            Minimum = min;
            Maximum = max;
        }

        public ProgressBarPopupDialog(string message, double min, double max, bool ind)
            : this()
        {
            Minimum = min;
            Title = message;
            CurrentMessage = message;
            Maximum = max;
            // pb is available here only because this() has already run InitializeComponent.
            pb.IsIndeterminate = ind;
        }

        #endregion

        #region Public properties

        public string CurrentMessage
        {
            get
            {
                return _CurrentMessage;
            }
            set
            {
                if (_CurrentMessage != value)
                {
                    _CurrentMessage = value;
                    OnPropertyChanged("CurrentMessage");
                }
            }
        }

        public double Minimum
        {
            get
            {
                return _Minimum;
            }
            set
            {
                if (_Minimum != value)
                {
                    _Minimum = value;
                    OnPropertyChanged("Minimum");
                }
            }
        }

        public double Maximum
        {
            get
            {
                return _Maximum;
            }
            set
            {
                if (_Maximum != value)
                {
                    _Maximum = value;
                    OnPropertyChanged("Maximum");
                }
            }
        }

        public double Value
        {
            get
            {
                return _Value;
            }
            set
            {

                if (_Value != value)
                {
                    // The limits come from the bar control pb, not from Minimum and Maximum; an
                    // out-of-range value is dropped silently, so 120 on a 0–100 bar leaves Value
                    // unchanged.
                    if (value < this.pb.Minimum)
                    {
                        return;
                    }
                    if (value > this.pb.Maximum)
                    {
                        return;
                    }
                    _Value = value;
                    OnPropertyChanged("Value");

                    // Reaching the top shows the finishing message, waits 500 ms on a dispatcher
                    // timer, then closes with success. With a 0–100 range, Value = 100 closes the
                    // dialog and 99.9 does not.
                    if (_Value >= this.pb.Maximum)
                    {
                        CurrentMessage = StringTable.RuntimeSplash_Finishing;
                        // Declared before assignment so the callback can refer to it; this
                        // DispatcherTimer constructor starts the timer at once, and stopping it in
                        // the callback makes it fire only once.
                        System.Windows.Threading.DispatcherTimer closeTimer = null;
                        closeTimer = new System.Windows.Threading.DispatcherTimer(
                            System.TimeSpan.FromMilliseconds(500),
                            System.Windows.Threading.DispatcherPriority.Normal,
                            (s, e) =>
                            {
                                closeTimer.Stop();
                                // Setting DialogResult is only allowed when the window was opened
                                // with ShowDialog.
                                this.DialogResult = true;
                                Close();
                            },
                            this.Dispatcher);
                    }
                }
            }
        }
        #endregion

        #region Interface INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string prop)
        {
            // With no subscribers there is nothing to notify; the names passed in must match the
            // property names for listeners to react.
            if (PropertyChanged == null)
            {
                return;
            }

            PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }
        #endregion
    }
}
