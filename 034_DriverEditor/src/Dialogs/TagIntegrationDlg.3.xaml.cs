/*
 * Reads tag objects from a driver instance loaded at runtime, and lists them in the import grid as
 * rows of selectable tags. The tag method is found by name through reflection: GetPLCTagsOffline,
 * given the last search text, when offline, and GetPLCTags otherwise. Each tag becomes an
 * ExpandoObject with Selected, Tag and QUAMELIN Type fields, plus one field for each remaining
 * property. The grid columns are registered only while the first tag is read. The rows then go
 * through ToDataTable into the grid. Disconnect runs after the try block, but the two early
 * returns skip it.
 */
namespace DriverEditor.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Linq;
    using System.Reflection;
    using System.Windows;

    public partial class TagIntegrationDlg : Window
    {
        private void GetPLCTags()
        {
            if (driverInstance == null)
            {
                return;
            }

            // When not connected, the method logs the driver type and connect result, sets Error
            // to 2 and returns without touching the grid.
            if (!IsConnected())
            {
                WriteTreeIntegrationLog("GetPLCTags not connected driverType=" + driverType + " connectResult=" + (connectResult.HasValue ? connectResult.Value.ToString() : "<null>"));
                Error = 2;
                return;
            }

            try
            {
                // Stays null for the online call, which Invoke uses to call a method that takes no
                // arguments.
                object[] parameters = null;
                MethodInfo methodTags;
                if (isOffline)
                {
                    methodTags = driverInstance.GetType().GetMethod("GetPLCTagsOffline");
                    parameters = new object[] { lastSearchText };
                }
                else
                {
                    methodTags = driverInstance.GetType().GetMethod("GetPLCTags");
                }

                // If the driver has no method by that name, the grid and the tag count keep their
                // earlier contents.
                if (methodTags != null)
                {
                    var items = new ObservableCollection<object>();

                    // The cast uses as, so a result that isn't an IEnumerable<object> leaves items
                    // empty and the grid is cleared below.
                    IEnumerable<object> Tags = methodTags.Invoke(driverInstance, parameters) as IEnumerable<object>;
                    if (Tags != null)
                    {
                        bool isFirst = true;
                        foreach (object node in Tags)
                        {
                            dynamic expandoObject = new System.Dynamic.ExpandoObject();

                            PropertyInfo[] properties = node.GetType().GetProperties();
                            bool isFirstProperty = true;
                            // Defaults to "Integer" when the tag has no svType property or its
                            // value is null.
                            string svType = "Integer";
                            PropertyInfo svTypeProperty = properties.FirstOrDefault(IsSvTypeProperty);
                            if (svTypeProperty != null)
                            {
                                object svTypeValue = svTypeProperty.GetValue(node);
                                if (svTypeValue != null)
                                {
                                    svType = svTypeValue.ToString();
                                }
                            }

                            // Reset for each tag. Only Modbus-Schneider fills it from TagName, and
                            // only if TagName is listed before the first kept property.
                            string tagName = null;
                            foreach (PropertyInfo srcPropertyInfo in properties)
                            {
                                string propertyName = srcPropertyInfo.Name;
                                // TagName never gets a column of its own; it only feeds the Tag
                                // name for Modbus-Schneider.
                                if (propertyName.ToUpper() == "TAGNAME")
                                {
                                    if (driverType.Contains("Modbus-Schneider"))
                                    {
                                        object tagValue = srcPropertyInfo.GetValue(node);
                                        if (tagValue != null)
                                        {
                                            tagName = tagValue.ToString();
                                        }
                                    }

                                    continue;
                                }

                                // These properties are left out of the row and the columns
                                // entirely.
                                if (propertyName.ToUpper() == "VALUES" || propertyName.ToUpper() == "STATUS" || propertyName.ToUpper() == "SVTYPE" || propertyName.ToUpper() == "VALUESWRITED")
                                {
                                    continue;
                                }

                                object value = srcPropertyInfo.GetValue(node);
                                // The first kept property also supplies the Tag field, and it
                                // still gets its own column below under its real name.
                                if (isFirstProperty)
                                {
                                    isFirstProperty = false;
                                    if (isFirst)
                                    {
                                        // The three fixed columns are added once, ahead of the
                                        // first tag's property columns.
                                        AddImportColumn("", "Selected", "checkbox");
                                        AddImportColumn("Tag", "Tag", "phitextbox");
                                        AddImportColumn("QUAMELIN Type", "QUAMELIN Type", "combobox");
                                    }

                                    AddProperty(expandoObject, "Selected", false);

                                    string strValue = "";
                                    if (value != null)
                                    {
                                        if (driverType.Contains("Siemens-TIA"))
                                        {
                                            // For example, "DB1.Arr[3]" becomes "DB1_Arr_3": dots
                                            // and the opening bracket turn into underscores, and
                                            // the closing bracket and quotes are removed.
                                            strValue = value.ToString().Replace(".", "_").Replace(":", "_").Replace("[", "_").Replace("]", "").Replace("\"", "");
                                        }
                                        else if (driverType.Contains("Modbus-Schneider"))
                                        {
                                            if (tagName == null)
                                            {
                                                // Without a TagName, the property value minus its
                                                // first character is used.
                                                tagName = value.ToString().Substring(1);
                                            }

                                            strValue = tagName.Replace(".", "_");
                                        }
                                        else if (driverType.Contains("TwinCat-ADS"))
                                        {
                                            // Drops everything up to the first dot. For example,
                                            // "MAIN.fb.x" gives "fb_x".
                                            int pos = value.ToString().IndexOf('.');
                                            string newTagName = pos < 0 ? value.ToString() : value.ToString().Substring(pos + 1);
                                            strValue = newTagName.Replace(".", "_").Replace(":", "_");
                                        }
                                        else
                                        {
                                            strValue = value.ToString().Replace(".", "_").Replace(":", "_");
                                        }
                                    }

                                    AddProperty(expandoObject, "Tag", strValue);
                                    AddProperty(expandoObject, "QUAMELIN Type", svType);
                                }

                                // Column headers come only from the first tag's properties, so
                                // later tags are assumed to have the same shape.
                                if (isFirst)
                                {
                                    AddImportColumn(propertyName, propertyName, "");
                                }

                                AddProperty(expandoObject, propertyName, value);
                            }

                            items.Add(expandoObject);
                            // Cleared after the first tag, so columns aren't added again.
                            isFirst = false;
                        }
                    }

                    // With no rows, the grid's previous source is cleared and the count shows
                    // 0.
                    if (items.Count > 0)
                    {
                        DataTable dataTable = ToDataTable(items);
                        dgItems.ItemsSource = dataTable.DefaultView;
                    }
                    else
                    {
                        dgItems.ItemsSource = null;
                    }

                    tbNumberOfTags.Text = items.Count + " tags";
                }
            }
            catch (Exception ex)
            {
                // Any failure in reflection, in the driver call or in building the table is logged
                // as an error. The grid keeps whatever it held before.
                Kernel.Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex);
            }

            // Runs after both a good read and a logged failure.
            Disconnect();
        }
    }
}
