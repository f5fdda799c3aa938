#pragma warning disable 1591

namespace DriverEditor {
    
    
    /// <summary>
    /// DriverView
    /// </summary>
    public partial class DriverView : System.Windows.Controls.ScrollViewer, Editors.IView, Editors.ISelectable, System.IDisposable, Editors.ICommunicationView, System.ComponentModel.INotifyPropertyChanged, System.Windows.Markup.IComponentConnector {
        #pragma warning restore 1591

        private void ApplyVisibility(Kernel.Helpers.Drivers.ConfigurationItem item) {
            if (item.VisibleDepedency.Key == null) {
                return;
            }

            string path = null;
            for (int index = 0; index < m_oDocument.PropsDocument.Count; index++) {
                if (m_oDocument.PropsDocument[index].Name == item.VisibleDepedency.Key) {
                    path = "Document.PropsDocument[" + index.ToString() + "].Value";
                    break;
                }
            }

            if (path == null) {
                return;
            }

            System.Windows.Controls.StackPanel panel = item.IsWorksheet ? this.gInfoWorksheet : this.gInfo;
            foreach (System.Windows.Controls.StackPanel outer in panel.Children) {
                foreach (System.Windows.Controls.StackPanel inner in outer.Children) {
                    foreach (System.Windows.Controls.Control control in inner.Children) {
                        if (control.Name.Substring("ctrl".Length) == item.Name) {
                            BindVisibility(control, System.Windows.UIElement.VisibilityProperty, path, item.VisibleDepedency.Value, false);
                        }
                    }
                }
            }
        }

        private static void PasswordChanged(object sender, object e) {
            System.Windows.Controls.PasswordBox passwordBox = sender as System.Windows.Controls.PasswordBox;
            if (passwordBox == null) {
                return;
            }

            global::DriverEditor.Objects.Properties.DriverDocumentProperty property = passwordBox.Tag as global::DriverEditor.Objects.Properties.DriverDocumentProperty;
            if (property == null) {
                return;
            }

            property.Value = passwordBox.Password;
        }

        private global::DriverEditor.Objects.Properties.DriverDocumentProperty CreateProperty(Kernel.Helpers.Drivers.ConfigurationItem item) {
            global::DriverEditor.Objects.Properties.DriverDocumentProperty property = new global::DriverEditor.Objects.Properties.DriverDocumentProperty();
            property.Name = item.Name;
            property.Type = item.Component == "checkbox" ? "boolean" : "string";
            property.Value = item.DefaultValue;
            m_oDocument.PropsDocument.Add(property);
            return property;
        }

        private static void BindProperty(object target, object property, object path, bool oneWay = false) {
            System.Windows.Data.Binding binding = new System.Windows.Data.Binding();
            binding.Path = new System.Windows.PropertyPath((string)path, System.Array.Empty<object>());
            binding.Mode = oneWay ? System.Windows.Data.BindingMode.OneWay : System.Windows.Data.BindingMode.TwoWay;
            ((System.Windows.FrameworkElement)target).SetBinding((System.Windows.DependencyProperty)property, binding);
        }

        private static void BindVisibility(object target, object property, object path, System.Collections.Generic.List<string> values, bool oneWay = false) {
            System.Windows.Data.Binding binding = new System.Windows.Data.Binding();
            binding.Converter = new global::DriverEditor.Helpers.DriverConfigurationVisibleConverter();
            binding.ConverterParameter = values;
            binding.Path = new System.Windows.PropertyPath((string)path, System.Array.Empty<object>());
            binding.Mode = oneWay ? System.Windows.Data.BindingMode.OneWay : System.Windows.Data.BindingMode.TwoWay;
            binding.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
            ((System.Windows.FrameworkElement)target).SetBinding((System.Windows.DependencyProperty)property, binding);
        }

        private void LoadSections(System.Xml.XmlDocument document) {
            if (m_oDocument.Type != global::Kernel.Helpers.DriverTypes.IEC101) {
                return;
            }

            if (document == null) {
                return;
            }

            ApplySection(document, "read", this.gbRead);
            ApplySection(document, "write", this.gbWrite);
            BuildConfigurationLayout(document);
            LoadGridColumns(document);
            LoadDriverSettings(document);
            AttachComboBoxHandlers();
        }

        private void ReadColumnDefaults(System.Xml.XmlDocument document) {
            if (m_oDocument.Type != global::Kernel.Helpers.DriverTypes.IEC101) {
                return;
            }

            if (document == null) {
                return;
            }

            foreach (System.Xml.XmlNode node in document.GetElementsByTagName("column")) {
                string value = global::DriverEditor.Helpers.XmlHelper.GetAttributeValue(node, "DefaultValue");
                if (ColumnDefaultValues == null) {
                    ColumnDefaultValues = value;
                } else {
                    ColumnDefaultValues = ColumnDefaultValues + "¨" + value;
                }
            }
        }

        private void ApplySection(System.Xml.XmlDocument document, string tagName, System.Windows.Controls.GroupBox groupBox) {
            System.Xml.XmlNodeList nodes = document.GetElementsByTagName(tagName);
            if (nodes == null || nodes.Count <= 0) {
                return;
            }

            System.Xml.XmlNode node = nodes[0];
            if (node == null) {
                return;
            }

            string show = global::DriverEditor.Helpers.XmlHelper.GetAttributeValue(node, "Show");
            if (show != null && show.ToUpper() == "FALSE") {
                groupBox.Visibility = System.Windows.Visibility.Collapsed;
            }

            string header = global::DriverEditor.Helpers.XmlHelper.GetAttributeValue(node, "Header");
            if (header != null) {
                ((System.Windows.Controls.HeaderedContentControl)groupBox).Header = header;
            }
        }
    }
}
