/*
 * Supports the tag integration dialog. A select-all check box writes a Selected value into every
 * DataRowView row of dgItems that has that column. Column widths are fixed by column name, and a
 * collection of expando objects can be turned into a DataTable. New tags get default communication
 * settings before being added to Tags. The OK handler closes the dialog with a true result only
 * after TryInsertTags(false) succeeds, then calls ReleaseResources.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Kernel;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using WPFHelpers;

namespace DriverEditor.Dialogs;

/// <summary>
/// Interaction logic for TagIntegrationDlg.xaml
/// </summary>
public partial class TagIntegrationDlg : Window
{
    /// <summary>
    /// The box only toggles between checked and unchecked, so a click raises one of the two
    /// handlers wired below.
    /// </summary>
    private CheckBox CreateSelectionCheckBox()
    {
        CheckBox checkBox = new CheckBox
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            IsThreeState = false
        };

        checkBox.Checked += OnSelectAllChecked;
        checkBox.Unchecked += OnSelectAllUnchecked;
        return checkBox;
    }

    private void OnSelectAllChecked(object sender, RoutedEventArgs e)
    {
        SetAllRowsSelected(true);
    }

    private void OnSelectAllUnchecked(object sender, RoutedEventArgs e)
    {
        SetAllRowsSelected(false);
    }

    //set all selected cbx checked in list
    private void SetAllRowsSelected(bool isChecked)
    {
        if (dgItems != null)
        {
            // Pending cell and row edits are committed first, so no row is still in edit mode when
            // its Selected value is changed by the loop.
            dgItems.CommitEdit(DataGridEditingUnit.Cell, true);
            dgItems.CommitEdit(DataGridEditingUnit.Row, true);
            IEnumerator enumerator = dgItems.Items.GetEnumerator();
            try
            {
                DataRowView dataRowView;
                while (enumerator.MoveNext())
                {
                    dataRowView = enumerator.Current as DataRowView;
                    // Items that are not DataRowView, such as the grid's new-item placeholder, are
                    // skipped, as are rows whose table has no Selected column.
                    if (dataRowView == null)
                        continue;
                    if (!dataRowView.Row.Table.Columns.Contains("Selected"))
                        continue;
                    dataRowView.Row["Selected"] = isChecked;
                }
            }
            finally
            {
                (enumerator as IDisposable)?.Dispose();
            }
        }
    }
    private DataGridLength GetColumnWidth(string columnName)
    {
        switch (columnName)
        {
            case "Selected":
                return new DataGridLength(30);
            case "TagType":
                return new DataGridLength(130);
            case "Tag":
                // The Tag column is a fixed 205 wide when boTAIRF2bo is set; otherwise it is
                // star-sized and fills the width the other columns leave.
                if (boTAIRF2bo)
                    return new DataGridLength(205);
                else
                    return new DataGridLength(1, DataGridLengthUnitType.Star);
            case "Address":
                return new DataGridLength(195);
            case "Quantity":
                return new DataGridLength(75);
            case "QUAMELIN Type":
                return new DataGridLength(125);
            default:
                return new DataGridLength(125);
        }
    }
    public void AddProperty(ExpandoObject expando, string propertyName, object propertyValue)
    {
        // ExpandoObject implements IDictionary<string, object>, so a member can be set by a
        // runtime name; an existing name is overwritten instead of making Add throw.
        IDictionary<string, object> expandoDict = expando;

        if (expandoDict.ContainsKey(propertyName))
        {
            expandoDict[propertyName] = propertyValue;
        }
        else
        {
            expandoDict.Add(propertyName, propertyValue);
        }
    }
    public DataTable ToDataTable(ObservableCollection<dynamic> items)
    {
        dynamic[]? data = items.ToArray();

        // An empty collection yields null rather than an empty table, so callers must check the
        // result.
        if (data.Count() == 0) return null;

        var dt = new DataTable();
        // Columns come only from the first item's keys, and each row's values are added by
        // position, so the items must share keys in the same order. For example, items {A=1,B=2}
        // and {A=3,B=4} give columns A and B with rows 1,2 and 3,4.
        foreach (var key in ((IDictionary<string, object>)data[0]).Keys)
        {
            dt.Columns.Add(key);
        }
#pragma warning disable
        foreach (var d in data)
        {
            var values = ((IDictionary<string, object>)d).Values.ToArray();
            dt.Rows.Add(values);
        }
#pragma warning restore
        return dt;
    }
    private void AddTag(string tagName, string tagType, Dictionary<string, string> comm)
    {
        FillTagDefaults(tagType, comm);
        var item = new TagIntegrationItem
        {
            TagName = tagName,
            TagType = tagType,
            Comm = comm,
        };
        Tags.Add(item);
    }

    private void FillTagDefaults(string tagType, Dictionary<string, string> comm)
    {
        // Defaults are applied only when IsTwinCat() is true and comm exists; comm is changed in
        // place, so the caller's dictionary gains the added keys.
        if (!IsTwinCat() || comm == null)
        {
            return;
        }

        // The type is looked up under TagType, then Tag Type, and then falls back to the tagType
        // argument; it is written to Type only when Type is empty.
        var integrationType = GetCommValue(comm, "TagType");
        if (string.IsNullOrEmpty(integrationType))
        {
            integrationType = GetCommValue(comm, "Tag Type");
        }
        if (string.IsNullOrEmpty(integrationType))
        {
            integrationType = tagType;
        }

        if (!string.IsNullOrEmpty(integrationType) && string.IsNullOrEmpty(GetCommValue(comm, "Type")))
        {
            comm["Type"] = integrationType;
        }

        // Length defaults to Quantity, or to 1 when Quantity is empty; for example, Quantity 4
        // with no Length sets Length to 4.
        var quantity = GetCommValue(comm, "Quantity");
        if (string.IsNullOrEmpty(quantity))
        {
            quantity = "1";
        }
        if (string.IsNullOrEmpty(GetCommValue(comm, "Length")))
        {
            comm["Length"] = quantity;
        }
    }
    //confirm data ok
    private void OnOkClick(object sender, RoutedEventArgs e)
    {
        // When the insert fails, the dialog stays open and DialogResult is left unset.
        if (!TryInsertTags(false))
        {
            return;
        }
        DialogResult = true;
        ReleaseResources();
    }
}
