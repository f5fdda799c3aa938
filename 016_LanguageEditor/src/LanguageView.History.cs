/*
 * Connects the language view to the editor's undo history, save commands, locate requests and
 * selection notifications. Column and row edits are wrapped in mementos tagged with the grid's
 * position in openDocuments and pushed onto undoHistory, except while an undo or redo is being
 * replayed. MenuCommand routes menu actions; every save path first commits pending edits through
 * UpdateData and then clears the history. Handlers added to the Selected event are stored in
 * previewDataGridMouseDownBtnEvent, which OnSelected invokes with the document's property
 * container.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using LanguageEditor.Objects.Properties;
using LanguageEditor.LanguageColumnInsertionUndo;
using LanguageEditor.LanguageColumnRemovalUndo;
using LanguageEditor.LanguageItemUndo;
using Editors;
using Kernel.Messages;
using Memento;
using WPFHelpers;

namespace LanguageEditor
{
    /// <summary>
    /// View for a language document
    /// </summary>
    public partial class LanguageView : IView
    {
        #region Methods 
        /// <summary>
        /// Records the insertion of column col at position newCol for lang as one undoable step;
        /// the memento finds its document by the grid's position in openDocuments.
        /// </summary>
        private void UpdateIndex(System.Windows.Controls.DataGridColumn col, int newCol, Language lang)
        {
            AddToHistory(new LanguageColumnInsertionMemento(openDocuments.IndexOf(gridLanguages), newCol, col, lang));
        }
        private void RecordLanguageChange(Language lang)
        {
            // The language's position is read from Languages at call time, so this must run while
            // lang is still in the list for the memento to hold its real index.
            AddToHistory(new LanguageColumnRemovalMemento(openDocuments.IndexOf(gridLanguages), languageDocument.Languages.IndexOf(lang), lang));
        }
        private void AddToHistory(IMemento<ArrayList> e)
        {
            // Replaying a memento triggers the same change handlers that call this method, and
            // without the InUndoRedo check each replay would be recorded as a new step.
            if (!undoHistory.InUndoRedo) { undoHistory.Do(e); }
        }
        private void RecordRowChange(int col, LanguagesDataGridItem lang)
        {
            // The row is cloned so that later edits to the live grid row do not change the
            // snapshot held in history.
            LanguageItemMemento memento = new LanguageItemMemento(openDocuments.IndexOf(gridLanguages), col, lang.Clone());
            AddToHistory(memento);
        }
        #endregion
        #region IView Members

        /// <summary>
        /// Document property for this view
        /// </summary>
        public IDocument Document
        {
            get
            {
                return languageDocument;
            }
            set
            {
                // Any value that is not a LanguageDocument leaves languageDocument null.
                languageDocument = value as LanguageDocument;
            }
        }

        /// <summary>
        /// Update the document object - should be called whenever the focus is lost
        /// So we can undo/redo by the command buttons
        /// </summary>
        public void UpdateData()
        {
            // The host of the focused element is found before focus moves, because moving focus to
            // the grid and back makes the editing element lose focus and push its value into the
            // document; with no host, focus stays on the grid.
            ContentControl cc = WPFHelper.GetVisualParent<ContentControl>(Keyboard.FocusedElement as System.Windows.Media.Visual);
            Keyboard.Focus(gridLanguages);
            if (cc == null) { return; }
            Keyboard.Focus(cc);
        }

        /// <summary>
        /// Process document type specific commands
        /// </summary>
        /// <param name="cmd"></param>
        public void MenuCommand(string cmd)
        {
            switch (cmd)
            {
                // Each save variant commits edits first and clears history afterwards, so undo
                // cannot step back past a save; SaveAll saves only this view's document here.
                case "SaveAs":
                    {
                        UpdateData();
                        languageDocument.SaveAs();
                        undoHistory.Clear();
                        break;
                    }
                case "Save":
                    {
                        UpdateData();
                        languageDocument.Save();
                        undoHistory.Clear();
                        break;
                    }
                case "SaveAll":
                    {
                        UpdateData();
                        languageDocument.Save();
                        undoHistory.Clear();
                        break;
                    }
                case "Undo":
                    {
                        Undo();
                        break;
                    }
                case "Redo":
                    {
                        Redo();
                        break;
                    }
                case "InsertLanguage":
                    {
                        ShowLanguageDialog(true);
                        break;
                    }
                case "RemoveLanguage":
                    {
                        RemoveLanguage();
                        break;
                    }
                case "ImportLanguage":
                    {
                        ImportLanguages();
                        break;
                    }
                case "ExportLanguage":
                    {
                        ExportLanguages();
                        break;
                    }
            }
        }

        #region IUndo Members
        /// <summary>
        /// How many undo operations left
        /// </summary>
        public int UndoCount
        {
            get { return undoHistory.UndoCount; }
        }
        /// <summary>
        /// How many redo operations left
        /// </summary>
        public int RedoCount
        {
            get { return undoHistory.RedoCount; }
        }
        public void Undo()
        {
            // The CanUndo and CanRedo guards make both commands do nothing on an empty history.
            if (undoHistory.CanUndo)
            {
                undoHistory.Undo();
                // The document is marked dirty and then handed to the history's ClearIsDirty, a
                // step that Redo does not take.
                languageDocument.IsDirty = true;
                undoHistory.ClearIsDirty(languageDocument);
            }
        }
        public void Redo()
        {
            if (undoHistory.CanRedo)
            {
                undoHistory.Redo();
                languageDocument.IsDirty = true;
            }
        }
        #endregion

        #region ILocate Members

        public void Highlight(EditorReference reference)
        {
            // Only LanguageEditorReference values are handled; a null or empty key, or a key with
            // no matching row, leaves the selection unchanged.
            if (reference is LanguageEditorReference)
            {
                string key = reference.GetReferenceInfo();
                if (!String.IsNullOrEmpty(key))
                {
                    foreach (LanguagesDataGridItem row in gridLanguages.Items)
                    {
                        if (row.Key == key)
                        {
                            // Only the first row whose Key matches is selected, scrolled into view
                            // and focused, because the loop returns right after it.
                            int i = gridLanguages.Items.IndexOf(row);
                            gridLanguages.SelectedIndex = i;
                            gridLanguages.ScrollIntoView(row);
                            gridLanguages.Focus();
                            return;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Editor reference in OnSelect (used in start when loading state of property grid)
        /// </summary>
        public EditorReference LateHighlight
        {
            get
            {
                return editorReference;
            }
            set
            {
                editorReference = value;
            }
        }

        #endregion

        #region ISelectable Members
        /// <summary>
        /// User selected edit field - show editors property
        /// </summary>
        public IPropertyContainer getPropertyForDoc()
        {
            // The property container is created on first request and reused afterwards, even if
            // Document is later set to another value.
            if (documentProperty == null)
            {
                documentProperty = new LanguageDocProperty(languageDocument);
            }
            return documentProperty;
        }
        /// <summary>
        /// Document is saved
        /// </summary>
        public event EventHandler Saved
        {
            // Both accessors discard the handler, so subscribers to Saved are never stored or
            // called.
            add { }
            remove { }
        }

        /// <summary>
        /// User on selected tab
        /// </summary>
        public event System.Windows.Input.MouseButtonEventHandler Selected
        {
            add
            {
                MouseButtonEventHandler prvHandler;
                MouseButtonEventHandler currHandler = previewDataGridMouseDownBtnEvent;
                // A compare-and-swap loop: it combines the new handler with a snapshot of the
                // field and stores the result only if the field still equals that snapshot;
                // otherwise it retries with the value another thread stored.
                do
                {
                    prvHandler = currHandler;
                    MouseButtonEventHandler newHandler = (MouseButtonEventHandler)Delegate.Combine(prvHandler, value);
                    currHandler = System.Threading.Interlocked.CompareExchange<MouseButtonEventHandler>(ref previewDataGridMouseDownBtnEvent, newHandler, prvHandler);
                } while (currHandler != prvHandler);
            }
            remove
            {
                MouseButtonEventHandler prvHandler;
                MouseButtonEventHandler currHandler = previewDataGridMouseDownBtnEvent;
                do
                {
                    prvHandler = currHandler;
                    // Delegate.Remove drops the last matching occurrence of value and leaves the
                    // list unchanged if value is not in it.
                    MouseButtonEventHandler newHandler = (MouseButtonEventHandler)Delegate.Remove(prvHandler, value);
                    currHandler = System.Threading.Interlocked.CompareExchange<MouseButtonEventHandler>(ref previewDataGridMouseDownBtnEvent, newHandler, prvHandler);
                } while (currHandler != prvHandler);
            }
        }
        /// <summary>
        /// Called when user has selected something in editor
        /// </summary>
        public void OnSelected()
        {
            if (previewDataGridMouseDownBtnEvent != null)
            {
                // Handlers receive the property container as sender and null event args.
                previewDataGridMouseDownBtnEvent(this.getPropertyForDoc(), null);
            }
        }
        /// <summary>
        /// Called when user has selected something in editor
        /// </summary>
        public void OnSelected(BoolEventArgs e)
        {
            // The BoolEventArgs argument is ignored; this overload behaves exactly like the
            // parameterless one.
            OnSelected();
        }

        public System.Windows.FrameworkElement Container
        {
            // The view supplies no container element and always returns null.
            get { return null; }
        }

        #endregion
        #endregion

    }
}
