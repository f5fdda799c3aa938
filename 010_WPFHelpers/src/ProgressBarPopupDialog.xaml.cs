/*
 * A modal WPF progress window that exposes a message, a range and a value, and raises
 * PropertyChanged whenever any of them changes. Every constructor runs the parameterless one
 * first, which sets the loading text and loads the XAML, and then applies its own title and range.
 * Setting Value within pb's limits updates it. Reaching pb's Maximum switches the message to a
 * finishing text and closes the window half a second later with DialogResult true.
 */
using ConfigSuite.Internationalization;
using System.ComponentModel;
using System.Threading;
using System.Windows.Controls;
using System.Windows;
using System.Security.Policy;
using System.Windows.Threading;
using System;

namespace WPFHelpers
{
    /// <summary>
    /// Interaction logic for ProgressBarPopupDialog.xaml
    /// </summary>
    internal partial class ProgressBarPopupDialog : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Stored as object, so the getter and setter cast it to string for each read and
        /// comparison.
        /// </summary>
        private object _currentmessage = "";
        public string CurrentMessage { get { return (string)this._currentmessage; } set { if ((string)this._currentmessage != value) { this._currentmessage = value; this.RaisePropertyChanged("CurrentMessage"); } } }

        private double _minimum = 0;
        public double Minimum { get { return this._minimum; } set { if (this._minimum != value) { this._minimum = value; this.RaisePropertyChanged("Minimum"); } } }

        private double _maximum = 100;
        public double Maximum { get { return this._maximum; } set { if (this._maximum != value) { this._maximum = value; this.RaisePropertyChanged("Maximum"); } } }

        private double _value;
        public double Value
        {
            get
            {
                return this._value;
            }
            set
            {
                if (this._value != value)
                {
                    // The bounds come from pb, not from this class's Minimum and Maximum, and a
                    // value outside them is dropped silently: with 0..100, setting 150 changes
                    // nothing, while 100 is stored and starts the close.
                    if (value >= this.pb.Minimum && value <= this.pb.Maximum)
                    {
                        this._value = value;
                        this.RaisePropertyChanged("Value");
                        if (this._value >= this.pb.Maximum)
                        {
                            //show finished
                            this.CurrentMessage = ConfigSuite.Internationalization.StringTable.RuntimeSplash_Finishing;
                            // The 500 ms delay leaves the finishing message on screen before the
                            // window closes.
                            var closeTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(500) };
                            closeTimer.Tick += (s, e) =>
                            {
                                // Stopping first makes the close run on the first tick only.
                                closeTimer.Stop();
                                this.DialogResult = true;
                                this.Close();
                            };
                            closeTimer.Start();
                        }
                    }
                }
            }
        }

        public ProgressBarPopupDialog() : base()
        {
            // Overloads chain here, so they start with this loading text and may overwrite it
            // after InitializeComponent.
            this.CurrentMessage = ConfigSuite.Internationalization.StringTable.SplashDescr_Loading;
            InitializeComponent();
        }

        public ProgressBarPopupDialog(double maximum) : this()
        {
            this.Maximum = maximum;
        }

        public ProgressBarPopupDialog(double minimum, double maximum) : this()
        {
            this.Minimum = minimum;
            this.Maximum = maximum;
        }

        public ProgressBarPopupDialog(string message, double minimum, double maximum) : this()
        {
            this.Title = message;
            this.CurrentMessage = message;
            this.Minimum = minimum;
            this.Maximum = maximum;
        }

        public ProgressBarPopupDialog(string title, double minimum, double maximum, bool isindeterminate) : this()
        {
            this.Title = title;
            this.CurrentMessage = title;
            this.Minimum = minimum;
            this.Maximum = maximum;
            // This goes straight to pb, without a change notification.
            this.pb.IsIndeterminate = isindeterminate;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string PropertyName)
        {
            // With no subscribers the event is null and nothing is raised.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        }
    }
}
