/*
 * Turns a driver's XML description into editor state. Each docProperty element becomes a
 * DriverDocumentProperty appended to m_oDocument. Each docConfiguration element becomes a GroupBox
 * holding a vertical StackPanel of BuildPanel controls, added to gridDriver.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using DriverEditor.Helpers;
using DriverEditor.Objects.Properties;
using Editors;

namespace DriverEditor
{
    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
        private void LoadDocumentProperties(XmlDocument docXml)
        {

            // GetElementsByTagName searches the whole document, so docProperty elements at any
            // depth are collected, in document order.
            var docPropErtries = docXml.GetElementsByTagName("docProperty");
            // Existing entries are kept, so loading a second document appends to them rather than
            // replacing them.
            if (m_oDocument.PropsDocument == null)
                m_oDocument.PropsDocument = new List<DriverDocumentProperty>();

            foreach (XmlNode propAttr in docPropErtries)
            {
                var propName = XmlHelper.GetAttributeValue(propAttr, "name");
                var propType = XmlHelper.GetAttributeValue(propAttr, "type");
                var propValue = XmlHelper.GetAttributeValue(propAttr, "value");
                // Missing attributes fall back to an empty name, type "string" and an empty value.
                var docProp = new DriverDocumentProperty() { Name = propName ?? "", Type = propType ?? "string", Value = propValue ?? "" };
                m_oDocument.PropsDocument.Add(docProp);

                // CreatePropDocumentLogic is called once for each logic-typed entry, so two such
                // entries call it twice.
                if (docProp.Type == "logic")
                {
                    m_oDocument.CreatePropDocumentLogic();
                }
            }
        }


        private void BuildConfigurationLayout(XmlDocument docXml)
        {
            GroupBox oGroupBox; 
            StackPanel oPanel;

            if (docXml == null)
                return;

            foreach (XmlNode cNode in docXml.GetElementsByTagName("docConfiguration"))
            {
                oGroupBox = new GroupBox();
                oGroupBox.Margin = new Thickness(5,0,5,0);
                oPanel = new StackPanel();
                oPanel.Orientation = Orientation.Vertical;
                foreach (XmlNode elNode in cNode.ChildNodes)
                {
                    string nodeName = elNode.Name;
                    switch (nodeName)
                    {
                        case "header":
                            // Only the first child's Value is read, which is the header text when
                            // that child is a text node.
                            if (elNode.ChildNodes.Count > 0)
                                oGroupBox.Header = elNode.FirstChild.Value;
                            break;
                        case "row":
                            if (elNode.ChildNodes.Count > 0)
                            {
                                int intVal;
                                // If the row text does not parse, the group box stays in the
                                // default Grid row 0. For example, "2" places it in the third row.
                                if (int.TryParse(elNode.FirstChild.Value, out intVal))
                                {
                                    Grid.SetRow(oGroupBox, intVal);
                                }                                
                            }
                            break;
                        case "elements":
                            foreach (XmlNode elAttr in elNode.ChildNodes)
                            {
                                oPanel.Children.Add(BuildPanel(elAttr));
                            }
                            break;
                    }
                }
                // Child elements with any other name are ignored by the switch.
                oGroupBox.Content = oPanel;
                gridDriver.Children.Add(oGroupBox);

            }
        }
    }
}
