/*
 * Builds a list of tag strings in a dialog and hands it to the caller. The list box starts with
 * the configured runtime logger source tags. Each valid value typed into the tag box is added, and
 * per-item buttons remove entries. OK copies the list box items into TagsFilter and closes with
 * DialogResult true. Every entry has any leading '@' stripped and duplicates are skipped.
 */
using ConfigSuite.ProjectSettings;
using Editors.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace OutputTabs.Dialogs
{
    /// <summary>
    /// Interaction logic for TagsLoggerFilterDlg.xaml
    /// </summary>
    public partial class TagsLoggerFilterDlg : Window
    {
        /// <summary>
        /// Filled only when OK is clicked, so callers should read it after the dialog returns true.
        /// </summary>
        public List<string> TagsFilter = new List<string>();

        public TagsLoggerFilterDlg()
        {
            InitializeComponent();

            tbTag.GetTextObj().ValorChangedEvent += TbTagTextChangedEventHandler;

            Loaded += TagsLoggerFilterDlg_Loaded;

            // A leading '@' is dropped before the duplicate check, so "@Net" and "Net" become one
            // entry "Net".
            foreach (var tag in ProjectSettingsHandler.RuntimeLoggerSourceTagsConfigured)
            {
                var tagReplaced = tag;
                if (tagReplaced.StartsWith('@'))
                {
                    tagReplaced = tagReplaced.Substring(1);
                }

                if (!lbTags.Items.Contains(tagReplaced))
                {
                    lbTags.Items.Add(tagReplaced);
                }
            }
        }

        private void TbTagTextChangedEventHandler(object? e)
        {
            // An erroring or empty value is ignored, so resetting the box to "" after an add adds
            // nothing.
            if (tbTag.TPHasError)
            {
                return;
            }

            var newTag = tbTag.NameTag;
            if (string.IsNullOrEmpty(newTag))
            {
                return;
            }

            if (newTag.StartsWith('@'))
            {
                newTag = newTag.Substring(1);
            }


            if (!lbTags.Items.Contains(newTag))
            {
                lbTags.Items.Add(newTag);
            }

            tbTag.NameTag = "";
        }

        private void TagsLoggerFilterDlg_Loaded(object? sender, RoutedEventArgs e)
        {
            tbTag.GetFocus();
            // Unsubscribing limits the focus call to the first load.
            Loaded -= TagsLoggerFilterDlg_Loaded;
        }

        private void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
            // Unregister events
            tbTag.GetTextObj().ValorChangedEvent -= TbTagTextChangedEventHandler;

            TagsFilter.Clear();

            foreach (var item in lbTags.Items)
            {
                if (item != null)
                {
                    TagsFilter.Add(item.ToString());
                }
            }

            DialogResult = true;
            Close();
        }

        private void RemoveTag_Click(object sender, RoutedEventArgs e)
        {
            if (sender is not Button buttonPressed)
                return;

            if (buttonPressed.DataContext == null)
                return;

            var tag = buttonPressed.DataContext.ToString();

            // The tag comes from the clicked button's DataContext; if no list item matches it, the
            // list is left unchanged.
            var idx = lbTags.Items.IndexOf(tag);

            if (idx < 0)
                return;

            lbTags.Items.RemoveAt(idx);
        }
    }
}
