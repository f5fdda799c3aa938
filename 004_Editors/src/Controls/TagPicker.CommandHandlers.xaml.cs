/*
 * Holds the tag picker's command and event logic: subscribing and unsubscribing property-changed
 * listeners, marking an error, opening a tag browser whose chosen name is normalized and written
 * into ptbTagName, and clipboard copy, cut and paste on that text box. The PropertyChanged event
 * is stored in the propertyChanged delegate field. Its accessors update that field with a
 * compare-and-swap loop. OnPropertyChanged raises it from that field. The register and unregister
 * helpers go through those accessors.
 */
using Kernel;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.ComponentModel;
using WPFHelpers.Controls;
using System.Windows.Media;
using WPFHelpers;
using WPFHelpers.Converters;

namespace Editors.Controls
{
    /// <summary>
    /// Interaction logic for TagPicker.xaml
    /// </summary>
    public partial class TagPicker : UserControl, IDataErrorInfo, INotifyPropertyChanged
    {
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (propertyChanged == null)
                 PropertyChanged += handler;
            else
            {
                // Removing every subscribed handler with the same target method first means
                // registering a method twice leaves only one subscription.
                UnregisterOnPropertyChanged(handler);
                PropertyChanged += handler;
            }
                
        }
        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (propertyChanged != null)
            {
                // The invocation list is an array snapshot, so the removals inside the loop do not
                // change what is being iterated.
                var d = propertyChanged.GetInvocationList();
                for (var i = 0; i < d.Length; i++)
                {
                    // Only the Method is compared, not the Target, so handlers bound to other
                    // instances with the same method are removed as well.
                    if (d[i].Method == handler.Method)
                    {
                        PropertyChanged -= (PropertyChangedEventHandler)d[i];
                    }
                }
            }
        }

        public void SetError(string msg)
        {
            
                // Both error flags are set and the message is kept, so one call is enough to put
                // the control into its error state.
                hasError = true;
            
            TPHasError = true;
            errorMessage = msg;
        }

        private void OnBrowseClick(object sender, RoutedEventArgs e)
        {
            // Listeners are notified before the browser is built and shown, and
            // OpenTagBrowserDialogClosed fires after focus returns, so callers see matching open
            // and close notifications.
            if (OpenTagBrowserDialog != null)
                OpenTagBrowserDialog(this);
            if (OpenTagBrowserDialogReference != null)
                OpenTagBrowserDialogReference();

            TagBrowser tb = new TagBrowser(excludedATags, blockedTagDocuments);
            try
            {
                // If no parent window is found or assigning the owner throws, the exception is
                // swallowed and the dialog is still shown, just without an owner.
                tb.Owner = WPFHelper.GetVisualParent<Window>(sender as Visual);
                tb.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            catch
            { }
            MockHelper.Mock.notification.genericWindow = tb;
            MockHelper.Mock.notification.GenericShowDialog();
            bool? result = MockHelper.Mock.notification.genericDialogResult;
            if (result == true)
            {
                string tagName = MockHelper.Mock.notification.tagSelected;
                // Names are stored with a leading "@", so a selection of "Pump" becomes "@Pump".
                if (!tagName.StartsWith("@"))
                    tagName = "@" + tagName;

                // Only the first parsed token is looked at. If there is none, or it reports an
                // error, tag stays null and the name is used without a suffix.
                GeneralTagEnumerator enumerator = new GeneralTagEnumerator(tagName, null);
                ITypeString tag = null;
                if (enumerator.MoveNext())
                {
                    if (enumerator.Current.ErrorCode.Key == EnumTagStringErrors.NoError)
                    {
                        tag = enumerator.FindTag(enumerator.Current);
                    }
                }

                // When AdressesITag is true, a vector tag gets "[" and a TagManager gets ".", so
                // "@Pump" resolving to an AbstractVector is written as "@Pump[" to be completed by
                // the user.
                if (tag is AbstractVector)
                {
                    if(AdressesITag)
                        tagName += "[";
                }
                else if (tag is TagManager)
                {
                    if (AdressesITag)
                        tagName += ".";
                }

                ptbTagName.Valor = tagName;
            }
            // Focus goes back to the text box whether or not a tag was chosen.
            ptbTagName.Focus();
            if (OpenTagBrowserDialogClosed != null)
                OpenTagBrowserDialogClosed(this);
        }

        

        private void OnPropertyChanged(string prop)
        {
           
            // The event is raised only when at least one handler is subscribed.
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }





        private void OnClick(object sender, MouseButtonEventArgs e)
        {
            // The cast throws if the handler is attached to anything other than a PhiTextBox.
            PhiTextBox ptb = (PhiTextBox)sender;

            ptb.ContextMenu.IsOpen = true;
        }

        /// <summary>
        /// Copy the selected text to the clipboard
        /// </summary>
        private void CopyCmdExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Copy, cut and paste always act on ptbTagName, whatever the command's sender.
            PhiTextBox ptb = this.ptbTagName;

            StringBuilder text = new StringBuilder();
            text.Append(ptb.TextBox.SelectedText);
            
            Clipboard.SetData(System.Windows.DataFormats.Text, text.ToString());

        }

        /// <summary>
        /// Cut the selected text to the clipboard
        /// </summary>
        private void CutCmdExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            PhiTextBox ptb = this.ptbTagName;

            StringBuilder text = new StringBuilder();
            text.Append(ptb.TextBox.SelectedText);

            Clipboard.SetData(System.Windows.DataFormats.Text, text.ToString());

            // The selection is cleared only after the clipboard write, so the cut text is not
            // lost.
            ptb.TextBox.SelectedText = string.Empty;
        }

        /// <summary>
        /// Impleme tacao of the 'OnCanExecute' event handler. Can the command be executed?
        /// </summary>
        public void PasteCmdCanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Paste is always enabled, even when the clipboard holds no text.
            e.CanExecute = true;

        }

        /// <summary>
        /// Implementacao of the 'OnCanExecute' event handler. Can the command be executed?
        /// </summary>
        public void CopyCmdCanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Implementacao of the 'OnCanExecute' event handler. Can the command be executed?
        /// </summary>
        public void CutCmdCanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            PhiTextBox ptb = this.ptbTagName;
            if (ptb.TextBox != null)
            {
                // Cut is enabled only when the inner TextBox exists and has a non-empty selection.
                if (ptb.TextBox.SelectedText != null && ptb.TextBox.SelectedText.Length > 0)
                {
                    e.CanExecute = true;
                    return;
                }
            }

            e.CanExecute = false;
        }

        /// <summary>
        /// Paste text from clipboard into the control at the caret position.
        /// </summary>
        private void PasteCmdExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            StringBuilder text;
            
            PhiTextBox ptb = this.ptbTagName;
            text = new StringBuilder();
            // The current text is copied, the clipboard text is inserted at the caret, and the
            // caret moves past it. For example, "AB" with the caret at 1 and clipboard "xy"
            // becomes "AxyB" with the caret at 3.
            text.Append(ptb.TextBox.Text, 0, ptb.TextBox.Text.Length);

            string clipboard = Clipboard.GetText();
            int caretIndex = ptb.TextBox.CaretIndex;
            text.Insert(ptb.TextBox.CaretIndex, clipboard);
            ptb.TextBox.Text = text.ToString();
            ptb.TextBox.CaretIndex = caretIndex + clipboard.Length;
        }

        //INotifyPropertyChanged implementation
        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // The new delegate is built from a snapshot and swapped in only if the field still
                // holds that snapshot, and otherwise it retries, so concurrent subscriptions are
                // not lost.
                PropertyChangedEventHandler prev, curr;
                while (true)
                {
                    prev = this.propertyChanged;
                    var upd = (PropertyChangedEventHandler)Delegate.Combine(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, upd, prev);
                    if (curr == prev)
                    {
                        break;
                    }
                }
            }
            remove
            {
                // Removal mirrors the add loop, retrying until no other change slipped in between
                // reading and swapping.
                PropertyChangedEventHandler prev, curr;
                while (true)
                {
                    prev = this.propertyChanged;
                    var upd = (PropertyChangedEventHandler)Delegate.Remove(prev, value);
                    curr = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, upd, prev);
                    if (curr == prev)
                    {
                        break;
                    }
                }
            }
        }
        #endregion
    }
}
