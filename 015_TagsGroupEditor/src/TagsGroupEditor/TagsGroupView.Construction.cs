/*
 * Holds the constructor and disposal logic of the tag group view, whose other members live in
 * further parts of the partial class. Disposal detaches the data grid event handlers and each tag
 * item's callbacks, then clears and releases the undo state, the property container and the
 * document.
 */
using System.Windows;
using System.Windows.Controls;
using ConfigSuite;
using Editors;
using Memento;
using WPFHelpers;
using WPFHelpers.Controls;

namespace TagsGroupEditor
{
    public partial class TagsGroupView : ContentControl
    {
        #region Constructors


        public TagsGroupView()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// The isDisposed guard makes repeated calls no-ops, so handlers are never removed twice
        /// and the released fields are not touched again.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (isDisposed)
                return;

            // Cleanup runs only when disposing is true; with false the view is just marked
            // disposed.
            if (disposing)
            {
                dgTags.BeginningEdit -= DgTags_BeginningEdit;
                dgTags.CellEditEnding -= DgTags_CellEditEnding;
                dgTags.PreviewKeyDown -= OnDataGridKeyDown;
                dgTags.SelectedCellsChanged -= OnSelectedCellsChanged;

                // Each item holds callbacks into this view, so unregistering them stops items from
                // keeping the view alive or calling it after disposal.
                foreach (var gItem in GroupTags)
                {
                    gItem.UnregisterValidateTagName(ValidateTagName);
                    gItem.UnregisterOnPropertyChanged(TagsGroupItem_PropertyChanged);
                    gItem.UnregisterOnPropertyChanging(TagsGroupItem_PropertyChanging);
                    gItem.UnregisterRemoveItem(RemoveItem);
                }

                if (undoHistory != null)
                {
                    undoHistory.Clear();
                    undoHistory = null;
                }

                if (historyItems != null)
                {
                    historyItems.Clear();
                    historyItems = null;
                }

                if (propertyContainer != null)
                {
                    propertyContainer.Dispose();
                    propertyContainer = null;
                }

                // The view disposes the document it holds, so nothing else should dispose that
                // document again.
                if (document != null)
                {
                    document.Dispose();
                    document = null;
                }
            }

            isDisposed = true;
        }
    }
}
