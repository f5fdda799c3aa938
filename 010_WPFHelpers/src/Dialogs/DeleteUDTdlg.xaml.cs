/*
 * A confirmation dialog listing the tags affected when one or more data types are deleted. The
 * user chooses to cancel, delete those tags, or change them to another type. The single-type
 * constructor sets dataType and the list constructor sets DeletedDTS, which decides what the
 * TagTypes choice list excludes. After the OK button sets DialogResult true, the caller reads
 * DeleteTags, TypeSelectedOnDelete and TypeSelected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Kernel.Tag;
using ConfigSuite.Internationalization;

namespace WPFHelpers.Dialogs
{
    /// <summary>
    /// Interaction logic for DeleteUDTdlg.xaml
    /// </summary>
    public partial class DeleteUDTdlg : Window
    {
        /// <summary>
        /// Data types being deleted when built with a list; null when built with a single type.
        /// </summary>
        private List<String> DeletedDTS;
        private String dataType = null;
        /// <summary>
        /// Result fields, filled only by btnOK_Click before DialogResult is set to true.
        /// </summary>
        private Boolean deleteTags = false;
        private String typeSelected = "";
        private String typeSelectedOnDelete = "";

        public DeleteUDTdlg(Dictionary<String, object> tagToChange, String dtDeleted)
        {
            dataType = dtDeleted;
            DeletedDTS = null;
            InitializeComponent();

            // Only the dictionary keys are shown, sorted by their string form; the values are
            // ignored.
            foreach (String tag in tagToChange.Keys.OrderBy(oKey => oKey.ToString()))
                this.lsbTagsChanged.Items.Add(tag);

            ConfigurationHelper.SetWindowImage(this, "Suite");
        }

        public DeleteUDTdlg(Dictionary<String, object> tagToChange, List<String> deletedDTs)
        {
            DeletedDTS = deletedDTs;
            dataType = null;
            InitializeComponent();

            foreach (String tag in tagToChange.Keys.OrderBy(oKey => oKey.ToString()))
                this.lsbTagsChanged.Items.Add(tag);

            ConfigurationHelper.SetWindowImage(this, "Suite");
        }

        public List<String> DeletedDTs
        {
            get
            {
                return DeletedDTS;
            }
            set
            {
                DeletedDTS = value;
            }
        }

        public String DTDeleted
        {
            set
            {
                dataType = value;
            }
            get
            {
                return dataType;
            }
        }

        public Boolean DeleteTags
        {
            set
            {
                deleteTags = value;
            }
            get
            {
                return deleteTags;
            }
        }

        public String TypeSelected
        {
            set
            {
                typeSelected = value;
            }
            get
            {
                return typeSelected;
            }
        }

        public String TypeSelectedOnDelete
        {
            set
            {
                typeSelectedOnDelete = value;
            }
            get
            {
                return typeSelectedOnDelete;
            }
        }

        /// <summary>
        /// Builds the choices for changing tags by taking TagFactory.TagTypes and removing the
        /// deleted type or types, so a tag cannot be moved onto a type that is going away.
        /// </summary>
        public IList<String> TagTypes
        {
            get
            {
                IList<String> list = TagFactory.TagTypes;

                // A non-null dataType wins; DeletedDTS is only consulted when no single type was
                // given.
                if (dataType != null)
                    list.Remove(dataType);
                else
                    if (DeletedDTS != null)
                        if (DeletedDTS.Count > 0)
                            foreach (String deleteDT in DeletedDTS)
                                list.Remove(deleteDT);

                return list;
            }
        }

        /// <summary>
        /// Starts from TagFactory.TagTypes and removes every name in TagManager.UDTList, leaving
        /// only types that are not user-defined.
        /// </summary>
        public IList<String> TagTypesOnDelete
        {
            get
            {
                IList<String> list = TagFactory.TagTypes;

                foreach (String toDelete in TagManager.UDTList)
                    list.Remove(toDelete);

                return list;
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Cancel closes with false and leaves every result field at its default.
            if (rbCancel.IsChecked.Value)
            {
                this.DialogResult = false;
                return;
            }

            if (rbDelete.IsChecked.Value)
            {
                // Answering anything but Yes aborts the delete and returns false without setting
                // the result fields.
                if(CustomMessageBox.Show(this, StringTable.DeleteDTWarning, StringTable.Warning, MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                {
                    this.DialogResult = false;
                    return;
                }
                deleteTags = true;
                typeSelectedOnDelete = cmbDelete.SelectedValue.ToString();
            }
            else
            if (rbChange.IsChecked.Value)
            {
                typeSelected = cmbTypes.SelectedValue.ToString();
            }

            // Also reached when no radio button is checked, with the result fields unchanged.
            this.DialogResult = true;
        }
    }
}
