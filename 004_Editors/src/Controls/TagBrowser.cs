/*
 * Shows a modal tag picker. The constructor loads tags from `TagManager.Managers` into the shared
 * `TagPickerFeeder`, applying the optional filter and blocked documents. It then lists each feeder
 * entry as a `TextBlock` inside a `ListBoxItem`. Pressing Enter in the search box or clicking
 * Search hands the list's default view, the search box and the chosen type to
 * `TextBlockComboCompare`. OK, a double-click or a plain Enter on an item stores the chosen name
 * and closes with a true dialog result, while Cancel closes with false.
 */
using ConfigSuite;
using Kernel.Tag;
using ServiceCommonTypes.Tags;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using WPFHelpers;
using System.Windows.Controls.Primitives;

namespace Editors.Controls
{
    /// <summary>
    /// Interaction logic for TagBrowser.xaml
    /// </summary>
    public partial class TagBrowser : Window
    {
        private Dictionary<string, string> blockedTags = new Dictionary<string, string>();
        /// <summary>
        /// Stays null unless a filter is passed, and the null is forwarded to the feeder unchanged.
        /// </summary>
        private HashSet<string> filterList;
        private string tagSelected;                        

        public TagBrowser(HashSet<string> filter = null, List<string> blockedTagDocuments = null)
        {
            InitializeComponent();

            if (filter != null)
            {
                this.filterList = filter;
            }

            this.tbTag.Focus();

            
            // The feeder is a singleton, so the loop below shows whatever its `Feeder` collection
            // holds after this call.
            TagPickerFeeder.Instance.AddTagsToTagsPickerFeeder(TagManager.Managers, this.filterList, blockedTagDocuments);

            foreach (TagPickerFeederItem item in TagPickerFeeder.Instance.Feeder)
            {
                ListBoxItem lbxItem = new ListBoxItem();
                TextBlock t = new TextBlock();
                t.Text = item.Name;

                // `SelectAndClose` reads the name back from this `TextBlock`, so item content must
                // stay a `TextBlock`.
                lbxItem.Content = t;
                lbxItem.MouseDoubleClick += new MouseButtonEventHandler(lbxItem_MouseDoubleClick);
                lbxItem.KeyUp += new KeyEventHandler(lbxItem_KeyUp);
                lbxTags.Items.Add(lbxItem);
            }

            ConfigurationHelper.SetWindowImage(this, "Editors");
        }

        public string TagSelected
        {
            get { return this.tagSelected; }
            set
            {
                this.tagSelected = value;                
            }
        }


        /// <summary>
        /// Builds a new list on every read: "All" and five base types come first, then the
        /// user-defined type names. Those names come from `ViewerTagManager` at runtime and from
        /// `TagManager` otherwise.
        /// </summary>
        public IList<string> TagTypes
        {
            get
            {
                IList<string> tagTypes = new List<string>();
                tagTypes.Add("All");
                tagTypes.Add("Boolean");
                tagTypes.Add("Integer");
                tagTypes.Add("Float");
                tagTypes.Add("String");
                tagTypes.Add("DateTime");

                if (RuntimeConfiguration.Program.IsRuntime)
                {
                    foreach (string item in ViewerTagManager.GetUDTs())
                    {
                        tagTypes.Add(item);
                    }
                }
                else
                {
                    foreach (string item in TagManager.UDTList)
                    {
                        tagTypes.Add(item);
                    }
                }

                return tagTypes;
            }
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            // The comparer instance is not kept; only its construction runs on each search.
            TextBlockComboCompare compare = new TextBlockComboCompare(CollectionViewSource.GetDefaultView(lbxTags.Items), this.tbTag, this.cbxType.SelectedValue.ToString());
        }


        private void SelectAndClose()
        {
            // `SelectedIndex` is -1 with no selection. The result is then an empty string, yet the
            // dialog still returns true, so callers must check for empty.
            if (lbxTags.SelectedIndex >= 0)
            {                
                ListBoxItem selected = (ListBoxItem)lbxTags.SelectedItem;
                TextBlock target = selected.Content as TextBlock;

                tagSelected = target.Text.ToString();
            }
            else
            {
                tagSelected = "";
            }

            this.DialogResult = true;
            this.Close();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            SelectAndClose();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void tbTag_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // Enter in the search box reuses the Search button handler, so both paths search
                // the same way.
                this.btnSearch_Click(sender, e);
            }
        }

        private void lbxItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            SelectAndClose();
        }

        private void lbxItem_KeyUp(object sender, KeyEventArgs e)
        {
            // Only an unmodified Enter selects, so Shift+Enter or Ctrl+Enter on an item does
            // nothing.
            if (e.Key != Key.Enter)
            {
                // DO NOTHING
            }
            else if (Keyboard.Modifiers != ModifierKeys.None)
            {
                // DO NOTHING
            }
            else
            {
                SelectAndClose();
            }
        }
    }
}
