using System.Collections.Generic;
using Kernel.Tag;
using OPCHDAClientEditor.Controls;
using WPFHelpers.Controls;

// The contracts and delegates of the OPC HDA editor that no file of this part declares, written from their users:
// the kernel items (AbstractOPCHDA, AbstractOPCHDAItem, OPCHDA_Contract's known types), the item wrappers
// (OPCHDAItemWrapper.ItemAllocator, OnCloneHDAItem), the paged item provider (OPCHDAItemWrapperProvider, given
// OPCHDAView's GetItemRange, ReplaceClonedItems, AddIndexedItem, MoveItemToIndex, UnindexItem), the view's
// events (FillView, RefreshTagItems, OnUpdateView, the dock's OnSelectDocProperties) and helpers.

namespace OPCHDAClientEditor
{
    /// <summary>The OPC HDA server settings of a document (OPCHDAProperties).</summary>
    public interface IOPCHDA
    {
    }

    /// <summary>One OPC HDA item of a document (OPCHDAItemProperties); AbstractOPCHDAItem.Clone copies these.</summary>
    public interface IOPCHDAItem
    {
        System.Guid Id { get; set; }
        string Tag { get; set; }
        string Item { get; set; }
        string StartTime { get; set; }
        string EndTime { get; set; }
        string ItemType { get; set; }
        int NumValues { get; set; }
        string Bounds { get; set; }
        string Sync { get; set; }
        System.DateTime StartTimeDate { get; set; }
        System.DateTime EndTimeDate { get; set; }
        int StartTimeIndex { get; set; }
        int EndTimeIndex { get; set; }
    }

    /// <summary>Marks the OPC HDA document.</summary>
    public interface IHDADocumentHelper
    {
    }

    /// <summary>Holds the item of a list row (ItemAllocator&lt;T&gt;).</summary>
    public interface IItemAllocator : System.ComponentModel.INotifyPropertyChanged
    {
        object Selected { get; }
    }

    public partial class OPCHDADocument
    {
        /// <summary>Asks the view to show the document again (saving: the document is being saved).</summary>
        public delegate void FillView(OPCHDADocument doc, bool saving);
    }

    public partial class OPCHDAView
    {
        /// <summary>Refreshes the items of every open view.</summary>
        public delegate void Refresh();

        /// <summary>A tag shown by the view changed (oldGroup: its group before a rename).</summary>
        public delegate void UpdateView(ITag oTag, string oldGroup);

        /// <summary>Asks the dock to show the document's properties.</summary>
        public delegate void SelectDocPropertiesHandler();

        /// <summary>Finds the index entry of a row (OPCItemWrapper_OnCloneHDAItem): an entry matches when its Index is TargetIndex.</summary>
        private class IndexMatcher
        {
            public int TargetIndex;

            public bool MatchesIndex(IndexOPCHDAItemWrapper entry)
            {
                return entry != null && entry.Index == TargetIndex;
            }
        }

        /// <summary>A text box given a value from the browse tree (OnTreeNodeSelected), focused once the tree is closed.</summary>
        private class PendingValueUpdate
        {
            public PhiTextBox TextBox;

            public void FocusAndPlaceCaret()
            {
                TextBox.Focus();
                TextBox.CaretIndex = TextBox.Valor == null ? 0 : TextBox.Valor.Length;
            }
        }
    }
}

namespace OPCHDAClientEditor.Controls
{
    /// <summary>A wrapper has cloned its item (the wrapper, the original item).</summary>
    public delegate void CloneHDAItemDelegate(OPCHDAItemWrapper wrapper, object original);

    /// <summary>Reads the wrappers of a page: pageSize rows from index.</summary>
    public delegate IList<OPCHDAItemWrapper> FetchRangeDelegate(int index, int pageSize);

    /// <summary>Takes back the wrappers of a page that is dropped from the cache.</summary>
    public delegate void UnloadPageDelegate(int index, IList<OPCHDAItemWrapper> items);

    /// <summary>A wrapper was added at the end of the list.</summary>
    public delegate void AddChangedHDAItemDelegate(OPCHDAItemWrapper wrapper);

    /// <summary>A wrapper was inserted at a row.</summary>
    public delegate void InsertChangedHDAItemDelegate(int index, OPCHDAItemWrapper wrapper);

    /// <summary>A wrapper was removed from a row.</summary>
    public delegate void RemoveChangedHDAItemDelegate(int index, OPCHDAItemWrapper wrapper);
}
