/*
 * Builds the view's content as one DataGridFix grid, once per instance.
 */
using System.Windows.Controls;
using WPFHelpers.Controls;

namespace TagsGroupEditor
{
    public partial class TagsGroupView : ContentControl
    {
        public void InitializeComponent()
        {
            if (hasPendingLoad)
                return;
            hasPendingLoad = true;

            dgTags = new DataGridFix();
            Content = dgTags;
        }
    }
}
