/*
 * Hosts a tag-entry control that lets other code validate tag names and mirrors its dependency
 * properties into plain instance properties. Validators go into a multicast delegate through a
 * lock-free event accessor; the Register, Unregister and IsRegistered helpers read its invocation
 * list to avoid stacking the same handler. Property callbacks copy TPNameTag, TPType and
 * AcceptReservedWords onward, and the Active flag attaches or detaches the focus and mouse hooks.
 * When the control loads, it applies a pending name, sets the automation id and may recolour the
 * inner text box.
 */
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using WPFHelpers.Controls;
using System.ComponentModel;
using System;
using Kernel;
using WPFHelpers;

namespace Editors.Controls
{
    /// <summary>
    /// Lógica de interacción para TagPicker.xaml
    /// </summary>
    public partial class TagPicker : UserControl, IDataErrorInfo, INotifyPropertyChanged
    {
        #region Events Declaration

        public delegate ErrorResult OnValidateTag(string type, string value, EditorBase callerEditor, bool acceptTagIndex);

        public event OnValidateTag OnValidateTagEvent
        {
            add
            {
                // Lock-free add: read the current list, combine, and publish only if no other
                // thread replaced the field in between; otherwise retry with the newer list.
                OnValidateTag orgHandler;
                OnValidateTag newHandler;
                do
                {
                    orgHandler = sxVpUpltYD;
                    newHandler = (OnValidateTag)Delegate.Combine(orgHandler, value);
                }
                while (Interlocked.CompareExchange(ref sxVpUpltYD, newHandler, orgHandler) != orgHandler);
            }
            remove
            {
                // Same compare-and-swap retry as add, so concurrent removals never lose each
                // other's changes.
                OnValidateTag orgHandler;
                OnValidateTag newHandler;
                do
                {
                    orgHandler = sxVpUpltYD;
                    newHandler = (OnValidateTag)Delegate.Remove(orgHandler, value);
                }
                while (Interlocked.CompareExchange(ref sxVpUpltYD, newHandler, orgHandler) != orgHandler);
            }
        }

        /// <summary>
        /// Registers a <see cref="OnValidateTag"/> event.
        /// </summary>
        /// <param name="handler"><see cref="OnValidateTag"/> event handler</param>
        public void RegisterOnValidateTag(OnValidateTag handler)
        {
            // Removes earlier copies before adding, so registering the same handler twice still
            // leaves one entry: [h] becomes [] and then [h] again.
            if (sxVpUpltYD != null)
            {
                UnregisterOnValidateTag(handler);
            }
            OnValidateTagEvent += handler;
        }

        /// <summary>
        /// Unregister a <see cref="OnValidateTag"/> event.
        /// </summary>
        /// <param name="handler"><see cref="OnValidateTag"/> event handler</param>
        public void UnregisterOnValidateTag(OnValidateTag handler)
        {
            if (sxVpUpltYD != null)
            {
                // For each entry whose method matches, the handler is removed once; entries from
                // another target with the same method stay, because removal also compares targets.
                Delegate[] invocationList = sxVpUpltYD.GetInvocationList();
                for (int i = 0; i < invocationList.Length; i++)
                {
                    if (invocationList[i].Method == handler.Method)
                    {
                        OnValidateTagEvent -= handler;
                    }
                }
            }
        }

        /// <summary>
        /// Checks if a handler is already registered on the event OnValidateTag.
        /// </summary>
        /// <param name="prospectiveHandler"><see cref="OnValidateTag"/> event handler to check</param>
        public bool IsOnValidateTagRegistered(OnValidateTag prospectiveHandler)
        {
            if (sxVpUpltYD != null)
            {
                Delegate[] invocationList = sxVpUpltYD.GetInvocationList();
                for (int i = 0; i < invocationList.Length; i++)
                {
                    // Matches on the method name only, so a different method or class with the
                    // same name also counts as registered.
                    if (((OnValidateTag)invocationList[i]).Method.Name == prospectiveHandler.Method.Name) return true;
                }
            }
            return false;
        }

        #endregion Events Declaration

        #region Dependency Properties

        #region TagPickerProperty

        public string TPNameTag
        {
            get { return (string)GetValue(TagPickerProperty); }
            set
            {
                SetValue(TagPickerProperty, value);
            }
        }

        private static void OnErrorPosChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            TagPicker tp = (TagPicker)sender;

            // Assigns only on a real difference, which skips a redundant NameTag set.
            if (tp.TPNameTag != tp.NameTag)
            {
                tp.NameTag = tp.TPNameTag;
            }
        }

        /// <summary>
        /// Normalises the value: null becomes "" and anything else its ToString text, so 5 becomes
        /// "5".
        /// </summary>
        private static object OnCoerceErrorPos(object sender, object value)
        {
            if (value == null)
            {
                return "";
            }
            return value.ToString();
        }

        #endregion TagPickerProperty

        #region TagPickerTypeProperty

        public string TPType
        {
            get { return (string)GetValue(TagPickerTypeProperty); }
            set { SetValue(TagPickerTypeProperty, value); }
        }

        private static void OnPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            TagPicker tp = (TagPicker)sender;
            // Mirrors the dependency value into Type on every change.
            tp.Type = tp.TPType;
        }

        #endregion TagPickerTypeProperty

        #region TPHasErrorProperty

        #region HasError

        public bool TPHasError
        {
            get { return (bool)GetValue(TPHasErrorProperty); }
            set
            {
                SetValue(TPHasErrorProperty, value);
            }
        }

        /// <summary>
        /// Turns a null into false so the bool getter's cast always has a value.
        /// </summary>
        private static object OnCoerceErrorShow(object sender, object value)
        {
            if (value == null)
            {
                return false;
            }
            return value;
        }

        #endregion HasError

        #endregion TPHasErrorProperty

        #region AcceptTagIndexProperty

        public bool AcceptTagIndex
        {
            get { return (bool)GetValue(AcceptTagIndexProperty); }
            set { SetValue(AcceptTagIndexProperty, value); }
        }

        #endregion AcceptTagIndexProperty

        #region AcceptReservedWordsProperty

        private static void OnAcceptReservedWordsChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            TagPicker tp = (TagPicker)sender;
            // Copies the new value into the instance property and raises PropertyChanged so
            // bindings on AcceptReservedWords refresh.
            tp.AcceptReservedWords = (bool)e.NewValue;
            tp.OnPropertyChanged("AcceptReservedWords");
        }

        public static void SetAcceptReservedWords(UIElement element, bool value)
        {
            // Writes only when the value is unset or differs, which skips a redundant SetValue and
            // its change callback.
            if (element.GetValue(AcceptReservedWordsProperty) == null ||
                (bool)element.GetValue(AcceptReservedWordsProperty) != value)
                element.SetValue(AcceptReservedWordsProperty, value);
        }

        public static bool GetAcceptReservedWords(UIElement element)
        {
            return (bool)element.GetValue(AcceptReservedWordsProperty);
        }

        #endregion AcceptReservedWordsProperty

        #endregion Dependency Properties

        #region TagProperty

        public bool Active
        {
            get { return (bool)GetValue(ActiveProperty); }
            set { SetValue(ActiveProperty, value); }
        }

        private static void OnActiveChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            TagPicker tp = sender as TagPicker;
            if (tp == null)
            {
                return;
            }
            // True attaches the focus and mouse hooks; false or a non-bool value detaches them.
            // Removing with new delegate instances works because delegates compare equal by method
            // and target.
            if (e.NewValue is bool val && val == true)
            {
                tp.GotKeyboardFocus += new KeyboardFocusChangedEventHandler(OnCreatePicker);
                tp.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(OnPreviewMouseLeftButtonDown);
            }
            else
            {
                tp.GotKeyboardFocus -= new KeyboardFocusChangedEventHandler(OnCreatePicker);
                tp.PreviewMouseLeftButtonDown -= new MouseButtonEventHandler(OnPreviewMouseLeftButtonDown);
            }
        }

        /// <summary>
        /// Null is coerced to false, like TPHasError.
        /// </summary>
        private static object OnCoerceActive(object sender, object value)
        {
            if (value == null)
            {
                return false;
            }
            return value;
        }
        #endregion TagProperty

        public TagPicker()
        {
            InitializeComponent();
            // Screen-tag updates are hooked at construction, while the rest of the setup waits for
            // Loaded.
            this.Loaded += OnLoaded;
            RegisterOnUpdateScreenTags(UpdateScreenTags);
        }

        private void TuneTagPicker()
        {
            WPFHelper.RegisterOnFocusTagPicker(TagPickerHasFocus);
        }

        /// <summary>
        /// A one-shot handler: it focuses the text box, then unregisters itself, so each
        /// TuneTagPicker call yields at most one focus move.
        /// </summary>
        private void TagPickerHasFocus()
        {
            ptbTagName.Focus();
            WPFHelper.UnregisterOnFocusTagPicker(TagPickerHasFocus);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Detaching first makes this setup run once, even if Loaded fires again.
            this.Loaded -= OnLoaded;

            // The pending name is applied only when it differs from MMFpLMsJ63 and the control is
            // visible.
            if (UfcpquUJx2 != MMFpLMsJ63 && Visibility == Visibility.Visible)
            {
                NameTag = UfcpquUJx2;
            }

            // The automation id comes from GetDescription, so UI automation finds the box by the
            // same text.
            AutomationProperties.SetAutomationId(ptbTagName, GetDescription());
            ptbTagName.AcceptsOnlyITag = AdressesITag;

            // The inner text box may not exist yet, so both levels are checked before recolouring.
            if (ptbTagName.ACBox != null && ptbTagName.ACBox.TextBox != null)
            {
                if (GWZpQ2tvtK)
                {
                    // When GWZpQ2tvtK is set, the text is shown in black on a MistyRose
                    // background.
                    ptbTagName.ACBox.TextBox.Foreground = Brushes.Black;
                    ptbTagName.ACBox.TextBox.Background = Brushes.MistyRose;
                }
            }
        }
    }
}
