/*
 * Modal dialog for picking one tag name from a list. The constructor loads the tag feeder and adds
 * one list item per tag, each holding a TextBlock with the tag name. Search applies a filter,
 * built from the search text and chosen type, to the list's default view. OK copies the selected
 * item's text into TagSelected and closes with DialogResult true. Double-click or Enter on an item
 * goes through the same OK path.
 */
using ConfigSuite;
using Kernel.Tag;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using System.Windows;
using WPFHelpers;

namespace Editors.Controls
{
    /// <summary>
    /// Interaction logic for TagBrowser.xaml
    /// </summary>
    public partial class TagBrowser
    {
        private Dictionary<string, string> tagFullList = new Dictionary<string, string>();
        /// <summary>
        /// Stays null unless the caller passes a set; it is handed to the feeder as is.
        /// </summary>
        private HashSet<string> filter;
        private string tagSelected;

        public TagBrowser(HashSet<string> filter = null, List<string> blockedTagDocuments = null)
        {
            InitializeComponent();

            if (filter != null)
                this.filter = filter;

            tbTag.Focus();

            // The feeder is a shared instance, so the list shows whatever its Feeder holds after
            // this call.
            TagPickerFeeder.Instance.AddTagsToTagsPickerFeeder(TagManager.Managers, this.filter, blockedTagDocuments);

            foreach (var tag in TagPickerFeeder.Instance.Feeder)
            {
                ListBoxItem item = new ListBoxItem();
                TextBlock itemTxt = new TextBlock();
                itemTxt.Text = tag.Name;
                item.Content = itemTxt;

                item.MouseDoubleClick += item_MouseDoubleClick;
                item.KeyUp += item_KeyUp;

                lbxTags.Items.Add(item);
            }

            // custom image
            ConfigurationHelper.SetWindowImage(this, "Editors");
        }

        public string TagSelected
        {
            get { return tagSelected; }
            set { tagSelected = value; }
        }

        // list all possible tag data types
        public IList<string> TagTypes
        {

            get
            {
                IList<string> tagTypes = new List<string>();

                // "All" comes first, ahead of the fixed base types, and user-defined types are
                // appended after them.
                tagTypes.Add("All");
                tagTypes.Add("Boolean");
                tagTypes.Add("Integer");
                tagTypes.Add("Float");
                tagTypes.Add("String");
                tagTypes.Add("DateTime");

                // The user-defined type names come from the viewer manager at runtime and from
                // TagManager at design time.
                if (RuntimeConfiguration.Program.IsRuntime)
                {
                    foreach (string type in ViewerTagManager.GetUDTs())
                        tagTypes.Add(type);
                }
                else
                {
                    foreach (string type in TagManager.UDTList)
                        tagTypes.Add(type);
                }

                return tagTypes;
            }
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            ICollectionView cv = CollectionViewSource.GetDefaultView(lbxTags.Items);
            // cbxType must have a selection here, because its SelectedValue is converted with
            // ToString.
            FilterEmptyTagsAndDataTypes filter = new FilterEmptyTagsAndDataTypes(cv, tbTag, cbxType.SelectedValue.ToString());
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // With no selection the dialog still closes with DialogResult true, but TagSelected is
            // the empty string.
            this.DialogResult = true;

            if (lbxTags.SelectedIndex < 0)
            {
                tagSelected = "";
                this.Close();
                return;
            }
            else
            {
                // This works because the constructor gives every item a TextBlock as its content.
                TextBlock tb = ((ListBoxItem)lbxTags.SelectedItem).Content as TextBlock;
                tagSelected = tb.Text.ToString();
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// on enter key down, click on search button
        /// </summary>
        private void tbTag_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the search box runs the same search as the button.
            if (e.Key == Key.Enter) btnSearch_Click(sender, e);
        }

        void item_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            btnOK_Click(sender, e);
        }

        void item_KeyUp(object sender, KeyEventArgs e)
        {
            // enter pressed on a tag in the list
            if (Keyboard.Modifiers == ModifierKeys.None &&
                e.Key == System.Windows.Input.Key.Enter){
                btnOK_Click(sender, e);
                return;
            }
        }
    }
}
