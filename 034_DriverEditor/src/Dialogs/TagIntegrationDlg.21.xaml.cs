/*
 * Part of a WPF dialog that builds the columns of the import DataGrid at run time, adds a prefix
 * to item instance tag names, and reads the prefix-scope combo box to decide which import tab an
 * action applies to. IsFirstTabSelected and IsSecondTabSelected both defer to IsBothTabsScope, so
 * choosing "Both tabs" makes both return true. AddImportColumn builds one column from a header, a
 * binding path and a control kind, and relies on GetColumnWidth, CreateSelectionCheckBox and
 * ApplyCellElementDefaults. Combo box columns copy pendingItemNames when they are created, so that
 * list must be filled before those columns are added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using WPFHelpers.Controls;

namespace DriverEditor.Dialogs
{
    public partial class TagIntegrationDlg : System.Windows.Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        /// <summary>
        /// Returns true only if at least one name changed. Null or empty names are skipped, and
        /// names that already start with the prefix are left alone, so repeated calls never double
        /// it: with prefix "A_", "Pump" becomes "A_Pump" and "A_Pump" stays as it is. An empty
        /// prefix matches every name, so nothing changes and the method returns false.
        /// </summary>
        private bool PrefixInstanceTags(string prefix)
        {
            bool changed = false;

            foreach (var item in tagItems)
            {
                if (string.IsNullOrEmpty(item.InstanceTagName))
                    continue;

                if (!item.InstanceTagName.StartsWith(prefix, StringComparison.Ordinal))
                {
                    item.InstanceTagName = prefix + item.InstanceTagName;
                    changed = true;
                }
            }
            return changed;
        }

        private bool IsFirstTabSelected()
        {
            // The both-tabs scope overrides the tab control, so callers act on each tab.
            if (IsBothTabsScope())
                return true;
            return tabImportItems.SelectedIndex == 0;
        }

        private bool IsSecondTabSelected()
        {
            if (IsBothTabsScope())
                return true;
            return tabImportItems.SelectedIndex == 1;
        }

        private bool IsBothTabsScope()
        {
            string scope = null;
            // Combo entries may be ComboBoxItem objects, whose Content is compared, or plain
            // values, which are compared through ToString. A missing combo or an empty selection
            // gives a null scope, and that never equals "Both tabs".
            var selectedItem = cbPrefixScope?.SelectedItem as ComboBoxItem;
            if (selectedItem != null)
                scope = selectedItem.Content?.ToString();
            else
                scope = cbPrefixScope?.SelectedItem?.ToString();
            return string.Equals(scope, "Both tabs", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// An empty tipoControle or "textbox" gives a text column, and "checkbox", "phitextbox" and
        /// "combobox" give their own kinds. Any other value leaves column null, and the method
        /// returns without adding anything.
        /// </summary>
        private void AddImportColumn(string header, string bindingPath, string tipoControle = "")
        {
            DataGridColumn column = null;

            if (string.IsNullOrEmpty(tipoControle) || tipoControle == "textbox")
            {

                column = new DataGridTextColumn();

                ((DataGridBoundColumn)(column)).Binding = new Binding(bindingPath);
            }
            else if (tipoControle == "checkbox")
            {
                // PropertyChanged pushes each tick to the item at once, without waiting for the
                // cell edit to be committed.
                column = new DataGridCheckBoxColumn()
                {
                    Binding = new Binding(bindingPath)
                    {
                        Mode = BindingMode.TwoWay,
                        UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                    }
                };
            }
            else if (tipoControle == "phitextbox")
            {
                // A read-only TextBlock shows the value, and a PhiTextBox bound through
                // ValorProperty appears only while the cell is being edited.
                column = new DataGridTemplateColumn();

                var textFactory = new FrameworkElementFactory(typeof(TextBlock));
                var textBinding = new Binding(bindingPath)
                {
                    Mode = BindingMode.TwoWay
                };
                textFactory.SetValue(TextBlock.TextProperty, textBinding);

                var cellTemplate = new DataTemplate();
                cellTemplate.VisualTree = textFactory;
                ((DataGridTemplateColumn)column).CellTemplate = cellTemplate;

                var editFactory = new FrameworkElementFactory(typeof(PhiTextBox));
                var editBinding = new Binding(bindingPath)
                {
                    Mode = BindingMode.TwoWay
                };
                editFactory.SetValue(PhiTextBox.ValorProperty, editBinding);
                editFactory.SetValue(PhiTextBox.PtbShowPopupProperty, true);

                var editingTemplate = new DataTemplate();
                editingTemplate.VisualTree = editFactory;
                ((DataGridTemplateColumn)column).CellEditingTemplate = editingTemplate;
            }
            else if (tipoControle == "combobox")
            {

                column = new DataGridTemplateColumn();

                // The fixed type names come first, then the pending item names. AddRange copies
                // those names, so later changes to pendingItemNames do not reach columns that
                // already exist.
                var datatypesitems = new List<string>() { "Integer", "String", "Float", "Boolean", "DateTime" };
                if (pendingItemNames != null)
                    datatypesitems.AddRange(pendingItemNames);

                var factory = new FrameworkElementFactory(typeof(ComboBox));
                var binding = new Binding(bindingPath)
                {
                    Mode = BindingMode.TwoWay
                };
                factory.SetValue(ComboBox.ItemsSourceProperty, datatypesitems);
                factory.SetValue(ComboBox.SelectedItemProperty, binding);
                // The display-mode combo box only shows the value and does not take clicks or
                // focus, so choosing an item happens in the editing template's combo box.
                factory.SetValue(UIElement.IsHitTestVisibleProperty, false);
                factory.SetValue(UIElement.FocusableProperty, false);
                ApplyCellElementDefaults(factory);

                var dataTemplate = new DataTemplate();
                dataTemplate.VisualTree = factory;
                ((DataGridTemplateColumn)column).CellTemplate = dataTemplate;

                var factory2 = new FrameworkElementFactory(typeof(ComboBox));

                var selectedItemBinding = new Binding(bindingPath)
                {
                    Mode = BindingMode.TwoWay
                };
                // Both templates share the same list instance.
                factory2.SetValue(ComboBox.ItemsSourceProperty, datatypesitems);
                factory2.SetValue(ComboBox.SelectedItemProperty, selectedItemBinding);
                ApplyCellElementDefaults(factory2);

                var dataTemplate2 = new DataTemplate();
                dataTemplate2.VisualTree = factory2;
                ((DataGridTemplateColumn)column).CellEditingTemplate = dataTemplate2;

            }

            if (column == null)
                return;

            column.Width = GetColumnWidth(bindingPath);

            // The "Selected" checkbox column gets a checkbox built by CreateSelectionCheckBox as
            // its header, and every other column shows the header text.
            column.Header = bindingPath == "Selected" && tipoControle == "checkbox" ? CreateSelectionCheckBox() : (object)header;

            // Only an empty tipoControle gets this style. An explicit "textbox" column does not.
            if (string.IsNullOrEmpty(tipoControle))
            {
                var readOnlyStyle = new Style();
                readOnlyStyle.Setters.Add(new Setter(TextBoxBase.IsReadOnlyProperty, true));
                column.CellStyle = readOnlyStyle;
            }

            dgItems.Columns.Add(column);
        }

        private void UpdateColumnVisibility()
        {
            // Returns quietly when the grid does not exist yet, so the method can be called at any
            // time.
            if (dgItems == null)
                return;

            var quantityColumn = dgItems.Columns.FirstOrDefault(IsQuantityColumn);
            if (quantityColumn == null)
                return;

            // Only the first column that IsQuantityColumn matches is shown or hidden.
            quantityColumn.Visibility = ShouldHideQuantityColumn() ? Visibility.Collapsed : Visibility.Visible;
        }

        private void ApplyCellElementDefaults(FrameworkElementFactory factory)
        {
            if (factory == null)
                return;

            // Set common properties
            factory.SetValue(FrameworkElement.MarginProperty, new Thickness(0));
            factory.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);

            // TryFindResource returns null for a missing resource, so the factory keeps its
            // default style instead of failing.
            var comboBoxStyle = this.TryFindResource("ImportGridComboBoxStyle") as Style;
            if (comboBoxStyle != null)
                factory.SetValue(FrameworkElement.StyleProperty, comboBoxStyle);
            // These values are set directly on the factory, so they take precedence over matching
            // setters in the style found above.
            factory.SetValue(Control.PaddingProperty, new Thickness(5, 0, 5, 0));
            factory.SetValue(FrameworkElement.MinHeightProperty, 22.0);
            factory.SetValue(FrameworkElement.HeightProperty, 22.0);
            factory.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Center);
        }
    }
}
