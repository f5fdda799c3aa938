/*
 * Lists the property names and string values of any object as rows of a two-column table and shows
 * them in an items control. ShowObjectProperties fills the table and binds its default view as the
 * control's items. CreatePropertyGridView builds matching columns whose binding paths index each
 * row by the table's column names.
 */
using System;
using System.Reflection;
using System.Windows.Controls;

namespace WPFHelpers
{
    class PropertyViewHelper
    {
        public static void ShowObjectProperties(object source, object target)
        {
            // An exception anywhere in this block, including the cast of target, is caught before
            // ItemsSource is set, so the control keeps its previous items.
            try
            {
                var reflector = new Kernel.Helpers.ObjectReflector(source);
                var propertyNames = reflector.GetPropertyNames();
                var properties = source.GetType().GetProperties();
                var dataSet = new System.Data.DataSet();
                var table = new System.Data.DataTable("TagViewer");
                table.Columns.Add(new System.Data.DataColumn("Property", typeof(string)));
                table.Columns.Add(new System.Data.DataColumn("Type", typeof(string)));
                foreach (var propertyName in propertyNames)
                {
                    var row = table.NewRow();
                    row[0] = propertyName;
                    try
                    {
                        // If reading one value throws, that cell stays empty but the row is still
                        // added, so every name gets a row.
                        row[1] = reflector.GetPropertyValueAsString(propertyName);
                    }
                    catch (Exception) { 
                        
                    }
                    table.Rows.Add(row);
                }
                dataSet.Tables.Add(table);
                ((ItemsControl)target).ItemsSource = dataSet.Tables[0].DefaultView;
            }
            catch (Exception) {
            }
        }
        public static GridView CreatePropertyGridView(System.Type type)
        {
            var gridView = new GridView();
            var column = new System.Windows.Controls.GridViewColumn();
            column.Header = "Property";
            // The bracketed path calls the row view's indexer, so it must match the DataColumn
            // name exactly.
            column.DisplayMemberBinding = new System.Windows.Data.Binding("[Property]");
            column.Width = 100;
            gridView.Columns.Add(column);
            column = new GridViewColumn();
            column.Header = "Value";
            // The table's "Type" column holds the value string, hence the "Value" header.
            column.DisplayMemberBinding = new System.Windows.Data.Binding("[Type]");
            column.Width = 100;
            gridView.Columns.Add(column);
            var properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
            for (int index = 0; index < properties.Length; index++)
            {
                var property = properties[index];
                GridViewRowPresenter presenter = new GridViewRowPresenter();
            }
            return gridView;
        }
    }
}
