/*
 * Builds WPF controls at runtime for a driver document: a subscription on/off selector in the read
 * group box, and one labelled input per configuration item. BuildPropertyControl finds or creates
 * the document property for an item, picks a control type from the item's Component string, and
 * links the control to that property through a binding path or an event handler. It then sizes the
 * control and places it in a horizontal row panel. Row panels are kept in one of two row-number
 * dictionaries, one for the worksheet grid and one for the channel settings grid. Each panel is
 * added to its grid only once, so later items with the same row number join the existing row.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.MementoOriginator;
using DriverEditor.Templates;
using DriverEditor.Objects.Constants;
using DriverEditor.Objects.Properties;
using DriverEditor.Templates.Communications;
using Editors;
using Editors.Toolbox;
using Kernel.Helpers.Drivers;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WPFHelpers;
using WPFHelpers.Collections;
using WPFHelpers.Controls;
using Kernel.Worksheets;
using Kernel.Debug;

namespace DriverEditor
{
  /// <summary>
  /// Interaction logic for DriverView.xaml
  /// </summary>
  public partial class DriverView : ScrollViewer, ICommunicationView
  {
    private void BuildReadStatusUi()
    {
      // Driver devices, and documents for which JsonHelper.NeedSubscribeItems is false, leave the
      // read group box untouched.
      if (this.m_oDocument.IsDriverDevice)
        return;

      if (!JsonHelper.NeedSubscribeItems(this.m_oDocument.FullName))
        return;

      gbRead.Header = StringTable.Driver_ReadSubscription;
      gbRead.Visibility = Visibility.Visible;
      // The read grid is hidden and the group box content is replaced by a single TRUE/FALSE
      // selector bound to Document.SubscribeItems, so the value it selects is one of these two
      // strings.
      gridRead.Visibility = Visibility.Collapsed;
      tbStatusRead.Visibility = Visibility.Visible;
      tpStatusRead.Visibility = Visibility.Visible;

      StackPanel sp = new StackPanel();
      sp.Orientation = Orientation.Horizontal;

      Label lbl = new Label();
      lbl.Content = StringTable.View_Enable;

      ComboBox cb = new ComboBox();
      cb.Items.Add("TRUE");
      cb.Items.Add("FALSE");

      BindProperty(cb, System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "Document.SubscribeItems", false);

      sp.Children.Add(lbl);
      sp.Children.Add(cb);

      gbRead.Content = sp;
    }

    //recebe atributo do worksheet, linha, e se vai ser usado na malha de worksheet ou na malha de configurações do canal
    private void BuildPropertyControl(ConfigurationItem att, int row, bool worksheet)
    {
      var colum = att;
      var r = row;

      StackPanel sp = new StackPanel();
      sp.Orientation = Orientation.Horizontal;
      sp.VerticalAlignment = VerticalAlignment.Center;
      Label lbl = new Label();
      Control wc = null;

      lbl.Content = colum.Label;
      lbl.Name = "labe" + colum.Name;
      lbl.VerticalAlignment = VerticalAlignment.Center;

      // The first property with the item's name is reused; only when none exists does
      // CreateProperty supply one.
      DriverDocumentProperty prop = m_oDocument.PropsDocument.FirstOrDefault(p => p.Name == colum.Name);

      if (prop == null)
        prop = CreateProperty(colum);

      // The binding path addresses the property by its position in PropsDocument, so reordering
      // that list after binding would point the control at a different property.
      string cp = "Document.PropsDocument[" + m_oDocument.PropsDocument.IndexOf(prop) + "].Value";

      if (colum.Component == "combobox")
      {
        wc = new ComboBox();
        BindProperty(wc, System.Windows.Controls.Primitives.Selector.SelectedItemProperty, cp, false);
        ((System.Windows.Controls.ComboBox)wc).ItemsSource = colum.Items;
        // An empty value selects the first item, a numeric value that is not itself an item is taken
        // as an index ("2" selects the third item), and anything else is matched as the item itself.
        if (string.IsNullOrEmpty(prop.Value))
          ((ComboBox)wc).SelectedIndex = 0;
        else if (!((ComboBox)wc).Items.Contains(prop.Value) && System.Int32.TryParse(prop.Value, out int n))
          ((ComboBox)wc).SelectedIndex = n;
        else
          ((ComboBox)wc).SelectedItem = prop.Value;
      }
      else if (colum.Component == "checkbox")
      {
        wc = new CheckBox();
        BindProperty(wc, System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, cp, false);
        // A value that does not parse as a boolean leaves b false, so the box starts unchecked.
        Boolean.TryParse(prop.Value, out bool b);
        ((CheckBox)wc).IsChecked = b;
      }
      else if (colum.Component == "passwordbox")
      {
        wc = new PasswordBox();
        // The password is not bound; the property travels in Tag, and the PasswordChanged handler
        // is the only route for edits to reach it.
        wc.Tag = prop;
        ((PasswordBox)wc).Password = prop.Value;
        ((PasswordBox)wc).PasswordChanged += new RoutedEventHandler(this.PasswordChanged);
      }
      else if (colum.Component == "button")
      {
        // The button shows the item label itself, so the side label is blanked; Tag hands the
        // item's DefaultValue to ShowConfigurationWindow.
        lbl.Content = "";
        wc = new Button();
        ((Button)wc).Tag = colum.DefaultValue;
        ((Button)wc).Content = colum.Label;
        ((Button)wc).Click += new RoutedEventHandler(this.ShowConfigurationWindow);
      }
      else
      {
        wc = new PhiTextBox();
        ((PhiTextBox)wc).AcceptReservedWords = true;
        BindProperty(wc, PhiTextBox.ValorProperty, cp, false);
        ((PhiTextBox)wc).Valor = prop.Value;
      }

      wc.Name = "ctrl" + colum.Name;
      wc.Margin = new Thickness(5, 5, 0, 0);
      wc.VerticalAlignment = VerticalAlignment.Center;
      wc.VerticalContentAlignment = VerticalAlignment.Center;

      double w = 10;
      // TryParse writes 0 on failure, so the initial 10 is never kept: "abc" gives width 0, "-20"
      // gives 100, "150" gives 150.
      double.TryParse(colum.Width, out w);
      if (w < 0)
        w = 100;
      wc.Width = w;
      wc.Height = 25;

      double l = -1;
      double r1 = -1;
      double.TryParse(colum.MarginLeft, out l);
      double.TryParse(colum.MarginRight, out r1);

      // Failed parses also yield 0, so this is true unless both margins parse negative; MarginLeft
      // "8" with no MarginRight gives Thickness(8,0,0,0), dropping the default top margin of 5.
      if (l >= 0 || r1 >= 0)
        wc.Margin = new Thickness(l > 0 ? l : 0, 0, r1 > 0 ? r1 : 0, 0);

      sp.Children.Add(lbl);
      sp.Children.Add(wc);

      int r2 = r;
      // A missing or non-numeric Row yields 0, which overrides the row argument.
      int.TryParse(colum.Row, out r2);

      Dictionary<int, StackPanel> rows = null;
      if (worksheet)
      {
        // Worksheet items also record their property name in WorksheetProps.
        this.m_oDocument.WorksheetProps.Add(prop.Name);
        if (changedPanelsByIndex == null)
          changedPanelsByIndex = new Dictionary<int, StackPanel>();
        rows = changedPanelsByIndex;
      }
      else
      {
        if (PUCeguSC5G == null)
          PUCeguSC5G = new Dictionary<int, StackPanel>();
        rows = PUCeguSC5G;
      }

      StackPanel rowPanel = null;
      // Items that share a row number join one panel, laid out left to right in call order.
      if (rows.ContainsKey(r2))
        rowPanel = rows[r2];
      else
      {
        rowPanel = new StackPanel();
        rowPanel.Margin = new Thickness(0, 5, 0, 0);
        rowPanel.Orientation = Orientation.Horizontal;
        rows.Add(r2, rowPanel);
      }

      rowPanel.Children.Add(sp);

      if (worksheet)
      {
        // Panels enter the grid in order of first use, not sorted by row number.
        if (!gInfoWorksheet.Children.Contains(rowPanel))
          gInfoWorksheet.Children.Add(rowPanel);
      }
      else if (!gInfo.Children.Contains(rowPanel))
        gInfo.Children.Add(rowPanel);
    }
  }
}
