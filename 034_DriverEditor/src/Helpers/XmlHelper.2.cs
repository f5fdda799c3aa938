/*
 * Builds WPF editor controls and data-grid template columns from nodes of XML driver configuration
 * files, and reads values and combo-box dependency maps out of those files. GetXmlDoc picks the
 * configuration file whose name matches a document name. GetXmlElement and GetXmlColumn turn nodes
 * into ready controls or cell templates: they read attributes through GetAttributeValue and wire
 * them up through the ConnectObject overloads or ConnectCBObject. LoadDependencies fills two
 * caller-owned dictionaries that link each named ComboBox's options to the options of the combo
 * boxes that depend on it. All members are static and the class keeps no fields, so nothing is
 * shared between calls.
 */
using Editors.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Xml;
using WPFHelpers.Converters;

namespace DriverEditor.Helpers
{
    public class XmlHelper
    {
        /// <summary>
        /// Returns the configuration file whose name without extension, wrapped as
        /// "Driver/&lt;name&gt;/", is a prefix of docName, or null when the folder is missing or
        /// nothing matches. For example, "Driver/Alpha/Settings" matches Alpha.xml, but a file
        /// named Alph.xml does not match because of the trailing slash. The loop does not stop at
        /// the first match, so when several files match, the one visited last in GetFiles order is
        /// returned.
        /// </summary>
        public static XmlDocument GetXmlDoc(string docName)
        {
            XmlDocument xmlDoc = null;
            string folderPath = Kernel.Helpers.Paths.DriverConfigPath;
            if (Directory.Exists(folderPath))
            {
                string[] filePaths = Directory.GetFiles(folderPath, "*.xml");

                for (int i = 0; i < filePaths.Length; i++)
                {
                    string currentFilePath = filePaths[i];
                    string XmlName = Path.GetFileNameWithoutExtension(currentFilePath);
                    if (docName.StartsWith("Driver/" + XmlName + "/"))
                    {
                        xmlDoc = new XmlDocument();
                        // XmlDocument.Load throws on malformed XML, and the exception reaches the
                        // caller.
                        xmlDoc.Load(currentFilePath);
                    }
                }
            }
            return xmlDoc;
        }

        /// <summary>
        /// Looks only at the first element with the given tag, in document order. Both a null
        /// document and a missing tag give null. A match with no child gives "". Otherwise the
        /// result is the first child's Value, so &lt;Port&gt;7&lt;/Port&gt; gives "7", while an
        /// element child gives null.
        /// </summary>
        public static string GetNodeValue(XmlDocument xmlDoc, string tag)
        {
            string s = "";
            if (xmlDoc == null)
                return null;

            XmlNodeList elemList = xmlDoc.GetElementsByTagName(tag);

            if (elemList.Count <= 0)
                return null;

            if (elemList[0].FirstChild != null)
                s = elemList[0].FirstChild.Value;

            return s;
        }

        /// <summary>
        /// Absent attributes give null rather than an exception. The node must be an element,
        /// because Attributes is null for text or comment nodes.
        /// </summary>
        public static string GetAttributeValue(XmlNode node, string name)
        {
            XmlAttribute attr = node.Attributes[name];
            if (attr != null)
                return attr.Value;
            else
                return null;
        }

        /// <summary>
        /// Creates one of six control kinds, chosen by the node's element name. Unknown names
        /// return null before any common attribute is read. In every branch, the Binding attribute
        /// becomes a two-way binding path for the control's main property, relative to the
        /// DataContext the control later gets. The IsEnabled attribute is also used as a binding
        /// path, not as a literal true or false.
        /// </summary>
        public static UIElement GetXmlElement(XmlNode node)
        {
            FrameworkElement element = null;

            string binding = null;
            string isEnabled = null;

            string nodeName = node.Name;

            if (nodeName == "BoolControl")
            {
                Editors.Controls.BoolControl boolControl = new Editors.Controls.BoolControl();

                binding = GetAttributeValue(node, "Binding");
                if (binding != null)
                {
                    ConnectObject(boolControl, Editors.Controls.BoolControl.BCExpressionProperty, binding);
                }

                isEnabled = GetAttributeValue(node, "IsEnabled");
                if (isEnabled != null)
                {
                    ConnectObject(boolControl, UIElement.IsEnabledProperty, isEnabled);
                }

                // This default is set before the shared VerticalAlignment attribute is read
                // further down, so that attribute can still override it.
                boolControl.VerticalAlignment = VerticalAlignment.Center;

                element = boolControl;
            }
            else if (nodeName == "PhiTextBox")
            {
                var textBox = new WPFHelpers.Controls.PhiTextBox();

                binding = GetAttributeValue(node, "Binding");
                if (binding != null)
                {
                    ConnectObject(textBox, WPFHelpers.Controls.PhiTextBox.ValorProperty, binding);
                }

                isEnabled = GetAttributeValue(node, "IsEnabled");
                if (isEnabled != null)
                {
                    ConnectObject(textBox, UIElement.IsEnabledProperty, isEnabled);
                }

                element = textBox;
            }
            else if (nodeName == "TextBlock")
            {
                var textBlock = new TextBlock();

                // The node's inner text becomes static text. A Binding attribute then replaces it,
                // because SetBinding takes precedence over the local value.
                if (node.ChildNodes.Count > 0)
                    textBlock.Text = node.FirstChild.Value;

                binding = GetAttributeValue(node, "Binding");
                if (binding != null)
                {
                    ConnectObject(textBlock, TextBlock.TextProperty, binding);
                }

                isEnabled = GetAttributeValue(node, "IsEnabled");
                if (isEnabled != null)
                {
                    ConnectObject(textBlock, UIElement.IsEnabledProperty, isEnabled);
                }

                textBlock.VerticalAlignment = VerticalAlignment.Center;

                element = textBlock;
            }
            else if (nodeName == "PasswordBox")
            {
                PasswordBox passBox = new PasswordBox();

                binding = GetAttributeValue(node, "Binding");
                if (binding != null)
                {
                    // Password is not a dependency property and cannot be bound, so the handler
                    // copies each change into the box's Tag instead. Only the presence of the
                    // Binding attribute matters here; its value is not used.
                    passBox.PasswordChanged += PssBx_PasswordChanged;
                }

                isEnabled = GetAttributeValue(node, "IsEnabled");
                if (isEnabled != null)
                {
                    ConnectObject(passBox, UIElement.IsEnabledProperty, isEnabled);
                }

                element = passBox;
            }
            else if (nodeName == "CheckBox")
            {
                CheckBox checkBox = new CheckBox();

                binding = GetAttributeValue(node, "Binding");
                if (binding != null)
                {
                    ConnectObject(checkBox, ToggleButton.IsCheckedProperty, binding);
                }

                isEnabled = GetAttributeValue(node, "IsEnabled");
                if (isEnabled != null)
                {
                    ConnectObject(checkBox, UIElement.IsEnabledProperty, isEnabled);
                }

                element = checkBox;
            }
            else if (nodeName == "TagPicker")
            {
                Editors.Controls.TagPicker tagPicker = new Editors.Controls.TagPicker();

                binding = GetAttributeValue(node, "Binding");
                if (binding != null)
                {
                    ConnectObject(tagPicker, Editors.Controls.TagPicker.TagPickerProperty, binding);
                }

                isEnabled = GetAttributeValue(node, "IsEnabled");
                if (isEnabled != null)
                {
                    ConnectObject(tagPicker, UIElement.IsEnabledProperty, isEnabled);
                }

                element = tagPicker;
            }

            if (element == null)
                return null;

            // The attributes below apply to whichever control was created, after its type-specific
            // setup.
            string margin = GetAttributeValue(node, "Margin");
            if (margin != null)
            {
                element.Margin = ConvertStringToThickness(margin);
            }

            string focusable = GetAttributeValue(node, "Focusable");
            if (focusable != null)
            {
                // bool.Parse accepts only "true" or "false", in any case, and throws
                // FormatException on anything else.
                element.Focusable = bool.Parse(focusable);
            }

            string vAlignment = GetAttributeValue(node, "VerticalAlignment");
            if (vAlignment != null)
            {
                // The names are matched case-sensitively, and an unrecognised value leaves the
                // current alignment in place.
                if (vAlignment == "Top")
                    element.VerticalAlignment = VerticalAlignment.Top;
                else if (vAlignment == "Center")
                    element.VerticalAlignment = VerticalAlignment.Center;
                else if (vAlignment == "Bottom")
                    element.VerticalAlignment = VerticalAlignment.Bottom;
                else if (vAlignment == "Stretch")
                    element.VerticalAlignment = VerticalAlignment.Stretch;
            }

            string width = GetAttributeValue(node, "Width");
            // A width that cannot be parsed is ignored, and the control keeps its automatic size.
            if (width != null && double.TryParse(width, out double w))
                element.Width = w;

            string height = GetAttributeValue(node, "Height");
            if (height != null && double.TryParse(height, out double h))
                element.Height = h;

            string hAlignment = GetAttributeValue(node, "HorizontalAlignment");
            if (hAlignment != null)
            {
                if (hAlignment == "Left")
                    element.HorizontalAlignment = HorizontalAlignment.Left;
                else if (hAlignment == "Center")
                    element.HorizontalAlignment = HorizontalAlignment.Center;
                else if (hAlignment == "Right")
                    element.HorizontalAlignment = HorizontalAlignment.Right;
                else if (hAlignment == "Stretch")
                    element.HorizontalAlignment = HorizontalAlignment.Stretch;
            }

            // Of the WPF types created above, only CheckBox is a ContentControl, so Content is
            // ignored for TextBlock and PasswordBox.
            if (element is ContentControl cc)
            {
                string content = GetAttributeValue(node, "Content");
                if (content != null)
                    cc.Content = content;
            }

            string vContentAlignment = GetAttributeValue(node, "VerticalContentAlignment");
            // TextBlock does not derive from Control, so both content alignments are skipped for
            // it.
            if (element is Control vControl)
            {
                if (vContentAlignment != null)
                {
                    if (vContentAlignment == "Top")
                        vControl.VerticalContentAlignment = VerticalAlignment.Top;
                    else if (vContentAlignment == "Center")
                        vControl.VerticalContentAlignment = VerticalAlignment.Center;
                    else if (vContentAlignment == "Bottom")
                        vControl.VerticalContentAlignment = VerticalAlignment.Bottom;
                    else if (vContentAlignment == "Stretch")
                        vControl.VerticalContentAlignment = VerticalAlignment.Stretch;
                }
            }

            string hContentAlignment = GetAttributeValue(node, "HorizontalContentAlignment");
            if (element is Control hControl)
            {
                if (hContentAlignment != null)
                {
                    if (hContentAlignment == "Left")
                        hControl.HorizontalContentAlignment = HorizontalAlignment.Left;
                    else if (hContentAlignment == "Center")
                        hControl.HorizontalContentAlignment = HorizontalAlignment.Center;
                    else if (hContentAlignment == "Right")
                        hControl.HorizontalContentAlignment = HorizontalAlignment.Right;
                    else if (hContentAlignment == "Stretch")
                        hControl.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                }
            }

            return element;
        }

        /// <summary>
        /// The column node supplies the Header (empty when absent) and the Index that is forwarded
        /// to the cell bindings. The control itself comes from the column node's first child. When
        /// no factory can be built, the template is still assigned, just without a visual tree.
        /// </summary>
        public static DataGridTemplateColumn GetXmlColumn(XmlNode node)
        {
            DataGridTemplateColumn column = new DataGridTemplateColumn();

            string header = GetAttributeValue(node, "Header");

            column.Header = header ?? "";

            DataTemplate cellTemplate = new DataTemplate();
            cellTemplate.DataType = typeof(DocumentProperty);

            FrameworkElementFactory factory = GetFilmlElementFactory(node);
            if (factory != null)
                cellTemplate.VisualTree = factory;

            column.CellTemplate = cellTemplate;

            return column;
        }

        /// <summary>
        /// Any argument that is not an XmlNode yields null. The node's Index attribute becomes the
        /// converter parameter of the main cell binding, whose path is "TemplateItem" on the row's
        /// DocumentProperty. Only PhiTextBox, ComboBox and CheckBox children produce a factory.
        /// </summary>
        private static FrameworkElementFactory GetFilmlElementFactory(object ob)
        {
            FrameworkElementFactory factory = null;

            string index;
            double width;

            string dependentTo;

            if (ob is XmlNode node)
            {
                index = GetAttributeValue(node, "Index");

                // The control element must be the column node's first child, since a comment there
                // would have no Attributes to read.
                XmlNode child = node.FirstChild;
                if (child == null)
                    return factory;

                dependentTo = GetAttributeValue(child, "DependentTo");

                string childName = GetAttributeValue(child, "Name");

                string name = child.Name;

                if (name == "PhiTextBox")
                {
                    factory = new FrameworkElementFactory(typeof(WPFHelpers.Controls.PhiTextBox));

                    ConnectObject(factory, WPFHelpers.Controls.PhiTextBox.ValorProperty, "TemplateItem", index);
                }
                else if (name == "ComboBox")
                {
                    factory = new FrameworkElementFactory(typeof(ComboBox));

                    // With DependentTo, the parent's name goes into Tag and the items come from a
                    // MultiBinding evaluated per row. Without it, the options are the Content
                    // attributes of the child nodes, shared by every row.
                    if (dependentTo != null)
                    {
                        factory.SetValue(FrameworkElement.TagProperty, dependentTo);

                        ConnectCBObject(factory, ItemsControl.ItemsSourceProperty);
                    }
                    else
                    {
                        List<string> items = new List<string>();
                        foreach (XmlNode item in child.ChildNodes)
                            items.Add(GetAttributeValue(item, "Content"));

                        factory.SetValue(ItemsControl.ItemsSourceProperty, items);
                    }

                    ConnectObject(factory, Selector.SelectedValueProperty, "TemplateItem", index);

                    factory.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Center);

                    // ConnectCBObject's third binding reads the element's Name, so this name is
                    // how the converter tells dependent combo boxes apart.
                    if (childName != null)
                        factory.SetValue(FrameworkElement.NameProperty, childName);
                }
                else if (name == "CheckBox")
                {
                    factory = new FrameworkElementFactory(typeof(CheckBox));

                    ConnectObject(factory, ToggleButton.IsCheckedProperty, "TemplateItem", index);

                    // Only the presence of the attribute is checked. Whatever it holds, Center is
                    // applied, and the same holds for HorizontalAlignment below.
                    string verticalContentAlignment = GetAttributeValue(child, "VerticalContentAlignment");
                    if (verticalContentAlignment != null)
                        factory.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Center);

                    string horizontalAlignment = GetAttributeValue(child, "HorizontalAlignment");
                    if (horizontalAlignment != null)
                        factory.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);
                }

                if (factory == null)
                    return factory;

                // Every cell control is centred horizontally, whatever the branches above set.
                factory.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);

                string widthValue = GetAttributeValue(child, "Width");
                // Width and Focusable are read from the control element, not the column node, and
                // unparsable values are skipped.
                if (widthValue != null)
                    if (double.TryParse(widthValue, out width))
                        factory.SetValue(FrameworkElement.WidthProperty, width);

                string focusable = GetAttributeValue(child, "Focusable");
                if (focusable != null)
                    if(bool.TryParse(focusable, out bool f))
                        factory.SetValue(UIElement.FocusableProperty, f);
            }

            return factory;
        }

        #region BINDING
        /// <summary>
        /// Used for standalone controls, with no converter and the default update trigger of the
        /// target property. Both casts throw InvalidCastException if the callers pass something
        /// other than a FrameworkElement and a DependencyProperty.
        /// </summary>
        private static void ConnectObject(object element, object property, object path, bool oneWay = false)
        {
            Binding b = new Binding();
            b.Path = new PropertyPath((string)path);
            b.Mode = oneWay ? BindingMode.OneWay : BindingMode.TwoWay;

            ((FrameworkElement)element).SetBinding((DependencyProperty)property, b);
        }

        /// <summary>
        /// Used for cell-template factories. Each binding gets its own TagsGridDriverItemConverter
        /// and carries the column Index as its parameter. The PropertyChanged trigger pushes every
        /// edit to the source at once instead of on focus loss.
        /// </summary>
        private static void ConnectObject(object ob, object property, object path, object parameter, bool oneWay = false)
        {
            Binding b = new Binding();
            TagsGridDriverItemConverter converter = new TagsGridDriverItemConverter();
            b.Path = new PropertyPath((string)path);
            b.ConverterParameter = parameter;
            b.Mode = oneWay ? BindingMode.OneWay : BindingMode.TwoWay;
            b.Converter = converter;
            b.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            ((FrameworkElementFactory)ob).SetBinding((DependencyProperty)property, b);
        }

        /// <summary>
        /// Feeds ComboBoxesTagsGridConverter three values, in this order: ComboBoxesItemsSource
        /// from the first ItemsControl ancestor, the combo's own DataContext (the row item), and
        /// its Name. The converter receives them by position, so reordering the Add calls changes
        /// its input.
        /// </summary>
        private static void ConnectCBObject(object ob, object property, bool oneWay = false)
        {
            MultiBinding mb = new MultiBinding();
            mb.Mode = oneWay ? BindingMode.OneWay : BindingMode.TwoWay;
            mb.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            Binding b = new Binding("ComboBoxesItemsSource");
            b.RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(ItemsControl), 1);
            mb.Bindings.Add(b);

            b = new Binding("DataContext");
            b.RelativeSource = new RelativeSource(RelativeSourceMode.Self);
            mb.Bindings.Add(b);

            b = new Binding("Name");
            b.RelativeSource = new RelativeSource(RelativeSourceMode.Self);
            mb.Bindings.Add(b);

            mb.Converter = new ComboBoxesTagsGridConverter();

            ((FrameworkElementFactory)ob).SetBinding((DependencyProperty)property, mb);
        }
        #endregion

        /// <summary>
        /// Follows the XAML thickness shorthand. One value is uniform, two mean horizontal then
        /// vertical, and four mean left, top, right, bottom. For example, "5,10" gives left 5, top
        /// 10, right 5, bottom 10. Three values give left, top and right, with bottom 0. Parts that
        /// fail to parse become 0, because TryParse writes 0 on failure, and parts beyond the
        /// fourth are ignored.
        /// </summary>
        public static Thickness ConvertStringToThickness(string sThickness)
        {
            double left = 0, top = 0, right = 0, bottom = 0;
            string[] sarray = sThickness.Split(',');
            for (int j = 0; j < 4; j++)
            {
                // Stops once the string runs out of parts, so the later cases never index past the
                // array.
                if (j >= sarray.Length)
                {
                    break;
                }
                switch (j)
                {
                    case 0:
                        if (double.TryParse(sarray[0], out left))
                        {
                            if (sarray.Length == 1)
                            {
                                top = left;
                                right = left;
                                bottom = left;
                            }
                            else if (sarray.Length == 2)
                            {
                                right = left;
                            }
                        }
                        // continue moves to the next part, so the break after the switch is
                        // reached only for indexes outside 0 to 3.
                        continue;
                    case 1:
                        if (double.TryParse(sarray[1], out top) && sarray.Length == 2)
                        {
                            bottom = top;
                        }
                        continue;
                    case 2:
                        double.TryParse(sarray[2], out right);
                        continue;
                    case 3:
                        double.TryParse(sarray[3], out bottom);
                        continue;
                }
                break;
            }
            return new Thickness(left, top, right, bottom);
        }

        /// <summary>
        /// Does nothing unless the sender is a PasswordBox whose Tag holds a
        /// DriverDocumentProperty.
        /// </summary>
        private static void PssBx_PasswordChanged(object sender, RoutedEventArgs e)
        {
            PasswordBox pssBx = sender as PasswordBox;
            if (pssBx == null) return;
            Objects.Properties.DriverDocumentProperty ddp = pssBx.Tag as Objects.Properties.DriverDocumentProperty;
            if (ddp == null) return;
            ddp.Value = pssBx.Password;
        }

        /// <summary>
        /// Walks every ComboBox element in document order and skips those without a Name. Each
        /// named combo gets an empty list in selectedParentAndChildren and a map from each option's
        /// Content to an empty list. For a combo with DependentTo, each option's Content is
        /// appended to the lists of the parent options named in its semicolon-separated
        /// SelectedParent. For example, with combo A holding option x, a dependent B option p with
        /// SelectedParent "x;z" makes A[x] = [p], and z is skipped.
        /// </summary>
        internal static void LoadDependencies(object xmlDoc, ref Dictionary<string, List<string>> selectedParentAndChildren,
            ref Dictionary<string, Dictionary<string, List<string>>> dependentAndSelectedParentAndChildren)
        {
            foreach (XmlNode item in ((XmlDocument)xmlDoc).GetElementsByTagName("ComboBox"))
            {
                if (item.Attributes["Name"] == null)
                {
                    continue;
                }

                // Dictionary.Add throws ArgumentException when two ComboBox elements share a Name,
                // or when a second call reuses the same dictionaries.
                dependentAndSelectedParentAndChildren.Add(item.Attributes["Name"].Value, new Dictionary<string, List<string>>());
                selectedParentAndChildren.Add(item.Attributes["Name"].Value, new List<string>());

                foreach (XmlNode child in item.ChildNodes)
                {
                    // Every child of a ComboBox must be an element with a Content attribute. Two
                    // options with the same Content throw on Add.
                    dependentAndSelectedParentAndChildren[item.Attributes["Name"].Value].Add(child.Attributes["Content"].Value, new List<string>());

                    if (item.Attributes["DependentTo"] != null)
                    {
                        string[] selectedParents = child.Attributes["SelectedParent"].Value.Split(';');

                        for (int i = 0; i < selectedParents.Length; i++)
                        {
                            // The parent combo must appear earlier in the document than the
                            // dependent one; otherwise the outer lookup throws
                            // KeyNotFoundException. Unknown parent option names are only skipped.
                            if (!dependentAndSelectedParentAndChildren[item.Attributes["DependentTo"].Value].ContainsKey(selectedParents[i]))
                            {
                                continue;
                            }
                            dependentAndSelectedParentAndChildren[item.Attributes["DependentTo"].Value][selectedParents[i]].Add(child.Attributes["Content"].Value);
                        }
                    }
                }
            }
        }
    }
}
