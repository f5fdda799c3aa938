namespace Editors.Controls
{
    /// <summary>
    /// What a tags grid row (TagsListItem) does to its tag when the grid is applied.
    /// </summary>
    public enum TGAction
    {
        None = 0,

        // The row adds a tag.
        New,

        // The row puts another tag or value in place of the old one.
        Replaced,

        // The row removes its tag.
        Deleted,
    }
}
