/*
 * Merges data type definitions into a target and builds members and leaves from arbitrary objects
 * by reading their public properties through reflection. CopyDefinition fills empty fields of the
 * target from the source, then hands each source member to MergeMember and each leaf to MergeLeaf.
 * MergeMember calls CopyDefinition again for nested definitions, so the merge walks the whole
 * member tree. ParseMember, ParseLeaf and ReadInt turn loosely typed objects into DefinitionHolder
 * and LeafDefinition values.
 */
using System;
using System.Linq;
using System.Xml.XPath;
using System.Windows;
using System.Windows.Controls;

namespace DriverEditor.Dialogs
{
	/// <summary>
	/// Interaction logic for TagIntegrationDlg.xaml
	/// </summary>
	public partial class TagIntegrationDlg : Window
	{
		#region Helper Methods
		/// <summary>
		/// Values already in a win over b, except the lower bounds, where any nonzero bound from b
		/// overwrites a's.
		/// </summary>
		private void CopyDefinition(DataTypeDefinition a, DataTypeDefinition b)
		{
			if (a == null) return;
			if (b == null) return;

			if (string.IsNullOrEmpty(a.InstanceName)) a.InstanceName = b.InstanceName;
			if (string.IsNullOrEmpty(a.Address)) a.Address = b.Address;
			if (string.IsNullOrEmpty(a.RelationId)) a.RelationId = b.RelationId;

			// A dimension of 0 counts as unset, and the sizes are copied with it so they keep
			// matching that dimension.
			if (a.Dimension == 0)
			{
				a.Dimension = b.Dimension;
				a.Size1 = b.Size1;
				a.Size2 = b.Size2;
				a.Size3 = b.Size3;
			}

			if (b.LowerBound1 != 0) a.LowerBound1 = b.LowerBound1;
			if (b.LowerBound2 != 0) a.LowerBound2 = b.LowerBound2;
			if (b.LowerBound3 != 0) a.LowerBound3 = b.LowerBound3;

			// The name is replaced only when a's name passes IsUdtOrStructType and b's does not.
			if (IsUdtOrStructType(a.Name) && !IsUdtOrStructType(b.Name)) a.Name = b.Name;

			// If b's source type name also passes the check, b's Name is used instead when that
			// one does not.
			if (IsUdtOrStructType(a.SourceDataTypeName))
			{
				if (!IsUdtOrStructType(b.SourceDataTypeName)) a.SourceDataTypeName = b.SourceDataTypeName;
				else if (!IsUdtOrStructType(b.Name)) a.SourceDataTypeName = b.Name;
			}

			foreach (DefinitionHolder member in b.Members) MergeMember(a, member);
			foreach (LeafDefinition leaf in b.Leaves) MergeLeaf(a, leaf);
		}

		private void MergeMember(DataTypeDefinition a, DefinitionHolder b)
		{
			if (a == null) return;
			if (b == null) return;
			if (string.IsNullOrEmpty(b.Name)) return;

			// Members match on exact name, and only the first match is merged into.
			DefinitionHolder existing = a.Members.FirstOrDefault(m => m.Name == b.Name);
			if (existing == null)
			{
				// An unmatched member is added as the same object, not a copy.
				a.Members.Add(b);
				return;
			}

			if (string.IsNullOrEmpty(existing.Type)) existing.Type = b.Type;
			if (string.IsNullOrEmpty(existing.PlcType)) existing.PlcType = b.PlcType;

			if (existing.Dimension == 0)
			{
				existing.Dimension = b.Dimension;
				existing.Size1 = b.Size1;
				existing.Size2 = b.Size2;
				existing.Size3 = b.Size3;
			}

			if (existing.Definition == null) existing.Definition = b.Definition;
			else CopyDefinition(existing.Definition, b.Definition);
		}

		private void MergeLeaf(DataTypeDefinition a, LeafDefinition b)
		{
			if (a == null) return;
			if (b == null) return;
			if (string.IsNullOrEmpty(b.MemberPath)) return;

			string expectedPath = SanitizePath(b.MemberPath);
			// Both paths go through SanitizePath, so leaves match on their sanitized form.
			LeafDefinition existing = a.Leaves.FirstOrDefault(l => SanitizePath(l.MemberPath) == expectedPath);
			if (existing == null)
			{
				// A new leaf is changed in place before it is added, so the caller's object is
				// altered too.
				b.MemberPath = expectedPath;
				b.Type = ResolveTagType(b.Type);
				a.Leaves.Add(b);
				return;
			}

			if (string.IsNullOrEmpty(existing.Address)) existing.Address = b.Address;
			if (string.IsNullOrEmpty(existing.Type)) existing.Type = ResolveTagType(b.Type);
			if (string.IsNullOrEmpty(existing.PlcType)) existing.PlcType = b.PlcType;
		}

		private DefinitionHolder ParseMember(object a)
		{
			if (a == null) return null;

			DataTypeDefinition definition = BuildSymbolNode(GetPropertyValue(a, "Definition"));
			// The type comes from the built definition's Name when there is one, otherwise from
			// the raw Type property.
			string type = (definition != null) ? definition.Name : GetPropertyValue2(a, "Type");

			return new DefinitionHolder() { Name = SanitizeTagName2(GetPropertyValue2(a, "Name")), Type = ResolveTagType(type), PlcType = GetPropertyValue2(a, "PlcType"), Dimension = ReadInt(a, "Dimension"), Size1 = ReadInt(a, "Size1"), Size2 = ReadInt(a, "Size2"), Size3 = ReadInt(a, "Size3"), Definition = definition };
		}

		private LeafDefinition ParseLeaf(object a)
		{
			if (a == null) return null;
			return new LeafDefinition(){MemberPath = GetPropertyValue2(a, "MemberPath"), Address = GetPropertyValue2(a, "Address"), Type = ResolveTagType(GetPropertyValue2(a, "Type")), PlcType = GetPropertyValue2(a, "PlcType"), TagType = GetPropertyValue2(a, "TagType"), Quantity = GetPropertyValue2(a, "Quantity")};
		}

		private object GetPropertyValue(object a, string b)
		{
			if (a == null) return null;

			// The lookup ignores case and sees only public instance properties, and a missing
			// property yields null.
			System.Reflection.PropertyInfo pi = a.GetType().GetProperty(b, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.IgnoreCase);
			return (pi == null) ? null : pi.GetValue(a);
		}

		private int ReadInt(object a, string b)
		{
			int i;
			// A value that does not parse as an int becomes 0, which MergeMember and
			// CopyDefinition treat as an unset dimension.
			if (!int.TryParse(GetPropertyValue2(a, b), out i)) return 0;

			return i;
		}
		#endregion
	}
}
