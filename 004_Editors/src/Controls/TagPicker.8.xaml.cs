/*
 * Implements the tag picker's behaviour: a browse button that opens a tag browser dialog, change
 * notification for bindings, and clipboard commands for the tag-name text box. Browsing takes the
 * chosen tag, adds a leading "@" if it lacks one, and tries to resolve it. When AdressesITag is
 * set and the tag resolves to a vector or a tag manager, it appends "[" or "." so typing can carry
 * on into an element or member. The PropertyChanged handlers live in cb, which the event
 * accessors, the register and unregister helpers and OnPropertyChanged all share.
 */
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Editors.Objects;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using WPFHelpers.Controls;
using System.Windows.Threading;

namespace Editors.Controls
{
    /// <summary>
    /// Interaction logic for TagPicker.xaml
    /// </summary>
    public partial class TagPicker : UserControl, IDataErrorInfo, INotifyPropertyChanged
    {
        public void SetError(string msg)
        {
            // Marks the control as in error and stores the message in GSnp6aq5k5. GWZpQ2tvtK is
            // only assigned when it is still false, so a control already flagged is left as it is.
            TPHasError = true; GSnp6aq5k5 = msg; if (GWZpQ2tvtK == false) GWZpQ2tvtK = true;
        }

        private void BrowseButton_Click(object sender, RoutedEventArgs e)
        {
            TagBrowser tb = null;
            bool? showResult = null;
            string atag = "";

            if (bx != null)
                bx(this);

            if (bz != null)
                bz();

            tb = new TagBrowser(VPFpk5k06S, MOPp9wW66r);

            // Finding the owning window may fail, for example when the sender is not a Visual; any
            // exception is ignored and the dialog is still shown, just without an owner or centred
            // placement.
            try
            {
                tb.Owner = WPFHelpers.WPFHelper.GetVisualParent<Window>(sender as Visual);
                tb.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            catch
            {

            }

            // The dialog is shown through the shared notification object: the window is assigned,
            // shown modally, and the result and selected tag are then read back from that same
            // object, so these three steps must stay in this order.
            WPFHelpers.MockHelper.Mock.notification.genericWindow = tb;

            WPFHelpers.MockHelper.Mock.notification.GenericShowDialog();

            showResult = WPFHelpers.MockHelper.Mock.notification.genericDialogResult;

            // A null result (dialog closed without a choice) is treated the same as false, and the
            // text is left unchanged.
            if (showResult.GetValueOrDefault())
            {
                atag = WPFHelpers.MockHelper.Mock.notification.tagSelected;

                // Example: a selection of "Motor1" becomes "@Motor1"; "@Motor1" is kept as it is.
                if (!atag.StartsWith("@"))
                    atag = "@" + atag;

                var tagfind = new GeneralTagEnumerator(atag, (Dictionary<string, string>)null);
                object treg = null;

                // Only the first token of the tag is looked at, and a lookup is attempted only
                // when it parsed with NoError; otherwise treg stays null and no suffix is added.
                if (((TagEnumerator)tagfind).MoveNext())
                {
                    var item = ((TagEnumerator)tagfind).Current;
                    if (item.ErrorCode.Key == EnumTagStringErrors.NoError)
                        treg = tagfind.FindTag(item);
                }

                if (treg != null && AdressesITag)
                {
                    if (treg is AbstractVector)
                    {
                        atag += "[";
                    }
                    else if (treg is TagManager)
                    {
                        atag += ".";
                    }
                }

                ptbTagName.Valor = atag;
            }

            // Focus returns to the text box whether or not a tag was chosen.
            ptbTagName.Focus();
            if (ca != null)
                ca(this);
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler current = cb;
                PropertyChangedEventHandler previous;
                // Lock-free add: the combined delegate is stored only if cb still holds the value
                // that was read; if another thread changed it in the meantime, the loop retries
                // with the new value.
                do
                {
                    previous = current;
                    var combined = (PropertyChangedEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref cb, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                PropertyChangedEventHandler current = cb;
                PropertyChangedEventHandler previous;
                do
                {
                    previous = current;
                    var removed = (PropertyChangedEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref cb, removed, previous);
                }
                while (current != previous);
            }
        }
        //
        // Summary:
        //     Regista um evento para ser notificado quando uma propriedade muda
        //
        // Parameters:
        //   handler:
        //     Delegate do evento
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            // Any handlers that use the same method are removed first, so registering one handler
            // repeatedly leaves a single subscription.
            if (cb != null)
                UnregisterOnPropertyChanged(handler);
            PropertyChanged += handler;
        }
        //
        // Summary:
        //     Deregista um evento a ser notificado quando uma propriedade muda
        //
        // Parameters:
        //   handler:
        //     Delegate do evento
        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (cb == null)
                return;
            Delegate[] invocationList = cb.GetInvocationList();
            for (int i = 0; i < invocationList.Length; i++)
            {
                Delegate @delegate = invocationList[i];
                // Handlers are matched by method alone, not by target, so every subscribed
                // delegate for that method is removed, whichever object it was bound to.
                if (@delegate.Method == handler.Method)
                {
                    PropertyChanged -= (PropertyChangedEventHandler)@delegate;
                }
            }
        }

        private void OnPropertyChanged(string name)
        {
            if (cb != null)
            {
                // The event is raised only when there is at least one subscriber.
                cb(this, new PropertyChangedEventArgs(name));
            }
        }

        private void TagName_OpenContextMenu(object sender, MouseButtonEventArgs e)
        {
            ((PhiTextBox)sender).ContextMenu.IsOpen = true;
        }

        private void CutCmdExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            StringBuilder selctTxt = new StringBuilder();

            selctTxt.Append(ptbTagName.TextBox.SelectedText);
            Clipboard.SetData(DataFormats.Text, selctTxt.ToString());
            // Clearing the selection after it has been copied turns the copy into a cut.
            ptbTagName.TextBox.SelectedText = "";
        }

        private void CopyCmdExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            StringBuilder selctTxt = new StringBuilder();
            selctTxt.Append(ptbTagName.TextBox.SelectedText);
            Clipboard.SetData(DataFormats.Text, selctTxt.ToString());
        }

        private void PasteCmdExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            StringBuilder fnlTxt = new StringBuilder();
            string cpTxt = Clipboard.GetText();
            int end = ptbTagName.TextBox.CaretIndex;
            fnlTxt.Append(ptbTagName.TextBox.Text, 0, ptbTagName.TextBox.Text.Length);
            // The clipboard text goes in at the caret, and any selected text stays in place.
            // Example: text "AB", caret 1 and clipboard "x" give "AxB", with the caret moved to 2.
            fnlTxt.Insert(ptbTagName.TextBox.CaretIndex, cpTxt);
            ptbTagName.TextBox.Text = fnlTxt.ToString();
            ptbTagName.TextBox.CaretIndex = end + cpTxt.Length;
        }

        public void CutCmdCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Cut is enabled only when the inner text box exists and has a non-empty selection;
            // copy and paste are always enabled.
            if (ptbTagName.TextBox != null)
            {
                if (ptbTagName.TextBox.SelectedText != null
                    && ptbTagName.TextBox.SelectedText.Length > 0)
                {
                    e.CanExecute = true;
                }
                else
                {
                    e.CanExecute = false;
                }
            }
            else
            {
                e.CanExecute = false;
            }
        }

        public void CopyCmdCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        public void PasteCmdCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
    }
}
