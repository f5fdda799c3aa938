/*
 * Reads two parts of a driver XML document into this view: each docProperty element becomes a
 * DriverDocumentProperty appended to the shared m_oDocument.PropsDocument list, and each
 * docConfiguration element becomes a GroupBox of panels added to gridDriver. Neither method clears
 * earlier results, so running them twice adds duplicate properties and boxes.
 */
using Editors;
using DriverEditor.Objects;
using DriverEditor.Objects.Properties;
using DriverEditor.Helpers;
using System;
using System.ComponentModel;
using System.Xml;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;

namespace DriverEditor
{
    /// <summary>
    /// Interaction logic for DriverView.xaml
    /// </summary>
    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
        /// <summary>
        /// Read in the properties
        /// </summary>
        /// <param name="oXml">The Xml Document.</param>
        private void LoadDocumentProperties(XmlDocument oXml)
        {
            // GetElementsByTagName matches at any depth, so docProperty elements anywhere in the
            // document are read, in document order.
            XmlNodeList oPropertyNodes = oXml.GetElementsByTagName("docProperty");

            // The list is created only when absent, so existing entries are kept and new ones
            // appended.
            if (m_oDocument.PropsDocument == null)
            {
                m_oDocument.PropsDocument = new List<DriverDocumentProperty>();
            }

            foreach (XmlNode oPropertyNode in oPropertyNodes)
            {
                string strName = XmlHelper.GetAttributeValue(oPropertyNode, "name");
                string strType = XmlHelper.GetAttributeValue(oPropertyNode, "type");
                string strValue = XmlHelper.GetAttributeValue(oPropertyNode, "value");

                DriverDocumentProperty oProperty = new DriverDocumentProperty();
                // A null attribute result falls back to a default: empty name and value, and type
                // "string".
                oProperty.Name = strName ?? "";
                oProperty.Type = strType ?? "string";
                oProperty.Value = strValue ?? "";

                // The match is case-sensitive, and CreatePropDocumentLogic runs once for every
                // "logic" property, before that property is added.
                if (oProperty.Type == "logic")
                    m_oDocument.CreatePropDocumentLogic();

                m_oDocument.PropsDocument.Add(oProperty);
            }
        }

        /// <summary>
        /// Read in the configuration.
        /// </summary>
        /// <param name="oXml">The Xml Document.</param>
        private void BuildConfigurationLayout(XmlDocument oXml)
        {
            // A null document adds no boxes, while LoadDocumentProperties has no such check.
            if (oXml != null)
            {
                foreach (XmlNode oElement in oXml.GetElementsByTagName("docConfiguration"))
                {
                    GroupBox oBox = new GroupBox();
                    oBox.Margin = new Thickness(5, 0, 5, 0);

                    StackPanel oStack = new StackPanel();
                    oStack.Orientation = Orientation.Vertical;

                    foreach (XmlNode oNode in oElement.ChildNodes)
                    {
                        //Work out where we stack up next item.
                        string strName = oNode.Name;
                        // Child names must match exactly and unknown children are ignored; a later
                        // row or header overrides an earlier one.
                        if (strName == "row")
                        {
                            int iLine;
                            // The row comes from the first child's text, so <row>2</row> puts the
                            // box in grid row 2; non-numeric text leaves the row unset.
                            if (oNode.ChildNodes.Count > 0 && int.TryParse(oNode.FirstChild.Value, out iLine))
                            {
                                Grid.SetRow(oBox, iLine);
                            }
                        }

                        if (strName == "header")
                        {
                            if (oNode.ChildNodes.Count > 0)
                            {
                                oBox.Header = oNode.FirstChild.Value;
                            }
                        }

                        if (strName == "elements")
                        {
                            if (oNode.ChildNodes.Count > 0)
                            {
                                foreach (XmlNode oChild in oNode.ChildNodes)
                                {
                                    // Every child node of elements goes through BuildPanel and is
                                    // stacked vertically in order.
                                    oStack.Children.Add(BuildPanel(oChild));
                                }
                            }
                        }
                    }
                    //Add to the grid control.
                    oBox.Content = oStack;
                    // The box is added even when it has no row, header or elements.
                    this.gridDriver.Children.Add(oBox);
                }
            }
        }
    }
}
