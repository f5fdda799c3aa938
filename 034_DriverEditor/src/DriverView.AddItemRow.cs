/*
 * Builds one labelled input control for a driver configuration item and places it in a horizontal
 * row inside gInfo. The item's Row text picks the row, and row panels are cached in panelsByIndex
 * so items with the same row number sit side by side in one StackPanel. The document property with
 * the item's name is looked up, or made through CreateProperty when missing. Most controls are
 * then bound to that property's Value through its index in PropsDocument. An unknown component
 * type adds nothing to the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DriverEditor.Objects;
using Editors;
using DriverEditor.Objects.Properties;
using Kernel.Helpers.Drivers;
using WPFHelpers.Collections;
using WPFHelpers.Controls;
using Button = System.Windows.Controls.Button;
using TextBox = System.Windows.Controls.TextBox;

namespace DriverEditor
{
    /// <summary>
    /// Interaction logic for DriverView.xaml
    /// </summary>
    public partial class DriverView
    {
        void AddItemRow(ConfigurationItem item, int defaultRow)
        {
            // Only the first property with a matching name is used; duplicates are ignored.
            DriverDocumentProperty p = m_oDocument.PropsDocument.FirstOrDefault(property => property.Name == item.Name);
            System.Windows.Controls.Control ctrl = null;
            StackPanel sp= null;
            StackPanel fieldPanel = null;
            string sType = item.Component;
          
            // Created on the first call and kept, so later calls reuse the row panels built
            // earlier.
            if (panelsByIndex == null)
            {
                panelsByIndex = new Dictionary<int, StackPanel>();
            }

            int iRow = defaultRow;
            // A failed TryParse sets iRow to 0, so defaultRow is restored here; for example Row
            // "abc" with defaultRow 3 gives row 3.
            if (!int.TryParse(item.Row, out iRow)) iRow = defaultRow;

            if (panelsByIndex.ContainsKey(iRow))
            {
                sp = panelsByIndex[iRow];
            }
            else
            {
                // The new row is registered now but only added to gInfo at the end, so a row whose
                // item has an unknown component stays hidden until another item uses it.
                sp = new StackPanel();
                panelsByIndex.Add(iRow, sp);
            }

            if (p == null)
            {
                p = CreateProperty(item);
            }

            Label lb = new Label();
            lb.Content = item.Label;
            lb.VerticalAlignment = VerticalAlignment.Center;
            lb.Name = "labe" + item.Name;
          
            double dWidth = -1;
            // TryParse writes 0, not -1, when the text does not parse, so the later "> 0" checks
            // treat an unparsable value like a missing one; for example Width "120" sets 120, and
            // "" keeps the default width.
            double.TryParse(item.Width, out dWidth);
            double dLeft = -1;
            double.TryParse(item.MarginLeft,out dLeft);
            double dRigt = -1;
            double.TryParse(item.MarginRight, out dRigt);

            switch (sType)
            {
                case "textbox":
                    ctrl = new PhiTextBox();
                    ((PhiTextBox) ctrl).AcceptReservedWords = true;
                    ctrl.VerticalContentAlignment = VerticalAlignment.Center;
                    ctrl.VerticalAlignment = VerticalAlignment.Center;
                    ctrl.Name = "ctrl" + item.Name; 
                    ctrl.Tag = p;

                    if (dWidth > 0)
                      ctrl.Width = dWidth;

                    // Negative or unparsed margins become 0; only the left and right margins are
                    // ever set.
                    ctrl.Margin = new Thickness(dLeft > 0 ? dLeft : 0, 0, dRigt > 0 ? dRigt : 0, 0);
                 
                    // The binding path refers to the property by its position, so it depends on
                    // PropsDocument keeping that order.
                    BindProperty(ctrl, PhiTextBox.ValorProperty, "Document.PropsDocument[" + m_oDocument.PropsDocument.IndexOf(p) + "].Value", false);
                    ((PhiTextBox)ctrl).Valor = p.Value;

                    break;
                case "passwordbox":
                    // PasswordBox.Password is not a dependency property, so it gets no binding:
                    // the value is set once and later edits arrive through OnPasswordChanged.
                    ctrl = new PasswordBox();
                    ctrl.VerticalContentAlignment = VerticalAlignment.Center;
                    ctrl.VerticalAlignment = VerticalAlignment.Center;
                    ctrl.Name = "ctrl" + item.Name; 
                    ctrl.Tag = p;

                    if (dWidth > 0)
                        ctrl.Width = dWidth;

                    ctrl.Margin = new Thickness(dLeft > 0 ? dLeft : 0, 0, dRigt > 0 ? dRigt : 0, 0);
 
                    ((PasswordBox) ctrl).Password = p.Value;
                    ((PasswordBox)ctrl).PasswordChanged += OnPasswordChanged;
                    break;
                case "checkbox":
                    ctrl = new CheckBox();
                    ctrl.VerticalContentAlignment = VerticalAlignment.Center;
                    ctrl.VerticalAlignment = VerticalAlignment.Center;
                    ctrl.Name = "ctrl" + item.Name;
                    

                    // Unlike the text and password boxes, the Tag here holds the item's default
                    // value rather than the property.
                    ctrl.Tag = item.DefaultValue;

                    if (dWidth > 0)
                       ctrl.Width = dWidth;

                    ctrl.Margin = new Thickness(dLeft > 0 ? dLeft : 0, 0, dRigt > 0 ? dRigt : 0, 0);
                    
                    bool bVal = false;
                    // Any text other than "true" or "false" (ignoring case) leaves bVal false, so
                    // for example "1" shows unchecked.
                    bool.TryParse(p.Value, out bVal);
                    ((CheckBox) ctrl).IsChecked = bVal;
                    BindProperty(ctrl, CheckBox.IsCheckedProperty, "Document.PropsDocument[" + m_oDocument.PropsDocument.IndexOf(p) + "].Value", false);
                    break;
                case "button":
                    ctrl = new Button();
                    ctrl.VerticalContentAlignment = VerticalAlignment.Center;
                    ctrl.VerticalAlignment = VerticalAlignment.Center;
                    ctrl.Name = "ctrl" + item.Name;
                    ((Button) ctrl).Content = item.Label;
                    // The button is not bound to any property; its caption repeats the label text,
                    // and OpenConfigDialog handles clicks.
                    ctrl.Tag = item.DefaultValue;

                    if (dWidth > 0)
                        ctrl.Width = dWidth;

                    ctrl.Margin = new Thickness(dLeft > 0 ? dLeft : 0, 0, dRigt > 0 ? dRigt : 0, 0);
                    ctrl.Height = 25;

                    ((Button)ctrl).Click += OpenConfigDialog;
                    break;
                case "combobox":
                    ctrl = new ComboBox();
                    ctrl.VerticalContentAlignment = VerticalAlignment.Center;
                    ctrl.VerticalAlignment = VerticalAlignment.Center;
                    ctrl.Name = "ctrl" + item.Name;
                    ctrl.Tag = item.DefaultValue;

                    if (dWidth > 0)
                        ctrl.Width = dWidth;

                    ctrl.Margin = new Thickness(dLeft > 0 ? dLeft : 0, 0, dRigt > 0 ? dRigt : 0, 0);
                    ((ComboBox) ctrl).ItemsSource = item.Items;
                    int nSelected = 0;
                    // An empty value selects the first item, a numeric value that is not itself an
                    // item is taken as an index (e.g. "2" selects the third item), and any other text
                    // is matched as the item itself. ItemsSource is set first so these resolve.
                    if (string.IsNullOrEmpty(p.Value))
                    {
                        ((ComboBox) ctrl).SelectedIndex = 0;
                    }
                    else if (!((ComboBox) ctrl).Items.Contains(p.Value) && int.TryParse(p.Value, out nSelected))
                    {
                        ((ComboBox) ctrl).SelectedIndex = nSelected;
                    }
                    else
                    {
                        ((ComboBox) ctrl).SelectedItem = p.Value;
                    }
                    // The binding is set after the initial selection, and it links SelectedItem,
                    // not the index, to Value.
                    BindProperty(ctrl, ComboBox.SelectedItemProperty, "Document.PropsDocument[" + m_oDocument.PropsDocument.IndexOf(p) + "].Value", false);
                    break;
            }

            // Reached for an unknown component; a property made by CreateProperty above is kept
            // even though no control shows it.
            if (ctrl == null)
            {
                return;
            }

            fieldPanel = new StackPanel();
            fieldPanel.Orientation = Orientation.Horizontal;
            fieldPanel.VerticalAlignment = VerticalAlignment.Center;
            fieldPanel.Children.Add(lb);
            fieldPanel.Children.Add(ctrl);

            sp.Orientation = Orientation.Horizontal;
            sp.Margin = new Thickness(0, 5, 0, 0);
            sp.Children.Add(fieldPanel);

            // Several items can share one row panel, so it is added only once; rows appear in
            // gInfo in the order they are first filled, not by row number.
            if (!gInfo.Children.Contains(sp))
            {
                gInfo.Children.Add(sp);
            }
        }
    }
}
