/*
 * Builds the WPF layout and tag-grid columns of the driver view from XML nodes. BuildPanel turns
 * Grid and StackPanel nodes into panels, recursing into nested panels and handing every other node
 * to XmlHelper. Password boxes that name a document property get its value and are grouped per
 * property in passwordBoxesByProperty. LoadGridColumns appends gridTags columns, and
 * AttachComboBoxHandlers then scans those columns, so it has to run after them.
 */
using DriverEditor.Helpers;
using DriverEditor.Objects;
using DriverEditor.Objects.Properties;
using Editors;
using Kernel.Helpers.Drivers;
using Microsoft.Win32;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Xml;

namespace DriverEditor
{
    /// <summary>
    /// Логика взаимодействия для DriverView.xaml
    /// </summary>
    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
        #region Переменные
        /// <summary>
        /// Exposes ItemOptions as the combo box option lists per driver item, keyed by option name.
        /// Notifications are raised only when a different dictionary reference is assigned, and
        /// both "DataContext" and "ComboBoxesItemsSource" are announced.
        /// </summary>
        public Dictionary<IDriverItem, Dictionary<string, List<string>>> ComboBoxesItemsSource
        {
            get { return ItemOptions; }
            set
            {
                if (value != ItemOptions)
                {
                    ItemOptions = value;
                    RaisePropertyChanged("DataContext");
                    RaisePropertyChanged("ComboBoxesItemsSource");
                }
            }
        }
        #endregion

        #region Методы
        /// <summary>
        /// Recursive builder. An unknown node name returns an empty StackPanel without reading its
        /// attributes or children.
        /// </summary>
        Panel BuildPanel(XmlNode p_oNode)
        {
            Panel oPanel;

            switch(p_oNode.Name)
            {
                case "Grid": oPanel = new Grid(); break;
                case "StackPanel": oPanel = new StackPanel(); break;
                default: return new StackPanel();
            }

            // A null attribute value means the attribute is absent, so the panel keeps its
            // default.
            string sMargin = XmlHelper.GetAttributeValue(p_oNode, "Margin");
            if (sMargin != null) oPanel.Margin = XmlHelper.ConvertStringToThickness(sMargin);

            if(p_oNode.Name == "StackPanel")
            {
                string sOrientation = XmlHelper.GetAttributeValue(p_oNode, "Orientation");
                if (sOrientation != null)
                {
                    // The comparison ignores case, and any value other than horizontal gives
                    // Vertical.
                    if (sOrientation.ToUpper() == "HORIZONTAL") ((StackPanel)oPanel).Orientation = Orientation.Horizontal;
                    else ((StackPanel)oPanel).Orientation = Orientation.Vertical;
                }
            }
            if(p_oNode.Name == "Grid")
            {
                string sRows = XmlHelper.GetAttributeValue(p_oNode, "Rows");
                if (sRows != null)
                {
                    // Each comma-separated entry adds one row. For "Auto,,40" the rows are Auto, a
                    // default star row and a fixed 40-unit row. Text that is not a number makes
                    // double.Parse throw.
                    string[] arsRows = sRows.Split(',');

                    for (int i = 0; i < arsRows.Length; i++)
                    {
                        string sRow = arsRows[i];
                        if (string.IsNullOrEmpty(sRow)) ((Grid)oPanel).RowDefinitions.Add(new RowDefinition());
                        else if (sRow == "Auto") ((Grid)oPanel).RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
                        else ((Grid)oPanel).RowDefinitions.Add(new RowDefinition() { Height = new GridLength(double.Parse(sRow)) });
                    }
                }

                string sColumns = XmlHelper.GetAttributeValue(p_oNode, "Columns");
                if (sColumns != null)
                {
                    // Columns follow the same rules as rows: empty gives a star column, "Auto"
                    // sizes to content, and a number gives a fixed width.
                    string[] arsColumns = sColumns.Split(',');

                    for (int i = 0; i < arsColumns.Length; i++)
                    {
                        string sColumn = arsColumns[i];
                        if (string.IsNullOrEmpty(sColumn)) ((Grid)oPanel).ColumnDefinitions.Add(new ColumnDefinition());
                        else if (sColumn == "Auto") ((Grid)oPanel).ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
                        else ((Grid)oPanel).ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(double.Parse(sColumn)) });
                    }
                }
            }

            // Children are added in document order, so later nodes in the same Grid cell draw on
            // top.
            foreach(XmlNode oNode in p_oNode.ChildNodes)
            {
                UIElement uie;
                switch(oNode.Name)
                {
                    case "Grid":
                    case "StackPanel":
                        uie = BuildPanel(oNode);
                        break;
                    default: uie = XmlHelper.GetXmlElement(oNode); break;
                }

                // Nodes that XmlHelper cannot turn into an element are skipped.
                if (uie == null) continue;

                #region Если это PasswordBox
                if (uie is PasswordBox)
                {
                    string sPIndex = XmlHelper.GetAttributeValue(oNode, "PropIndex");
                    if (sPIndex != null)
                    {
                        int iIndex;
                        DriverDocumentProperty prop;
                        // The box is bound only if PropIndex is an integer below the document's
                        // property count. Otherwise it stays empty and untagged.
                        if (int.TryParse(sPIndex, out iIndex) && m_oDocument.PropsDocument.Count > iIndex) prop = m_oDocument.PropsDocument[iIndex];
                        else prop = null;

                        if (prop != null)
                        {
                            ((PasswordBox)uie).Password = prop.Value;
                            ((PasswordBox)uie).Tag = prop;

                            #region Проверка на ссылку
                            // One property can be shown by several password boxes. Grouping them
                            // here keeps every box for that property reachable through the
                            // dictionary.
                            if (!passwordBoxesByProperty.ContainsKey(prop))
                            {
                                List<PasswordBox> l = new List<PasswordBox>();
                                l.Add(uie as PasswordBox);
                                passwordBoxesByProperty.Add(prop, l);
                            }
                            else
                            {
                                List<PasswordBox> l = passwordBoxesByProperty[prop];
                                l.Add(uie as PasswordBox);
                                passwordBoxesByProperty[prop] = l;
                            }
                            #endregion
                        }
                    }
                }
                #endregion

                // Row and Column are honoured only inside a Grid and are ignored in a StackPanel.
                // Text that is not an integer makes int.Parse throw.
                if (oPanel is Grid)
                {
                    string sGRow = XmlHelper.GetAttributeValue(oNode, "Row");
                    string sGColumn = XmlHelper.GetAttributeValue(oNode, "Column");

                    if (sGRow != null) Grid.SetRow(uie, int.Parse(sGRow));
                    if (sGColumn != null) Grid.SetColumn(uie, int.Parse(sGColumn));
                }

                oPanel.Children.Add(uie);
            }

            return oPanel;
        }
        /// <summary>
        /// Every child of every gridConfiguration element becomes one column. Columns are appended
        /// to the existing ones, never replaced.
        /// </summary>
        void LoadGridColumns(XmlDocument p_oDoc)
        {
            if (p_oDoc == null) return;

            foreach(XmlNode oNode in p_oDoc.GetElementsByTagName("gridConfiguration"))
            {
                foreach(XmlNode oNodeItem in oNode.ChildNodes)
                {
                    gridTags.Columns.Add(XmlHelper.GetXmlColumn(oNodeItem));
                }
            }
        }
        #endregion

        /// <summary>
        /// Hooks selection changes on combo box cells so OnTagSelectionChanged runs for each
        /// generated ComboBox.
        /// </summary>
        void AttachComboBoxHandlers()
        {
            foreach(DataGridColumn column in gridTags.Columns)
            {
                if(column is DataGridTemplateColumn c)
                {
                    if (c.CellTemplate != null && c.CellTemplate.VisualTree != null)
                    {
                        // The match is by the short type name of the template's root element.
                        // Template columns whose root is any other element get no handler.
                        if(c.CellTemplate.VisualTree.Type.Name == "ComboBox")
                        {
                            // The handler is registered on the template factory, not on a live
                            // control, so every cell created from this template receives it.
                            c.CellTemplate.VisualTree.AddHandler(Selector.SelectionChangedEvent, new SelectionChangedEventHandler(OnTagSelectionChanged));
                        }
                    }                    
                }
            }
        }
    }
}
