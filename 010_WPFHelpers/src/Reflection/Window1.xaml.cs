/*
 * Shows a tag's properties in a WPF DataGrid: ObjectReflector supplies the property names and each
 * value as text, which ShowTagProperties puts in a two-column DataTable inside a DataSet and binds
 * to the grid. CreatePropertyGridView returns a GridView with fixed "Property" and "Value" header
 * columns, each 100 wide. The two methods share no state.
 */
namespace Reflection
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using Kernel.Helpers;
    using Kernel.Tag;

    internal class TagReflectionViewer
    {
        /// <summary>
        /// Show the object as a list of reflection propertie
        /// </summary>
        /// <param name="tagValue">input  object</param>
        /// <param name="TagViewer_DataGrid">target it the grid</param>
        public static void ShowTagProperties(ITag tagValue, DataGrid TagViewer_DataGrid)
        {
            // Any exception here is swallowed, so if building the table fails, the grid keeps
            // whatever ItemsSource it had before.
            try
            {
                ObjectReflector tagObjectInformation = new ObjectReflector(tagValue);

                List<string> propertieList = tagObjectInformation.GetPropertyNames();

                tagValue.GetType().GetProperties();
                System.Data.DataSet dataset = new System.Data.DataSet();
                System.Data.DataTable dataTable = new("TagViewer");
                // Cells are filled by index, so column 1 ("Type") holds each property's value text
                // rather than its type name.
                dataTable.Columns.Add(new System.Data.DataColumn("Property", typeof(string)));
                dataTable.Columns.Add(new System.Data.DataColumn("Type", typeof(string)));
                // Rows follow the order of the names returned by GetPropertyNames, one row per
                // name.
                foreach (string prop in propertieList)
                {
                    System.Data.DataRow dataRow = dataTable.NewRow();
                    dataRow[0] = prop;
                    // When reading a value throws, the row is still added with only its name set,
                    // so one unreadable property does not hide the others.
                    try
                    {
                        dataRow[1] = tagObjectInformation.GetPropertyValueAsString(prop);
                    }
                    catch (Exception)
                    {
                    }

                    dataTable.Rows.Add(dataRow);
                }

                dataset.Tables.Add(dataTable);
                // The grid is bound to the table's DefaultView, the DataView over the only table
                // added to the DataSet.
                TagViewer_DataGrid.ItemsSource = dataset.Tables[0].DefaultView;
            }
            catch (Exception)
            {
            }
        }

        public static GridView CreatePropertyGridView(Type tagValue)
        {
            GridView gridView1 = new()
            {
            };

            // Create and add the first column "Property" to the grid.
            GridViewColumn column1 = new();
            column1.Header = "Property";
            column1.Width = 100;
            gridView1.Columns.Add(column1);

            // Create and add the second column "Value" to the grid.
            GridViewColumn column2 = new GridViewColumn();
            column2.Header = "Value";
            column2.Width = 100;
            gridView1.Columns.Add(column2);

            PropertyInfo[] objectProperties = tagValue.GetProperties(BindingFlags.Public |
                                                                     BindingFlags.Instance);
            for (int i = 0; i < objectProperties.Length; i++)
            {
                PropertyInfo v = objectProperties[i];
                GridViewRowPresenter v1 = new GridViewRowPresenter();
            }

            return gridView1;
        }
    }
}
