/*
 * A WPF user control for font settings keeps each setting in two synchronized forms. One is a
 * dependency property that callers can bind or set from outside. The other is an FC-prefixed CLR
 * property, backed by a field, that raises PropertyChanged. A change on either side flows to the
 * other: each dependency-property callback copies the new value into the matching FC property, and
 * each FC setter stores the value, writes it back to the dependency property, then notifies. The
 * equality check at the top of every FC setter ends that round trip. The control also exposes a
 * fixed list of font sizes and the installed system font families.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.ComponentModel;
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace Editors.Controls
{
    public partial class FontConfig : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Every dependency property here is registered with only a change callback, so its default
        /// is the type's default (false, 0, null, 0.0, or Visible for the visibility) rather than
        /// the initial value of the matching FC field.
        /// </summary>
        public static readonly DependencyProperty HorizontalLayoutProperty =
                DependencyProperty.Register("HorizontalLayout", typeof(bool), typeof(FontConfig),
                new PropertyMetadata(HorizontalLayoutChanged));

        public static readonly DependencyProperty FamilyIndexProperty =
                DependencyProperty.Register("FamilyIndex", typeof(int), typeof(FontConfig),
                new PropertyMetadata(FamilyIndexPropertyChanged));

        public static readonly DependencyProperty FamilyProperty =
                DependencyProperty.Register("Family", typeof(string), typeof(FontConfig),
                new PropertyMetadata(FamilyPropertyChanged));

        public static readonly DependencyProperty SizeProperty =
                DependencyProperty.Register("Size", typeof(double), typeof(FontConfig),
                new PropertyMetadata(SizePropertyChanged));

        public static readonly DependencyProperty BoldProperty =
                DependencyProperty.Register("Bold", typeof(bool), typeof(FontConfig),
                new PropertyMetadata(BoldPropertyChanged));

        public static readonly DependencyProperty ItalicProperty =
                DependencyProperty.Register("Italic", typeof(bool), typeof(FontConfig),
                new PropertyMetadata(ItalicPropertyChanged));

        public static readonly DependencyProperty UnderlineProperty =
                DependencyProperty.Register("Underline", typeof(bool), typeof(FontConfig),
                new PropertyMetadata(UnderlinePropertyChanged));

        public static readonly DependencyProperty UnderlineVisibilityProperty = DependencyProperty.Register("UnderlineVisibility", typeof(Visibility), typeof(FontConfig),
                new PropertyMetadata(UnderlineVisibilityPropertyChanged));

        /// <summary>
        /// Each static callback in this class casts the sender to FontConfig and copies the
        /// dependency property's current value into its FC twin. The cast holds because the
        /// property is registered on that type. The FC setter then reports the change through
        /// PropertyChanged.
        /// </summary>
        private static void HorizontalLayoutChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            FontConfig fontConfig = (FontConfig)sender;
            fontConfig.FCHorizontalLayout = fontConfig.HorizontalLayout;
        }

        /// <summary>
        /// Builds a new list on every read, so a caller that modifies the returned list does not
        /// affect later reads.
        /// </summary>
        [HideProperty]
        public List<double> CommonlyUsedFontSizes => new double[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 }.ToList();

        /// <summary>
        /// Returns WPF's Fonts.SystemFontFamilies collection directly rather than building a list.
        /// </summary>
        [HideProperty]
        public ICollection<FontFamily> FontFamilyCollection => Fonts.SystemFontFamilies;

        public bool HorizontalLayout
        {
            get { return (bool)GetValue(HorizontalLayoutProperty); }
            set { SetValue(HorizontalLayoutProperty, value); }
        }

        /// <summary>
        /// Kept separately from Family; nothing here derives one from the other, so setting one
        /// leaves the other unchanged.
        /// </summary>
        public int FamilyIndex
        {
            get { return (int)GetValue(FamilyIndexProperty); }
            set { SetValue(FamilyIndexProperty, value); }
        }

        private static void FamilyIndexPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            FontConfig fontConfig = (FontConfig)sender;
            fontConfig.FCFamilyIndex = fontConfig.FamilyIndex;
        }

        public string Family
        {
            get { return (string)GetValue(FamilyProperty); }
            set { SetValue(FamilyProperty, value); }
        }
        private static void FamilyPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            FontConfig fontConfig = (FontConfig)sender;
            fontConfig.FCFamily = fontConfig.Family;
        }

        public double Size
        {
            get { return (double)GetValue(SizeProperty); }
            set { SetValue(SizeProperty, value); }
        }
        private static void SizePropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            FontConfig fontConfig = (FontConfig)sender;
            fontConfig.FCSize = fontConfig.Size;
        }

        public bool Bold
        {
            get { return (bool)GetValue(BoldProperty); }
            set { SetValue(BoldProperty, value); }
        }

        private static void BoldPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            FontConfig fontConfig = (FontConfig)sender;
            fontConfig.FCBold = fontConfig.Bold;
        }

        public bool Italic
        {
            get { return (bool)GetValue(ItalicProperty); }
            set { SetValue(ItalicProperty, value); }
        }

        private static void ItalicPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            FontConfig fontConfig = (FontConfig)sender;
            fontConfig.FCItalic = fontConfig.Italic;
        }

        public bool Underline
        {
            get { return (bool)GetValue(UnderlineProperty); }
            set { SetValue(UnderlineProperty, value); }
        }

        private static void UnderlinePropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            FontConfig fontConfig = (FontConfig)sender;
            fontConfig.FCUnderline = fontConfig.Underline;
        }

        public Visibility UnderlineVisibility
        {
            get { return (Visibility)GetValue(UnderlineVisibilityProperty); }
            set { SetValue(UnderlineVisibilityProperty, value); }
        }

        private static void UnderlineVisibilityPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            FontConfig fontConfig = (FontConfig)sender;
            fontConfig.FCUnderlineVisibility = fontConfig.UnderlineVisibility;
        }

        /// <summary>
        /// Each FC field holds the control-side copy of a dependency property, and the FC property
        /// names are the ones reported through PropertyChanged.
        /// </summary>
        private bool _fcHorizontalLayout;
        public bool FCHorizontalLayout
        {
            get
            {
                return _fcHorizontalLayout;
            }
            set
            {
                // This guard stops the two-way sync from looping: writing HorizontalLayout below
                // fires HorizontalLayoutChanged, which sets this property again with the same
                // value and returns here.
                if (_fcHorizontalLayout == value)
                    return;

                _fcHorizontalLayout = value;
                HorizontalLayout = value;
                SetChanged(nameof(FCHorizontalLayout));
            }
        }

        private int _fcFamilyIndex;
        public int FCFamilyIndex
        {
            get
            {
                return _fcFamilyIndex;
            }
            set
            {
                if (_fcFamilyIndex == value)
                    return;

                _fcFamilyIndex = value;
                FamilyIndex = value;
                SetChanged(nameof(FCFamilyIndex));
            }
        }

        /// <summary>
        /// Initial family for the control side only; the Family dependency property reads null
        /// until one side is assigned.
        /// </summary>
        private string _fcFamily = "Segoe UI";
        public string FCFamily
        {
            get
            {
                return _fcFamily;
            }
            set
            {
                if (_fcFamily == value)
                    return;

                _fcFamily = value;
                Family = value;
                SetChanged(nameof(FCFamily));
            }
        }

        /// <summary>
        /// Starts at 12 while the Size dependency property starts at 0.0. Setting Size to 12 from
        /// outside fires SizePropertyChanged, but FCSize already holds 12, so nothing is stored and
        /// no PropertyChanged is raised.
        /// </summary>
        private double _fcSize = 12d;
        public double FCSize
        {
            get
            {
                return _fcSize;
            }
            set
            {
                if (_fcSize == value)
                    return;

                _fcSize = value;
                // Example: FCSize set to 16 while the field holds 12 stores 16, then Size = 16
                // fires SizePropertyChanged, which assigns FCSize = 16 again. That inner call
                // stops at the equality guard, and only then does the outer call raise
                // PropertyChanged for FCSize, exactly once.
                Size = value;
                SetChanged(nameof(FCSize));
            }
        }

        private bool _fcBold;
        public bool FCBold
        {
            get
            {
                return _fcBold;
            }
            set
            {
                if (_fcBold == value)
                    return;

                _fcBold = value;
                Bold = value;
                SetChanged(nameof(FCBold));
            }
        }

        private bool _fcItalic;
        public bool FCItalic
        {
            get
            {
                return _fcItalic;
            }
            set
            {
                if (_fcItalic == value)
                    return;

                _fcItalic = value;
                Italic = value;
                SetChanged(nameof(FCItalic));
            }
        }

        private bool _fcUnderline;
        public bool FCUnderline
        {
            get
            {
                return _fcUnderline;
            }
            set
            {
                if (_fcUnderline == value)
                    return;

                _fcUnderline = value;
                Underline = value;
                SetChanged(nameof(FCUnderline));
            }
        }

        /// <summary>
        /// Starts collapsed while UnderlineVisibility starts at Visible. Setting
        /// UnderlineVisibility to Collapsed from outside therefore fires its callback, but the
        /// guard finds this field already equal and raises no notification.
        /// </summary>
        private Visibility _fcUnderlineVisibility = Visibility.Collapsed;
        public Visibility FCUnderlineVisibility
        {
            get
            {
                return _fcUnderlineVisibility;
            }
            set
            {
                if (_fcUnderlineVisibility == value)
                    return;

                _fcUnderlineVisibility = value;
                UnderlineVisibility = value;
                SetChanged(nameof(FCUnderlineVisibility));
            }
        }

        /// <summary>
        /// Field initializers have already run before this body, so the FC defaults are in place
        /// when InitializeComponent loads the XAML.
        /// </summary>
        public FontConfig()
        {
            InitializeComponent();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given property name when there are subscribers; with
        /// none, the call does nothing.
        /// </summary>
        protected void SetChanged(string prop)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }
    }
}
