/*
 * Sets up the configuration part of the driver view from a module XML document, and only for
 * Modbus drivers. LoadConfiguration applies the read and write group box settings, then hands off
 * to the layout, grid column, tag data and combo box steps. Configuration values live as entries
 * in m_oDocument.PropsDocument, and controls are bound to them by index-based paths such as
 * "Document.PropsDocument[2].Value". A control's visibility can follow another property's value
 * through a converter. Password boxes copy their text into the property held in their Tag, and
 * CollectDefaultValues gathers column defaults into the shared defaultTag field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml;
using DriverEditor.Helpers;
using DriverEditor.Objects.Properties;
using Editors;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;

namespace DriverEditor
{
    public partial class DriverView : ScrollViewer, ICommunicationView, System.ComponentModel.INotifyPropertyChanged
    {

        /// <summary>
        /// Method to bind the visibility of a control to the property it depends on.
        /// </summary>
        private void ApplyConfigurationVisibility(ConfigurationItem item)
        {
            // With no dependency key the control keeps its current visibility and no binding is
            // made.
            if (item.VisibleDepedency.Key == null)
                return;

            // The first property whose Name equals the key wins, and its list index goes into the
            // binding path; if none matches, nothing is bound.
            string v_sContenido = null;
            for (int i = 0; i < m_oDocument.PropsDocument.Count; i++)
            {
                if (m_oDocument.PropsDocument[i].Name == item.VisibleDepedency.Key)
                {
                    v_sContenido = "Document.PropsDocument[" + i.ToString() + "].Value";
                    break;
                }
            }

            if (v_sContenido == null)
                return;

            // Walks gInfo exactly three levels deep. Each child at the first two levels must be a
            // StackPanel and each at the third a Control, or the typed foreach throws
            // InvalidCastException. A control matches when its name minus the first four
            // characters equals the item name (for example "ctrlPort" matches "Port"). Names
            // shorter than four characters make Substring throw.
            foreach (StackPanel v_SpCont in gInfo.Children)
                foreach (StackPanel v_SpStack in v_SpCont.Children)
                    foreach (Control v_ctrl in v_SpStack.Children)
                        if (v_ctrl.Name.Substring("ctrl".Length) == item.Name)
                            BindVisibilityConverter(v_ctrl, Control.VisibilityProperty, v_sContenido, item.VisibleDepedency.Value);
        }

        /// <summary>
        /// Method to refresh password.
        /// </summary>
        private static void OnPasswordChanged(object sender, object e)
        {
            // Senders that are not a PasswordBox, or whose Tag is not a DriverDocumentProperty,
            // are ignored.
            PasswordBox v_ctrlPwd = sender as PasswordBox;
            if (v_ctrlPwd != null)
            {
                DriverDocumentProperty v_ddObj = v_ctrlPwd.Tag as DriverDocumentProperty;
                if (v_ddObj != null)
                {
                    v_ddObj.Value = v_ctrlPwd.Password;
                }
            }
        }

        /// <summary>
        /// Method to add a property to the document.
        /// </summary>
        private DriverDocumentProperty CreateProperty(ConfigurationItem item)
        {
            var v_oDriver = new DriverDocumentProperty();
            v_oDriver.Name = item.Name;
            // A "checkbox" component is stored as "boolean"; every other component is stored as
            // "string".
            v_oDriver.Type = item.Component == "checkbox" ? "boolean" : "string";
            v_oDriver.Value = item.DefaultValue;
            // Appending at the end fixes the position that binding paths built from this list will
            // refer to.
            m_oDocument.PropsDocument.Add(v_oDriver);
            return v_oDriver;
        }

        /// <summary>
        /// Method to set binding property for the ui and the xml property.
        /// </summary>
        private static void BindProperty(object oCtrl, object oProp, object oPath, bool oReadWrite = false)
        {
            Binding v_Bind = new Binding();
            // The casts require oPath to be a string, oProp a DependencyProperty and oCtrl a
            // FrameworkElement; otherwise they throw InvalidCastException.
            v_Bind.Path = new PropertyPath((string)oPath);
            // A true oReadWrite gives OneWay, and false (the default) gives TwoWay.
            v_Bind.Mode = oReadWrite ? BindingMode.OneWay : BindingMode.TwoWay;
            ((FrameworkElement)oCtrl).SetBinding((DependencyProperty)oProp, v_Bind);
        }

        /// <summary>
        /// Method to set binding property for the ui and the xml property.
        /// </summary>
        private static void BindVisibilityConverter(object oCtrl, object oProp, object oPath, List<String> oValues, bool oReadWrite = false)
        {
            Binding v_Bind = new Binding();
            v_Bind.Converter = new DriverConfigurationVisibleConverter();
            // The converter receives the list of values to compare against the dependency
            // property's value.
            v_Bind.ConverterParameter = oValues;
            v_Bind.Path = new PropertyPath((string)oPath);
            v_Bind.Mode = oReadWrite ? BindingMode.OneWay : BindingMode.TwoWay;
            // The source updates on every property change, not only when focus is lost.
            v_Bind.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            ((FrameworkElement)oCtrl).SetBinding((DependencyProperty)oProp, v_Bind);
        }

        /// <summary>
        /// Method to read module XML.
        /// </summary>
        private void LoadConfiguration(XmlDocument moduleXml)
        {
            // Non-Modbus drivers and a null module document both leave the view unchanged.
            if (m_oDocument.Type != DriverTypes.Modbus)
                return;
            if (moduleXml != null)
            {
                ReadModulePropThings(moduleXml, "read", gbRead);
                ReadModulePropThings(moduleXml, "write", gbWrite);
                BuildConfigurationLayout(moduleXml);
                LoadGridColumns(moduleXml);
                LoadTagData(moduleXml);
                // Combo box handlers are attached after all the layout and data steps have run.
                AttachComboBoxHandlers();
            }
        }
        /// <summary>
        /// Method to read section.
        /// </summary>
        private void ReadModulePropThings(XmlDocument moduleXml, string sectionTag, GroupBox groupBox)
        {
            XmlNodeList nodes = moduleXml.GetElementsByTagName(sectionTag);
            if (nodes == null || nodes.Count == 0)
                return;
            // Only the first element with the section tag is used.
            XmlNode node = nodes[0];
            if (node == null)
                return;
            string header = XmlHelper.GetAttributeValue(node, "Header");
            string show = XmlHelper.GetAttributeValue(node, "Show");
            // The check ignores case, so Show="false" collapses the group box. It then returns
            // before any Header is applied.
            if (show != null)
                if (show.ToUpper() == "FALSE")
                {
                    groupBox.Visibility = Visibility.Collapsed;
                    return;
                }
            if (header != null)
            {
                groupBox.Header = header;
            }
        }

        /// <summary>
        /// Method to read section property column config.
        /// </summary>
        private void CollectDefaultValues(XmlDocument moduleXml)
        {
            if (m_oDocument.Type != DriverTypes.Modbus || moduleXml == null)
                return;

            //Section Column Config
            IEnumerator v_EnNodesCols = moduleXml.GetElementsByTagName("column").GetEnumerator();
            string v_sColName;
            try
            {
                while (v_EnNodesCols.MoveNext())
                {
                    v_sColName = XmlHelper.GetAttributeValue((XmlNode)v_EnNodesCols.Current, "DefaultValue");

                    // Values are joined with "¨" and appended to whatever defaultTag already
                    // holds; it is not reset first. For example, starting from null with column
                    // defaults "0" and "1" gives "0¨1".
                    if (defaultTag == null)
                        defaultTag = v_sColName;
                    else
                        defaultTag = defaultTag + "¨" + v_sColName;
                }
            }
            finally
            {
                // The enumerator is disposed when it supports IDisposable, as foreach would do.
                IDisposable disposable = v_EnNodesCols as IDisposable;
                if (disposable != null) disposable.Dispose();
            }

        }
    }
}
