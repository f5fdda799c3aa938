/*
 * Exposes the TagPicker's bindable settings as CLR wrappers over dependency properties, with
 * change callbacks that copy each new value into the control's own members and coercion callbacks
 * that replace null values. It also manages the OnValidateTag handlers held in the TagValidResult
 * delegate. The constructor subscribes to screen-tag updates and adds a Loaded handler that runs
 * once to apply a pending tag name, an automation id and error colouring. The Active property adds
 * or removes the select-all-on-focus handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media;
using WPFHelpers;
using WPFHelpers.Controls;
using Kernel;
using System.Windows.Threading;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Editors.Controls
{
    /// <summary>
    /// Interaction logic for TagPicker.xaml
    /// </summary>
    /// <example>C# example, user control TagPicker defined inline:
    /// <code>
    /// MyTag.TPWidthGrid = 190;
    /// MyTag.TPPopupWidth = 300;
    /// MyTag.TPNumberRowsInView = 12;
    /// MyTag.OnValidateTagEvent += new Editors.Controls.TagPicker.OnValidateTag(CheckTag);
    /// MyTag.ACBox.SuggestionMaximum = 12;
    /// MyTag.SelectedTagChanged += new RoutedPropertyChangedEventHandler ( tagPicker1_SelectedTagChanged );
    /// </code>
    /// </example>
    public partial class TagPicker : UserControl, System.ComponentModel.IDataErrorInfo, System.ComponentModel.INotifyPropertyChanged
    {
        #region Delegates

        public delegate void OnValidateTag();
        /// <summary>
        /// The add and remove accessors forward to TagValidResult, so handlers added through this
        /// event and through RegisterOnValidateTag end up in the same delegate.
        /// </summary>
        public event OnValidateTag OnValidateTagEvent
        {
            add { TagValidResult += value; }
            remove { TagValidResult -= value; }
        }

        /// <summary>
        /// Any handler already present for the same method is removed before adding, so repeated
        /// calls with the same handler do not stack extra invocations.
        /// </summary>
        public void RegisterOnValidateTag(OnValidateTag handler)
        {
            if (TagValidResult != null)
                UnregisterOnValidateTag(handler);
            OnValidateTagEvent += handler;
        }

        public void UnregisterOnValidateTag(OnValidateTag handler)
        {
            if (TagValidResult == null) return;
            // The invocation list is a snapshot array, so removing handlers inside the loop does
            // not change the array being walked.
            Delegate[] list = TagValidResult.GetInvocationList();
            for (int x = 0; x < list.Length; x++)
                if (list[x].Method == handler.Method)
                    OnValidateTagEvent -= handler;
        }

        /// <summary>
        /// Handlers match by method name only, not by target or declaring type, so a handler named
        /// CheckTag from another class still reports as registered.
        /// </summary>
        public bool IsOnValidateTagRegistered(OnValidateTag prospectiveHandler)
        {
            if (TagValidResult == null) return false;
            Delegate[] r = TagValidResult.GetInvocationList();
            for (int i = 0; i < r.Length; i++)
                if (((OnValidateTag)r[i]).Method.Name == prospectiveHandler.Method.Name)
                    return true;
            return false;
        }

        #endregion

        #region DependencyPropertys

        /// <summary>
        /// USE THIS TO BIND THE TEXT PROPERTY OF THE CONTROL.
        /// </summary>
        /// <value>Tag Name.</value>
        public string TPNameTag
        {
            // The TagPickerProperty field backs the tag name, despite its name, so bindings on
            // TPNameTag read and write it.
            get { return (string)GetValue(TagPickerProperty); }
            set { SetValue(TagPickerProperty, value); }
        }

        /// <summary>
        /// Property to bind the control Type.
        /// </summary>
        /// <value>you can use this property to bind the control  "A"nalogic "I"Tag "S"Tag or "C"ounter Type.</value>
        public string TPType
        {
            get { return (string)GetValue(TagPickerTypeProperty); }
            set { SetValue(TagPickerTypeProperty, value); }
        }

        /// <summary>
        /// Get true if error is found.
        /// </summary>
        public bool TPHasError
        {
            get { return (bool)GetValue(TPHasErrorProperty); }
            set { SetValue(TPHasErrorProperty, value); }
        }

        /// <summary>
        /// If true Accept Index for History Tags and OPC Tags.
        /// </summary>
        public bool AcceptTagIndex
        {
            get { return (bool)GetValue(AcceptTagIndexProperty); }
            set { SetValue(AcceptTagIndexProperty, value); }
        }

        private static void OnTagPickerTagNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctrl = (TagPicker)d;
            // Skips the write when the internal name already equals the bound value.
            if (ctrl.NameTag == ctrl.TPNameTag) return;
            ctrl.NameTag = ctrl.TPNameTag;
        }

        private static void OnTagPickerTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctrl = (TagPicker)d;
            ctrl.Type = ctrl.TPType;
        }

        private static object OnCoerceOnlyITag(DependencyObject d, object value)
        {
            // Null becomes an empty string, and any other value is stored as its ToString()
            // result, so an int 5 is coerced to "5".
            return value != null
                       ? value.ToString()
                       : "";
        }

        private static object OnCoerceHasError(DependencyObject d, object value)
        {
            // Null is replaced by false so the bool cast in a getter never unboxes null; any other
            // value passes through unchanged.
            if (value != null)
            {
                return value;
            }
            else
            {
                return false;
            }
        }

        #endregion

        #region AcceptReservedWords AttachedProperty

        private static void OnAcceptReservedWordsChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            // The attached property can be set on any element, but only a TagPicker copies the
            // value into its instance property and raises PropertyChanged.
            if (d is not TagPicker)
                return;

            TagPicker fe = (TagPicker)d;
            fe.AcceptReservedWords = (bool)e.NewValue;
            fe.OnPropertyChanged("AcceptReservedWords");
        }

        public static void SetAcceptReservedWords(UIElement element, bool value)
        {
            // Writes only when a value is already present and differs from the new one, so setting
            // the same value raises no change callback.
            if (element.GetValue(AcceptReservedWordsProperty) != null &&
                (bool)element.GetValue(AcceptReservedWordsProperty) != value)
                element.SetValue(AcceptReservedWordsProperty, value);
        }

        public static bool GetAcceptReservedWords(UIElement element)
        {
            return (bool)element.GetValue(AcceptReservedWordsProperty);
        }

        #endregion

        public TagPicker()
        {
            InitializeComponent();
            // The screen-tag handler is registered for the control's whole life, while the Loaded
            // handler removes itself after the first load.
            RegisterOnUpdateScreenTags(OnUpdateScreenTagsDictionary);
            Loaded += TagPicker_Loaded;
        }

        private void KeepFocus()
        {
            WPFHelper.RegisterOnFocusTagPicker(FocusTag);
        }
        private void FocusTag()
        {
            ptbTagName.Focus();
            // FocusTag unregisters itself after focusing the text box, so each KeepFocus call
            // gives at most one focus request.
            WPFHelper.UnregisterOnFocusTagPicker(FocusTag);
        }

        private void TagPicker_Loaded(object sender, RoutedEventArgs e)
        {
            // A pending name is applied only when it differs from the current one and the control
            // is visible; a collapsed or hidden control keeps its old name.
            if (pendingNameTag != tagName && base.Visibility == Visibility.Visible)
            {
                NameTag = pendingNameTag;
            }

            ptbTagName.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, TagNameAutomationId);
            ptbTagName.AcceptsOnlyITag = AdressesITag;

            // When the control loads with an error, the inner text box gets a MistyRose background
            // with black text to mark it.
            if (ptbTagName.ACBox != null)
            {
                if (ptbTagName.ACBox.TextBox != null && hasError)
                {
                    ptbTagName.ACBox.TextBox.Foreground = Brushes.Black;
                    ptbTagName.ACBox.TextBox.Background = Brushes.MistyRose;
                }
            }

            // Unsubscribing makes this setup run on the first load only; later reloads of the same
            // instance do not repeat it.
            Loaded -= TagPicker_Loaded;
        }

        private static object OnCoerceObjctsNull(DependencyObject d, object value)
        {
            if (value != null) return value;
            return false;
        }

        #region ActiveProperty

        public bool Active
        {
            get
            {
                return (bool)GetValue(ActiveProperty);
            }
            set
            {
                SetValue(ActiveProperty, value);
            }
        }

        private static void OnActiveChange(DependencyObject d,
          DependencyPropertyChangedEventArgs e)
        {
            var pnl = d as TagPicker;
            // The cast with "as" turns a null or non-bool value into null, which GetValueOrDefault
            // then reads as false and so detaches the handlers.
            var value = e.NewValue as bool?;

            if (pnl is not TagPicker)
                return;

            if (value.GetValueOrDefault(false))
            {
                pnl.GotKeyboardFocus += TextBox_GotKeyboardFocus;
                pnl.PreviewMouseLeftButtonDown += SelectivelyHandleMouseButton;
            }
            else
            {
                pnl.GotKeyboardFocus -= TextBox_GotKeyboardFocus;
                pnl.PreviewMouseLeftButtonDown -= SelectivelyHandleMouseButton;
            }
        }

        #endregion

        private static void TextBox_GotKeyboardFocus(object sender, EventArgs e)
        {
            // OriginalSource is the inner TextBox that took focus, so focusing the control through
            // its text field selects all of its text.
            var textbox = (e as RoutedEventArgs).OriginalSource as TextBox;

            if (textbox != null)
                textbox.SelectAll();
        }

    }
}
