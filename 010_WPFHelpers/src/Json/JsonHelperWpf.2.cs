/*
 * Builds WPF controls from a JSON document whose "items" array describes fields, each with a name,
 * header, default, component kind, option list, width and visibility. GetItemsProperties turns
 * each named item into a DataGrid template column through CreateDatagridColumn.
 * CreateDatagridColumn gets a control factory from CreateElement, which binds it to the row's
 * TemplateItem or TemplateItems through the private binding helpers. GetTagCommunicationGrid reads
 * a JSON file and lays out a disabled label/value form, taking its values from a '¨'-separated
 * string.
 */
using Kernel.Helpers.Drivers;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using WPFHelpers.Converters;
using WPFHelpers.Data;

namespace WPFHelpers.Json
{
    public class JsonHelperWpf
    {
        /// <summary>
        /// Only items with a non-empty name produce a column, so a null document or one without
        /// "items" yields an empty list. columnsName must be non-null because names are appended to
        /// it. defaultItem gets "¨" plus each default, so starting empty, defaults "a" and "b" give
        /// "¨a¨b". The handler is attached only to combobox columns that name a dependent column.
        /// </summary>
        public static List<DataGridTemplateColumn>  GetItemsProperties( JObject jsonDoc,ref string defaultItem, ref List<string> columnsName, SelectionChangedEventHandler handler ) 
        {
            List<DataGridTemplateColumn> datagridColumns = new List<DataGridTemplateColumn>();

            if (jsonDoc != null)
            {
                JArray Items = jsonDoc.GetValue("items", StringComparison.CurrentCultureIgnoreCase) as JArray;
                if (Items != null)
                {
                    // Numbers start at 1 and advance only for named items; with defaultItem
                    // starting empty, splitting it on '¨' puts item n's default at index n,
                    // matching this number.
                    int column = 1;
                    foreach (JObject item in Items)
                    {
                        
                        #region "item properties"

                        
                        string name = null;
                        string defaultValue = string.Empty;
                        string header = null;
                        string component = "textbox";
                        string width = null;
                        string variableItems = null;
                        
                        List<string> items = new List<string>();

                        name = JsonHelper.getValueFromJValue(item, "name");
                        if (!string.IsNullOrEmpty(name))
                        {
                            columnsName.Add(name);
                            defaultValue = JsonHelper.getValueFromJValue(item, "default");
                            defaultItem = defaultItem + "¨" + defaultValue;
                            header = JsonHelper.getValueFromJValue(item, "header");
                            if (header == null)
                            {
                                header = name;
                            }
                            // A missing component becomes "textbox", and lowering makes "CheckBox"
                            // and "checkbox" pick the same control.
                            component = JsonHelper.getValueFromJValue(item, "component") ?? "textbox";
                            if (component != null)
                            {
                                component = component != null ? component.ToLower() : "textbox";
                            }
                            
                            bool variableItemFlag = false;
                            variableItems = JsonHelper.getValueFromJValue(item, "variableItems");
                            if (variableItems != null)
                            {
                                // Text that bool.TryParse rejects, such as "yes", leaves the
                                // combobox with its static option list.
                                if (!bool.TryParse(variableItems, out variableItemFlag))
                                {
                                    variableItemFlag = false;
                                }
                            }

                            Dictionary<string, string> dicItems = new Dictionary<string, string>();
                            // getValuesFromJArray returns the plain list and also fills dicItems;
                            // that map goes to UpdateDicItemsDependents only when it has entries
                            // and the document has a top-level "name".
                            items = JsonHelper.getValuesFromJArray(item, "items", dicItems );
                            if (dicItems != null && dicItems.Count > 0)
                            {
                                var channelName  = jsonDoc.GetValue("name", StringComparison.CurrentCultureIgnoreCase);
                                if (channelName != null)
                                    JsonHelper.UpdateDicItemsDependents(channelName.ToString(), dicItems);
                            }
                            width = JsonHelper.getValueFromJValue(item, "width");
                            string depedentColumn = JsonHelper.getValueFromJValue(item, "depedentColumn");
                            string[] isEnableParams = JsonHelper.getIsEnableParams(item);
                            // A null result becomes an empty array, so the combobox enable binding
                            // always gets a non-null converter parameter.
                            if (isEnableParams == null)
                            {
                                isEnableParams = new string[0];
                            }

 
                            DataGridTemplateColumn datagridColumn = CreateDatagridColumn (variableItemFlag, header, component, items, width, column++, depedentColumn, isEnableParams, handler);
                            string visible = null; 
                            
                            visible = JsonHelper.getValueFromJValue(item, "visible");
                            if (visible != null)
                            {
                                // Only the exact text "false" hides the column; "False" leaves it
                                // visible, and a collapsed column is still returned.
                                if (visible == "false")
                                {
                                    datagridColumn.Visibility = Visibility.Collapsed;
                                }
                            }
                            datagridColumns.Add(datagridColumn);
                        }

                        #endregion

                    }
                }
            }
            return datagridColumns;
        }

        /// <summary>
        /// The file is read and parsed, so a missing file or malformed JSON throws to the caller;
        /// uri must be non-null. Item i takes value i+1 of the split uri, or its default when the
        /// uri is too short: "x¨true¨COM1" gives item 0 "true" and item 1 "COM1", and index 0 is
        /// never read. Every value control is disabled.
        /// </summary>
        public static Grid  GetTagCommunicationGrid(string jsonFilePath, string uri)
        {
            string[] strValues = uri.Split('¨');
            Grid grid = new Grid();
            grid.Margin = new Thickness(0, 5, 0, 0);

            JObject jsonDoc = JObject.Parse(File.ReadAllText(jsonFilePath));

            List<ConfigurationItem> cItems = new List<ConfigurationItem>();
            
            // Maps each label (or name when the label is null) to a value; the first item with a
            // key wins, and rows below overwrite it with what they display, which the combobox
            // step reads.
            Dictionary<string, string> dicTagGridValues = new Dictionary<string, string>();

            JArray jsonItems = null;
            if (jsonDoc != null)
            {
                jsonItems = jsonDoc.GetValue("items", StringComparison.CurrentCultureIgnoreCase) as JArray;
            }
            
            if (jsonItems != null)
            {

                foreach (JObject jsonItem in jsonItems)
                {
                    
                    ConfigurationItem cItem = new ConfigurationItem();
                    cItem.Name = JsonHelper.getValueFromJValue(jsonItem, "name");
                    cItem.Label =  JsonHelper.getValueFromJValue(jsonItem, "header");
                    cItem.DefaultValue = JsonHelper.getValueFromJValue(jsonItem, "default");
                    Dictionary<string, string> itemsDictionary = new Dictionary<string, string>();
                    cItem.Items  = JsonHelper.getValuesFromJArray(jsonItem, "items", itemsDictionary  );
                    cItem.ItemsDictionary = itemsDictionary;
                    if (cItem.Items == null)
                    {

                        cItem.Items = new List<string>();
                    }
                    
                    object component = JsonHelper.getValueFromJValue(jsonItem, "component");
                    cItem.Component = component != null ? component.ToString().ToLower() : "textbox";
                    if (!string.IsNullOrEmpty(cItem.Label ?? cItem.Name))
                    {
                        if (!dicTagGridValues.ContainsKey(cItem.Label ?? cItem.Name))
                        {
                            dicTagGridValues.Add(cItem.Label ?? cItem.Name, cItem.DefaultValue);
                        }

                    }

                    cItems.Add(cItem);
                }
            }
            

            // With no items the grid comes back with its margin but no columns or rows.
            if (cItems.Count <= 0)
            {
                return grid ;
            }

            // Column 0 takes the remaining width for labels; column 1 is fixed at 120 pixels for
            // values.
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(120) });

            int row = 0;
            // Each item uses an auto-height row for label and control plus a 5-pixel spacer row,
            // so item i sits at row 2*i.
            for(int i=0;i < cItems.Count;i++ )
            {
                try
                {
                    grid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
                    TextBlock label1 = new TextBlock() { Text = (cItems[i].Label ?? cItems[i].Name) + ":", VerticalAlignment=System.Windows.VerticalAlignment.Center };
                    Grid.SetRow(label1, row);
                    Grid.SetColumn(label1, 0);
                    grid.Children.Add(label1);
                    string component = cItems[i].Component.ToLower().Trim();
                    if (component == "checkbox" )
                    {
                        bool value = false;
                        // TryParse leaves value false when the text is null or not a boolean, so
                        // such a value shows an unchecked box.
                        bool.TryParse(strValues.Length > i + 1 ? strValues[i + 1] : cItems[i].DefaultValue,out value);
                        CheckBox cb = new CheckBox() { IsChecked = value, VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(-1, 0, 0, 0), HorizontalAlignment = System.Windows.HorizontalAlignment.Left, IsEnabled =false };
                        Grid.SetRow(cb, row);
                        Grid.SetColumn(cb, 1);
                        grid.Children.Add(cb);

                        if (dicTagGridValues.ContainsKey(cItems[i].Label ?? cItems[i].Name))
                        {
                            // value.ToString() stores "True" or "False" rather than the raw text.
                            dicTagGridValues[cItems[i].Label ?? cItems[i].Name] = value.ToString();
                        }
                    }
                    else if (component == "combobox")
                    {
                        string value = strValues.Length > i + 1 ? strValues[i + 1] : cItems[i].DefaultValue;
                        // A copy keeps the dependent options added below out of cItems[i].Items.
                        List<string> itemsSource = cItems[i].Items != null ? new List<string>(cItems[i].Items) : null;
                        if (itemsSource == null)
                        {
                            itemsSource = new List<string>();
                        }
                        // ItemsDictionary maps an option to ';'-separated tag values, and the
                        // option is appended once if any value in dicTagGridValues matches. Rows
                        // above hold their displayed values there, rows below still their
                        // defaults. For example {"X": "A;B"} with an earlier row showing "B" adds
                        // "X".
                        if (cItems[i].ItemsDictionary != null && cItems[i].ItemsDictionary.Count > 0)
                        {
                            foreach (string key in cItems[i].ItemsDictionary.Keys)
                            {
                                string[] dependents = cItems[i].ItemsDictionary[key].Split(';');
                                foreach (string tagValue in dicTagGridValues.Values)
                                {
                                    if (dependents.Contains(tagValue))
                                    {
                                        itemsSource.Add(key);
                                        break;
                                    }
                                }
                            }
                        }
                        var cb = new ComboBox {SelectedValue = value, Height = 25, MinWidth = 120, Margin = new Thickness(0), HorizontalAlignment = System.Windows.HorizontalAlignment.Left,
                            ItemsSource=itemsSource,Foreground = System.Windows.Media.Brushes.Black, VerticalContentAlignment = VerticalAlignment.Center, IsEnabled=false };

                        Grid.SetRow(cb, row);
                        Grid.SetColumn(cb, 1);
                        grid.Children.Add(cb);


                        if (dicTagGridValues.ContainsKey(cItems[i].Label ?? cItems[i].Name))
                        {
                            dicTagGridValues[cItems[i].Label ?? cItems[i].Name] = value;
                        }
                    }
                    else
                    {

                        TextBox tb = new TextBox() { Text = strValues.Length > i + 1 ? strValues[i + 1] : cItems[i].DefaultValue, Height = 25, MinWidth = 120, Margin = new Thickness(0), HorizontalAlignment= System.Windows.HorizontalAlignment.Left, Foreground =System.Windows.Media.Brushes.Black, VerticalContentAlignment=System.Windows.VerticalAlignment.Center, IsEnabled=false };

                        Grid.SetRow(tb, row);
                        Grid.SetColumn(tb, 1);
                        grid.Children.Add(tb);

                        if (dicTagGridValues.ContainsKey(cItems[i].Label ?? cItems[i].Name))
                        {
                            dicTagGridValues[cItems[i].Label ?? cItems[i].Name] = strValues.Length > i + 1 ? strValues[i + 1] : cItems[i].DefaultValue;
                        }
                    }

                    grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(5) });
                    row += 2;
                }
                catch
                {
                    // A failing item still gets its spacer and advances row by two, so later items
                    // keep their even row indices.
                    grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(5) });
                    row += 2;
                }
            }
            return grid;
        }

        /// <summary>
        /// The cell template is typed for DataRowView rows and holds the control from
        /// CreateElement. An empty component yields no factory, leaving a header-only column with
        /// no cell template. The column number reaches the item converter as its parameter.
        /// </summary>
        public static DataGridTemplateColumn CreateDatagridColumn(bool variableItems, string header, string component, List<string> items, string width, int column, string depedentColumn, string[] isEnableParams, SelectionChangedEventHandler  handler = null)
        {
            DataGridTemplateColumn cb = new DataGridTemplateColumn();
            cb.Header = header;
            DataTemplate dt = new DataTemplate();
            dt.DataType = typeof(DataRowView);
            

            FrameworkElementFactory fe = CreateElement( variableItems, component, items, width,column , depedentColumn, isEnableParams, handler);
            if (fe != null)
            {


                #region "Add Button"
                // Columns headed exactly "Div" or "Add" also get IsEnabled bound to the row's Tag
                // through the enable converter.
                if (header == "Div" || header == "Add")
                {
                    AddEnableBindng(fe);
                }
                #endregion

                dt.VisualTree = fe;
                cb.CellTemplate = dt;
            }

            return cb;
        }


        /// <summary>
        /// "checkbox" and "combobox" pick those controls, any other non-empty text a TextBox, and
        /// null or empty text returns null. Value bindings target the row's TemplateItem with the
        /// column number as converter parameter; every call passes false or the default, so all are
        /// two-way.
        /// </summary>
        private static FrameworkElementFactory CreateElement( bool variableItems, object component, List<string> items, object width, int column,
            object depedentColumn, object isEnableParams, SelectionChangedEventHandler handler = null)
        {
            FrameworkElementFactory fe = null;
            if (!string.IsNullOrEmpty((string)component))
            {
                if ((string)component != "checkbox" && (string)component != "combobox")
                {
                    fe = new FrameworkElementFactory(typeof(TextBox));
                    fe.SetValue(TextBox.VerticalContentAlignmentProperty, System.Windows.VerticalAlignment.Center);
                    SetBinding(fe, TextBox.TextProperty, "TemplateItem", column.ToString(),false );
                }
                else if ((string)component == "checkbox")
                {
                    fe = new FrameworkElementFactory(typeof(CheckBox));
                    fe.SetValue(TextBox.VerticalContentAlignmentProperty, System.Windows.VerticalAlignment.Center);
                    SetBinding(fe, CheckBox.IsCheckedProperty, "TemplateItem", column.ToString(),false );
                }
                else if ((string)component == "combobox")
                {
                    fe = new FrameworkElementFactory(typeof(ComboBox));
                    fe.SetValue(ComboBox.VerticalContentAlignmentProperty, System.Windows.VerticalAlignment.Center);
                    if (isEnableParams != null)
                    {
                        SetEnableBinding(fe, ComboBox.IsEnabledProperty, "TemplateItem", isEnableParams);
                    }
                    // The static list is set first; for variable-item columns the binding set next
                    // takes its place, so the row's TemplateItems supplies the options.
                    fe.SetValue(ComboBox.ItemsSourceProperty, items);
                    if (variableItems)
                    {
                        SetItemsSourceBinding(fe, ComboBox.ItemsSourceProperty, "TemplateItems");
                    }
                    else
                    {
                        fe.SetValue(ComboBox.VerticalContentAlignmentProperty, System.Windows.VerticalAlignment.Center);
                    }
                    SetBinding(fe, ComboBox.SelectedValueProperty, "TemplateItem", column.ToString());
                    
                    // The dependent column name is kept in the control's Tag, and the caller's
                    // handler is attached only when such a name is given.
                    if (depedentColumn != null)
                    {
                        fe.SetValue(ComboBox.TagProperty, depedentColumn);
                        fe.AddHandler(ComboBox.SelectionChangedEvent, handler);

                    }
                    
                }
            }

            double newValue = 0;
            // Width applies only when it parses as a number under the current culture: "80" sets
            // MinWidth 80 and stretches the control, while "auto" is ignored.
            if (fe != null && width != null && Double.TryParse((string)width, out newValue))
            {
                fe.SetValue(FrameworkElement.MinWidthProperty, newValue);
                fe.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
            }

            return fe;
        }

        /// <summary>
        /// Routes values through TagsGridDriverItemConverter with valueProp as parameter; the
        /// PropertyChanged trigger writes each edit back at once instead of on focus loss.
        /// </summary>
        private static void SetBinding(FrameworkElementFactory fe, object dependentProperty, object bindingPath, object valueProp,bool isOneWayBinding =false )
        {
            Binding b = new Binding();
            
            TagsGridDriverItemConverter convItem = new TagsGridDriverItemConverter();
            b.Converter = convItem;
            b.ConverterParameter = valueProp;
            b.Path = new PropertyPath((string)bindingPath);
            b.Mode = isOneWayBinding == true ? BindingMode.OneWay : BindingMode.TwoWay;
            b.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            fe.SetBinding((DependencyProperty)dependentProperty, b);
        }

        private static void SetItemsSourceBinding(FrameworkElementFactory fe, object dependentProperty, object bindingPath)
        {
            Binding b = new Binding();
            b.Path = new PropertyPath((string)bindingPath);
            b.Mode = BindingMode.TwoWay;
            b.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            fe.SetBinding((DependencyProperty)dependentProperty, b);
        }

        /// <summary>
        /// ComboBox.IsEnabledProperty is the shared UIElement property, so this binding also works
        /// on TextBox and CheckBox factories.
        /// </summary>
        private static void AddEnableBindng(FrameworkElementFactory fe)
        {
            Binding b = new Binding();
            TagsGridDriverDivAddEnableConverter enableConv = new TagsGridDriverDivAddEnableConverter();
            b.Converter = enableConv;
            b.Path = new PropertyPath("Tag");
            b.Mode = BindingMode.TwoWay;
            b.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            fe.SetBinding(ComboBox.IsEnabledProperty, b);
        }

        /// <summary>
        /// Hands the item's enable parameter array to TagsGridDriverItemEnableConverter as its
        /// converter parameter.
        /// </summary>
        private static void SetEnableBinding(FrameworkElementFactory fe, object dependentProperty, object bindingPath, object isEnableParams )
        {
            Binding b = new Binding();
            TagsGridDriverItemEnableConverter convItem = new TagsGridDriverItemEnableConverter();
            b.Converter = convItem;
            b.ConverterParameter = isEnableParams;
            b.Path = new PropertyPath((string)bindingPath);
            b.Mode = BindingMode.TwoWay;
            b.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            fe.SetBinding((DependencyProperty)dependentProperty, b);
        }
    }
}
