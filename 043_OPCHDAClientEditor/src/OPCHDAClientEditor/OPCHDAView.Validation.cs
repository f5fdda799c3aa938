/*
 * Supplies the validation and event handling behind the HDA item list. SyncItemTextBoxes records
 * which text box belongs to each item. A leaf picked in the browse tree writes its Tag into the
 * box recorded for the selected item, then hides the browse host and disconnects. The
 * number-of-values box checks a requested count against the size of the item's tag. GetItemRange
 * builds pages for the virtualized list from indexedItems and toSelect, and hooks clone and
 * property-change events on each wrapper so that cloned wrappers are written back into
 * indexedItems.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Editors;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using Kernel.Helpers;
using Kernel.Messages;
using ConfigSuite.Internationalization;
using System.Collections.Generic;
using ConfigSuite.ProjectSettings;
using OPCDAClientEditor.Objects.Properties;
using WPFHelpers.DataVirtualization;
using OPCHDAClientEditor.Controls;

namespace OPCHDAClientEditor
{
    /// <summary>
    /// Interaction logic for OPCHDAView.xaml
    /// </summary>
    public partial class OPCHDAView : Grid, ICommunicationView
    {
        #region Event Handlers

        /// <summary>
        /// Maps the selected item to its PhiTextBox so that OnTreeNodeSelected can later write a
        /// browsed value into it. The map is cleared whenever wrapper.Action differs from the last
        /// value seen, so boxes from an earlier action are not reused.
        /// </summary>
        private void SyncItemTextBoxes(object sender, RoutedEventArgs e)
        {
            if (lastAction != wrapper.Action.ToString() && OPCHDAList.SelectedItem != null)
            {
                lastAction = wrapper.Action.ToString();
                itemTextBoxes.Clear();
            }
            e.Handled = true;

            // If the selected item has no box yet, it gets the sender and the method ends.
            // Otherwise the sender is paired with another item that has no box yet.
            if (OPCHDAList.SelectedItem != null && !itemTextBoxes.ContainsKey(((DataWrapper<OPCHDAItemWrapper>)OPCHDAList.SelectedItem).Data))
            {
                itemTextBoxes.Add(((DataWrapper<OPCHDAItemWrapper>)OPCHDAList.SelectedItem).Data, sender as WPFHelpers.Controls.PhiTextBox);
                return;
            }

            if (OPCHDAList.SelectedItem == null)
                return;

            // Pairs the box with the first unmapped item whose ItemHda equals the box's Valor. At
            // most one entry is added per call.
            foreach (DataWrapper<OPCHDAItemWrapper> itemProp in OPCHDAList.Items)
            {
                if (itemTextBoxes.ContainsKey(itemProp.Data))
                    continue;
                if (itemProp.Data.ItemHda == (sender as WPFHelpers.Controls.PhiTextBox).Valor)
                {
                    itemTextBoxes.Add(itemProp.Data, sender as WPFHelpers.Controls.PhiTextBox);
                    break;
                }
            }
        }

        /// <summary>
        /// Hides the host when the sender is a WindowsFormsHost, then disposes the browse before
        /// disconnecting, the same order that OnTreeNodeSelected uses.
        /// </summary>
        private void OnDisconnectClicked(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            if (sender is WindowsFormsHost)
                ((WindowsFormsHost)sender).Visibility = System.Windows.Visibility.Collapsed;
            dllHelper.DisposeBrowse();
            dllHelper.Disconnect();
        }

        private void OnTreeNodeSelected(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Only leaf nodes (no FirstNode) are taken, so selecting a branch does nothing. The
            // selected item needs entries in both itemTextBoxes and hostsByItem, or the dictionary
            // indexer throws KeyNotFoundException.
            if ((sender as System.Windows.Forms.TreeView).SelectedNode.FirstNode == null)
            {
                var pending = new PendingValueUpdate();
                pending.TextBox = itemTextBoxes[(((DataWrapper<OPCHDAItemWrapper>)OPCHDAList.SelectedItem).Data)];
                pending.TextBox.Valor = (sender as System.Windows.Forms.TreeView).SelectedNode.Tag.ToString();
                hostsByItem[(((DataWrapper<OPCHDAItemWrapper>)OPCHDAList.SelectedItem).Data)].Visibility = System.Windows.Visibility.Collapsed;
                dllHelper.DisposeBrowse();
                dllHelper.Disconnect();
                // BeginInvoke queues focus and caret placement, so they run after the current tree
                // event has been handled.
                base.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                    new System.Action(pending.FocusAndPlaceCaret));
            }
        }

        private void OnConnectionTypeChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox changedValue = (ComboBox)sender;
            // Connects on demand with the wrapper's RemotePC and Server. Connect counts as
            // successful only when it returns null or an empty string.
            bool isConnected = dllHelper.IsConnected();

            if (!isConnected)
                isConnected = String.IsNullOrEmpty(dllHelper.Connect(wrapper.RemotePC, wrapper.Server));

            if (!isConnected)
                return;

            // An item type that is not implemented is only logged at Info level, and the combo
            // selection is kept.
            if (!dllHelper.CheckItemTypeImplemented(changedValue.SelectedValue))
            {
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info,
                    new MessageData(StringTable.OPCHDAEditor_ItemTypeNotImplemented, Document.FullNameDocument));
            }
        }

        #endregion
        private void InitializeValidation(object sender, RoutedEventArgs e)
        {
            // The validation object comes from the view's resources. When nothing is selected, its
            // TagName and text box are left as they are.
            hdaValidation = this.FindResource("hdaValidation") as HDANumberOfValuesValidation;
            if (OPCHDAList.SelectedItem == null) return;
            hdaValidation.TagName = ((DataWrapper<OPCHDAItemWrapper>)OPCHDAList.SelectedItem).Data.Tag;
            hdaValidation.AcceptNumberOfValuesEvent += ValidateNumberOfValues;
            var textBox = sender as WPFHelpers.Controls.PhiTextBox;
            // Seeds the box with the item's stored NumValues.
            int val = ((DataWrapper<OPCHDAItemWrapper>)OPCHDAList.SelectedItem).Data.NumValues;
            textBox.Valor = val.ToString();
        }

        /// <summary>
        /// Parses the tag name (without a leading @) into a base name and an optional start index
        /// taken from its last brackets. It then checks that start plus value stays within the
        /// tag's size. For an unknown tag or a count that doesn't fit, it sets errorMessage and
        /// returns false.
        /// </summary>
        private static bool ValidateNumberOfValues(object sender, int? value, ref string errorMessage, object tag)
        {
            string tagName = (string)tag;
            if (tagName.StartsWith("@")) {
                tagName = tagName.Substring(1);
            }

            int index = -1;
            // The index is read only when the last '[' comes after the last '.'. Example: "A.B[3]"
            // splits into "A.B", "3" and "", so nIndex is 1, index becomes 3 and the name becomes
            // "A.B". If TryParse fails, index is set to 0.
            if (tagName.Contains("[") && tagName.LastIndexOf('[') > tagName.LastIndexOf('.'))
            {
                int nIndex = tagName.Split(new char[] { '[', ']' }).Length-2;
                if (nIndex >= 0) {
                    int.TryParse(tagName.Split(new char[] { '[', ']' })[nIndex], out index);
                }
                tagName = tagName.Remove(tagName.LastIndexOf('['));
            }

            Kernel.Tag.GeneralTagEnumerator enumerator = new Kernel.Tag.GeneralTagEnumerator("@" + tagName, null);
            Kernel.Tag.TagManager mananger = null;
            // The manager is looked up from the first enumerated main tag. If nothing is
            // enumerated, the check on mananger below rejects the value.
            if (enumerator.MoveNext())
            {
                mananger = Kernel.Tag.TagManager.GetManagerFromTagName(enumerator.Current.MainTag);
                if (mananger == null && value < 1)
                {
                    errorMessage = StringTable.Communication_NumberOfValuesError;
                    enumerator.Dispose(); enumerator = null;
                    return false;
                }
            }
            enumerator.Dispose(); enumerator = null;

            if (mananger == null)
            {
                errorMessage = StringTable.Communication_NumberOfValuesError;
                return false;
            }

            var tag_ = mananger.GetTagByFullName(tagName);

            Kernel.Tag.Vector1Dim vector = null;
            int size = 0;
            // A scalar ITag has size 1, and a fixed vector uses Size1. A DynamicVector accepts any
            // count. Any other kind returns false without setting a message.
            if (tag_ is Kernel.Tag.ITag) {
                size = 1;
            } else if (tag_ is Kernel.Tag.Vector1Dim) {
                vector = tag_ as Kernel.Tag.Vector1Dim;
                if (vector is Kernel.Tag.DynamicVector)
                {
                    return true;
                }
                else
                {
                    size = vector.Size1.ValueInt;
                }
            }
            else {
                return false;
            }
            
            // A start index of zero or below counts as 0. Example: index 3 with size 10 accepts 7
            // (3+7=10) and rejects 8. A null or non-positive value always fails.
            int realIndex = (index > 0) ? index : 0;
            if (value > 0 && realIndex + value <= size)
            {
                return true;
            }

            errorMessage = StringTable.Communication_NumberOfValuesError;

            return false;
        }

        /// <summary>
        /// Copies the count into the selected item only when the validation accepted it.
        /// </summary>
        private void ApplyNumberOfValues(object sender)
        {
            if (!hdaValidation.AcceptValue) return;
            ((DataWrapper<OPCHDAItemWrapper>)OPCHDAList.SelectedItem).Data.NumValues = hdaValidation.Value.Value;
        }

        private void OnValidationError(object sender, ValidationErrorEventArgs e)
        {
            // Text that parses as an integer must have failed the range check, so it gets the
            // count error. Text that doesn't parse gets the invalid-integer message.
            string text = (sender as WPFHelpers.Controls.PhiTextBox).Valor;
            int val = 0;
            if (text != null)
            {
                if (Int32.TryParse(text.ToString(), out val))
                    (sender as WPFHelpers.Controls.PhiTextBox).ToolTip = StringTable.Communication_NumberOfValuesError;
                else
                    (sender as WPFHelpers.Controls.PhiTextBox).ToolTip = String.Format(StringTable.IntegerValidationRules_InvalidInteger, "NumberOfValues");
            }
            else
                (sender as WPFHelpers.Controls.PhiTextBox).ToolTip = StringTable.Communication_NumberOfValuesError;
            e.Handled = true;
        }
        #region Methods

        public void OnSelected()
        {
        }

        /// <summary>
        /// Creates the property object on first use and returns the same instance afterwards.
        /// </summary>
        public IPropertyContainer getPropertyForDoc()
        {
            if (docProperty == null)
                docProperty = new OPCHDADocProperty((OPCHDADocument)Document);
            return docProperty;
        }

        #endregion
        /// <summary>
        /// The accessors are empty, so handlers are never stored or raised.
        /// </summary>
        public event MouseButtonEventHandler Selected
        {
            add
            {
            }
            remove
            {
            }
        }

        /// <summary>
        /// Called when a wrapper is cloned. The child's position in toSelect locates the matching
        /// indexedItems entry, which then takes the clone as its Wrapper, and the clone's Index is
        /// set to that position. Null arguments throw ArgumentException.
        /// </summary>
        private void OPCItemWrapper_OnCloneHDAItem(OPCHDAItemWrapper opcItem, object child)
        {
            if (opcItem == null || child == null)
            {
                throw new ArgumentException();
            }

            var matcher = new IndexMatcher();
            matcher.TargetIndex = this.toSelect.IndexOf(child);
            if (matcher.TargetIndex >= 0)
            {
                int pos = this.indexedItems.FindIndex(matcher.MatchesIndex);
                if (pos >= 0 && this.indexedItems[pos] != null)
                {
                    opcItem.Index = pos;
                    this.indexedItems[pos].Wrapper = opcItem;
                }
            }
            // Unsubscribes itself, so each wrapper triggers this handler once at most.
            opcItem.OnCloneHDAItem -= OPCItemWrapper_OnCloneHDAItem;
        }

        /// <summary>
        /// Builds one page of the virtualized list. Each slot from pageOffset uses the stored
        /// Wrapper in indexedItems if there is one, else the toSelect entry at the slot's Index.
        /// Out-of-range or empty slots are skipped, so a page can hold fewer than pageSize items.
        /// </summary>
        private IList<OPCHDAItemWrapper> GetItemRange(int pageOffset, int pageSize)
        {
            System.Collections.Generic.List<OPCHDAItemWrapper> items = new System.Collections.Generic.List<OPCHDAItemWrapper>();
            int index = 0;
            object child = null;
            OPCHDAItemWrapper opcItem = null;
            bool isIndexedItem;
            for (var i = 0; i < pageSize; i++)
            {
                child = null;
                index = pageOffset + i;
                if (this.indexedItems.Count > index)
                {
                    IndexOPCHDAItemWrapper lbProp = this.indexedItems[index];
                    if (lbProp != null) { 
                        if (lbProp.Wrapper != null) {
                            child = lbProp.Wrapper;
                        }
                    else if (lbProp.Index >= 0 && lbProp.Index < this.toSelect.Count)
                        {
                            child = this.toSelect[lbProp.Index];
                        }
                    }
                }
                if (child != null)
                {
                    // Existing wrappers are reused, while raw children get a new wrapper that is
                    // hooked for cloning.
                    if (child is OPCHDAItemWrapper)
                        opcItem = ((OPCHDAItemWrapper)child);
                    else
                    {
                        
                        isIndexedItem = false;
                        opcItem = new OPCHDAItemWrapper(this, child,isIndexedItem);
                        opcItem.OnCloneHDAItem += OPCItemWrapper_OnCloneHDAItem;
                    }
                    // Removing the handler before adding it keeps exactly one subscription, even
                    // when the same wrapper is returned for several pages.
                    opcItem.PropertyChanged -= OnDocumentPropertyChanged;
                    opcItem.PropertyChanged += OnDocumentPropertyChanged;
                    items.Add(opcItem);
                }
            }
            return items;
        }

    }
}
