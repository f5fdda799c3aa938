/*
 * Shows a progress window whose message, range and value are properties that raise
 * PropertyChanged, so anything bound to them follows their changes. Callers pick a constructor to
 * set the title, message and range, then report progress through Value. A value inside pb's range
 * is stored and announced, and a value below it is dropped. A value above pb's Maximum switches
 * the message to a finishing text and closes the window with a true DialogResult half a second
 * later.
 */
using ConfigSuite.Internationalization;
using System;
using System.ComponentModel;
using System.Diagnostics.PerformanceData;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
namespace WPFHelpers.Dialogs
{
    internal partial class ProgressBarPopupDialog : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// The default range is 0 to 100, since mMinimum starts at the language default of zero.
        /// </summary>
        private string mMessage = "";
        private double mMinimum;
        private double mMaximum = 100;
        private double mValue;
        public string CurrentMessage
        {
            get { return mMessage; }
            set
            {
                // Returning early on an equal value keeps bound targets from getting notifications
                // when nothing changed.
                if (mMessage == value) return;

                mMessage = value;
                NotifyPropertyChanged("CurrentMessage");
            }
        }
        public double Minimum
        {
            get { return mMinimum; }
            set
            {
                if (mMinimum == value)
                    return;

                mMinimum = value;
                NotifyPropertyChanged("Minimum");
            }
        }
        public double Maximum
        {
            get { return mMaximum; }
            set
            {
                if (mMaximum == value) return;
                mMaximum = value;
                NotifyPropertyChanged("Maximum");
            }
        }
        public double Value
        {
            get { return mValue; }
            set
            {
                // The check uses pb's bounds: with a range of 0 to 100, 50 is stored, -1 is
                // silently ignored, and 101 starts the closing sequence.
                if (value <= pb.Maximum && value >= pb.Minimum)
                {
                    if (mValue == value) return;

                    mValue = value;
                    NotifyPropertyChanged("Value");
                }
                else if (value > pb.Maximum)
                {
                    CurrentMessage = StringTable.RuntimeSplash_Finishing;
                    // Waits half a second without blocking the calling thread before closing.
                    var closeTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(500) };
                    // The handler stops the timer first so it fires once, then sets DialogResult
                    // to true and closes the window.
                    closeTimer.Tick += (s, e) =>
                    {
                        closeTimer.Stop();
                        this.DialogResult = true;
                        this.Close();
                    };
                    closeTimer.Start();
                }
            }
        }
        public ProgressBarPopupDialog()
        {
            // The loading text is only a default, and the constructors that take a message
            // overwrite it.
            CurrentMessage = StringTable.SplashDescr_Loading;
            InitializeComponent();
        }

        public ProgressBarPopupDialog(double maximum)
            : this()
        {
            Maximum = maximum;
        }

        public ProgressBarPopupDialog(double minimum, double maximum)
            : this()
        {
            Minimum = minimum;
            Maximum = maximum;
        }
        public ProgressBarPopupDialog(string message, double minimum, double maximum)
            : this()
        {
            // The same message serves as both the window title and the displayed text.
            Title = message;
            CurrentMessage = message;
            Minimum = minimum;
            Maximum = maximum;
        }
        public ProgressBarPopupDialog(string message, double minimum, double maximum, bool isIndeterminate)
            : this()
        {
            Title = message;
            CurrentMessage = message;
            Minimum = minimum;
            Maximum = maximum;
            // The flag goes straight to pb and is not kept in any of this class's fields.
            pb.IsIndeterminate = isIndeterminate;
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The event is raised only when at least one handler is attached.
        /// </summary>
        protected void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
