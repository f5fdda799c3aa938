/*
 * Builds order-independent text signatures of structure definitions, and checks whether a driver
 * structure matches a structure definition. DescribeItem and BuildChildSignature call each other
 * to walk nested owners, as do DescribeItemClamped and BuildStructSignature. MatchesStructure
 * relies on ResolveTypeName and CountElements to compare each member.
 */
using Editors;
using Kernel;
using Kernel.Helpers.Drivers;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace OPCUAClientEditor.Dialogs
{
	/// <summary>
	/// Interaction logic for OpcUaTagIntegrationDlg.xaml
	/// </summary>
	public partial class OpcUaTagIntegrationDlg : Window, INotifyPropertyChanged
	{
		private bool IsBlankOrStructure(string e)
		{
			// Null, whitespace and the three listed names (after trimming, compared
			// case-sensitively) count as blank or structural.
			if (string.IsNullOrWhiteSpace(e))
				return true;
			switch (e.Trim())
			{
				case "BaseDataType":
				case "Structure":
				case "Variable":
					return true;
				default:
					return false;
			}
		}
		private string BuildChildSignature(StructDefinition e)
		{
			if (e == null)
				return string.Empty;
			// Sorting the member descriptions case-insensitively makes the signature independent
			// of tag order.
			return string.Join("|",
				e.GetTags()
				.Where(_ => _ != null)
				.Select(DescribeItem)
				.OrderBy(_ => _, StringComparer.OrdinalIgnoreCase));
		}
		private string DescribeItem(BrowseNode2 e)
		{
			// A member with an owner embeds that owner's signature in braces and reports type
			// STRUCT instead of its own type.
			var k = e.GetOwner() == null ? string.Empty : "{" + BuildChildSignature(e.GetOwner()) + "}";
			var v = e.GetOwner() == null ? ResolveTypeName(e.Type) : "STRUCT";
			return SanitizeTagName2(e.Name) + ":" + v + ":" + e.GetPriority() + ":" + e.GetCycle() + ":" + e.GetScale() + ":" + e.GetOffset() + k;
		}
		private string BuildStructSignature(StructDefinition e)
		{
			if (e == null)
				return string.Empty;
			return string.Join("|",
				e.GetTags()
				.Where(_ => _ != null)
				.Select(DescribeItemClamped)
				.OrderBy(_ => _, StringComparer.OrdinalIgnoreCase));
		}
		private string DescribeItemClamped(BrowseNode2 e)
		{
			var k = e.GetOwner() == null ? string.Empty : "{" + BuildStructSignature(e.GetOwner()) + "}";
			var v = e.GetOwner() == null ? ResolveTypeName(e.Type) : "STRUCT";
			// Negative cycle, scale and offset are clamped to 0, so -3 and 0 give the same
			// signature.
			return SanitizeTagName2(e.Name) + ":" + v + ":" + e.GetPriority() + ":" + Math.Max(e.GetCycle(), 0) + ":" + Math.Max(e.GetScale(), 0) + ":" + Math.Max(e.GetOffset(), 0) + k;
		}
		private bool MatchesStructure(DriverStructure e, StructDefinition k)
		{
			if ((e == null ? null : e.Items) == null)
				return false;
			if ((k == null ? null : k.GetTags()) == null)
				return false;
			if (e.Items.Count != k.GetTags().Count)
				return false;
			foreach (var _ in k.GetTags())
			{
				// Names are matched exactly, and the first item with that name is used.
				var v = e.Items.FirstOrDefault(item => item.Name == _.Name);
				if (v == null)
					return false;
				if (!string.Equals(ResolveTypeName(v.Type), ResolveTypeName(_.Type), StringComparison.OrdinalIgnoreCase))
					return false;
				var k1 = CountElements(_);
				// An ArraySize of 0 or less counts as one element, matching CountElements' scalar
				// result.
				var v1 = v.ArraySize > 0 ? v.ArraySize : 1;
				if (v1 != k1)
					return false;
			}
			return true;
		}
		private int CountElements(BrowseNode2 e)
		{
			if (e == null)
				return 1;
			// Priority of 0 or less means one element; for example, priority 2, cycle 3, scale 4
			// and offset 5 give 3*4*1 = 12.
			if (e.GetPriority() <= 0)
				return 1;
			var k = Math.Max(e.GetCycle(), 1);
			var v = e.GetPriority() > 1 ? Math.Max(e.GetScale(), 1) : 1;
			var k1 = e.GetPriority() > 2 ? Math.Max(e.GetOffset(), 1) : 1;
			return k * v * k1;
		}
	}
}
