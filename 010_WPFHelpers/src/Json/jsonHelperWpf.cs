/*
 * Builds WPF column templates and read-only forms from JSON documents that describe driver items
 * in an "items" array. GetItemsProperties walks that array and turns each item that has a name
 * into a DataGridTemplateColumn. CreateDatagridColumn and SetCellTemplate build each column's cell
 * control. The control's value is bound to the row's "TemplateItem" through converters that get
 * the item's 1-based column number. GetItemsProperties also fills caller-owned lists with column
 * names and a "¨"-joined default row, and GetTagCommunicationGrid reads a JSON file to lay out a
 * disabled label/control form whose values come from a "¨"-separated string.
 * RefreshDriverStructureColumn rebuilds the columns and copies one column's templates into an
 * existing grid, and AddStructureItems swaps an "SV_STRUCTURES" placeholder for structure names
 * from project settings.
 */
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Newtonsoft.Json.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using WPFHelpers.Converters;
using System.Collections.Generic;
using System;
using System.Linq;
using ConfigSuite.ProjectSettings;

namespace WPFHelpers.Json
{
    /// <summary>
    /// Class for Json processing in WPF as datagridTemplateColumn Creation
    /// </summary>
    public class JsonHelperWpf
    {
        #region Driver Items (Variables def and Bit View def)
        /// <summary>
        /// Get Items Properties from the jsonDoc
        /// </summary>
        /// <param name="jsonDoc"></param>
        /// <param name="defaultItem"></param>
        /// <param name="columnsName"></param>
        /// <returns></returns>
        public static List<DataGridTemplateColumn> GetItemsProperties(JObject jsonDoc, ref string defaultItem, ref List<string> columnsName, SelectionChangedEventHandler handler)
        {
            // Holds one column per item with a non-empty name. It is returned empty when jsonDoc
            // is null or has no "items" array.
            var result = new List<DataGridTemplateColumn>();
            if (jsonDoc != null)
            {
                // The "items" key is matched case-insensitively. If it is missing or is not an
                // array, columnsName and defaultItem are left untouched.
                if (jsonDoc.GetValue("items", StringComparison.CurrentCultureIgnoreCase) is JArray jItems)
                {
                    // 1-based column number that rises only for accepted items. For items
                    // [{name:"A"}, {}, {name:"B"}], A gets 1 and B gets 2, so numbering follows
                    // columnsName rather than the raw array index.
                    var cc = 1;
                    foreach (var jsonObj in jItems)
                    {
                        // Each array element must be a JSON object; any other token makes this
                        // cast throw.
                        var obj = (JObject)jsonObj;
                        string header = null;
                        string defaultValue = string.Empty;
                        string outputParam = null;
                        string component = "textbox";
                        string width = null;
                        string variableItems = null;
                        var items = new List<string>();

                        header = JsonHelper.getValueFromJValue(obj, "name");
                        // Items without a name are skipped entirely: no column, no columnsName
                        // entry and no default appended, so every list stays aligned.
                        if (!string.IsNullOrEmpty(header))
                        {
                            // columnsName is appended to, not replaced, so the caller must pass a
                            // non-null list.
                            columnsName.Add(header);
                            defaultValue = JsonHelper.getValueFromJValue(obj, "default");
                            // Each accepted item adds a separator before its value. For defaults
                            // "0" and missing, defaultItem grows by "¨0¨", because concatenating a
                            // null string adds nothing. This puts value n at split index n, the
                            // layout GetTagCommunicationGrid reads with idx + 1.
                            defaultItem += "¨" + defaultValue;

                            // An optional "header" overrides the displayed header text; otherwise
                            // the name is shown.
                            outputParam = JsonHelper.getValueFromJValue(obj, "header");
                            if (outputParam == null) outputParam = header;

                            component = JsonHelper.getValueFromJValue(obj, "component");
                            // Lower-cased so that SetCellTemplate's case-sensitive switch matches
                            // values such as "ComboBox". A missing component means a textbox.
                            component = component != null ? component.ToLower() : "textbox";

                            bool bVariableItems = false;
                            variableItems = JsonHelper.getValueFromJValue(obj, "variableItems");
                            // Only text that parses as a boolean true turns variable items on;
                            // anything unparseable leaves it false.
                            if (variableItems!=null && !bool.TryParse(variableItems, out bVariableItems)) bVariableItems = false;

                            // The dictionary is handed to getValuesFromJArray together with the
                            // list, and its entries are checked just below.
                            var itemsDic = new Dictionary<string, string>();
                            items = JsonHelper.getValuesFromJArray(obj, "items", itemsDic);
                            // Runs in place on the returned list, so a SV_STRUCTURES placeholder
                            // becomes the current structure names before the column's ComboBox
                            // receives the list.
                            AddStructureItems(items);

                            //update items dependents to list
                            if (itemsDic != null && itemsDic.Count > 0)
                            {
                                // Uses the document-level "name", not the item's, as the key for
                                // the dependents update. Nothing is updated when the document has
                                // no name.
                                var name = jsonDoc.GetValue("name", StringComparison.CurrentCultureIgnoreCase);
                                if (name != null)
                                    JsonHelper.UpdateDicItemsDependents(name.ToString(), itemsDic);
                            }

                            //Width
                            width = JsonHelper.getValueFromJValue(obj, "width");

                            // The JSON key is looked up with exactly this spelling.
                            string depedentColumn = JsonHelper.getValueFromJValue(obj, "depedentColumn");
                            string[] isEnableParams = JsonHelper.getIsEnableParams(obj);
                            // An empty array lets SetCellTemplate's length checks skip the enable
                            // and background bindings.
                            if (isEnableParams == null) isEnableParams = new string[] { };

                            // Create the datagrid column
                            var column = CreateDatagridColumn(bVariableItems, outputParam, component, items, width, cc, depedentColumn, isEnableParams, handler);
                            // Sorts on the same column-number string that the cell converters
                            // receive as their parameter.
                            column.SortMemberPath = cc.ToString();

                            //Visible
                            var visible = JsonHelper.getValueFromJValue(obj, "visible");
                            // Only the exact lowercase text "false" hides a column. The hidden
                            // column is still added and numbered, so later column numbers do not
                            // shift.
                            if (visible != null && visible == "false")
                                column.Visibility = Visibility.Collapsed;

                            result.Add(column);
                            cc++;

                        }//if (!string.IsNullOrEmpty(header))
                    }//foreach (var jsonObj in jItems
                }//if (jsonDoc.GetValue("items", StringComparison.CurrentCultureIgnoreCase) is JArray jItems)
            }//if (jsonDoc != null)

            // Columns come back in array order, matching the order of names added to columnsName.
            return result;
        }

        /// <summary>
        /// Get UI controls tag communication.
        /// </summary>
        /// <param name="jsonFilePath"></param>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static Grid GetTagCommunicationGrid(string jsonFilePath, string uri)
        {
            // uri is a "¨"-separated value string, and item idx reads element idx + 1, so element
            // 0 is never shown. For "X¨1¨true", item 0 shows "1" and item 1 shows "true". When an
            // element is missing, the item's default is used.
            string[] properties = uri.Split('¨');
            var grid = new Grid();
            grid.Margin = new Thickness(0, 5, 0, 0);
            JObject jsonDoc = null;

            // Read and parse errors are not caught here; only failures while building a row are
            // swallowed further down.
            jsonDoc = JObject.Parse(System.IO.File.ReadAllText(jsonFilePath));
            var configurationItems = new List<ConfigurationItem>();
            // Maps each item's label (or name) to its current value; the first occurrence of a
            // duplicate key wins. Combobox rows compare against these values to pick dependent
            // options.
            var itemsDic = new Dictionary<string,string>();
            if (jsonDoc == null) return grid;

            var jsonItems = jsonDoc.GetValue("items", StringComparison.CurrentCultureIgnoreCase) as JArray;
            if (jsonItems != null)
            {
                for (int cIdx = 0; cIdx < jsonItems.Count; cIdx++)
                {
                    // Every element of "items" must be a JSON object for this cast to succeed.
                    var obj = (JObject)jsonItems.Children().ToList()[cIdx];
                    var configItem = new ConfigurationItem()
                    {
                        Name = JsonHelper.getValueFromJValue(obj, "name"),
                        Label = JsonHelper.getValueFromJValue(obj, "label") ?? JsonHelper.getValueFromJValue(obj, "header"),
                        DefaultValue = JsonHelper.getValueFromJValue(obj, "default"),
                        Component = (JsonHelper.getValueFromJValue(obj, "component")?.ToString().ToLower()) ?? "textbox",
                        ItemsDictionary = new Dictionary<string, string>()
                    };

                    //items
                    var items = JsonHelper.getValuesFromJArray(obj, "items", configItem.ItemsDictionary);
                    // Expands a SV_STRUCTURES placeholder into project structure names before the
                    // list is stored on the item.
                    AddStructureItems(items);
                    configItem.Items = items;
                    if (configItem.Items == null)
                        configItem.Items = new List<string>();
                    // Items with neither label nor name are still rendered but are not tracked for
                    // combobox dependency checks.
                    if (!string.IsNullOrEmpty(configItem.Label ?? configItem.Name))
                    {
                        if (!itemsDic.ContainsKey(configItem.Label ?? configItem.Name))
                            itemsDic.Add(configItem.Label ?? configItem.Name, configItem.DefaultValue);
                    }
                    configurationItems.Add(configItem);
                }
            }

            // With no items the grid keeps only its top margin and gets no columns or rows.
            if (configurationItems.Count <= 0) return grid;

            // definicion de controles y estructura de grilla
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(120) });
            grid.ColumnDefinitions.Add(new ColumnDefinition());

            // se completan filas en la grilla
            int rowIdx = 0;
            for (int idx = 0; idx < configurationItems.Count; idx++)
            {
                // An exception while building one item is swallowed and the loop moves on to the
                // next item.
                try {
                    grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                    TextBlock textBlock = new TextBlock { Text = (configurationItems[idx].Label ?? configurationItems[idx].Name) + ":", VerticalAlignment = VerticalAlignment.Center };
                    Grid.SetRow(textBlock, rowIdx);
                    Grid.SetColumn(textBlock, 0);
                    grid.Children.Add(textBlock);

                    // Trim tolerates spaces around the component name; any value other than
                    // checkbox or combobox is drawn as a textbox.
                    switch (configurationItems[idx].Component.ToLower().Trim())
                    {
                        case "checkbox":
                            var sb = properties.Length > (idx + 1) ? properties[idx + 1] : configurationItems[idx].DefaultValue;
                            bool isChecked = false;
                            // A null or unparseable value leaves the box unchecked.
                            bool.TryParse(sb, out isChecked);

                            // Every control in this form is disabled, so the grid only displays
                            // the values.
                            var checkBox = new CheckBox
                            {
                                IsChecked = isChecked,
                                VerticalAlignment = VerticalAlignment.Center,
                                Margin = new Thickness(-1,0,0,0),
                                HorizontalAlignment = HorizontalAlignment.Left,
                                IsEnabled = false
                            };

                            Grid.SetRow(checkBox, rowIdx);
                            Grid.SetColumn(checkBox, 1); 
                            grid.Children.Add(checkBox);

                            // Stores the shown value so that later combobox rows test against it.
                            // Rows after this one still hold their defaults when earlier rows are
                            // checked, so row order decides which values a combobox sees.
                            if ((configurationItems[idx].Label ?? configurationItems[idx].Name) != null && itemsDic.ContainsKey(configurationItems[idx].Label ?? configurationItems[idx].Name))
                                itemsDic[(configurationItems[idx].Label ?? configurationItems[idx].Name)] = isChecked.ToString();

                            break;

                        case "combobox":
                            string sValue = properties.Length > (idx + 1) ? properties[idx + 1] : configurationItems[idx].DefaultValue;
                            // This is the same list object stored on the configuration item, so
                            // options added below are appended to that list.
                            var comboItems = configurationItems[idx].Items ?? new List<string>();

                            // Each ItemsDictionary entry maps an option to a ";"-separated list.
                            // The option is offered when any tracked value equals one of those
                            // parts. For "OptA" → "RTU;TCP" and an earlier row showing "TCP", OptA
                            // is added.
                            if (configurationItems[idx].ItemsDictionary != null && configurationItems[idx].ItemsDictionary.Count > 0)
                            {
                                foreach (var key in configurationItems[idx].ItemsDictionary.Keys)
                                {
                                    var iKeys = configurationItems[idx].ItemsDictionary[key].Split(';');

                                    //checar si coincide con los nombres de los items de otros controles
                                    foreach (var iValues in itemsDic.Values)
                                    {
                                        if (iKeys.Contains(iValues))
                                        {
                                            comboItems.Add(key);
                                            // Stops after the first matching value, so each option
                                            // is appended at most once per key.
                                            break;
                                        }
                                    }
                                }
                            }

                            // combobox
                            var comboBox = new ComboBox
                            {
                                SelectedValue = sValue,
                                Height = 25,
                                MinWidth = 120,
                                Margin = new Thickness(0),
                                HorizontalAlignment = HorizontalAlignment.Left,
                                ItemsSource = comboItems,
                                Foreground = Brushes.Black,
                                VerticalContentAlignment = VerticalAlignment.Center,
                                IsEnabled = false
                            };

                            Grid.SetRow(comboBox, rowIdx);
                            Grid.SetColumn(comboBox, 1);
                            grid.Children.Add(comboBox);

                            // Records the selected text, whether or not it appears among the combo
                            // items.
                            if ((configurationItems[idx].Label ?? configurationItems[idx].Name) != null && itemsDic.ContainsKey(configurationItems[idx].Label ?? configurationItems[idx].Name))
                                itemsDic[(configurationItems[idx].Label ?? configurationItems[idx].Name)] = sValue;

                            break;

                        default:
                            // textBox
                            var textBox = new TextBox { 
                                Text = properties.Length > (idx + 1) ? properties[idx + 1]: configurationItems[idx].DefaultValue, 
                                Height = 30, MinWidth = 120, 
                                Margin = new Thickness(0), 
                                HorizontalAlignment = HorizontalAlignment.Left, 
                                Foreground = Brushes.Black, 
                                VerticalContentAlignment=VerticalAlignment.Center, 
                                IsEnabled=false
                            };
                            Grid.SetRow(textBox, rowIdx);
                            Grid.SetColumn(textBox, 1);
                            grid.Children.Add(textBox);

                            if ((configurationItems[idx].Label ?? configurationItems[idx].Name) != null && itemsDic.ContainsKey(configurationItems[idx].Label ?? configurationItems[idx].Name))
                                itemsDic[(configurationItems[idx].Label ?? configurationItems[idx].Name)] = properties.Length > (idx + 1) ? properties[idx + 1] : configurationItems[idx].DefaultValue;

                            break;
                    } // close switch component

                    // Spacer row between items; its index is the second of the two rows rowIdx
                    // reserves.
                    grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5) });
                    rowIdx += 2;
                }
                catch { } // closer try
            } // close for

            return grid;
        }
        #endregion

        #region Structures in Drivers
        /// <summary>
        /// Refreshes the structure column.
        /// </summary>
        /// <param name="grid">The grid.</param>
        /// <param name="jsonDoc">The json document.</param>
        /// <param name="itemProperties">The item properties.</param>
        /// <param name="handler">The handler.</param>
        public static void RefreshDriverStructureColumn(DataGrid grid, JObject jsonDoc, List<string> itemProperties, SelectionChangedEventHandler handler)
        {

            //Obtenemos la estructura seleccionada en el combobox
            var structureinfoTuple = JsonHelper.CheckStructureInfo(jsonDoc);
            // Proceeds only when CheckStructureInfo reports structure info in Item1. Item2 is then
            // taken as the name of the item property that holds the structure.
            if (!structureinfoTuple.Item1 || grid == null || itemProperties == null)
                return; // No info for header columns or grid

            // Find The index of the input columns
            int inputColumnIdx = itemProperties.FindIndex(name => string.Equals(name, structureinfoTuple.Item2, StringComparison.OrdinalIgnoreCase));
            // The data column sits one position to the right of its property index, so the grid is
            // expected to have one leading column. The method returns when that position does not
            // exist.
            if (inputColumnIdx < 0 || (inputColumnIdx + 1) >= grid.Columns.Count) return;

            var columnsName = new List<string>();
            var defaultItem = string.Empty;
            // Rebuilds every column so that AddStructureItems picks up the current structure list.
            // Only one rebuilt column is used; the names and default row are discarded.
            var heardersColumnsList = GetItemsProperties(jsonDoc, ref defaultItem, ref columnsName, handler);

            // Reuses the property index in the rebuilt list, which relies on the rebuilt columns
            // being in the same order as itemProperties.
            if (inputColumnIdx < heardersColumnsList.Count)
            {
                // Grid columns that are not template columns are left alone.
                var currentColumn = grid.Columns[inputColumnIdx + 1] as DataGridTemplateColumn;
                if (currentColumn != null)
                {
                    // Refresh grid info. By not creating a new column, the column index location is preserved and the
                    // entire collection of columns is simply refreshed. 
                    currentColumn.CellTemplate = heardersColumnsList[inputColumnIdx].CellTemplate;
                    // Only the templates are swapped, so the existing column keeps its header,
                    // width and position.
                    currentColumn.CellEditingTemplate = heardersColumnsList[inputColumnIdx].CellEditingTemplate;
                }
            }
        }

        /// <summary>
        /// Gets the items for the "structures" combobox
        /// </summary>
        /// <param name="items"></param>
        private static void AddStructureItems(List<string> items)
        {
            // Get structres list if the combobox matches the structures auto update
            var structuresOption = items.FirstOrDefault(n => string.Equals(n, "SV_STRUCTURES", StringComparison.OrdinalIgnoreCase));
            // The placeholder is matched case-insensitively; only its first occurrence is found
            // and removed.
            if (structuresOption != null)
            {
                // Remove the placeholder string
                items.Remove(structuresOption);

                // Each stored structure configuration is deserialized; entries that come back null
                // are skipped, and names are appended to the end of the list.
                foreach (var s in ProjectSettingsHandler.DriverStructureConfig)
                {
                    var structureInfo = DriverStructure.Deserialize(s);
                    if (structureInfo != null)
                    {
                        items.Add(structureInfo.Name);
                    }
                }
            }
        }
        #endregion

        #region Datagridtemplatecolumn creation based on Variable
        /// <summary>
        /// Create a new column and inserts the controls templates accroding to the component
        /// </summary>
        /// <param name="header"></param>
        /// <param name="component"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public static DataGridTemplateColumn CreateDatagridColumn(bool variableItems, string header, string component, List<string> items, string width, int column, 
            string depedentColumn, string[] isEnableParams, SelectionChangedEventHandler handler = null)
        {
            // The header passed in is the display text (the "header" override or the item name).
            var columnHeader = new DataGridTemplateColumn() { Header = header };
            // Cells are typed for TagsGridDriverItem rows.
            var columnTemplate = new DataTemplate() { DataType = typeof(TagsGridDriverItem) };
            //Create the CellTemplate content according to the component.
            var textboxFactory = SetCellTemplate(variableItems, component, items, width, column, depedentColumn, isEnableParams, handler);
            // SetCellTemplate returns null only for a null or empty component, and then the column
            // gets no CellTemplate.
            if (textboxFactory != null)
            {
                //Div Add columns exceptions
                if (header == "Div" || header == "Add")
                    binidngWhitTag(textboxFactory);

                // The factory becomes the template's visual tree, so each cell gets a fresh
                // control built from it.
                columnTemplate.VisualTree = textboxFactory;
                columnHeader.CellTemplate = columnTemplate;
            }
            return columnHeader;
        }

        /// <summary>
        /// Cells the template.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="items">The items.</param>
        /// <param name="width">The width.</param>
        /// <param name="column">The column.</param>
        /// <param name="isEnableParams">The is enable parameters.</param>
        /// <returns></returns>
        private static FrameworkElementFactory SetCellTemplate(bool variableItems, string component, List<string> items, string width, int column, string depedentColumn, string[] isEnableParams, SelectionChangedEventHandler handler)
        {
            // Stays null when no component is given.
            FrameworkElementFactory textboxFactory = null;
            if (!string.IsNullOrEmpty(component))
            {
                // Matching is case-sensitive, so callers pass lower-cased names; unknown names
                // fall through to the textbox case.
                switch (component)
                {
                    case "checkbox":
                        textboxFactory = new FrameworkElementFactory(typeof(CheckBox));
                        // TextBox.VerticalContentAlignmentProperty is the Control-level property
                        // reached through TextBox, so it applies to CheckBox and ComboBox as well.
                        textboxFactory.SetValue(TextBox.VerticalContentAlignmentProperty, VerticalAlignment.Center);
                        textboxFactory.SetValue(TextBox.HorizontalAlignmentProperty, HorizontalAlignment.Left);
                        // IsChecked goes through the item converter with this column's number as
                        // the parameter.
                        addBindingToCellTemplate(textboxFactory, CheckBox.IsCheckedProperty, "TemplateItem", column.ToString());
                        break;

                    case "combobox":
                        textboxFactory = new FrameworkElementFactory(typeof(ComboBox));
                        textboxFactory.SetValue(TextBox.VerticalContentAlignmentProperty, VerticalAlignment.Center);
                        if (isEnableParams != null && isEnableParams.Length > 0)
                        {
                            // Enable state for the ComboBox comes from the row's TemplateItem,
                            // judged by the enable converter against isEnableParams.
                            setIsEnableBinding(textboxFactory, TextBox.IsEnabledProperty, "TemplateItem", isEnableParams);
                        }
                        // The list from the JSON document is the static option source for every
                        // row.
                        textboxFactory.SetValue(ComboBox.ItemsSourceProperty, items);

                        // For variable items, ItemsSource is also bound to each row's
                        // TemplateItems.
                        if (variableItems)
                            addBindingItemsTemplate(textboxFactory, ComboBox.ItemsSourceProperty, "TemplateItems");
                        else
                            textboxFactory.SetValue(TextBox.VerticalContentAlignmentProperty, VerticalAlignment.Center);

                        // The selection is read and written through the item converter, using the
                        // column number to find this column's value.
                        addBindingToCellTemplate(textboxFactory, ComboBox.SelectedValueProperty, "TemplateItem", column.ToString());

                        //Dependent Columns
                        if (depedentColumn != null)
                        {
                            //set Data in this columns
                            textboxFactory.SetValue(TextBox.TagProperty, depedentColumn);

                            //Handler to be fire when new Value Selected
                            textboxFactory.AddHandler(ComboBox.SelectionChangedEvent, handler);
                        }
                        break;

                    case "textbox":
                    default:
                        textboxFactory = new FrameworkElementFactory(typeof(TextBox));
                        textboxFactory.SetValue(TextBox.VerticalContentAlignmentProperty, VerticalAlignment.Center);
                        addBindingToCellTemplate(textboxFactory, TextBox.TextProperty, "TemplateItem", column.ToString());
                        if (isEnableParams != null && isEnableParams.Length > 0)
                        {
                            setIsEnableBinding(textboxFactory, TextBox.IsEnabledProperty, "TemplateItem", isEnableParams);
                            setIsEnableBackground(textboxFactory, TextBox.BackgroundProperty, "TemplateItem", isEnableParams);
                        }
                        break;
                }

                // Width applies only to non-checkbox controls and only when the value parses as a
                // number in the current culture. For example, "80" gives MinWidth 80 and a
                // stretched control.
                double widthNumber;
                if (textboxFactory != null && width != null && !string.Equals(component, "checkbox", StringComparison.OrdinalIgnoreCase) && double.TryParse(width, out widthNumber))
                {
                    textboxFactory.SetValue(TextBox.MinWidthProperty, widthNumber);
                    textboxFactory.SetValue(TextBox.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
                }
            }
            return textboxFactory;
        }

        /// <summary>
        /// Converter to obtain the collection of values in Tag. 
        /// </summary>
        /// <param name="factory">The FrameworkElementFactory.</param>
        /// <param name="property">The Dependency Property.</param>
        /// <param name="path">The Binding Path. </param>
        /// <param name="converterParameter">The ConverterParameter.</param>
        /// <param name="oneWay">One way</param>
        private static void addBindingToCellTemplate(FrameworkElementFactory factory, DependencyProperty property, string path, string converterParameter, bool oneWay = false)
        {
            // Two-way unless oneWay is set, and PropertyChanged pushes each edit to the source
            // immediately, every keystroke in a TextBox. The converter receives the column number
            // so it can read and write that column's value on the row item.
            var bindingGridItem = new Binding
            {
                Mode = oneWay ? BindingMode.OneWay : BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Path = new PropertyPath(path),
                Converter = new TagsGridDriverItemConverter(),
                ConverterParameter = converterParameter
            };
            // The binding is stored on the factory, so each cell created from the template gets
            // it.
            factory.SetBinding(property, bindingGridItem);
        }


        /// <summary>
        /// Binds the items source of the template. 
        /// </summary>
        /// <param name="factory">The FrameworkElementFactory.</param>
        /// <param name="property">The Dependency Property.</param>
        /// <param name="path">The Binding Path. </param>
        private static void addBindingItemsTemplate(FrameworkElementFactory factory, DependencyProperty property, string path)
        {
            // No converter: the property takes the row's collection as it is.
            var bindingGridItem = new Binding
            {
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Path = new PropertyPath(path)
            };
            factory.SetBinding(property, bindingGridItem);
        }

        /// <summary>
        /// Bindings for DataGridColumn Tag para los tags Div y Add
        /// </summary>
        /// <param name="factory"></param>
        private static void binidngWhitTag(FrameworkElementFactory factory)
        {
            // IsEnabled comes from the row's Tag through the Div/Add enable converter.
            var bindingTagDivAdd = new Binding
            {
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Path = new PropertyPath("Tag"),
                Converter = new TagsGridDriverDivAddEnableConverter()
            };
            factory.SetBinding(TextBox.IsEnabledProperty, bindingTagDivAdd);
        }

        /// <summary>
        /// Sets the is enable binding.
        /// </summary>
        /// <param name="factory">The FrameworkElementFactory.</param>
        /// <param name="property">The Dependency Property.</param>
        /// <param name="path">The Binding Path.</param>
        /// <param name="isEnableParams">The is enable parameters.</param>
        private static void setIsEnableBinding(FrameworkElementFactory factory, DependencyProperty property, string path, string[] isEnableParams)
        {
            // The whole isEnableParams array is the converter parameter, and the converter turns
            // the row's TemplateItem into an enabled state.
            var bindingEnable = new Binding
            {
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Path = new PropertyPath(path),
                Converter = new TagsGridDriverItemEnableConverter(),
                ConverterParameter = isEnableParams
            };
            factory.SetBinding(property, bindingEnable);
        }

        /// <summary>
        /// Sets the is enable background.
        /// </summary>
        /// <param name="factory">The FrameworkElementFactory.</param>
        /// <param name="property">The Dependency Property.</param>
        /// <param name="path">The Binding Path.</param>
        /// <param name="isEnableParams">The is enable parameters.</param>
        private static void setIsEnableBackground(FrameworkElementFactory factory, DependencyProperty property, string path, string[] isEnableParams)
        {
            // Same source and parameters as setIsEnableBinding, but the background converter
            // produces the Background, so a textbox's look follows its enabled state.
            var bindingEnable = new Binding
            {
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Path = new PropertyPath(path),
                Converter = new TagsGridDriverItemEnableBackgroundConverter(),
                ConverterParameter = isEnableParams
            };
            factory.SetBinding(property, bindingEnable);
        }
        #endregion

    }
}
