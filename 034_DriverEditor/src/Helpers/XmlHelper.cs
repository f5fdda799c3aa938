/*
 * Turns nodes of driver configuration XML into WPF controls and DataGrid columns, and reads values
 * out of those documents. GetXmlDoc finds and loads the XML file for a document name.
 * GetXmlElement builds a live control bound to the current DataContext. GetXmlColumn builds a
 * template column whose cell comes from the column node's first child, via a
 * FrameworkElementFactory. Grid cells bind to "TemplateItem" through a converter that is handed
 * the column's Index. Dependent ComboBoxes get their items from a MultiBinding, and
 * LoadComboBoxDependencies pre-scans named ComboBoxes into item and parent-to-child maps.
 */
using DriverEditor.Objects.Properties;
using Editors.Controls;
using Kernel.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Xml;
using ValueTextBox = WPFHelpers.Controls.PhiTextBox;

namespace DriverEditor.Helpers
{
    /// <summary>
    /// Stateless static helpers; every method works only on its arguments and the objects it
    /// creates.
    /// </summary>
    public class XmlHelper
    {
        #region Public
        /// <summary>
        /// Scans every .xml file in Paths.DriverConfigPath and loads the one whose file name forms
        /// the second segment of docName. For example, "Driver/Pump/Main" matches Pump.xml. Returns
        /// null when the folder is missing or no file matches. Load errors on a matching file
        /// propagate to the caller.
        /// </summary>
        public static XmlDocument GetXmlDoc(string docName)
        {
            XmlDocument xmlDoc = null;
            // Abrir archivo local
            string sPath = Paths.DriverConfigPath;
            if (sPath != null && System.IO.Directory.Exists(sPath) == true)
            {
                // The loop never breaks, so if several files match, each is loaded in turn and the
                // last one enumerated is returned.
                foreach (var sFile in System.IO.Directory.GetFiles(sPath, "*.xml"))
                {
                    var sName = System.IO.Path.GetFileNameWithoutExtension(sFile);
                    // The surrounding slashes make the match exact on the segment: "Driver/Pump"
                    // alone or "Driver/PumpX/..." does not match Pump.xml.
                    if (docName.StartsWith("Driver/" + sName + "/"))
                    {
                        xmlDoc = new XmlDocument();
                        xmlDoc.Load(sFile);
                    }
                }
            }
            return xmlDoc;
        }

        /// <summary>
        /// Returns null when the document is null or has no element with this tag. Returns "" when
        /// the first such element is empty. Otherwise it returns the Value of that element's first
        /// child, which is the text for a text child and null for an element child. Only the first
        /// match in document order is read.
        /// </summary>
        public static string GetNodeValue(XmlDocument xmlDoc, string tag)
        {
            string value;
            if (xmlDoc != null)
            {
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName(tag);
                if (nodeList.Count > 0)
                {
                    if (nodeList[0].FirstChild != null)
                    {
                        value = (nodeList[0].FirstChild.Value);
                    }
                    else
                    {
                        value = "";
                    }
                }
                else
                {
                    value = null;
                }
            }
            else
            {
                value = null;
            }
            return value;
        }

        /// <summary>
        /// Returns null when the attribute is absent. The node must be an element: for other node
        /// kinds Attributes is null and the lookup throws.
        /// </summary>
        public static string GetAttributeValue(XmlNode node, string name)
        {
            XmlAttribute attr = node.Attributes[name];
            if (attr != null)
            {
                return attr.Value;
            }
            return null;
        }
        #endregion
        #region XML Elements

        #region Form
        /// <summary>
        /// The node's element name picks the control type, and a name outside the switch yields
        /// null. Binding and IsEnabled both hold property paths bound two-way against the control's
        /// DataContext, not literal values. Layout attributes are applied afterwards, so they
        /// override the per-type defaults set in the switch.
        /// </summary>
        public static UIElement GetXmlElement(XmlNode node)
        {
            FrameworkElement element = null;
            #region XML Parsing
            string binding = GetAttributeValue(node, "Binding");
            string EnableBool = GetAttributeValue(node, "IsEnabled");
            string type = node.Name;
            #endregion
            #region Element assignment
            switch (type)
            {
                #region TextBlock
                case "TextBlock":
                    TextBlock textBlock = new TextBlock();
                    // Literal text comes from the node's first child. A Binding set just after
                    // this replaces that local value, so a bound TextBlock shows the bound text.
                    if (node.ChildNodes.Count > 0)
                    {
                        textBlock.Text = node.FirstChild.Value;
                    }
                    if (binding != null)
                    {
                        BindingElement(textBlock, TextBlock.TextProperty, binding);
                    }
                    if (EnableBool != null)
                    {
                        BindingElement(textBlock, FrameworkElement.IsEnabledProperty, EnableBool);
                    }
                    // Default centering for TextBlock; a VerticalAlignment attribute read later
                    // can still change it.
                    textBlock.VerticalAlignment = VerticalAlignment.Center;
                    element = textBlock;
                    break;
                #endregion

                #region BoolControl
                case "BoolControl":
                    BoolControl boolControl = new BoolControl();
                    if (binding != null)
                    {
                        BindingElement(boolControl, BoolControl.BCExpressionProperty, binding);
                    }
                    if (EnableBool != null)
                    {
                        BindingElement(boolControl, FrameworkElement.IsEnabledProperty, EnableBool);
                    }
                    // Same default centering as TextBlock, overridable by the VerticalAlignment
                    // attribute.
                    boolControl.VerticalAlignment = VerticalAlignment.Center;
                    element = boolControl;
                    break;
                #endregion

                #region PhiTextBox
                case "PhiTextBox":
                    ValueTextBox valueTextBox = new ValueTextBox();
                    if (binding != null)
                    {
                        BindingElement(valueTextBox, ValueTextBox.ValorProperty, binding);
                    }
                    if (EnableBool != null)
                    {
                        BindingElement(valueTextBox, FrameworkElement.IsEnabledProperty, EnableBool);
                    }
                    element = valueTextBox;
                    break;
                #endregion

                #region PasswordBox
                case "PasswordBox":
                    PasswordBox passwordBox = new PasswordBox();
                    if (binding != null)
                    {
                        // Password is not a dependency property, so it cannot be bound. Only the
                        // presence of Binding matters here; its path is ignored. The handler
                        // writes into whatever DriverDocumentProperty the caller puts in the box's
                        // Tag.
                        passwordBox.PasswordChanged += new RoutedEventHandler(passwordBox_PasswordChanged);
                    }
                    if (EnableBool != null)
                    {
                        BindingElement(passwordBox, FrameworkElement.IsEnabledProperty, EnableBool);
                    }
                    element = passwordBox;
                    break;
                #endregion

                #region CheckBox
                case "CheckBox":
                    CheckBox checkBox = new CheckBox();
                    if (binding != null)
                    {
                        BindingElement(checkBox, ToggleButton.IsCheckedProperty, binding);
                    }
                    if (EnableBool != null)
                    {
                        BindingElement(checkBox, FrameworkElement.IsEnabledProperty, EnableBool);
                    }
                    element = checkBox;
                    break;
                #endregion

                #region TagPicker
                case "TagPicker":
                    TagPicker tagPicker = new TagPicker();
                    if (binding != null)
                    {
                        BindingElement(tagPicker, TagPicker.TagPickerProperty, binding);
                    }
                    if (EnableBool != null)
                    {
                        BindingElement(tagPicker, FrameworkElement.IsEnabledProperty, EnableBool);
                    }
                    element = tagPicker;
                    break;
                    #endregion
            }
            #endregion
            // Unsupported element names return null before any common attribute is touched.
            if (element == null)
            {
                return element;
            }
            #region Common properties
            string width = GetAttributeValue(node, "Width");
            if (width != null)
            {
                // Parsing uses the current culture. Text that does not parse leaves the default
                // size without error.
                if (double.TryParse(width, out double dbWidth))
                {
                    element.Width = dbWidth;
                }
            }
            string height = GetAttributeValue(node, "Height");
            if (height != null)
            {
                if (double.TryParse(height, out double dbHeight))
                {
                    element.Height = dbHeight;
                }
            }
            string margin = GetAttributeValue(node, "Margin");
            if (margin != null)
            {
                // See ConvertStringToThickness for the accepted one, two, three or four value
                // forms.
                element.Margin = ConvertStringToThickness(margin);
            }
            string focusable = GetAttributeValue(node, "Focusable");
            if (focusable != null)
            {
                // bool.Parse accepts "true"/"false" in any case and throws FormatException on
                // other text, unlike the TryParse used for grid cells.
                element.Focusable = bool.Parse(focusable);
            }
            string content = GetAttributeValue(node, "Content");
            // Only content controls such as CheckBox take Content; for TextBlock and the other
            // types the attribute is ignored.
            if (element is ContentControl contentControl && content != null)
            {
                contentControl.Content = content;
            }
            string verAlignment = GetAttributeValue(node, "VerticalAlignment");
            // Matching is exact and case-sensitive. A missing or unknown value falls through and
            // keeps the current alignment.
            switch (verAlignment)
            {
                case "Top":
                    element.VerticalAlignment = VerticalAlignment.Top;
                    break;
                case "Center":
                    element.VerticalAlignment = VerticalAlignment.Center;
                    break;
                case "Bottom":
                    element.VerticalAlignment = VerticalAlignment.Bottom;
                    break;
                case "Stretch":
                    element.VerticalAlignment = VerticalAlignment.Stretch;
                    break;
            }
            string horAlignment = GetAttributeValue(node, "HorizontalAlignment");
            switch (horAlignment)
            {
                case "Left":
                    element.HorizontalAlignment = HorizontalAlignment.Left;
                    break;
                case "Center":
                    element.HorizontalAlignment = HorizontalAlignment.Center;
                    break;
                case "Right":
                    element.HorizontalAlignment = HorizontalAlignment.Right;
                    break;
                case "Stretch":
                    element.HorizontalAlignment = HorizontalAlignment.Stretch;
                    break;
            }
            string verContentAligment = GetAttributeValue(node, "VerticalContentAlignment");
            string horContentAlignment = GetAttributeValue(node, "HorizontalContentAlignment");
            // Content alignment exists only on Control. TextBlock is not a Control, so these
            // attributes are ignored for it.
            if (element is Control control)
            {
                switch (verContentAligment)
                {
                    case "Top":
                        control.VerticalContentAlignment = VerticalAlignment.Top;
                        break;
                    case "Center":
                        control.VerticalContentAlignment = VerticalAlignment.Center;
                        break;
                    case "Bottom":
                        control.VerticalContentAlignment = VerticalAlignment.Bottom;
                        break;
                    case "Stretch":
                        control.VerticalContentAlignment = VerticalAlignment.Stretch;
                        break;
                }
                switch (horContentAlignment)
                {
                    case "Left":
                        control.HorizontalContentAlignment = HorizontalAlignment.Left;
                        break;
                    case "Center":
                        control.HorizontalContentAlignment = HorizontalAlignment.Center;
                        break;
                    case "Right":
                        control.HorizontalContentAlignment = HorizontalAlignment.Right;
                        break;
                    case "Stretch":
                        control.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                        break;
                }
            }
            #endregion
            return element;
        }
        #endregion
        #region DataGrid
        /// <summary>
        /// A missing Header gives an empty header. If the first child is not a supported cell type,
        /// the column is returned without a CellTemplate.
        /// </summary>
        public static DataGridTemplateColumn GetXmlColumn(XmlNode node)
        {
            DataGridTemplateColumn col = new DataGridTemplateColumn()
            {
                Header = (GetAttributeValue(node, "Header") == null) ? "" : GetAttributeValue(node, "Header")
            };
            FrameworkElementFactory kControl = CreateWPFGridElement(node);
            if (kControl != null)
            {
                DataTemplate cellTemplate = new DataTemplate();
                // DataType only marks the template's intended item type; the cell bindings
                // themselves go through the "TemplateItem" path and converter.
                cellTemplate.DataType = typeof(DriverDocumentProperty);
                cellTemplate.VisualTree = kControl;
                col.CellTemplate = cellTemplate;
            }
            return col;
        }
        /// <summary>
        /// item is the column node. Index is read from it, while every other attribute comes from
        /// its first child, which defines the cell control. Returns null for a null item, a column
        /// with no child, or an unsupported child type.
        /// </summary>
        private static FrameworkElementFactory CreateWPFGridElement(object item)
        {
            #region XML Parsing

            FrameworkElementFactory element = null;

            if (item == null)
            {
                return element;
            }
            string index = GetAttributeValue((XmlNode)item, "Index");
            XmlNode node = ((XmlNode)item).FirstChild;
            if (node == null)
            {
                return element;
            }

            string dependentTo = GetAttributeValue(node, "DependentTo");
            string name = GetAttributeValue(node, "Name");
            string type = node.Name;

            #endregion
            #region Element assingment

            switch (type)
            {
                #region TextBox
                case "PhiTextBox":
                    element = new FrameworkElementFactory(typeof(ValueTextBox));
                    // The column's Index string is passed unchanged as the converter parameter, or
                    // null when absent, so each column can address its own value on the row item.
                    BindingFormElement(element, ValueTextBox.ValorProperty, "TemplateItem", index);
                    break;
                #endregion

                #region CheckBox
                case "CheckBox":
                    element = new FrameworkElementFactory(typeof(CheckBox));
                    BindingFormElement(element, ToggleButton.IsCheckedProperty, "TemplateItem", index);
                    // Only the attribute's presence is checked. VerticalContentAlignment="Top"
                    // still gives Center, and the same holds for HorizontalAlignment below.
                    if (GetAttributeValue(node, "VerticalContentAlignment") != null)
                    {
                        element.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Center);
                    }
                    if (GetAttributeValue(node, "HorizontalAlignment") != null)
                    {
                        element.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);
                    }
                    break;
                #endregion

                #region ComboBox
                case "ComboBox":
                    element = new FrameworkElementFactory(typeof(ComboBox));

                    // A dependent ComboBox keeps its parent's name in Tag, and its items come from
                    // the MultiBinding set up in BindingListElement.
                    if (dependentTo != null)
                    {
                        element.SetValue(FrameworkElement.TagProperty, dependentTo);
                        BindingListElement(element, ItemsControl.ItemsSourceProperty);
                    }
                    else
                    {
                        // A static ComboBox lists the Content attribute of each child in order. A
                        // child without Content adds a null entry.
                        List<string> ComboBoxesItemsSource = new List<string>();
                        IEnumerator ienum = node.ChildNodes.GetEnumerator();
                        while (ienum.MoveNext())
                        {
                            XmlNode xn = (XmlNode)ienum.Current;
                            string sTest = GetAttributeValue(xn, "Content");
                            ComboBoxesItemsSource.Add(sTest);
                        }
                        element.SetValue(ItemsControl.ItemsSourceProperty, ComboBoxesItemsSource);
                    }

                    BindingFormElement(element, Selector.SelectedValueProperty, "TemplateItem", index);
                    element.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Center);
                    #region Name assignment
                    if (name != null)
                    {
                        // The Name set here is what the MultiBinding's third input reads back from
                        // the ComboBox itself.
                        element.SetValue(FrameworkElement.NameProperty, name);
                    }
                    #endregion
                    break;
                    #endregion
            }
            if (element == null)
            {
                return element;
            }
            // Every grid cell control is centered horizontally, whatever the node says.
            element.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);
            #region Width assignment | Focusable assignment (common elements)
            // Width and Focusable come from the cell node, not the column node. Values that do not
            // parse are skipped silently.
            string width = GetAttributeValue(node, "Width");
            if (width != null)
            {
                if (double.TryParse(width, out double dbWidth))
                {
                    element.SetValue(FrameworkElement.WidthProperty, dbWidth);
                }
            }
            string focusable = GetAttributeValue(node, "Focusable");
            if (focusable != null)
            {
                if (bool.TryParse(focusable, out bool bFocusable))
                {
                    element.SetValue(UIElement.FocusableProperty, bFocusable);
                }
            }
            #endregion
            return element;
            #endregion
        }

        #endregion
        #endregion
        #region General functions
        #region Bindings
        /// <summary>
        /// The binding has no Source, so it resolves against the element's DataContext. element
        /// must be a FrameworkElement and dependencyProperty a DependencyProperty, or the casts
        /// throw InvalidCastException. The default mode is TwoWay.
        /// </summary>
        private static void BindingElement(object element, object dependencyProperty, object BindingVariable, bool oneWayMode = false)
        {
            Binding binding = new Binding
            {
                Path = new System.Windows.PropertyPath((string)BindingVariable),
                Mode = (oneWayMode) ? BindingMode.OneWay : BindingMode.TwoWay
            };
            ((FrameworkElement)element).SetBinding((DependencyProperty)dependencyProperty, binding);
        }
        /// <summary>
        /// Sets the binding on the factory, so every cell the template creates gets its own copy.
        /// PropertyChanged pushes each edit to the source at once instead of on focus loss.
        /// </summary>
        private static void BindingFormElement(object element, object dependencyProperty, object path, object converterParameter, bool oneWayMode = false)
        {
            Binding binding = new Binding();

            binding.Converter = new WPFHelpers.Converters.TagsGridDriverItemConverter();
            binding.ConverterParameter = converterParameter;
            binding.Path = new System.Windows.PropertyPath((string)path);
            binding.Mode = (oneWayMode) ? BindingMode.OneWay : BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            ((FrameworkElementFactory)element).SetBinding((DependencyProperty)dependencyProperty, binding);
        }
        /// <summary>
        /// The converter receives three values in this order: ComboBoxesItemsSource from the
        /// nearest DataGrid ancestor, the ComboBox's own DataContext (the row item), and its Name.
        /// Adding bindings in another order would change what the converter sees.
        /// </summary>
        private static void BindingListElement(object element, object dependencyProperty, bool oneWayMode = false)
        {
            MultiBinding ownMultiBinding = new MultiBinding();
            ownMultiBinding.Mode = (oneWayMode) ? BindingMode.OneWay : BindingMode.TwoWay;
            ownMultiBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            ownMultiBinding.Converter = new ComboBoxesTagsGridConverter();

            Binding bindingItemSource = new Binding("ComboBoxesItemsSource")
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(DataGrid), 1)
            };
            ownMultiBinding.Bindings.Add(bindingItemSource);
            Binding bindingCollection = new Binding("DataContext")
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.Self)
            };
            ownMultiBinding.Bindings.Add(bindingCollection);
            Binding bindingName = new Binding("Name")
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.Self)
            };
            ownMultiBinding.Bindings.Add(bindingName);

            ((FrameworkElementFactory)element).SetBinding((DependencyProperty)dependencyProperty, ownMultiBinding);
        }
        #endregion
        #region Tools
        /// <summary>
        /// Reads a comma-separated XAML-style thickness. One value is uniform. Two values are
        /// horizontal then vertical, so "5,10" gives (5,10,5,10). Three values fill left, top and
        /// right, so "1,2,3" gives (1,2,3,0). Four values fill all sides, and any extra parts are
        /// ignored.
        /// </summary>
        public static Thickness ConvertStringToThickness(string sThickness)
        {
            string[] sValues = sThickness.Split(',');
            double left = 0;
            double top = 0;
            double right = 0;
            double bottom = 0;

            // TryParse writes 0 on failure, so an unreadable first part leaves left at 0 and skips
            // the copying below; "x,10" gives (0,10,0,10).
            if (double.TryParse(sValues[0], out left))
            {
                if (sValues.Length == 1)
                {
                    top = left;
                    right = left;
                    bottom = left;
                }
                else if (sValues.Length == 2)
                {
                    right = left;
                }
            }
            // The length check runs first, so a single-value string never reaches TryParse here
            // and top keeps the copied value.
            if (sValues.Length > 1 && double.TryParse(sValues[1], out top))
            {
                if (sValues.Length == 2)
                {
                    bottom = top;
                }
            }
            if (sValues.Length > 2)
            {
                // A failed parse sets the side to 0, including bottom that an earlier step may
                // have filled.
                double.TryParse(sValues[2], out right);
            }
            if (sValues.Length > 3)
            {
                double.TryParse(sValues[3], out bottom);
            }

            return new Thickness(left, top, right, bottom);
        }
        /// <summary>
        /// Copies the typed password into the DriverDocumentProperty in Tag on every change.
        /// Anything else in Tag is ignored.
        /// </summary>
        private static void passwordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            PasswordBox cPasswordBox = sender as PasswordBox;
            if (cPasswordBox != null)
            {
                if (cPasswordBox.Tag is DriverDocumentProperty cProperty)
                {
                    cProperty.Value = cPasswordBox.Password;
                }
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// menu must be an XmlDocument. For each named ComboBox it adds an empty allGroups list,
        /// which this method never fills, and an allDependOf map from each item's Content to an
        /// empty list. For a ComboBox with DependentTo, each item's SelectedParent is split on ';'.
        /// The item's Content is then appended under every listed value found in the parent's map.
        /// </summary>
        internal static void LoadComboBoxDependencies(object menu, ref Dictionary<string, List<string>> allGroups, ref Dictionary<string, Dictionary<string, List<string>>> allDependOf)
        {
            XmlDocument xmlDocument = (XmlDocument)menu;

            // pido todos los ComboBox en el xml
            var cbxs = xmlDocument.GetElementsByTagName("ComboBox");

            foreach (XmlNode comboBox in cbxs)
            {
                // si el Combo box tiene un atributo Name, seguir
                if (comboBox.Attributes["Name"] != null)
                {
                    string comboBoxName = comboBox.Attributes["Name"].Value;
                    // Dictionary.Add throws ArgumentException on a repeated Name, including one
                    // already present from an earlier call with the same dictionaries.
                    allDependOf.Add(comboBoxName, new Dictionary<string, List<string>>());
                    allGroups.Add(comboBoxName, new List<string>());
                    // pido los subElementos: ComboBoxItems
                    IEnumerator textBlockItems = comboBox.ChildNodes.GetEnumerator();
                    while (textBlockItems.MoveNext())
                    {
                        XmlNode itemTI = (XmlNode)textBlockItems.Current;
                        // obtengo su atributo content, ese es el valor de cada ComboBoxItem
                        allDependOf[comboBoxName].Add(itemTI.Attributes["Content"].Value, new List<string>());
                        if (comboBox.Attributes["DependentTo"] != null)
                        {
                            int iLevel = 0;
                            // Each child of a dependent ComboBox must have SelectedParent.
                            // Example: child "City" with DependentTo="Country" and an item
                            // Content="X", SelectedParent="A;B" adds X under both
                            // allDependOf["Country"]["A"] and ["B"].
                            var levels = (itemTI.Attributes["SelectedParent"].Value).Split(';');

                            string dependOf = null;
                            while (iLevel < levels.Length)
                            {
                                dependOf = levels[iLevel];
                                // The parent ComboBox must come earlier in document order, or the
                                // lookup by DependentTo throws KeyNotFoundException. Parent values
                                // that are not items of the parent are skipped.
                                if (allDependOf[comboBox.Attributes["DependentTo"].Value].ContainsKey(dependOf))
                                {
                                    allDependOf[comboBox.Attributes["DependentTo"].Value][dependOf].Add(itemTI.Attributes["Content"].Value);
                                }
                                iLevel++;
                            }
                        }
                    }
                }
            }
        }
    }
}
