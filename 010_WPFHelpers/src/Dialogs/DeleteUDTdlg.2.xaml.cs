/*
 * Shows a dialog listing the names of tags affected when one data type (first constructor) or
 * several (second constructor) are deleted, with the names taken as the sorted keys of the given
 * dictionary. The user picks cancel, delete or change, and the OK handler stores the result in
 * properties the caller reads after the dialog closes. TagTypes offers replacement types without
 * the deleted ones, and TagTypesOnDelete offers types without any name in TagManager.UDTList.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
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
        /// Only one of _deletedDts and _dtDeleted is set by a constructor; the other is left null,
        /// and TagTypes checks _dtDeleted first.
        /// </summary>
        private List<string> _deletedDts;
        private string _dtDeleted;
        private bool _deleteTags;
        private string _typeSelected;
        /// <summary>
        /// Both selections start as empty strings; _typeSelected is set only by the change choice
        /// and _typeSelectedOnDelete only by a confirmed delete.
        /// </summary>
        private string _typeSelectedOnDelete;

        public DeleteUDTdlg(Dictionary<string, object> tagToChange, string dtDeleted)
        {
            _typeSelected = _typeSelectedOnDelete = "";
            _dtDeleted = dtDeleted;
            _deletedDts = null;

            InitializeComponent();
            // Only the dictionary keys are shown, sorted with the default string comparer; its
            // values are ignored here.
            foreach (var oKey in tagToChange.Keys.OrderBy(oKey => oKey))
            {
                lsbTagsChanged.Items.Add(oKey);
            }

            ConfigurationHelper.SetWindowImage(this, "Suite");
        }

        public DeleteUDTdlg(Dictionary<string, object> tagToChange, List<string> deletedDTs)
        {
            _typeSelected = _typeSelectedOnDelete = "";
            _dtDeleted = null;
            _deletedDts = deletedDTs;

            InitializeComponent();
            foreach (var oKey in tagToChange.Keys.OrderBy(oKey => oKey))
            {
                lsbTagsChanged.Items.Add(oKey);
            }

            ConfigurationHelper.SetWindowImage(this, "Suite");
        }

        public List<string> DeletedDTs
        {
            get => _deletedDts;
            set => _deletedDts = value;
        }

        public string DTDeleted
        {
            get => _dtDeleted;
            set => _dtDeleted = value;
        }

        public bool DeleteTags
        {
            get => _deleteTags;
            set => _deleteTags = value;
        }

        public string TypeSelected
        {
            get => _typeSelected;
            set => _typeSelected = value;
        }

        public string TypeSelectedOnDelete
        {
            get => _typeSelectedOnDelete;
            set => _typeSelectedOnDelete = value;
        }

        public IList<string> TagTypes
        {
            get
            {
                var tt = TagFactory.TagTypes;
                // A single deleted type takes precedence, and the list is used only when DTDeleted
                // is null; e.g. DeletedDTs {"A","B"} removes both names, and names not present are
                // skipped by Remove.
                if (DTDeleted != null)
                    tt.Remove(DTDeleted);
                else if (DeletedDTs != null && DeletedDTs.Count > 0)
                {
                    foreach (var t in DeletedDTs)
                    {
                        tt.Remove(t);
                    }
                }
                return tt;
            }
        }

        public IList<string> TagTypesOnDelete
        {
            get
            {
                var tt = TagFactory.TagTypes;
                // Every name in TagManager.UDTList is removed from the list returned by
                // TagFactory.TagTypes before it is returned.
                foreach (var typeName in TagManager.UDTList)
                {
                    tt.Remove(typeName);
                }
                return tt;
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            bool? checkedRadio;
            
            //This radio button is checked
            checkedRadio = rbCancel.IsChecked;
            // IsChecked is a bool?, so comparing with true treats null the same as unchecked.
            if (checkedRadio == true)
            {
                DialogResult = false;
                return;
            }

            //This radio button is checked
            checkedRadio = rbDelete.IsChecked;
            if (checkedRadio == true)
            {
                // Answering No closes the dialog with false and leaves DeleteTags false.
                if (CustomMessageBox.Show(this, StringTable.DeleteDTWarning, StringTable.Warning, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    DeleteTags = true;
                    TypeSelectedOnDelete = cmbDelete.SelectedValue.ToString();
                    DialogResult = true;
                }
                else
                {
                    DialogResult = false;
                }
                return;
            }

            //This radio button is checked
            checkedRadio = rbChange.IsChecked;
            // If no radio button is checked, the method returns without setting DialogResult, so
            // the dialog stays open.
            if (checkedRadio == true)
            {
                TypeSelected = cmbTypes.SelectedValue.ToString();
                DialogResult = true;
                return;
            }
        }
    }
}
