/*
 * Loads a driver's tag tree into the tag integration dialog and resets the import grid that the
 * tree feeds. LoadTagTree checks the driver instance and the connection, optionally runs an
 * offline loader with the last search text, shows the tree panel, and rebuilds the grid columns
 * and backing table through BuildColumns. It then invokes a reflected method on the driver and
 * turns the result into TagNode roots through ToTreeNodes. Failures are reported through the Error
 * property and the tree log, and an exception also disconnects the driver.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using ConfigSuite.ProjectSettings;
using DatabaseEditor;
using DatabaseEditor.DriverDataSetTableAdapters;
using DriverEditor.PLCs;
using Kernel.Helpers;
using WPFHelpers.MiscHelpers;

namespace DriverEditor.Dialogs;

/// <summary>
/// Interaktionslogik für TagIntegrationDlg.xaml
/// </summary>
public partial class TagIntegrationDlg : Window
{
	private void LoadTagTree()
	{
		// With no driver instance the method returns without logging and leaves Error unchanged.
		if (driverInstance == null)
		{
			return;
		}
		if (!IsConnected())
		{
			WriteTreeIntegrationLog("GetPLCTagTree not connected driverType=" + NMEA2GNVLx + " connectResult=" + (connectResult.HasValue ? connectResult.Value.ToString() : "<null>"));
			// Error 2 marks a missing connection, which is separate from the -1 used below for
			// loader or invocation failures.
			Error = 2;
			return;
		}
		try
		{
			if (isOffline && loadTagTreeOfflineMethod != null)
			{
				WriteTreeIntegrationLog("GetPLCTagTree loading offline tree driverType=" + NMEA2GNVLx + " path=" + lastSearchText + " method=" + loadTagTreeOfflineMethod.Name);
				object loadResult = loadTagTreeOfflineMethod.Invoke(driverInstance, new object[] { lastSearchText });
				// Only an explicit false from the offline loader stops loading; a null or non-bool
				// result lets it continue.
				if (loadResult is bool loaded && !loaded)
				{
					WriteTreeIntegrationLog("GetPLCTagTree offline tree loader returned false driverType=" + NMEA2GNVLx + " path=" + lastSearchText);
					Error = -1;
					return;
				}
			}
			boTAIRF2bo = true;
			// The widths 350 and 4 open the tree column and its splitter, which are made visible
			// together below.
			treeIntegrationColumn.Width = new GridLength(350.0);
			treeIntegrationSplitterColumn.Width = new GridLength(4.0);
			treeIntegrationPanel.Visibility = Visibility.Visible;
			treeIntegrationSplitter.Visibility = Visibility.Visible;
			// The grid is cleared and rebuilt before the roots are fetched, so rows from any
			// earlier tree are gone by the time the new tree is bound.
			BuildColumns();
			WriteTreeIntegrationLog("GetPLCTagTree invoking roots driverType=" + NMEA2GNVLx + " runtimeType=" + driverInstance.GetType().FullName + " method=" + ((cellValueGetter != null) ? cellValueGetter.Name : "<null>"));
			// cellValueGetter is not checked for null here; a null reference is caught below,
			// logged, and ends with a disconnect and Error -1.
			object obj = cellValueGetter.Invoke(driverInstance, null);
			integrationNodes = ToTreeNodes(obj);
			tvTreeIntegration.ItemsSource = integrationNodes;
			tbNumberOfTags.Text = "0 tags";
			WriteTreeIntegrationLog("GetPLCTagTree loaded roots driverType=" + NMEA2GNVLx + " retNull=" + (obj == null) + " count=" + (integrationNodes?.Count ?? 0));
		}
		catch (Exception ex)
		{
			WriteTreeIntegrationLog("GetPLCTagTree error driverType=" + NMEA2GNVLx + " error=" + ((ex != null) ? ex.ToString() : null));
			Logger.Log((LogLevel.MessageSeverity)1, ex);
			Disconnect();
			Error = -1;
		}
	}

	private void BuildColumns()
	{
		// Clears the grid columns and the tag, array and import collections so that nothing from a
		// previous load remains.
		dgItems.Columns.Clear();
		tagItems.Clear();
		arrayTagsByName.Clear();
		registeredImports.Clear();
		AddImportColumn("", "Selected", "checkbox");
		AddImportColumn("Tag", "Tag", "phitextbox");
		AddImportColumn("QUAMELIN Type", "QUAMELIN Type", "combobox");
		AddImportColumn("Address", "Address", "");
		AddImportColumn("Tag Type", "TagType", "textbox");
		AddImportColumn("Quantity", "Quantity", "textbox");
		UpdateColumnVisibility();
		// Each table column name repeats the second argument of the matching AddImportColumn call
		// above.
		tagTable = new DataTable();
		tagTable.Columns.Add("Selected", typeof(bool));
		tagTable.Columns.Add("Tag");
		tagTable.Columns.Add("QUAMELIN Type");
		tagTable.Columns.Add("Address");
		tagTable.Columns.Add("TagType");
		tagTable.Columns.Add("Quantity");
		// These double-underscore columns hold the dimension, sizes and lower bounds of up to
		// three array dimensions, for both a tag and its parent array. None of them gets an
		// AddImportColumn call.
		AddColumnIfMissing("__ArrayDimension");
		AddColumnIfMissing("__ArraySize1");
		AddColumnIfMissing("__ArraySize2");
		AddColumnIfMissing("__ArraySize3");
		AddColumnIfMissing("__ArrayLowerBound1");
		AddColumnIfMissing("__ArrayLowerBound2");
		AddColumnIfMissing("__ArrayLowerBound3");
		AddColumnIfMissing("__ParentArrayTagName");
		AddColumnIfMissing("__ParentArrayTagType");
		AddColumnIfMissing("__ParentArrayDimension");
		AddColumnIfMissing("__ParentArraySize1");
		AddColumnIfMissing("__ParentArraySize2");
		AddColumnIfMissing("__ParentArraySize3");
		AddColumnIfMissing("__ParentArrayLowerBound1");
		AddColumnIfMissing("__ParentArrayLowerBound2");
		AddColumnIfMissing("__ParentArrayLowerBound3");
		dgItems.ItemsSource = tagTable.DefaultView;
		dgStructItems.ItemsSource = tagItems;
		tvStructMembers.ItemsSource = null;
	}

	private void AddColumnIfMissing(string columnName)
	{
		// Does nothing before the table exists or for an empty name. The Contains check keeps
		// DataColumnCollection.Add from throwing on a duplicate name.
		if (tagTable == null || string.IsNullOrEmpty(columnName))
		{
			return;
		}
		if (!tagTable.Columns.Contains(columnName))
		{
			tagTable.Columns.Add(columnName);
		}
	}

	private ObservableCollection<TagNode> ToTreeNodes(object a)
	{
		ObservableCollection<TagNode> observableCollection = new ObservableCollection<TagNode>();
		IEnumerable enumerable = a as IEnumerable;
		// Strings are excluded because they are enumerable as characters. A null or non-enumerable
		// input yields an empty collection.
		if (enumerable != null && !(a is string))
		{
			foreach (object item in enumerable)
			{
				// Items that ConvertTreeNode turns into null are dropped, so the result can hold
				// fewer nodes than the input.
				TagNode node = ConvertTreeNode(item);
				if (node != null)
				{
					observableCollection.Add(node);
				}
			}
		}
		return observableCollection;
	}
}
