/*
 * Edits a working copy of a driver structure in a WPF window. The constructor clones the
 * structure, and then clones each item into an observable collection that is bound to the grid and
 * watched for property changes. Choosing a data type can rebuild the items from that type's tags,
 * after the user confirms, and can generate a fresh name. Save checks the name against the static
 * event's handlers and copies the items back into the clone. The caller then reads the clone
 * through DriverStructure.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Kernel;
using Kernel.Collections;
using Kernel.Helpers.Drivers;
using Kernel.Logic;
using Kernel.Tag;
using System.Windows.Controls;
using ConfigSuite.Internationalization;
using System;
using System.Text.RegularExpressions;

namespace WPFHelpers.Dialogs
{
    /// <summary>
    /// Logica di interazione per DriverStructureConfigDialog.xaml
    /// </summary>
    public partial class DriverStructureConfigDialog : Window
    {
        /// <summary>
        /// Returning true means the name may be used: checkName treats false as an error, and the
        /// name generator keeps trying candidates while it gets false.
        /// </summary>
        public delegate bool CheckDriverStructureName(string newName);

        /// <summary>
        /// Static, so handlers are shared by every dialog instance and stay attached after a dialog
        /// closes.
        /// </summary>
        public static event CheckDriverStructureName CheckDriverStructureNameEvent;

        DriverStructure mDriverStructure;
        PHIObservableCollection<DriverStructureItem> mTmpDriverStructureItems;


        /// <summary>
        /// Removing a matching handler first keeps one entry per method when registration goes
        /// through here.
        /// </summary>
        public void RegisterCheckDriverStructureName(CheckDriverStructureName handler)
        {
            if (LogicalCompiler.ValidatingApplication) return;

            UnregisterCheckDriverStructureName(handler);
            CheckDriverStructureNameEvent += handler;
        }

        public void UnregisterCheckDriverStructureName(CheckDriverStructureName handler)
        {
            if (CheckDriverStructureNameEvent == null) return;

            Delegate[] invoList = CheckDriverStructureNameEvent.GetInvocationList();
            for (int i = 0; i < invoList.Length; i++)
            {
                Delegate del = invoList[i];
                // Only the Method is compared, not the Target, so a handler for the same method on
                // another object counts as a match. Only the first match is removed.
                if (del.Method == handler.Method)
                {
                    CheckDriverStructureNameEvent -= (CheckDriverStructureName)del;
                    return;
                }
            }
        }

        public DriverStructureConfigDialog(DriverStructure driverStructure, Dictionary<string, int> otherStructures)
        {
            InitializeComponent();

            DriverHelper.UpdatePlcTypes(otherStructures);

            // Editing a clone leaves the caller's structure untouched on Cancel.
            mDriverStructure = driverStructure.Clone();

            // clone items
            mTmpDriverStructureItems = new PHIObservableCollection<DriverStructureItem>();
            foreach (DriverStructureItem itemRaw in mDriverStructure.Items)
            {
                // Items are cloned again, so grid edits stay out of the clone's list until Save
                // copies them over.
                DriverStructureItem item = itemRaw.Clone();
                item.RegisterOnPropertyChanged(Item_OnPropertyChanged);
                mTmpDriverStructureItems.Add(item);
            }


            dgStructures.ItemsSource = mTmpDriverStructureItems;

            cbDataType.ItemsSource = new List<string>(TagManager.UDTList);
            // If the structure's type is not in the list, IndexOf gives -1 and nothing is
            // selected.
            cbDataType.SelectedIndex = cbDataType.Items.IndexOf(driverStructure.DataType);

            tbName.Text = mDriverStructure.Name;

            // The handler is attached after the initial selection, so setup does not ask for
            // confirmation or rebuild the items.
            cbDataType.SelectionChanged += CbDataType_SelectionChanged;
        }

        public DriverStructure DriverStructure
        {
            get { return mDriverStructure; }
        }

        bool checkName()
        {
            // An unchanged name passes without asking the handlers.
            if (mDriverStructure.Name == tbName.Text) return true;

            CheckDriverStructureName fHandler = CheckDriverStructureNameEvent;
            // When no handler is registered, any changed name is rejected.
            if ((fHandler == null) || (!fHandler(tbName.Text)))
            {
                CustomMessageBox.Show(StringTable.DriverStructureConfig_Add_Error, StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            return true;
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            if (!checkName()) return;

            mDriverStructure.Name = tbName.Text;
            foreach (DriverStructureItem item in mTmpDriverStructureItems)
            {
                // Detaches the dialog's handler so the stored items no longer call back into this
                // window.
                item.UnregisterOnPropertyChanged(Item_OnPropertyChanged);
            }
            mDriverStructure.Items = new List<DriverStructureItem>(mTmpDriverStructureItems);
            // Stores an empty string when no type is selected.
            mDriverStructure.DataType = cbDataType.SelectedItem == null ? "" : cbDataType.SelectedItem.ToString();

            cbDataType.SelectionChanged -= CbDataType_SelectionChanged;
            DialogResult = true;
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            cbDataType.SelectionChanged -= CbDataType_SelectionChanged;
        }

        void CbDataType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string selectedType = cbDataType.SelectedItem == null ? null : cbDataType.SelectedItem.ToString();
            if (string.IsNullOrEmpty(selectedType)) return;

            // RemovedItems is empty on a first selection, so there is no prior type to confirm
            // against.
            if (e.RemovedItems != null && e.RemovedItems.Count > 0)
            {
                if (MessageBox.Show(StringTable.DriverStructureConfig_ChangeType_Question, StringTable.Question, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    // Detaching the handler while the previous type is restored keeps the restore
                    // from re-entering here and asking again.
                    cbDataType.SelectionChanged -= CbDataType_SelectionChanged;
                    string previousType = e.RemovedItems[0] == null ? null : e.RemovedItems[0].ToString();
                    if (!string.IsNullOrEmpty(previousType))
                    {
                        cbDataType.SelectedItem = previousType;
                    }
                    cbDataType.SelectionChanged += CbDataType_SelectionChanged;

                    // The user declined, so the items are kept as they are.
                    return;
                }
            }

            // A new name is generated only when the box is empty or the name's base matches the
            // base of some listed type, so a custom name survives. For example, with type "Motor"
            // and handlers rejecting "Motor" and "Motor_1", the result is "Motor_2".
            if (string.IsNullOrEmpty(tbName.Text) || hasBaseName(tbName.Text))
            {
                string baseName = selectedType;
                int count = 1;

                string candidate = baseName;
                CheckDriverStructureName fHandler = CheckDriverStructureNameEvent;
                // The loop ends only when a handler accepts. With no handler, the candidate stays
                // the bare type name.
                while ((fHandler != null) && (!fHandler(candidate)))
                {
                    candidate = baseName + "_" + count;
                    count++;
                }
                tbName.Text = candidate;
            }

            TagManager tagManager = TagManager.GetManager(selectedType, true);
            // An unknown type keeps the current items.
            if (tagManager == null) return;

            foreach (DriverStructureItem item in mTmpDriverStructureItems)
            {
                item.UnregisterOnPropertyChanged(Item_OnPropertyChanged);
            }
            mTmpDriverStructureItems.Clear();
            // Clearing ByteSize lets resetItemOffset lay the items out again when lengths change
            // later.
            mDriverStructure.ByteSize = null;

            int offset = 0;
            // Offsets are cumulative: items of lengths 4 and 2 get offsets 0 and 4.
            foreach (AbstractTypeString ati in tagManager.Tags.OfType<AbstractTypeString>())
            {
                int elementCount = 1;
                if (ati is AbstractVector)
                {
                    AbstractVector element = ati as AbstractVector;
                    elementCount = element.Count;
                }
                DriverStructureItem dsi = new DriverStructureItem(ati.AtomicName, ati.StringType, elementCount);
                dsi.RegisterOnPropertyChanged(Item_OnPropertyChanged);
                dsi.Offset = offset;
                offset += dsi.GetItemLength();
                mTmpDriverStructureItems.Add(dsi);
            }
        }

        private string FilterBaseName(string name)
        {
            // Group 1 lazily takes everything before an optional trailing "_digits". "Motor_12"
            // gives "Motor", while "Motor_A" is returned unchanged.
            Match match = Regex.Match(name, @"^(.*?)(?:_(\d+))?$");
            return match.Success ? match.Groups[1].Value : name;
        }
        /// <summary>
        /// Despite the parameter's name, this receives the full text of the name box.
        /// </summary>
        private bool hasBaseName(string baseName)
        {
            string text = FilterBaseName(baseName);


            return this.cbDataType.Items.OfType<object>().Select<object, string>((object item) => item.ToString()).Select((string type) => FilterBaseName(type)).Any((string existingBase) => existingBase == text);
        }
        void Item_OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes that can alter an item's byte length trigger a new layout.
            if ((e.PropertyName == "Length") || (e.PropertyName == "ArraySize"))
            {
                resetItemOffset();
            }
        }
        void resetItemOffset()
        {
            if (mTmpDriverStructureItems == null) return;
            // When ByteSize is set, offsets are left as they are.
            if (mDriverStructure.ByteSize != null) return;

            int offset = 0;
            foreach (DriverStructureItem item in mTmpDriverStructureItems)
            {
                item.Offset = offset;
                offset += item.GetItemLength();
            }
        }

        /// <summary>
        /// Focuses the loaded text box and selects all its text, so typing replaces the current
        /// value.
        /// </summary>
        private void Element_Loaded(object sender, RoutedEventArgs e)
        {
            TextBox textbox = sender as TextBox;
            if (textbox == null) return;
            textbox.Focus();
            textbox.SelectAll();
        }
    }
}
