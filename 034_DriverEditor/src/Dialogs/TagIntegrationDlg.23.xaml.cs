/*
 * Checks grid rows before import and expands tree tags whose Quantity is above one into one tag
 * per array element. ValidateArrayExpansion stops the import for selected multi-element rows on
 * Siemens TIA drivers. When final arrays are to be expanded for Allen-Bradley or indexed-array
 * drivers, it also requires CanExpandFinalArrayIndexes to accept each row's browsed array
 * metadata. AppendSimpleTreeTag builds an array descriptor from the hidden "__Array*" entries of a
 * comm dictionary, registers one parent tag in ParentTags, then adds a child tag per index.
 * Parents and children get their own case-insensitive copies of the comm values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using ConfigSuite.Internationalization;
using DatabaseEditor.TagTree;
using DriverEditor.Database;
using Editors.Ids;
using Editors.ObjectsCS;
using Kernel;
using Kernel.CommunicationManager;
using Kernel.Helpers.Drivers;
using Kernel.Objects.OPCDAClientCS;
using Kernel.Objects.OPCUAClientCS;
using Editors.ObjectsCS.Helpers;
using Kernel.Objects;
using Editors.ObjectsCS.Ancestors;
using WPFHelpers.Dialogs;
using PagesControls = Editors.ObjectsCS.PagesControls;

namespace DriverEditor.Dialogs
{
	/// <summary>
	/// Interaction logic for TagIntegrationDlg.xaml
	/// </summary>
	public partial class TagIntegrationDlg : Window
	{
		/// <summary>
		/// Shows an error and returns false at the first offending row, otherwise true. With
		/// includeAllRows set, every row counts as selected; otherwise only rows whose "Selected"
		/// text parses as true are checked, and unparsable text skips the row.
		/// </summary>
		private bool ValidateArrayExpansion(bool includeAllRows)
		{
			// This Siemens check runs before the early returns below, so it applies even when the
			// expand-final-arrays box is unchecked.
			if (boTAIRF2bo && IsSiemensTia() && dgItems != null)
			{
				foreach (DataRowView drv in dgItems.Items)
				{
					DataRow row = drv != null ? drv.Row : null;
					if (row == null)
						continue;
					bool sel = includeAllRows;
					if (!sel)
						bool.TryParse(GetColumnText(row, "Selected"), out sel);
					if (!sel)
						continue;
					int quantity = ParseDimension(GetColumnText(row, "Quantity"));
					// A Quantity such as "10" marks an aggregate row, which is blocked; a Quantity
					// of 1 passes.
					if (quantity > 1)
					{
						string address = GetColumnText(row, "Address");
						WriteTreeIntegrationLog(
							"Siemens final array aggregate row blocked address=" + address +
							" quantity=" + quantity.ToString() +
							" driverType=" + NMEA2GNVLx);
						CustomMessageBox.Show(
							"Siemens final arrays must be linked by index. Move the tag to the grid again so each array element is generated as a separate communication row.",
							StringTable.Error,
							MessageBoxButton.OK,
							MessageBoxImage.Stop);
						return false;
					}
				}
			}

			// The remaining checks apply only to Allen-Bradley or indexed-array drivers with
			// expansion of final arrays switched on.
			if (!boTAIRF2bo)
				return true;
			if (!IsAllenBradley() && !IsIndexedArrayDriver())
				return true;
			if (cbExpandFinalArrays == null || cbExpandFinalArrays.IsChecked != true)
				return true;
			if (dgItems == null)
				return true;

			foreach (DataRowView drv in dgItems.Items)
			{
				DataRow row = drv != null ? drv.Row : null;
				if (row == null)
					continue;
				bool sel = includeAllRows;
				if (!sel)
					bool.TryParse(GetColumnText(row, "Selected"), out sel);
				if (!sel)
					continue;
				string quantityText = GetColumnText(row, "Quantity");
				int quantity = ParseDimension(quantityText);
				if (quantity <= 1)
					continue;
				// These hidden columns hold the dimensions and lower bounds received from the PLC
				// browse, and CanExpandFinalArrayIndexes judges whether they suffice for this
				// row's quantity.
				int dimension = GetColumnInt(row, "__ArrayDimension");
				int size1 = GetColumnInt(row, "__ArraySize1");
				int size2 = GetColumnInt(row, "__ArraySize2");
				int size3 = GetColumnInt(row, "__ArraySize3");
				int lowerBound1 = GetColumnInt(row, "__ArrayLowerBound1");
				int lowerBound2 = GetColumnInt(row, "__ArrayLowerBound2");
				int lowerBound3 = GetColumnInt(row, "__ArrayLowerBound3");
				string address = GetColumnText(row, "Address");
				if (!CanExpandFinalArrayIndexes(dimension, size1, size2, size3, quantity, address, lowerBound1, lowerBound2, lowerBound3))
				{
					CustomMessageBox.Show(
						"Cannot expand array '" + address + "' because the array dimensions were not received from the PLC browse. Move the tag to the grid again and try the import.",
						StringTable.Error,
						MessageBoxButton.OK,
						MessageBoxImage.Stop);
					return false;
				}
			}
			return true;
		}

		private void AppendSimpleTreeTag(string tagName, string tagType, Dictionary<string, string> comm)
		{
			// Registers any enclosing array from the "__ParentArray*" keys first, so the parent
			// exists whether or not this tag is expanded.
			AddParentArrayItem(tagType, comm);
			// Tags that are not to be expanded are added once, unchanged.
			if (!boTAIRF2bo || !ShouldExpandArray(GetCommValue(comm, "Quantity")))
			{
				AddTag(tagName, tagType, comm);
				return;
			}

			string baseAddress = GetCommValue(comm, "Address");
			int quantity = ParseDimension(GetCommValue(comm, "Quantity"));
			int dimension = GetCommInt(comm, "__ArrayDimension");
			int size1 = GetCommInt(comm, "__ArraySize1");
			int size2 = GetCommInt(comm, "__ArraySize2");
			int size3 = GetCommInt(comm, "__ArraySize3");
			int lowerBound1 = GetCommInt(comm, "__ArrayLowerBound1");
			int lowerBound2 = GetCommInt(comm, "__ArrayLowerBound2");
			int lowerBound3 = GetCommInt(comm, "__ArrayLowerBound3");
			PipeDataArrayDefinitionResult definition = CreateArrayDescriptor(
				dimension,
				size1,
				size2,
				size3,
				quantity,
				baseAddress,
				"AppendSimpleTreeTag",
				lowerBound1,
				lowerBound2,
				lowerBound3);
			// If the descriptor is rejected, the tag is still added as a single unexpanded tag,
			// keeping its array metadata.
			if (!definition.IsValid())
			{
				AddTag(tagName, tagType, comm);
				return;
			}

			AddArrayElements(
				tagName,
				tagType,
				comm,
				definition.Dimension,
				definition.Size1,
				definition.Size2,
				definition.Size3,
				definition.LowerBound1,
				definition.LowerBound2,
				definition.LowerBound3);
			// Each index from CreateSequence gives both the element's communication address,
			// through BuildArrayElementName, and its tag name, through ComposeAddress.
			foreach (string index in CreateSequence(
				definition.Dimension,
				definition.Size1,
				definition.Size2,
				definition.Size3,
				definition.Quantity,
				definition.LowerBound1,
				definition.LowerBound2,
				definition.LowerBound3))
			{
				Dictionary<string, string> child = CloneComm(comm);
				child["Address"] = BuildArrayElementName(
					baseAddress,
					index,
					GetCommValue(comm, "TagType"),
					definition);
				// Quantity "1" plus removal of the array metadata keeps the child from being read
				// as an array again, while SetParentArrayTags links it to the parent under the
				// index-stripped name.
				child["Quantity"] = "1";
				SetParentArrayTags(
					child,
					StripArrayIndex(tagName),
					tagType,
					definition.Dimension,
					definition.Size1,
					definition.Size2,
					definition.Size3,
					definition.LowerBound1,
					definition.LowerBound2,
					definition.LowerBound3);
				RemoveArrayMetadata(child);
				AddTag(ComposeAddress(tagName, index), tagType, child);
			}
		}

		private void AddArrayElements(string tagName, string tagType, Dictionary<string, string> comm, int dimension, int size1, int size2, int size3, int lowerBound1 = 0, int lowerBound2 = 0, int lowerBound3 = 0)
		{
			// Only the parent tag is added here, never the elements. It returns without effect
			// when the name is empty, the dimension is zero or less, or stripping the index leaves
			// nothing.
			if (string.IsNullOrEmpty(tagName) || dimension <= 0)
				return;
			string parentName = StripArrayIndex(tagName);
			if (string.IsNullOrEmpty(parentName))
				return;

			Dictionary<string, string> parentComm = CloneComm(comm);
			WriteArrayMetadata(parentComm, dimension, size1, size2, size3, lowerBound1, lowerBound2, lowerBound3);
			AddParentTag(parentName, tagType, parentComm);
		}

		private void AddParentArrayItem(string tagType, Dictionary<string, string> comm)
		{
			string parentName = GetCommValue(comm, "__ParentArrayTagName");
			int dimension = GetCommInt(comm, "__ParentArrayDimension");
			if (string.IsNullOrEmpty(parentName) || dimension <= 0)
				return;

			string parentType = GetCommValue(comm, "__ParentArrayTagType");
			if (string.IsNullOrEmpty(parentType))
				parentType = tagType;

			int size1 = GetCommInt(comm, "__ParentArraySize1");
			int size2 = GetCommInt(comm, "__ParentArraySize2");
			int size3 = GetCommInt(comm, "__ParentArraySize3");
			int lowerBound1 = GetCommInt(comm, "__ParentArrayLowerBound1");
			int lowerBound2 = GetCommInt(comm, "__ParentArrayLowerBound2");
			int lowerBound3 = GetCommInt(comm, "__ParentArrayLowerBound3");
			// The parent starts from an empty dictionary, so it carries only array metadata and
			// none of the child's other comm settings.
			Dictionary<string, string> parentComm = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			WriteArrayMetadata(parentComm, dimension, size1, size2, size3, lowerBound1, lowerBound2, lowerBound3);
			AddParentTag(parentName, parentType, parentComm);
		}

		private void WriteArrayMetadata(Dictionary<string, string> comm, int dimension, int size1, int size2, int size3, int lowerBound1 = 0, int lowerBound2 = 0, int lowerBound3 = 0)
		{
			if (comm == null || dimension <= 0)
				return;
			comm["__ArrayDimension"] = dimension.ToString();
			// Sizes are clamped to at least 1, and entries for unused dimensions are written as
			// empty strings. For example, dimension 2 with sizes 0, 5, 9 writes "1", "5" and "".
			comm["__ArraySize1"] = System.Math.Max(size1, 1).ToString();
			comm["__ArraySize2"] = dimension > 1 ? System.Math.Max(size2, 1).ToString() : string.Empty;
			comm["__ArraySize3"] = dimension > 2 ? System.Math.Max(size3, 1).ToString() : string.Empty;
			comm["__ArrayLowerBound1"] = lowerBound1.ToString();
			comm["__ArrayLowerBound2"] = dimension > 1 ? lowerBound2.ToString() : string.Empty;
			comm["__ArrayLowerBound3"] = dimension > 2 ? lowerBound3.ToString() : string.Empty;
		}

		private void AddParentTag(string parentName, string tagType, Dictionary<string, string> parentComm)
		{

			if (string.IsNullOrEmpty(parentName) || string.IsNullOrEmpty(tagType))
				return;
			// Parent names are matched case-insensitively and the first registration wins, so
			// later calls for the same array add nothing.
			if (ParentTags.Any(p => string.Equals(p.TagName, parentName, StringComparison.OrdinalIgnoreCase)))
				return;

			ParentTags.Add(new TagIntegrationItem() { TagName = parentName, TagType = tagType, Comm = parentComm });
		}

		private Dictionary<string, string> CloneComm(Dictionary<string, string> comm)
		{
			if (comm == null)
				return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			return new Dictionary<string, string>(comm, StringComparer.OrdinalIgnoreCase);
		}

		private void RemoveArrayMetadata(Dictionary<string, string> comm)
		{
			if (comm == null)
				return;
			comm.Remove("__ArrayDimension");
			comm.Remove("__ArraySize1");
			comm.Remove("__ArraySize2");
			comm.Remove("__ArraySize3");
			comm.Remove("__ArrayLowerBound1");
			comm.Remove("__ArrayLowerBound2");
			comm.Remove("__ArrayLowerBound3");
		}

		private string GetCommValue(Dictionary<string, string> comm, string key)
		{
			if (comm == null || string.IsNullOrEmpty(key))
				return null;
			// Scans all keys case-insensitively, so lookups work whatever comparer the dictionary
			// was built with; a missing key yields null.
			foreach (KeyValuePair<string, string> item in comm)
			{
				if (string.Equals(item.Key, key, StringComparison.OrdinalIgnoreCase))
					return item.Value;
			}
			return null;
		}

		private int GetCommInt(Dictionary<string, string> comm, string key)
		{
			int value;
			// Missing or non-numeric values become 0, which the callers treat as no array because
			// they test dimension <= 0.
			return int.TryParse(GetCommValue(comm, key), out value) ? value : 0;
		}

		private string GetColumnName(DataTable dataTable, int index)
		{
			if (dataTable == null)
				return null;
			// Indexes within the DataTable use its column name; past that, the grid column header
			// text is used, or null if the grid has no such column or header.
			if (index >= 0 && index < dataTable.Columns.Count)
				return dataTable.Columns[index].ColumnName;
			if (dgItems.Columns.Count <= index || dgItems.Columns[index].Header == null)
				return null;
			return dgItems.Columns[index].Header.ToString();
		}
	}
}
