/*
 * Code-behind for a WPF user control that edits font settings: family name and index, size, bold,
 * italic, underline, underline visibility and a horizontal layout flag. Each setting exists twice,
 * as a dependency property for bindings and as an FC-prefixed property backed by a private field
 * that raises PropertyChanged. A change on either side reaches the other: a dependency property's
 * static callback copies the new value into the FC property, whose setter stores the field, writes
 * the dependency property back and raises PropertyChanged. The equality guards in the FC setters
 * end that round trip. Two read-only properties supply candidate sizes and the installed system
 * font families.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using WPFHelpers;

namespace Editors.Controls
{
    /// <summary>
    /// Interaction logic for FontConfig.xaml
    /// </summary>
    public partial class FontConfig : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Field initializers run before this body, so the FC properties already hold their
        /// defaults when InitializeComponent loads the markup.
        /// </summary>
        public FontConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The metadata passes only a callback, so the default is false. WPF invokes the callback
        /// only when the effective value actually changes.
        /// </summary>
        public static readonly DependencyProperty HorizontalLayoutProperty = DependencyProperty.Register("HorizontalLayout", typeof(bool), typeof(FontConfig),
            new PropertyMetadata(OnHorizontalLayoutChangedCallback));

        public bool HorizontalLayout
        {
            get { return (bool)GetValue(HorizontalLayoutProperty); }
            set
            {
                SetValue(HorizontalLayoutProperty, value);
            }
        }

        /// <summary>
        /// Defaults to 0, the same as the FC field, so both sides agree at start.
        /// </summary>
        public static readonly DependencyProperty FamilyIndexProperty = DependencyProperty.Register("FamilyIndex", typeof(int), typeof(FontConfig),
            new PropertyMetadata(OnFamilyIndexChangedCallback));

        public int FamilyIndex
        {
            get { return (int)GetValue(FamilyIndexProperty); }
            set
            {
                SetValue(FamilyIndexProperty, value);
            }
        }

        /// <summary>
        /// With no default given, this starts as null while FCFamily starts as "Segoe UI". The two
        /// sides only agree once one of them is set.
        /// </summary>
        public static readonly DependencyProperty FamilyProperty = DependencyProperty.Register("Family", typeof(string), typeof(FontConfig),
            new PropertyMetadata(OnFamilyChangedCallback));

        public string Family
        {
            get { return (string)GetValue(FamilyProperty); }
            set
            {
                SetValue(FamilyProperty, value);
            }
        }

        /// <summary>
        /// Starts at 0.0 while FCSize starts at 12.0. For example, setting Size to 12.0 fires the
        /// callback (0.0 to 12.0), but FCSize then hits its guard and raises no PropertyChanged.
        /// </summary>
        public static readonly DependencyProperty SizeProperty = DependencyProperty.Register("Size", typeof(double), typeof(FontConfig),
            new PropertyMetadata(OnSizeChangedCallback));

        public double Size
        {
            get { return (double)GetValue(SizeProperty); }
            set
            {
                SetValue(SizeProperty, value);
            }
        }

        public static readonly DependencyProperty BoldProperty = DependencyProperty.Register("Bold", typeof(bool), typeof(FontConfig),
            new PropertyMetadata(OnBoldChangedCallback));

        public bool Bold
        {
            get { return (bool)GetValue(BoldProperty); }
            set
            {
                SetValue(BoldProperty, value);
            }
        }

        public static readonly DependencyProperty ItalicProperty = DependencyProperty.Register("Italic", typeof(bool), typeof(FontConfig),
            new PropertyMetadata(OnItalicChangedCallback));

        public bool Italic
        {
            get { return (bool)GetValue(ItalicProperty); }
            set
            {
                SetValue(ItalicProperty, value);
            }
        }

        public static readonly DependencyProperty UnderlineProperty = DependencyProperty.Register("Underline", typeof(bool), typeof(FontConfig),
            new PropertyMetadata(OnUnderlineChangedCallback));

        public bool Underline
        {
            get { return (bool)GetValue(UnderlineProperty); }
            set
            {
                SetValue(UnderlineProperty, value);
            }
        }

        /// <summary>
        /// The default here is Visibility.Visible, the enum's zero value, while
        /// FCUnderlineVisibility starts as Collapsed.
        /// </summary>
        public static readonly DependencyProperty UnderlineVisibilityProperty = DependencyProperty.Register("UnderlineVisibility", typeof(Visibility), typeof(FontConfig),
            new PropertyMetadata(OnUnderlineVisibilityChangedCallback));

        public Visibility UnderlineVisibility
        {
            get { return (Visibility)GetValue(UnderlineVisibilityProperty); }
            set
            {
                SetValue(UnderlineVisibilityProperty, value);
            }
        }

        /// <summary>
        /// Mirror of HorizontalLayout; the dependency property is only written through the FC
        /// setter and read back in the callback.
        /// </summary>
        private bool _HorizontalLayout = false;

        /// <summary>
        /// Property, that notifies when changed.
        /// </summary>
        /// <remarks>MVVM-Wrapper!</remarks>
        public bool FCHorizontalLayout
        {
            get { return _HorizontalLayout; }
            set
            {
                // This guard ends the loop between the FC setter and the dependency property
                // callback.
                if (_HorizontalLayout == value)
                    return;
                // The field must be updated before the dependency property is written. If
                // FCHorizontalLayout was set directly, the next line fires the callback, which
                // re-enters this setter and returns at the guard because the field already
                // matches.
                _HorizontalLayout = value;
                HorizontalLayout = value;
                SetChanged("FCHorizontalLayout");
            }
        }

        private int _FamilyIndex = 0;

        /// <summary>
        /// Property, that notifies when changed.
        /// </summary>
        /// <remarks>MVVM-Wrapper!</remarks>
        public int FCFamilyIndex
        {
            get { return _FamilyIndex; }
            set
            {
                if (_FamilyIndex == value)
                    return;
                _FamilyIndex = value;
                FamilyIndex = value;
                // The event carries the FC name, so listeners see "FCFamilyIndex", not
                // "FamilyIndex".
                SetChanged("FCFamilyIndex");
            }
        }

        private string _Family = "Segoe UI";

        /// <summary>
        /// Property, that notifies when changed.
        /// </summary>
        /// <remarks>MVVM-Wrapper!</remarks>
        public string FCFamily
        {
            get { return _Family; }
            set
            {
                // String == compares by value, so assigning an equal but separate string instance
                // does nothing.
                if (_Family == value)
                    return;
                _Family = value;
                Family = value;
                SetChanged("FCFamily");
            }
        }

        private double _Size = 12.0;

        /// <summary>
        /// Property, that notifies when changed.
        /// </summary>
        /// <remarks>MVVM-Wrapper!</remarks>
        public double FCSize
        {
            get { return _Size; }
            set
            {
                if (_Size == value)
                    return;
                _Size = value;
                // Setting FCSize to 14 from code stores 14, writes Size = 14, and the callback's
                // return call to FCSize stops at the guard. "FCSize" is then raised once.
                Size = value;
                SetChanged("FCSize");
            }
        }

        private bool _Bold = false;

        /// <summary>
        /// Property, that notifies when changed.
        /// </summary>
        /// <remarks>MVVM-Wrapper!</remarks>
        public bool FCBold
        {
            get { return _Bold; }
            set
            {
                if (_Bold == value)
                    return;
                _Bold = value;
                Bold = value;
                SetChanged("FCBold");
            }
        }

        private bool _Italic = false;

        /// <summary>
        /// Property, that notifies when changed.
        /// </summary>
        /// <remarks>MVVM-Wrapper!</remarks>
        public bool FCItalic
        {
            get { return _Italic; }
            set
            {
                if (_Italic == value)
                    return;
                _Italic = value;
                Italic = value;
                SetChanged("FCItalic");
            }
        }

        private bool _Underline = false;

        /// <summary>
        /// Property, that notifies when changed.
        /// </summary>
        /// <remarks>MVVM-Wrapper!</remarks>
        public bool FCUnderline
        {
            get { return _Underline; }
            set
            {
                if (_Underline == value)
                    return;
                _Underline = value;
                Underline = value;
                SetChanged("FCUnderline");
            }
        }

        /// <summary>
        /// Default differs from the dependency property's default, as noted at its registration.
        /// </summary>
        private Visibility _UnderlineVisibility = Visibility.Collapsed;

        /// <summary>
        /// Property, that notifies when changed.
        /// </summary>
        /// <remarks>MVVM-Wrapper!</remarks>
        public Visibility FCUnderlineVisibility
        {
            get { return _UnderlineVisibility; }
            set
            {
                if (_UnderlineVisibility == value)
                    return;
                _UnderlineVisibility = value;
                UnderlineVisibility = value;
                SetChanged("FCUnderlineVisibility");
            }
        }

        private static void OnHorizontalLayoutChangedCallback(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The cast holds because each callback is registered with FontConfig as owner type.
            FontConfig fc = (FontConfig)sender;
            // Reads the property again instead of e.NewValue; both hold the new effective value.
            fc.FCHorizontalLayout = fc.HorizontalLayout;
        }

        private static void OnFamilyIndexChangedCallback(object sender, DependencyPropertyChangedEventArgs e)
        {
            FontConfig fc = (FontConfig)sender;
            // When the change came from FCFamilyIndex, the field already equals the value and the
            // setter returns without raising the event a second time.
            fc.FCFamilyIndex = fc.FamilyIndex;
        }

        private static void OnFamilyChangedCallback(object sender, DependencyPropertyChangedEventArgs e)
        {
            FontConfig fc = (FontConfig)sender;
            // A null Family from a binding is copied to FCFamily, since the guard only compares
            // against the current field.
            fc.FCFamily = fc.Family;
        }

        private static void OnSizeChangedCallback(object sender, DependencyPropertyChangedEventArgs e)
        {
            FontConfig fc = (FontConfig)sender;
            fc.FCSize = fc.Size;
        }

        private static void OnBoldChangedCallback(object sender, DependencyPropertyChangedEventArgs e)
        {
            FontConfig fc = (FontConfig)sender;
            // The Bold, Italic and Underline callbacks work like this one, each forwarding to its
            // own FC property.
            fc.FCBold = fc.Bold;
        }

        private static void OnItalicChangedCallback(object sender, DependencyPropertyChangedEventArgs e)
        {
            FontConfig fc = (FontConfig)sender;
            fc.FCItalic = fc.Italic;
        }

        private static void OnUnderlineChangedCallback(object sender, DependencyPropertyChangedEventArgs e)
        {
            FontConfig fc = (FontConfig)sender;
            fc.FCUnderline = fc.Underline;
        }

        private static void OnUnderlineVisibilityChangedCallback(object sender, DependencyPropertyChangedEventArgs e)
        {
            FontConfig fc = (FontConfig)sender;
            // Forwards visibility changes so listeners of FCUnderlineVisibility are told when a
            // binding hides or shows the underline option.
            fc.FCUnderlineVisibility = fc.UnderlineVisibility;
        }

        [WPFHelpers.HideProperty]
        public List<double> CommonlyUsedFontSizes
        {
            get
            {
                // Builds a new 16-entry list, 8 through 72, on every read, so a caller that
                // modifies the list does not change what later reads return.
                return new double[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 }.ToList();
            }
        }

        [WPFHelpers.HideProperty]
        public ICollection<System.Windows.Media.FontFamily> FontFamilyCollection
        {
            get
            {
                // Returns the platform's collection of installed font families; it is not cached
                // by this control.
                return Fonts.SystemFontFamilies;
            }
        }

        /// <summary>
        /// If Property changed
        /// </summary>
        /// <remarks>For MVVM on the outside</remarks>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notify, that Property changed
        /// </summary>
        /// <remarks>Change me for MVVM on the outside</remarks>
        /// <param name="prop">Name of Property</param>
        protected void SetChanged(string prop)
        {
            // Raises the event only when there is at least one subscriber. Every FC setter calls
            // this last, after both the field and the dependency property hold the new value.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }
    }
}
