namespace Editors.Controls
{
    /// <summary>
    /// What a tags grid row (TagsListItem) does to its tag when the grid is applied. The grids name
    /// the same action in several spellings; a spelling that means the same action has the same value.
    /// </summary>
    public enum TGAction
    {
        None = 0,

        // The row adds a tag.
        New,
        Add = New,
        Added = New,
        add_new = New,
        Insert = New,
        TGInsert = New,

        // The row puts another tag in place of the old one.
        Replaced,
        Replace = Replaced,
        replace_old = Replaced,
        TGReplace = Replaced,

        // The row removes its tag.
        Deleted,
        Remove = Deleted,
        Removed = Deleted,
        delete = Deleted,

        // The row changes its tag's value.
        Update,
        Modified = Update,
        Changed = Update,
        Edit = Update,
    }
}
