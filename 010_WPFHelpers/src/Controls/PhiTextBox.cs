/*
 * Makes a WPF tag auto-complete box whose typed text is committed into a string dependency
 * property, Valor, and pushed to Valor's binding by hand. The constructor binds the base Text to
 * this control's own Valor. Enter, Ctrl+S (when DontTreatEscEnter is set) and losing keyboard
 * focus call UpdateValue, which passes the inner text box's text to SetValor. SetValor logs
 * reserved words, stores or re-notifies, and OnValorChanged then raises PropertyChanged and calls
 * UpdateSource and UpdateTarget. The "tb" properties, Focus and SelectAll apply to the inner text
 * box when it exists, and otherwise store start-up values on ACBox.
 */
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using WPFHelpers.MockHelper;

namespace WPFHelpers.Controls
{
    /// <summary>
    /// Both events are marked with field-targeted NonSerialized, so their handler lists are left
    /// out when an instance is serialized.
    /// </summary>
    [Serializable]
    public class PhiTextBox : TagAutoCompleteBox, INotifyPropertyChanged
    {
        /// <summary>
        /// Signature of ValorChangedEvent. UpdateValue raises it after each commit and passes the
        /// control as sender.
        /// </summary>
        public delegate void ValorChanged(object sender);

        /// <summary>
        /// Default true: an Enter that commits the value is marked handled in OnKeyDown, so it is
        /// not routed further. The property binds two-way by default and updates its source only
        /// explicitly.
        /// </summary>
        public static readonly DependencyProperty EventHandledOnEnterProperty = DependencyProperty.Register(
            "EventHandledOnEnter",
            typeof(bool),
            typeof(PhiTextBox),
            new FrameworkPropertyMetadata(
                true,
                PhiTextBox.OnEventHandledOnEnterPropertyChanged)
            {
                DefaultUpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                BindsTwoWayByDefault = true
            });

        public bool EventHandledOnEnter
        {
            get { return (bool)GetValue(EventHandledOnEnterProperty); }
            set { SetValue(EventHandledOnEnterProperty, value); }
        }

        /// <summary>
        /// Runs only on a real change. It writes the new value back through the CLR wrapper and
        /// raises PropertyChanged, so plain INotifyPropertyChanged listeners see it as well.
        /// </summary>
        static void OnEventHandledOnEnterPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            PhiTextBox ptb = (PhiTextBox)obj;
            if ((bool)args.OldValue != (bool)args.NewValue)
            {
                ptb.EventHandledOnEnter = (bool)args.NewValue;
                ptb.OnPropertyChanged("EventHandledOnEnter");
            }
        }

        /// <summary>
        /// Raised by UpdateValue on every commit, including commits that leave Valor unchanged.
        /// </summary>
        [field: NonSerialized]
        public event PhiTextBox.ValorChanged ValorChangedEvent;

        /// <summary>
        /// Lets Shift+Enter insert a newline in OnKeyDown even when AcceptsReturn is false. Either
        /// flag enables it.
        /// </summary>
        public static readonly DependencyProperty OverrideAcceptsReturnProperty = DependencyProperty.Register(
            "OverrideAcceptsReturn",
            typeof(bool),
            typeof(PhiTextBox),
            new FrameworkPropertyMetadata(
                false)
            );

        public bool OverrideAcceptsReturn
        {
            get { return (bool)GetValue(OverrideAcceptsReturnProperty); }
            set { SetValue(OverrideAcceptsReturnProperty, value); }
        }

        /// <summary>
        /// Binds the base TextProperty to this control's own Valor, so Text shows the committed
        /// value. Loaded is hooked here for the one-time ToLoad handling.
        /// </summary>
        public PhiTextBox()
        {
            Binding binding = new Binding();
            binding.Source = this;
            binding.Path = new PropertyPath("Valor");
            SetBinding(TagAutoCompleteBox.TextProperty, binding);

            Loaded += new RoutedEventHandler(PhiTextBox_Loaded);
        }

        /// <summary>
        /// For a control named "ptbTagName" with CanSet raised by ForceFirstChar, Text is replaced
        /// by ToLoad once and the caret is placed after the first character. CanSet is then
        /// cleared, so later Loaded events do not reapply it. For every instance, a non-empty Text
        /// becomes the tooltip.
        /// </summary>
        public void PhiTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            if (Name == "ptbTagName" && CanSet)
            {
                Text = ToLoad;

                if (Text.Length > 0)
                {
                    // Select(1, 0) selects nothing and puts the caret at index 1. For a ToLoad of
                    // "a" the caret ends just after "a".
                    Select(1, 0);
                }

                CanSet = false;
            }

            if (!string.IsNullOrEmpty(Text))
            {
                ToolTip = Text;
            }
        }

        /// <summary>
        /// Registers every dependency property whose field is declared without an initializer.
        /// EventHandledOnEnterProperty and OverrideAcceptsReturnProperty are registered by their
        /// field initializers, which run before this body.
        /// </summary>
        static PhiTextBox()
        {
            // When true, OnKeyDown skips the Enter and Escape handling and only reacts to Ctrl+S.
            DontTreatEscEnterProperty = DependencyProperty.Register(
            "DontTreatEscEnter",
            typeof(bool),
            typeof(PhiTextBox),
            new FrameworkPropertyMetadata(
                false));

            // The committed value. It defaults to "", so GetValue returns null only after null was
            // set explicitly. OnValorChanged runs on each change, and because the trigger is
            // Explicit, that callback pushes the value to the source itself.
            ValorProperty = DependencyProperty.Register(
            "Valor",
            typeof(string),
            typeof(PhiTextBox),
            new FrameworkPropertyMetadata(
                "",
                new PropertyChangedCallback(OnValorChanged))
            {
                DefaultUpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                BindsTwoWayByDefault = true
            });

            // Mirrors into the inherited ShowPopup through OnPtbShowPopupPropertyChanged.
            PtbShowPopupProperty = DependencyProperty.Register(
            "PtbShowPopup",
            typeof(bool),
            typeof(PhiTextBox),
            new FrameworkPropertyMetadata(
                false,
                PhiTextBox.OnPtbShowPopupPropertyChanged)
            {
                DefaultUpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                BindsTwoWayByDefault = true
            });

            // Attached int with no explicit default. tbMaxLenghtChanged copies it to the inner
            // text box only while that box exists.
            tbMaxLengthProperty = DependencyProperty.RegisterAttached(
            "tbMaxLength",
            typeof(int),
            typeof(PhiTextBox),
            new PropertyMetadata(tbMaxLenghtChanged));

            // Registered under the name "KeepOldName" but stored in the field KeepOldNameIfError.
            // The coerce step turns null into false, and the change callback writes the value back
            // and raises PropertyChanged.
            KeepOldNameIfError = DependencyProperty.Register(
            "KeepOldName",
            typeof(bool),
            typeof(PhiTextBox),
            new FrameworkPropertyMetadata((bool)false, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                delegate (DependencyObject a, DependencyPropertyChangedEventArgs b)
                {
                    PhiTextBox ptb = (PhiTextBox)a;
                    ptb.KeepOldName = (bool)b.NewValue;
                    ptb.OnPropertyChanged("KeepOldName");
                },
                delegate (DependencyObject a, object b)
                {
                    if (b == null)
                    {
                        return false;
                    }
                    return b;
                }));

            // tbIsReadOnly, tbFocusable, tbIsHitTestVisible, tbBorderThickness, tbStartWithFocus
            // and tbBorderBrush share tbPropertyCallback. A change to any of them reapplies the
            // whole group.
            tbIsReadOnlyProperty = DependencyProperty.RegisterAttached(
            "tbIsReadOnly",
            typeof(bool),
            typeof(PhiTextBox),
            new PropertyMetadata(PhiTextBox.tbPropertyCallback));

            // Defaults to true, so the inner text box stays focusable unless this is cleared.
            tbFocusableProperty = DependencyProperty.RegisterAttached(
            "tbFocusable",
            typeof(bool),
            typeof(PhiTextBox),
            new PropertyMetadata(true, PhiTextBox.tbPropertyCallback));

            // Default true. OnValorChanged calls UpdateTarget after UpdateSource only while this
            // is true. The callback writes the value back only when the wrapper still reads a
            // different value.
            CanUpdateTargetProperty = DependencyProperty.Register(
            "CanUpdateTarget",
            typeof(bool),
            typeof(PhiTextBox),
            new FrameworkPropertyMetadata(
                (bool)true,
                delegate (DependencyObject a, DependencyPropertyChangedEventArgs b)
                {
                    PhiTextBox ptb = (PhiTextBox)a;
                    if (ptb.CanUpdateTarget != (bool)b.NewValue)
                    {
                        ptb.CanUpdateTarget = (bool)b.NewValue;
                        ptb.OnPropertyChanged("CanUpdateTarget");
                    }
                })
            {
                DefaultUpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                BindsTwoWayByDefault = true
            });

            // Read by SetValor only when the previous Valor is null. It then decides whether an
            // empty or null value only re-notifies instead of being set.
            AcceptNullValueProperty = DependencyProperty.Register(
            "AcceptNullValue",
            typeof(bool),
            typeof(PhiTextBox),
            new FrameworkPropertyMetadata((bool)false, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                delegate (DependencyObject a, DependencyPropertyChangedEventArgs b)
                {
                    PhiTextBox ptb = (PhiTextBox)a;
                    ptb.AcceptNullValue = (bool)b.NewValue;
                    ptb.OnPropertyChanged("AcceptNullValue");
                },
                delegate (DependencyObject a, object b)
                {
                    if (b == null)
                    {
                        return false;
                    }
                    return b;
                }));

            // Defaults to true. It is applied to the inner text box only, and nothing is stored on
            // ACBox for it.
            tbIsHitTestVisibleProperty = DependencyProperty.RegisterAttached(
            "tbIsHitTestVisible",
            typeof(bool),
            typeof(PhiTextBox),
            new PropertyMetadata(true, PhiTextBox.tbPropertyCallback));

            // Applied only when the inner text box exists. Nothing is stored on ACBox for it.
            tbBorderThicknessProperty = DependencyProperty.RegisterAttached(
            "tbBorderThickness",
            typeof(Thickness),
            typeof(PhiTextBox),
            new PropertyMetadata(PhiTextBox.tbPropertyCallback));

            // When false (the default), SetValor logs an error for any non-empty value that fails
            // the ReservedWords check, though the value is still stored.
            AcceptReservedWordsProperty = DependencyProperty.Register(
            "AcceptReservedWords",
            typeof(bool),
            typeof(PhiTextBox),
            new FrameworkPropertyMetadata((bool)false, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                delegate (DependencyObject a, DependencyPropertyChangedEventArgs b)
                {
                    PhiTextBox ptb = (PhiTextBox)a;
                    ptb.AcceptReservedWords = (bool)b.NewValue;
                    ptb.OnPropertyChanged("AcceptReservedWords");
                },
                delegate (DependencyObject a, object b)
                {
                    if (b == null)
                    {
                        return false;
                    }
                    return b;
                }));

            // When true, every run of tbPropertyCallback with an existing inner text box moves
            // focus into it, whichever grouped property changed.
            tbStartWithFocusProperty = DependencyProperty.RegisterAttached(
            "tbStartWithFocus",
            typeof(bool),
            typeof(PhiTextBox),
            new PropertyMetadata(PhiTextBox.tbPropertyCallback));

            // A null brush is skipped, so the current border brush or start brush stays in place.
            tbBorderBrushProperty = DependencyProperty.RegisterAttached(
            "tbBorderBrush",
            typeof(Brush),
            typeof(PhiTextBox),
            new PropertyMetadata(PhiTextBox.tbPropertyCallback));

            // Foreground and background use tbOPropertyCallback, which applies them to the inner
            // text box or stores them as ACBox start values.
            tbForegroundProperty = DependencyProperty.RegisterAttached(
            "tbForeground",
            typeof(Brush),
            typeof(PhiTextBox),
            new PropertyMetadata(Brushes.Black, PhiTextBox.tbOPropertyCallback));

            // Defaults to white. A null brush is skipped once the inner text box exists.
            tbBackgroundProperty = DependencyProperty.RegisterAttached(
            "tbBackground",
            typeof(Brush),
            typeof(PhiTextBox),
            new PropertyMetadata(Brushes.White, PhiTextBox.tbOPropertyCallback));

            // When true, subscribes the static select-all handlers for keyboard focus and mouse
            // press, and when false removes them. The callback runs only on a real change, so a
            // handler is not added twice by setting true twice.
            ActiveProperty = DependencyProperty.Register(
            "Active",
            typeof(bool),
            typeof(PhiTextBox),
            new FrameworkPropertyMetadata(
                (bool)false,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                delegate (DependencyObject a, DependencyPropertyChangedEventArgs b)
                {
                    // The "as" casts leave null instead of throwing. A null ActiveParameter takes
                    // the unsubscribe branch.
                    bool? ActiveParameter = b.NewValue as bool?;

                    PhiTextBox ptb = a as PhiTextBox;

                    if (ActiveParameter == true)
                    {
                        ptb.GotKeyboardFocus += ControlGotFocus;
                        ptb.PreviewMouseLeftButtonDown += ControlPreviewMouseLeftButtonDown;
                    }
                    else
                    {
                        ptb.GotKeyboardFocus -= ControlGotFocus;
                        ptb.PreviewMouseLeftButtonDown -= ControlPreviewMouseLeftButtonDown;
                    }
                },
                delegate (DependencyObject a, object b)
                {
                    if (b == null)
                    {
                        return false;
                    }
                    return b;
                }));
        }

        #region APROVECITANDO PARTE DE WPFHELPER PARA QUE FUNCIONEN COSAS QUE LA BIBLIOTECA NO HACE

        /// <summary>
        /// Selects all text in whichever TextBox actually took focus, taken from OriginalSource,
        /// which can be the inner text box rather than this control.
        /// </summary>
        private static void ControlGotFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            TextBox textBox = e.OriginalSource as TextBox;

            if (textBox != null)
            {
                textBox.SelectAll();
            }
        }

        /// <summary>
        /// On a press inside a text box that is not yet focused, it focuses the box and selects all
        /// of its text. The press is then marked handled, so the text box does not also take it and
        /// move the caret, which would drop the selection. A press in an already focused box is
        /// left alone.
        /// </summary>
        private static void ControlPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TextBox textBox = GetTextBoxFromSource(e.OriginalSource) as TextBox;

            if (textBox == null)
            {
                return;
            }

            if (!textBox.IsKeyboardFocusWithin)
            {
                textBox.Focus();
                textBox.SelectAll();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Walks up the visual tree from the source to the nearest TextBox, counting the source
        /// itself. It returns null at the root, and also returns null at once when the source is
        /// not a UIElement.
        /// </summary>
        private static DependencyObject GetTextBoxFromSource(object source)
        {
            DependencyObject parent = source as UIElement;
            while (parent != null && !(parent is TextBox))
                parent = VisualTreeHelper.GetParent(parent);
            return parent;
        }
        #endregion

        #region ShowPopup

        public static readonly DependencyProperty PtbShowPopupProperty;

        public bool PtbShowPopup
        {
            get { return (bool)GetValue(PtbShowPopupProperty); }
            set { SetValue(PtbShowPopupProperty, value); }
        }

        /// <summary>
        /// Copies PtbShowPopup into the inherited ShowPopup. It does nothing for a DependencyObject
        /// that is not a PhiTextBox.
        /// </summary>
        private static void OnPtbShowPopupPropertyChanged(DependencyObject a, DependencyPropertyChangedEventArgs b)
        {
            PhiTextBox ptb = a as PhiTextBox;

            if (ptb != null)
            {
                ptb.ShowPopup = ptb.PtbShowPopup;
            }
        }
        #endregion

        #region tbPropertyCallback

        /// <summary>
        /// With an inner text box, it sets read-only, focusable, hit-testing, border thickness and
        /// border brush directly and can move focus. Without one, only read-only, focusable,
        /// start-with-focus and border brush are kept on ACBox, for ACBox to use at start-up.
        /// </summary>
        private static void tbPropertyCallback(DependencyObject a, DependencyPropertyChangedEventArgs b)
        {
            PhiTextBox ptb = a as PhiTextBox;

            if (ptb == null)
            {
                return;
            }

            if (ptb.ACBox.TextBox != null)
            {
                ((TextBoxBase)ptb.ACBox.TextBox).IsReadOnly = ptb.tbIsReadOnly;
                ((UIElement)ptb.ACBox.TextBox).Focusable = ptb.tbFocusable;
                // StartWithFocus is written in both branches, so ACBox keeps the flag even after
                // the text box exists.
                ptb.ACBox.StartWithFocus = ptb.tbStartWithFocus;
                if (ptb.tbStartWithFocus)
                {
                    ((UIElement)ptb.ACBox.TextBox).Focus();
                }
                ((UIElement)ptb.ACBox.TextBox).IsHitTestVisible = ptb.tbIsHitTestVisible;
                ((Control)ptb.ACBox.TextBox).BorderThickness = ptb.tbBorderThickness;
                if (ptb.tbBorderBrush != null)
                {
                    ((Control)ptb.ACBox.TextBox).BorderBrush = ptb.tbBorderBrush;
                }
            }
            else
            {
                ptb.ACBox.IsReadOnly = ptb.tbIsReadOnly;
                ((Control)ptb.ACBox).Focusable = ptb.tbFocusable;
                ptb.ACBox.StartWithFocus = ptb.tbStartWithFocus;
                if (ptb.tbBorderBrush != null)
                {
                    ptb.ACBox.StartBorderBrush = ptb.tbBorderBrush;
                }
            }
        }
        #endregion

        #region tbOPropertyCallback

        /// <summary>
        /// Before the inner text box exists, both brushes are stored on ACBox as start values,
        /// nulls included. After it exists, they go straight onto the text box and null brushes are
        /// skipped.
        /// </summary>
        private static void tbOPropertyCallback(DependencyObject a, DependencyPropertyChangedEventArgs b)
        {
            PhiTextBox ptb = a as PhiTextBox;

            if (ptb == null)
                return;

            if (ptb.ACBox.TextBox == null)
            {
                ptb.ACBox.StartForeground = ptb.tbForeground;
                ptb.ACBox.StartBackground = ptb.tbBackground;
                return;
            }

            if (ptb.tbForeground != null)
            {
                ((Control)ptb.ACBox.TextBox).Foreground = ptb.tbForeground;
            }

            if (ptb.tbBackground != null)
            {
                ((Control)ptb.ACBox.TextBox).Background = ptb.tbBackground;
            }
        }
        #endregion

        #region tbMaxLenghtChanged

        /// <summary>
        /// Applies only while the inner text box exists. This callback stores no start value, so a
        /// length set before the box exists is not carried over here.
        /// </summary>
        private static void tbMaxLenghtChanged(DependencyObject a, DependencyPropertyChangedEventArgs b)
        {
            if (a is PhiTextBox ptb && ptb.ACBox.TextBox != null)
            {
                ptb.ACBox.TextBox.MaxLength = ptb.tbMaxLength;
            }
        }
        #endregion

        #region tbIsReadOnly
        /// <summary>
        /// This and the following CLR wrappers call straight into GetValue and SetValue. Their
        /// change handling lives in the callbacks registered in the static constructor.
        /// </summary>
        public bool tbIsReadOnly
        {
            get { return (bool)GetValue(tbIsReadOnlyProperty); }
            set { SetValue(tbIsReadOnlyProperty, value); }
        }

        public static readonly DependencyProperty tbIsReadOnlyProperty;
        #endregion

        #region tbFocusable
        public bool tbFocusable
        {
            get { return (bool)GetValue(tbFocusableProperty); }
            set { SetValue(tbFocusableProperty, value); }
        }

        public static readonly DependencyProperty tbFocusableProperty;
        #endregion

        #region tbIsHitTestVisible
        public bool tbIsHitTestVisible
        {
            get { return (bool)GetValue(tbIsHitTestVisibleProperty); }
            set { SetValue(tbIsHitTestVisibleProperty, value); }
        }

        public static readonly DependencyProperty tbIsHitTestVisibleProperty;
        #endregion

        #region tbBorderThickness
        public Thickness tbBorderThickness
        {
            get { return (Thickness)GetValue(tbBorderThicknessProperty); }
            set { SetValue(tbBorderThicknessProperty, value); }
        }

        public static readonly DependencyProperty tbBorderThicknessProperty;
        #endregion

        #region tbBackground
        public Brush tbBackground
        {
            get { return (Brush)GetValue(tbBackgroundProperty); }
            set { SetValue(tbBackgroundProperty, value); }
        }

        public static readonly DependencyProperty tbBackgroundProperty;
        #endregion

        #region tbForeground
        public Brush tbForeground
        {
            get { return (Brush)GetValue(tbForegroundProperty); }
            set { SetValue(tbForegroundProperty, value); }
        }

        public static readonly DependencyProperty tbForegroundProperty;
        #endregion

        #region tbBorderBrush
        public Brush tbBorderBrush
        {
            get { return (Brush)GetValue(tbBorderBrushProperty); }
            set { SetValue(tbBorderBrushProperty, value); }
        }

        public static readonly DependencyProperty tbBorderBrushProperty;
        #endregion

        #region tbStartWithFocus
        public bool tbStartWithFocus
        {
            get { return (bool)GetValue(tbStartWithFocusProperty); }
            set { SetValue(tbStartWithFocusProperty, value); }
        }

        public static readonly DependencyProperty tbStartWithFocusProperty;
        #endregion

        #region tbMaxLength

        public int tbMaxLength
        {
            get { return (int)GetValue(tbMaxLengthProperty); }
            set { SetValue(tbMaxLengthProperty, value); }
        }

        public static readonly DependencyProperty tbMaxLengthProperty;
        #endregion

        #region ActiveProperty

        /// <summary>
        /// Turns the select-all-on-focus and select-all-on-click behaviour on or off. See the
        /// Active registration.
        /// </summary>
        public bool Active
        {
            get { return (bool)GetValue(ActiveProperty); }
            set { SetValue(ActiveProperty, value); }
        }

        public static readonly DependencyProperty ActiveProperty;
        #endregion

        #region AcceptReservedWords

        public static readonly DependencyProperty AcceptReservedWordsProperty;

        /// <summary>
        /// Writes only when the stored value is null or different. The change callback writes
        /// NewValue back through the AcceptReservedWords wrapper into this method. The value
        /// already matches at that point, so nothing is set a second time.
        /// </summary>
        public static void SetAcceptReservedWords(UIElement element, bool value)
        {
            if (element.GetValue(AcceptReservedWordsProperty) == null || (bool)element.GetValue(AcceptReservedWordsProperty) != value)
            {
                element.SetValue(AcceptReservedWordsProperty, value);
            }
        }

        /// <summary>
        /// The cast is safe: the bool property holds false by default and its coerce step replaces
        /// null with false.
        /// </summary>
        public static bool GetAcceptReservedWords(UIElement element)
        {
            return (bool)element.GetValue(AcceptReservedWordsProperty);
        }
        #endregion

        #region AcceptNullValue

        public static readonly DependencyProperty AcceptNullValueProperty;

        /// <summary>
        /// Same write-only-when-different guard as SetAcceptReservedWords, for the same write-back
        /// from the change callback.
        /// </summary>
        public static void SetAcceptNullValue(UIElement element, bool value)
        {
            if (element.GetValue(AcceptNullValueProperty) == null || (bool)element.GetValue(AcceptNullValueProperty) != value)
            {
                element.SetValue(AcceptNullValueProperty, value);
            }
        }

        public static bool GetAcceptNullValue(UIElement element)
        {
            return (bool)element.GetValue(AcceptNullValueProperty);
        }
        #endregion

        #region KeepOldName

        /// <summary>
        /// Not readonly, unlike the other property fields, and named differently from its
        /// registered name "KeepOldName".
        /// </summary>
        public static DependencyProperty KeepOldNameIfError;

        /// <summary>
        /// Stores through KeepOldNameIfError. When true, OnValorChanged copies each new Valor into
        /// the inner text box.
        /// </summary>
        public static void SetKeepOldName(UIElement element, bool value)
        {
            if (element.GetValue(KeepOldNameIfError) == null || (bool)element.GetValue(KeepOldNameIfError) != value)
            {
                element.SetValue(KeepOldNameIfError, value);
            }
        }

        public static bool GetKeepOldName(UIElement element)
        {
            return (bool)element.GetValue(KeepOldNameIfError);
        }
        #endregion

        public static readonly DependencyProperty ValorProperty;

        /// <summary>
        /// Runs on each real Valor change, and also directly from SetValor with equal old and new
        /// values to re-push without changing anything. It notifies, pushes to a Binding or else a
        /// MultiBinding, then syncs the inner text box's text when KeepOldName is set and its
        /// tooltip.
        /// </summary>
        static void OnValorChanged(DependencyObject a, DependencyPropertyChangedEventArgs b)
        {
            PhiTextBox c = (PhiTextBox)a;
            c.OnPropertyChanged("Valor");

            // GetBindingExpression returns only a plain BindingExpression, so a MultiBinding on
            // Valor gives null here and is found in the else branch. This also makes the cast to
            // BindingExpression below valid.
            BindingExpressionBase d = c.GetBindingExpression(ValorProperty);

            if (d != null)
            {
                // Needed because the trigger is Explicit. Without this call the bound source would
                // never receive the new value.
                d.UpdateSource();

                if (((BindingExpression)d).DataItem != null && c.CanUpdateTarget)
                {
                    // Reads the source back, so the control shows what the source now holds, for
                    // example a value its setter adjusted. This is skipped when there is no data
                    // item or CanUpdateTarget is false.
                    d.UpdateTarget();
                }
            }
            else
            {
                // A MultiBinding gets the same push-then-refresh, gated only by CanUpdateTarget.
                d = BindingOperations.GetMultiBindingExpression(c, ValorProperty);

                if (d != null)
                {
                    d.UpdateSource();

                    if (c.CanUpdateTarget)
                    {
                        d.UpdateTarget();
                    }
                }
            }

            if (c.ACBox.TextBox != null)
            {
                if (c.KeepOldName)
                {
                    c.ACBox.TextBox.Text = c.Valor;
                }

                // An empty Valor removes the inner tooltip rather than leaving an empty one.
                if (string.IsNullOrEmpty(c.Valor))
                {
                    ((FrameworkElement)c.ACBox.TextBox).ToolTip = null;
                }
                else
                {
                    ((FrameworkElement)c.ACBox.TextBox).ToolTip = c.Valor;
                }
            }
        }

        /// <summary>
        /// The element must be a PhiTextBox, because ptb is dereferenced whenever the value
        /// differs. A value that fails the reserved-word check is still stored, but is logged and
        /// returns before the tag colour step.
        /// </summary>
        public static void SetValor(UIElement element, string value)
        {
            PhiTextBox ptb = element as PhiTextBox;
            ReservedWords rw = new ReservedWords();

            object oldValue = element.GetValue(ValorProperty);

            // Nothing to store. It re-runs OnValorChanged so bindings are pushed and refreshed
            // again.
            if (oldValue == null && value == null)
            {
                OnValorChanged(element, new DependencyPropertyChangedEventArgs(ValorProperty, value, value));
                return;
            }

            // The reserved-word check runs only for a value that differs from the stored one.
            // Re-committing an unchanged value is not logged again.
            if (oldValue == null || oldValue.ToString() != value)
            {
                if (!ptb.AcceptReservedWords && !string.IsNullOrEmpty(value) && !rw.IsValid(value, false))
                {
                    element.SetValue(ValorProperty, value);
                    Kernel.Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, new MessageData(string.Format(StringTable.Log_InvalidTokenMessage, value), WPFHelper.GetActiveView(), null, WPFHelper.GetActiveViewPath()));
                    return;
                }
            }

            bool onlyNotify;

            // With no previous value, an empty value with AcceptNullValue true only re-notifies;
            // anything else goes through SetValue.
            if (oldValue == null)
            {
                // Old value null, new value "" with AcceptNullValue true: onlyNotify is true and
                // SetValue is skipped. The same input with AcceptNullValue false stores "".
                onlyNotify = (bool)element.GetValue(AcceptNullValueProperty) && string.IsNullOrEmpty(value);
            }
            else
            {
                // Old value "A" and new value "A" give onlyNotify true, which re-pushes through
                // OnValorChanged. Old "A" and new "B" give false, so SetValue stores "B" and WPF
                // calls OnValorChanged itself.
                onlyNotify = !(oldValue.ToString() != value);
            }

            if (onlyNotify)
            {
                // SetValue would not raise the change callback for an equal value, so
                // OnValorChanged is called by hand to still push to the source.
                OnValorChanged(element, new DependencyPropertyChangedEventArgs(ValorProperty, value, value));
            }
            else
            {
                element.SetValue(ValorProperty, value);
            }

            // After storing, inner text that TagManager resolves to a tag gets a black foreground.
            // Text it cannot resolve keeps its current foreground.
            if (element is TagAutoCompleteBox tac && tac.TextBox != null)
            {
                if (TagManager.GetITag(tac.TextBox.Text) != null)
                {
                    ((Control)(tac).TextBox).Foreground = new SolidColorBrush(Colors.Black);
                }
            }
        }

        public static string GetValor(UIElement element)
        {
            return (string)element.GetValue(ValorProperty);
        }

        public static readonly DependencyProperty CanUpdateTargetProperty;

        /// <summary>
        /// Both branches perform the same write. It writes only when the stored value is null or
        /// differs, so the callback's write-back does not set again.
        /// </summary>
        public static void SetCanUpdateTarget(UIElement element, bool value)
        {
            if (element.GetValue(CanUpdateTargetProperty) == null)
            {
                element.SetValue(CanUpdateTargetProperty, value);
            }
            else if ((bool)element.GetValue(CanUpdateTargetProperty) != value)
            {
                element.SetValue(CanUpdateTargetProperty, value);
            }
        }

        public static bool GetCanUpdateTarget(UIElement element)
        {
            return (bool)element.GetValue(CanUpdateTargetProperty);
        }

        /// <summary>
        /// Focus leaving the control commits the typed text, unless focus moves to a ListBoxItem
        /// inside a ListBox named "Selector", or to a TextBox named "Text" that is this control's
        /// own TextBox or acTextBox's. Moving between those parts therefore does not commit.
        /// </summary>
        protected override void OnPreviewLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnPreviewLostKeyboardFocus(e);

            bool UpdateValueBool = true;

            ListBoxItem selector = e.NewFocus as ListBoxItem;

            if (selector != null)
            {
                ListBox listbox = WPFHelper.GetVisualParent<ListBox>(selector);

                if (listbox != null)
                {
                    if (listbox.Name == "Selector")
                    {
                        UpdateValueBool = false;
                    }
                }
            }

            TextBox tb = e.NewFocus as TextBox;

            if (tb != null)
            {
                if (tb.Name == "Text")
                {
                    if (tb.Equals(TextBox))
                    {
                        UpdateValueBool = false;
                    }
                    else if (acTextBox.TextBox != null && tb.Equals(acTextBox.TextBox))
                    {
                        UpdateValueBool = false;
                    }
                }
            }

            if (UpdateValueBool)
            {
                UpdateValue();
            }
        }

        /// <summary>
        /// The getter and setter go through GetValor and SetValor, so assigning Valor in code also
        /// runs the reserved-word check and the notify-only rules.
        /// </summary>
        public string Valor
        {
            get { return PhiTextBox.GetValor(this); }
            set { PhiTextBox.SetValor(this, value); }
        }

        public bool AcceptReservedWords
        {
            get { return PhiTextBox.GetAcceptReservedWords(this); }
            set { PhiTextBox.SetAcceptReservedWords(this, value); }
        }

        public bool AcceptNullValue
        {
            get { return PhiTextBox.GetAcceptNullValue(this); }
            set { PhiTextBox.SetAcceptNullValue(this, value); }
        }

        public bool KeepOldName
        {
            get { return PhiTextBox.GetKeepOldName(this); }
            set { PhiTextBox.SetKeepOldName(this, value); }
        }

        public bool CanUpdateTarget
        {
            get { return PhiTextBox.GetCanUpdateTarget(this); }
            set { PhiTextBox.SetCanUpdateTarget(this, value); }
        }

        public bool DontTreatEscEnter
        {
            get { return (bool)GetValue(DontTreatEscEnterProperty); }
            set { SetValue(DontTreatEscEnterProperty, value); }
        }

        public static readonly DependencyProperty DontTreatEscEnterProperty;

        /// <summary>
        /// AcceptsReturn is reset on every key release, so the text box never inserts a newline on
        /// Enter itself. The only newline path left is the Shift+Enter code in OnKeyDown. The
        /// tooltip on both the control and the inner text box then follows the current text.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            ((TextBoxBase)TextBox).AcceptsReturn = false;

            if (string.IsNullOrEmpty(ACBox.TextBox.Text))
            {
                ((FrameworkElement)ACBox.TextBox).ToolTip = null;
                base.ToolTip = null;
            }
            else
            {
                base.ToolTip = ACBox.TextBox.Text;
                ((FrameworkElement)ACBox.TextBox).ToolTip = ACBox.TextBox.Text;
            }
        }

        /// <summary>
        /// With DontTreatEscEnter set, only Ctrl+S does anything: it commits and refocuses.
        /// Otherwise, Enter without Shift commits, and Shift+Enter inserts a newline when allowed
        /// and the caret is past index 0. Escape restores the text from Valor.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (DontTreatEscEnter)
            {
                if (e.Key == Key.S)
                {
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        UpdateValue();
                        Focus();
                    }
                }

                return;
            }

            if (e.Key == Key.Enter)
            {
                // Modifiers must be exactly Shift, so Ctrl+Shift+Enter falls to the else branch
                // and commits. A Shift+Enter that inserts nothing neither commits nor is marked
                // handled.
                if (Keyboard.Modifiers == ModifierKeys.Shift)
                {
                    if ((AcceptsReturn || OverrideAcceptsReturn) && TextBox != null)
                    {
                        int index = TextBox.CaretIndex;

                        if (index > 0)
                        {
                            // For text "ab" with the caret at 2, the text becomes "ab" plus
                            // Environment.NewLine and the caret ends past it. With the Windows
                            // "\r\n" that is index 4.
                            TextBox.Text = TextBox.Text.Insert(index, Environment.NewLine);
                            // The caret moves past the inserted newline.
                            TextBox.CaretIndex = index + Environment.NewLine.Length;
                        }
                    }
                }
                else
                {
                    UpdateValue();

                    if (EventHandledOnEnter)
                    {
                        e.Handled = true;
                    }
                }

                return;
            }

            if (e.Key == Key.Escape)
            {
                // Discards uncommitted typing by reloading the last committed Valor into Text and
                // into the inner text box.
                Text = GetValor(this);

                if (ACBox != null && ACBox.TextBox != null)
                {
                    ACBox.TextBox.Text = Text;
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Commits the inner text box's text, or Text when there is no inner box. It then raises
        /// ValorChangedEvent every time, even when Valor is unchanged or the value was logged as a
        /// reserved word.
        /// </summary>
        public void UpdateValue()
        {
            PhiTextBox.SetValor(this, (this.TextBox == null) ? this.Text : this.TextBox.Text);

            if (this.ValorChangedEvent != null)
            {
                this.ValorChangedEvent(this);
            }
        }

        #region FOCUS

        /// <summary>
        /// When there is no inner text box yet, it records StartWithFocus and returns false. When
        /// the box is visible, it clears the flag and focuses. When the box is hidden, it flags,
        /// subscribes OnTextBoxIsVisibleChanged to retry, and still attempts focus now. Any
        /// exception, or a null ACBox, yields false.
        /// </summary>
        public bool Focus()
        {
            try
            {
                if (ACBox != null)
                {
                    if (ACBox.TextBox == null)
                    {
                        ACBox.StartWithFocus = true;
                    }
                    else
                    {
                        if (MockHelper.Mock.GetElementIsVisible(ACBox.TextBox))
                        {
                            ACBox.StartWithFocus = null;
                        }
                        else
                        {
                            ACBox.StartWithFocus = true;
                            ((UIElement)ACBox.TextBox).IsVisibleChanged += new DependencyPropertyChangedEventHandler(this.OnTextBoxIsVisibleChanged);
                        }

                        return ((UIElement)ACBox.TextBox).Focus();
                    }
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Runs at most once per subscription because it unsubscribes itself. It focuses the box
        /// and selects all of its text when StartWithFocus is still true, and only selects all
        /// when StartWithSeletAll is true.
        /// </summary>
        void OnTextBoxIsVisibleChanged(object a, DependencyPropertyChangedEventArgs b)
        {
            // IsVisibleChanged fires on a change in either direction, so the retry can also happen
            // when the box becomes hidden. Removal uses a new delegate for the same method and
            // target, which by delegate equality removes the earlier subscription.
            if (ACBox != null)
            {
                if (ACBox.StartWithFocus.HasValue && ACBox.StartWithFocus.Value)
                {
                    if (ACBox.TextBox != null)
                    {
                        ((UIElement)ACBox.TextBox).Focus();
                        ((TextBoxBase)ACBox.TextBox).SelectAll();
                    }
                }
                else if (ACBox.StartWithSeletAll == true && ACBox.TextBox != null)
                {
                    ((TextBoxBase)ACBox.TextBox).SelectAll();
                }

                ((UIElement)ACBox.TextBox).IsVisibleChanged -= new DependencyPropertyChangedEventHandler(this.OnTextBoxIsVisibleChanged);
            }
        }
        #endregion

        /// <summary>
        /// Reports the focus of the inherited TextBox. Before that box exists it returns false.
        /// </summary>
        public bool IsFocused
        {
            get
            {
                if (TextBox != null)
                {
                    return TextBox.IsFocused;
                }

                return false;
            }
        }

        /// <summary>
        /// Reads and writes ACBox's StartsWithMaxLines. int.MaxValue stands for unset or no ACBox,
        /// and a set without ACBox is ignored.
        /// </summary>
        public int MaxLines
        {
            get
            {
                if (ACBox != null)
                {
                    if (ACBox.StartsWithMaxLines.HasValue)
                    {
                        return ACBox.StartsWithMaxLines.Value;
                    }
                    else
                    {
                        return int.MaxValue;
                    }
                }

                return int.MaxValue;
            }
            set
            {
                if (ACBox != null)
                {
                    ACBox.StartsWithMaxLines = value;
                }
            }
        }

        /// <summary>
        /// Kept as ACBox's StartsWithMaxLength, separate from tbMaxLength, which writes straight
        /// into the inner text box. Unset or no ACBox reads as 0.
        /// </summary>
        public int MaxLength
        {
            get
            {
                if (ACBox != null)
                {
                    if (ACBox.StartsWithMaxLength.HasValue)
                    {
                        return ACBox.StartsWithMaxLength.Value;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (ACBox == null)
                {
                    return;
                }

                ACBox.StartsWithMaxLength = value;
            }
        }

        /// <summary>
        /// The getter requires the inherited TextBox to exist. The setter quietly ignores a missing
        /// box.
        /// </summary>
        public int CaretIndex
        {
            get
            {
                return this.TextBox.CaretIndex;
            }
            set
            {
                if (TextBox == null)
                {
                    return;
                }

                TextBox.CaretIndex = value;
            }
        }

        /// <summary>
        /// Follows the same pattern as Focus, using StartWithSeletAll. A visible box clears the
        /// flag and selects now. A hidden box sets the flag, subscribes the visibility retry and
        /// still selects now. With no box, only the flag is set.
        /// </summary>
        public void SelectAll()
        {
            if (ACBox == null)
            {
                return;
            }

            if (ACBox.TextBox != null)
            {
                if (MockHelper.Mock.GetElementIsVisible(ACBox.TextBox))
                {
                    ACBox.StartWithSeletAll = null;
                }
                else
                {
                    ACBox.StartWithSeletAll = true;
                    ((UIElement)ACBox.TextBox).IsVisibleChanged += new DependencyPropertyChangedEventHandler(OnTextBoxIsVisibleChanged);
                }
                ((TextBoxBase)ACBox.TextBox).SelectAll();
            }
            else
            {
                ACBox.StartWithSeletAll = true;
            }
        }

        /// <summary>
        /// Requires the inner text box. Loaded calls this right after setting Text from ToLoad.
        /// </summary>
        public void Select(int start, int length)
        {
            ACBox.TextBox.Select(start, length);
        }

        /// <summary>
        /// Inserts theString at pos in the inner text, where pos must lie between 0 and the text
        /// length. It also stores theString for the next Loaded of a "ptbTagName" box, which then
        /// sets Text to theString alone. For "bc" with ForceFirstChar(0, "a"), the inner text
        /// becomes "abc" and a later Loaded sets Text to "a".
        /// </summary>
        public void ForceFirstChar(int pos, string theString)
        {
            ACBox.TextBox.Text = ACBox.TextBox.Text.Insert(pos, theString);

            ToLoad = theString;

            CanSet = true;
        }

        /// <summary>
        /// Changes only the displayed inner text. Valor stays as it was until a commit such as
        /// Enter or losing focus.
        /// </summary>
        public void SetText(string theString)
        {
            ACBox.TextBox.Text = theString;
        }

        /// <summary>
        /// Text waiting to be applied by Loaded when CanSet is true. It starts as "".
        /// </summary>
        public string ToLoad
        {
            get
            {
                return this.toLoad;
            }
            set
            {
                if (this.toLoad == value)
                {
                    return;
                }
                this.toLoad = value;
            }
        }

        /// <summary>
        /// One-shot flag raised by ForceFirstChar and cleared by Loaded after applying ToLoad.
        /// </summary>
        public bool CanSet
        {
            get
            {
                return this.canSet;
            }
            set
            {
                if (this.canSet != value)
                {
                    this.canSet = value;
                }
            }
        }

        private string toLoad = "";
        private bool canSet;

        /// <summary>
        /// Plain CLR flag with no change notification. Defaults to false.
        /// </summary>
        public bool CompleteFunctions
        {
            get
            {
                return this.completeFunctions;
            }
            set
            {
                if (this.completeFunctions != value)
                {
                    this.completeFunctions = value;
                }
            }
        }

        private bool completeFunctions;

        /// <summary>
        /// Plain CLR flag with no change notification. Defaults to true.
        /// </summary>
        public bool CompleteScreenTags
        {
            get
            {
                return this.completeScreenTags;
            }
            set
            {
                if (this.completeScreenTags != value)
                {
                    this.completeScreenTags = value;
                }
            }
        }

        private bool completeScreenTags = true;

        /// <summary>
        /// Null assignments are ignored, so the getter always returns a list, starting empty. The
        /// list itself is returned, not a copy.
        /// </summary>
        public List<string> BlockedTagDocuments
        {
            get
            {
                return this.blockedTagDocuments;
            }
            set
            {
                if (value != null)
                {
                    this.blockedTagDocuments = value;
                }
            }
        }

        private List<string> blockedTagDocuments = new List<string>();

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local before the null check, so a handler removed between the
        /// check and the call cannot cause a null invocation.
        /// </summary>
        private void OnPropertyChanged(string _propName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                PropertyChangedEventArgs e = new PropertyChangedEventArgs(_propName);
                propertyChanged(this, e);
            }
        }
    }
}
