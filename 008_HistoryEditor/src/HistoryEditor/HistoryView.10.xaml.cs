/*
 * Part of a scroll-viewer view over a history document: it drops items with status zero from the
 * item list, moves focus or row selection to the spot an editor reference names, builds the
 * document's property container on first request, and tears the view down. Teardown unhooks the
 * view's handlers from the document, its default item and each history item before disposing them,
 * so none of them calls back into a disposed view.
 */
using Editors;
using HistoryEditor.Objects.Properties;
using Kernel.Messages;
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using WPFHelpers.Controls;

namespace HistoryEditor
{
    public partial class HistoryView : ScrollViewer
    {
        private void RefreshFilteredItems()
        {
            if (historyItems is not null)
            {
                // ToList snapshots the matching items first, so removing them does not change the
                // sequence being enumerated; a null list leaves nothing to remove.
                foreach (HistoryItem item in (from i in historyItems where i.Status == 0 select i).ToList())
                    historyItems.Remove(item);
            }
        }

        public void Highlight(EditorReference reference)
        {
            // References of any other type are ignored.
            if (reference is not HistoryEditorReference reference2)
                return;
            // Info "Trigger" or "Enable" moves keyboard focus to that control and returns; any
            // other Info value falls through to row selection below.
            switch (reference2.Info)
            {
                case "Trigger":
                    FocusManager.SetFocusedElement(this, m_oTagPickerTrigger.GetTextObj());
                    m_oTagPickerTrigger.GetTextObj().SelectAll();
                    m_oTagPickerTrigger.GetTextObj().Focus();
                    return;
                case "Enable":
                    FocusManager.SetFocusedElement(this, (PhiTextBox)EnableControl.expContent());
                    EnableControl.FocusTagExpression();
                    EnableControl.Focus();
                    return;
            }
            // Line -1 means select by id: the first item whose HistoryID equals the reference's Id
            // is selected and scrolled into view, and if none matches nothing changes.
            if (reference2.Line == -1)
            {
                foreach (HistoryItem current in HistoryItems)
                {
                    if (current.HistoryID == reference2.Id)
                    {
                        dgHistoryItems.SelectedItem = current;
                        dgHistoryItems.ScrollIntoView(current);
                        return;
                    }
                }
                return;
            }
            if (historyItems.Count > reference2.Line)
            {
                HistoryItem historyItem2 = historyItems[reference2.Line];
                dgHistoryItems.SelectedItem = historyItem2;
                dgHistoryItems.ScrollIntoView(historyItem2);
            }
        }

        public EditorReference LateHighlight
        {
            get { return fyBk7HqurOQ; }
            set { fyBk7HqurOQ = value; }
        }

        /// <summary>
        /// The container is created on the first call and the same instance is returned afterwards.
        /// </summary>
        public IPropertyContainer getPropertyForDoc()
        {
            if (docProperty is null)
            {
                docProperty = new HistoryDocProperty(Document);
            }
            return docProperty;
        }

        public void Dispose()
        {
            // Passing true releases managed resources; suppressing finalization means no later
            // cleanup runs through the finalizer.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // A repeated call returns here, so teardown runs at most once.
            if (isDisposed)
                return;
            if (disposing)
            {
                if (sCokdah8upe is not null)
                {
                    sCokdah8upe.Clear();
                    sCokdah8upe = null;
                }
                if (controlList is not null)
                {
                    controlList.Clear();
                    controlList = null;
                }
                if (document is not null)
                {
                    // Handlers are removed before document.Dispose so the disposed document cannot
                    // raise events into this view.
                    document.UnregisterFillViewEvent(OnDocumentChanged);
                    document.UnregisterOnPropertyChanging(OnHistoryPropertyChanging);
                    document.UnregisterOnPropertyChanged(OnItemPropertyChanged);
                    if (document.DefaultItem is not null)
                    {
                        document.DefaultItem.UnregisterOnPropertyChanged(OnItemPropertyChanged);
                        document.DefaultItem.UnregisterOnPropertyChanging(OnHistoryPropertyChanging);
                        document.DefaultItem.Dispose();
                        document.DefaultItem = null;
                    }
                    // The view's own input, selection and grid edit handlers are detached only
                    // when a document is present.
                    base.PreviewKeyDown -= HandleKeyDown;
                    base.PreviewMouseDown -= OnHeaderMouseDown;
                    SelectDocPropertiesEvent -= ANjkdtSUYUP;
                    dgHistoryItems.BeginningEdit -= HandleBeginningEdit;
                    dgHistoryItems.CellEditEnding -= HandleCellEditEnding;
                    document.Dispose();
                    document = null;
                }
                // Each item loses both handlers and is disposed, and its slot is nulled before the
                // list itself is cleared and dropped.
                int num = 0;
                while (num < historyItems.Count)
                {
                    historyItems[num].UnregisterOnPropertyChanged(OnItemPropertyChanged);
                    historyItems[num].UnregisterOnPropertyChanging(OnHistoryPropertyChanging);
                    historyItems[num].Dispose();
                    historyItems[num] = null;
                    num++;
                }
                historyItems.Clear();
                historyItems = null;
                // Unregistering GetItemIndex stops HistoryItem from calling back into this view
                // for item indices.
                HistoryItem.UnregisterGetItemIndex(GetItemIndex);
            }
            isDisposed = true;
        }
    }
}
