/*
 * Runs the editor's right-click menu, the function combo that lists signatures and jumps the caret
 * to a chosen function, the timer that hides the validation result, and disposal of the function
 * library view. The context menu is rebuilt on each show, and the click handler picks the action
 * by comparing the clicked header with the same localized strings used to build it. The combo is
 * refilled from the document's parsed elements with its selection handler detached, and the
 * isCodeSyncing flag lets one selection change pass without moving the caret. Disposal detaches
 * handlers, disposes the document and drops this view's entry from the compiled function cache,
 * which is keyed by GetHashCode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Editors;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Folding;
using Kernel.Exceptions;
using WPFHelpers;
using ConfigSuite.Internationalization;
using Kernel;

namespace FunctionLibrary
{
    public partial class FunctionLibraryView : Grid, IView, ISelectable, IDisposable, INotifyPropertyChanged
    {
        //---------------------------------------------------------------------
        private void ShowEditorContextMenu(object sender, MouseButtonEventArgs e)
        {
            TextViewPosition? oPosition = null;
            // With no mouse event the caret stays where it is.
            if (e != null)
            {
                oPosition = textEditor.GetPositionFromPoint(e.GetPosition(textEditor));

                // A point that maps to no text position leaves the caret unchanged.
                if (oPosition.HasValue)
                    textEditor.TextArea.Caret.Position = (TextViewPosition) oPosition;
            }

            // A fresh menu on every show keeps items from a previous show from piling up.
            ContextMenu = new ContextMenu();
            AddContextMenuItem(StringTable.GView_ContextMenuItem_Copy);
            AddContextMenuItem(StringTable.GView_ContextMenuItem_Cut);
            AddContextMenuItem(StringTable.GView_ContextMenuItem_Paste);
        }

        private MenuItem AddContextMenuItem(string sHeaderText)
        {
            var oMenuItem = new MenuItem();
            if (ContextMenu is null)
                ContextMenu = new ContextMenu();
            ContextMenu.Items.Add(oMenuItem);
            oMenuItem.Header = sHeaderText;
            // Spaces are stripped from the header to form the name, e.g. "Select All" becomes
            // "SelectAll".
            oMenuItem.Name = sHeaderText.Replace(" ", ""); 
            oMenuItem.Click += OnContextMenuItemClick;
            return oMenuItem;
        }

        private void OnContextMenuItemClick(object sender, RoutedEventArgs e)
        {
            var oItem = sender as MenuItem;
            if (oItem is null)
                return;

            // The header must equal exactly the string passed to AddContextMenuItem, or the click
            // does nothing.
            if (oItem.Header.ToString().CompareTo(StringTable.GView_ContextMenuItem_Copy) == 0)
            {
                textEditor.Copy();
            }
            else if (oItem.Header.ToString().CompareTo(StringTable.GView_ContextMenuItem_Paste) == 0)
            {
                textEditor.Paste();
                // Copy leaves the text unchanged, so only Paste and Cut mark the document dirty.
                document.IsDirty = true;
            }
            else if (oItem.Header.ToString().CompareTo(StringTable.GView_ContextMenuItem_Cut) == 0)
            {
                textEditor.Cut();
                document.IsDirty = true;
            }
        }

        //---------------------------------------------------------------------
        private void PopulateFunctionCombo(FunctionLibraryDocument document)
        {
            try
            {
                // The load runs first, so a parse failure leaves the combo's items, selection and
                // handler untouched.
                document.LoadFunctionLibraryElements();

                // The index is kept so the selection survives the refill, and the handler is
                // detached so clearing and re-filling the combo does not move the caret.
                var iIndex = m_oFunctionCombo.SelectedIndex;
                m_oFunctionCombo.SelectionChanged -= OnFunctionSelectionChanged;

                m_oFunctionCombo.Items.Clear();

                foreach (var element in document.FunctionLibraryElements)
                    m_oFunctionCombo.Items.Add(prepareSignature(element.Signature));

                m_oFunctionCombo.SelectedIndex = iIndex;

                m_oFunctionCombo.SelectionChanged += OnFunctionSelectionChanged;
            }
            catch (UserFunctionParseException)
            {
                //if user function could not be parsed, do not reset function combo
            }
        }

        //---------------------------------------------------------------------
        protected static string prepareSignature(string signature, bool removeReturnType = false)
        {
            if (string.IsNullOrEmpty(signature))
                return "";

            var result = signature;

            // Every occurrence of each modifier with its trailing space is removed, e.g. "public
            // static int Foo(int a)" becomes "int Foo(int a)".
            result = result.Replace("public ", "");
            result = result.Replace("static ", "");
            result = result.Replace("extern ", "");

            // Everything before the first space is cut, so "int Foo(int a)" becomes " Foo(int a)",
            // with the leading space kept.
            if (removeReturnType)
                result = result.Remove(0, result.IndexOf(" "));

            return result;
        }

        //---------------------------------------------------------------------
        private void OnFunctionSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The flag is cleared here, so it skips exactly one selection change.
            if (isCodeSyncing)
            {
                isCodeSyncing = false;
                return;
            }

            var selectedItem = (string) m_oFunctionCombo.SelectedValue;

            if (selectedItem != null)
            {
                textEditor.Focus();

                // For "int Foo(int a)" this searches for "int Foo", and the caret goes to its
                // first occurrence anywhere in the editor text.
                var functionCode = selectedItem.Split('(')[0];
                var functionCodeOffset = textEditor.Text.IndexOf(functionCode);

                if (functionCodeOffset >= 0)
                {
                    textEditor.CaretOffset = functionCodeOffset;
                    textEditor.TextArea.Caret.BringCaretToView();
                }
            }
        }

        /// <summary>
        /// The timer stops itself, so each Start hides the validation result once.
        /// </summary>
        public void timer_Tick(object sender, EventArgs e)
        {
            (sender as DispatcherTimer).Stop();
            ScriptValidationResult.Visibility = Visibility.Hidden;
            txtValidationResult.Visibility = Visibility.Hidden;
            txtValidationResult.Text = "";
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls do nothing after the first.
            if (isDisposed)
                return;

            if (disposing)
            {
                // Each handler removed here must match the one attached to the same event, or the
                // view stays subscribed.
                textEditor.TextArea.PreviewKeyUp -= OnEditorKeyDown;
                textEditor.TextArea.PreviewMouseUp -= OnEditorMouseUp;
                textEditor.TextArea.TextEntering -= OnTextEntered;
                textEditor.TextArea.TextEntered -= OnTextEntered2;

                PreviewMouseDown -= ActivateDockOnMouseDown;
                m_oFunctionCombo.SelectionChanged -= OnFunctionSelectionChanged;
                if (document != null)
                {
                    document.UnregisterOnPropertyChanged(OnDocumentPropertyChanged);
                    document.Dispose();
                }
                document = null;
                foldingManager = null;
                foldingStrategy = null;
                textEditor = null;

                // Removes only the cache entry keyed by this view's hash code.
                if (FunctionLibraryManager.CompiledFunctions.ContainsKey(GetHashCode()))
                    FunctionLibraryManager.CompiledFunctions.Remove(GetHashCode());
            }

            isDisposed = true;
        }
    }
}
