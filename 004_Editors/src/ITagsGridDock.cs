namespace Editors
{
    /// <summary>
    /// A dock whose view holds a tags grid of the document's communication tags (OPC, VXL, database docks).
    /// </summary>
    public interface ITagsGridDock
    {
        /// <summary>Brings the open tags grid up to the document's current (renamed) name.</summary>
        void RenameOpenedTagsGrid();
    }
}
