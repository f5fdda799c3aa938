namespace Editors.Controls
{
    /// <summary>
    /// The private state of the grid that TagsGrid.cs and TagsGrid.xaml.cs do not declare.
    /// </summary>
    public partial class TagsGrid
    {
        // Set while MakeTagList shows its message box, so a cell change meanwhile is not taken as an edit.
        private bool isShowingTagListError;
        // Backs IsPasting.
        private bool isPasting;
        // The paste flags: pastedLineEmpty when a pasted line had neither tag nor item, unreachedRowPasteResult the result
        // PasteIntoCell gives for a row it could not reach.
        private bool pastedLineEmpty;
        private bool unreachedRowPasteResult;
        // When set, UpdateGrid leaves the rows as they are.
        private bool suspendGridUpdate;
        private bool disposedValue;

        /// <summary>
        /// Takes the communication off the listed tags that still exist, before the document that
        /// held them is saved as deleted.
        /// </summary>
        private void getValidTags(System.Collections.Generic.List<TagsListItem> items)
        {
            foreach (TagsListItem item in items)
                if (HasTagManager(item))
                    MakeTagList(item);
        }
    }
}
