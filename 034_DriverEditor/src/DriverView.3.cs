/*
 * Builds a WPF panel tree from an XML layout description, adds columns to the tag grid from XML
 * configuration, and exposes combo box item lists for binding. BuildPanel recurses into nested
 * StackPanel and Grid nodes and hands every other node to GetXmlElement. For password boxes that
 * carry a PropIndex, it copies the matching value from m_oDocument.PropsDocument and files the box
 * under that property in passwordBoxesByProperty. LoadGridColumns appends one column to gridTags
 * for each child of every gridConfiguration element, and the ComboBoxesItemsSource setter raises
 * change notifications only when a different dictionary is assigned.
 */
using DriverEditor.Helpers;
using DriverEditor.Objects;
using Editors;
using Kernel.Helpers.Drivers;
using System;
using System.Collections.Generic;
using System.Xml;
using WPFHelpers.Helpers;

namespace DriverEditor
{
    /// <summary>
    /// Interaction logic for DriverView.xaml
    /// </summary>
    public partial class DriverView : ICommunicationView
    {
        /// <summary>
        /// Generates the Main content for the UI by reading the XML
        /// </summary>
        private System.Windows.Controls.Panel BuildPanel(XmlNode oXmlNode)
        {
            
            System.Windows.Controls.Panel oReturnPanel;
            // Only the node names StackPanel and Grid produce a configured panel; any other name
            // returns a bare StackPanel at once, with no margin and no children read.
            if (oXmlNode.Name == "StackPanel")
            {
                var sOrientation = XmlHelper.GetAttributeValue(oXmlNode, "Orientation");

			    // The Orientation match ignores case because of ToUpper, and a missing attribute
			    // or any value other than horizontal gives a vertical stack.
			    if(sOrientation == null)
			    {
				    oReturnPanel = new System.Windows.Controls.StackPanel();
				    ((System.Windows.Controls.StackPanel)oReturnPanel).Orientation =  System.Windows.Controls.Orientation.Vertical;
			    }else if(sOrientation.ToUpper() == "HORIZONTAL")
			    {
				    oReturnPanel = new System.Windows.Controls.StackPanel();
				    ((System.Windows.Controls.StackPanel)oReturnPanel).Orientation =  System.Windows.Controls.Orientation.Horizontal;
			    }else{
				    oReturnPanel = new System.Windows.Controls.StackPanel();
				    ((System.Windows.Controls.StackPanel)oReturnPanel).Orientation =  System.Windows.Controls.Orientation.Vertical;
			    }
            } else if (oXmlNode.Name == "Grid")
            {
                oReturnPanel = new System.Windows.Controls.Grid();

                //Read data to process
                var sRows = XmlHelper.GetAttributeValue(oXmlNode, "Rows");

			    if(sRows != null)
			    {
				    // Rows is a comma-separated list: an empty entry gives a default star row,
				    // exactly "Auto" gives an auto-sized row, and anything else is parsed as a
				    // pixel height. For example, "Auto,,40" yields an auto row, a star row and a
				    // 40-pixel row, while an entry such as "2*" makes double.Parse throw and stops
				    // the build.
				    var oRows = sRows.Split(',');

				    int i = 0;
				    for(i=0; i < oRows.Length; i++)
				    {
					    var sValue = oRows[i];
					    if(string.IsNullOrEmpty(sValue))
					    {
						    ((System.Windows.Controls.Grid)oReturnPanel).RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
					    }else if(sValue == "Auto")
					    {
						    ((System.Windows.Controls.Grid)oReturnPanel).RowDefinitions.Add(new System.Windows.Controls.RowDefinition() { Height = new System.Windows.GridLength(0, System.Windows.GridUnitType.Auto) });
					    }else{
						    ((System.Windows.Controls.Grid)oReturnPanel).RowDefinitions.Add(new System.Windows.Controls.RowDefinition() { Height = new System.Windows.GridLength(double.Parse(sValue)) });
					    }
                    }
			    }

                var sColumns = XmlHelper.GetAttributeValue(oXmlNode, "Columns");

			    if(sColumns != null)
			    {
				    // Columns uses the same entry format as Rows, producing widths instead of
				    // heights.
				    var oColumns = sColumns.Split(',');

				    int i = 0;
				    for(i=0; i < oColumns.Length; i++)
				    {
					    var sValue = oColumns[i];
					    if(string.IsNullOrEmpty(sValue))
					    {
						    ((System.Windows.Controls.Grid)oReturnPanel).ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());
					    }else if(sValue == "Auto")
					    {
						    ((System.Windows.Controls.Grid)oReturnPanel).ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition() { Width = new System.Windows.GridLength(0, System.Windows.GridUnitType.Auto) });
					    }else{
						    ((System.Windows.Controls.Grid)oReturnPanel).ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition() { Width = new System.Windows.GridLength(double.Parse(sValue)) });
					    }
                    }
			    }
            } else
            {
                return new System.Windows.Controls.StackPanel();
            }

            // The margin is read for both panel kinds and converted by ConvertStringToThickness.
            var sMargin = XmlHelper.GetAttributeValue(oXmlNode, "Margin");

            if (sMargin != null)
            {
                oReturnPanel.Margin = XmlHelper.ConvertStringToThickness(sMargin);
            }

            //Create the children
            foreach (XmlNode oChildXmlNode in oXmlNode.ChildNodes)
            {
                System.Windows.UIElement oElement;
                // Nested panels recurse, so layouts can nest to any depth; a null element from
                // GetXmlElement causes the child to be skipped rather than added.
                if (oChildXmlNode.Name == "StackPanel" || oChildXmlNode.Name == "Grid")
                {
                    oElement = BuildPanel(oChildXmlNode);
                }else
                {
                    oElement = oChildXmlNode.GetXmlElement();
                }

                if (oElement == null)
                {
                    continue;
                }

                // Password is not a bindable property, so the stored value is pushed in here and
                // the property object is kept in Tag to link the box back to its property.
                if (oElement is System.Windows.Controls.PasswordBox)
                {
                    var sPropIndex = XmlHelper.GetAttributeValue(oChildXmlNode, "PropIndex");
                    int iPropIndex;
                    // A missing, non-numeric or too-large PropIndex leaves the box empty and
                    // unregistered.
                    if (sPropIndex != null && int.TryParse(sPropIndex, out iPropIndex))
                    {
                        var oProperty = m_oDocument.PropsDocument.Count > iPropIndex ? m_oDocument.PropsDocument[iPropIndex] : null;
                        if (oProperty != null)
                        {
                            ((System.Windows.Controls.PasswordBox)oElement).Password = oProperty.Value;
                            ((System.Windows.Controls.PasswordBox)oElement).Tag = oProperty;

                            // Each property maps to a list, so several password boxes showing the
                            // same property are all tracked under one key.
                            if (!passwordBoxesByProperty.ContainsKey(oProperty))
                            {
                                var oPasswordBoxes = new List<System.Windows.Controls.PasswordBox>();
                                oPasswordBoxes.Add(oElement as System.Windows.Controls.PasswordBox);
                                passwordBoxesByProperty.Add(oProperty, oPasswordBoxes);
                            }
                            else
                            {
                                var oPasswordBoxes = passwordBoxesByProperty[oProperty];
                                oPasswordBoxes.Add(oElement as System.Windows.Controls.PasswordBox);
                                passwordBoxesByProperty[oProperty] = oPasswordBoxes;
                            }
                        }
                    }
                }

                // Row and Column are read only when the parent is a Grid, and int.Parse throws on
                // a non-integer value.
                if (oReturnPanel is System.Windows.Controls.Grid)
                {
                    var sRow = XmlHelper.GetAttributeValue(oChildXmlNode, "Row");
                    if (sRow != null)
                    {
                        System.Windows.Controls.Grid.SetRow(oElement, int.Parse(sRow));
                    }

                    var sColumn = XmlHelper.GetAttributeValue(oChildXmlNode, "Column");
                    if (sColumn != null)
                    {
                        System.Windows.Controls.Grid.SetColumn(oElement, int.Parse(sColumn));
                    }
                }
				// Children are added in document order, which sets stacking order in a StackPanel.
				oReturnPanel.Children.Add(oElement);
            }
            

            return oReturnPanel;
            
        }

        /// <summary>
        /// A null document adds nothing, and existing columns are not cleared, so a second call
        /// with the same data appends the columns again.
        /// </summary>
        private void LoadGridColumns(XmlDocument oData)
        {
            if (oData != null)
            {
                foreach (XmlNode oXmlAttribute in oData.GetElementsByTagName("gridConfiguration"))
                {
                    foreach (XmlNode oXmlNode in oXmlAttribute.ChildNodes)
                    {
                        gridTags.Columns.Add(oXmlNode.GetXmlColumn());
                    }
                }
            }
        }

        public Dictionary<IDriverItem, Dictionary<string, List<string>>> ComboBoxesItemsSource
        {
            get
            {
                return comboBoxItems;
            }
            set
            {
                // The comparison is by reference, so assigning the same dictionary after changing
                // its contents raises no notification. DataContext is also raised so that bindings
                // depending on it are re-evaluated.
                if (value != comboBoxItems)
                {
                    comboBoxItems = value;
                    RaisePropertyChanged(nameof(DataContext));
                    RaisePropertyChanged(nameof(ComboBoxesItemsSource));
                }
            }
        }
    }
}
