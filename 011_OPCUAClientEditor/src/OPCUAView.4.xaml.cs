/*
 * Part of the OPC UA view control that resolves indexed tag names and reads string properties
 * attached to tag items. A name such as "Motor[1,0]" is split at its last opening bracket. The
 * bracketed text becomes an integer index list, and the prefix is looked up as a runtime tag. The
 * element at those indices is returned only if it implements ITagComm. Property helpers scan a tag
 * item's Comm key/value pairs without regard to case, and the flag and integer checks build on
 * that lookup.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xaml;
using Kernel.Tag;
using LibUA.Core;
using Kernel.Helpers.Drivers;
using LibUA;
using Editors;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using Kernel.Helpers.Media;
using System.Windows.Threading;
using System.Diagnostics.CodeAnalysis;
using Kernel;
using System.ComponentModel;
using ConfigSuite;

namespace OPCUAClientEditor
{
	/// <summary>
	/// Interaction logic for OPCUAView.xaml
	/// </summary>
	[UserControlExport(Description = "")]
    public partial class OPCUAView : Grid, ICommunicationView, INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public void SetChanged(string prop)
		{
			// With no subscribers the event is null, so the early return avoids invoking a null
			// delegate.
			if(this.PropertyChanged == null) return;

			this.PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        private int[] ParseIndices(string indexString)
        {
            if (string.IsNullOrEmpty(indexString))
                return null;
            if (!indexString.StartsWith("[", StringComparison.Ordinal))
                return null;
            if (!indexString.EndsWith("]", StringComparison.Ordinal))
                return null;

            // Split out the indexes
            var parts = indexString.Substring(1, indexString.Length - 2).Split(',');
            // The text between the brackets is split on commas, giving one slot per index; "[1,
            // 0]" gives the parts "1" and " 0".
            var subindexes = new int[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                // A part that is not an integer, such as the empty one from "[1,]", makes the
                // whole result null rather than a partial list.
                if (!int.TryParse(parts[i].Trim(), out subindexes[i]))
                    return null;
            }

            return subindexes;
        }

        // Get a value out of an array or matrix tag
        private object ReadTagValue(object obj, int[] subindexes)
        {
            try
            {
                // With no index list the object itself is the value.
                if (subindexes == null)
                    return obj;
                // The index count must match the container's dimension; a mismatch falls through
                // to null.
                if (subindexes.Length == 3 && (obj is Vector3Dim tagIntMatrix3))
                    return tagIntMatrix3[subindexes[0], subindexes[1], subindexes[2]];
                else if (subindexes.Length == 2 && (obj is Vector2Dim tagIntMatrix2))
                    return tagIntMatrix2[subindexes[0], subindexes[1]];
                else if (subindexes.Length == 1 && (obj is Vector1Dim tagIntArray))
                    return tagIntArray[subindexes[0]];
            }
            catch { }

            // Exceptions from the indexers are swallowed, so invalid indices and unmatched shapes
            // both yield null.
            return null;
        }

        private ITagComm FindTagComm(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            if (!name.EndsWith("]", StringComparison.Ordinal))
                return null;

            int ind = name.LastIndexOf('[');
            // ind <= 0 rejects names with no tag name before the bracket. The upper bound rejects
            // an empty "[]": for "A[]", the length is 3 and ind is 1, so 1 >= 1 returns null.
            if (ind <= 0 || ind >= name.Length - 2)
                return null;

            // Compute subindex list from index, i.e. [1,0]
            int[] subindexes = ParseIndices(name.Substring(ind));
            if (subindexes == null)
                return null;

            // Search for tag name at string before the subindex
            var tagName = name.Substring(0, ind);
            var obj = TagManager.GetRuntimeTagFromTagName(tagName);
            if (obj == null)
                return null;

            // The result is null if the element is not an ITagComm.
            return ReadTagValue(obj, subindexes) as ITagComm;
        }

        private bool IsStructuredMember(TagIntegrationOpcUaItem tagItem)
        {
            // Case is ignored, so "TRUE" also counts; a missing property gives null and thus
            // false.
            return string.Equals(GetPropertyValue(tagItem, "__StructuredMember"), "true", StringComparison.OrdinalIgnoreCase);
        }

        private bool HasParentArrayTagName(TagIntegrationOpcUaItem tagItem)
        {
            return !string.IsNullOrEmpty(GetPropertyValue(tagItem, "__ParentArrayTagName"));
        }

        private string GetPropertyValue(TagIntegrationOpcUaItem tagItem, string propertyName)
        {
            var comm = tagItem != null ? tagItem.Comm : null;
            if (comm == null)
                return null;
            if (string.IsNullOrEmpty(propertyName))
                return null;

            // The first key matching without regard to case wins, so keys differing only in case
            // resolve to the earliest in enumeration order.
            foreach (var kp in comm)
            {
                if (string.Equals(kp.Key, propertyName, StringComparison.OrdinalIgnoreCase))
                    return kp.Value;
            }

            return null;
        }

        private int GetPropertyInt(TagIntegrationOpcUaItem tagItem, string propertyName)
        {
            // Missing or non-numeric values give 0, the same as a stored "0".
            if (int.TryParse(GetPropertyValue(tagItem, propertyName), out int value))
                return value;
            return 0;
        }

        public void Dispose()
        {
            Dispose(true);
            // Called after Dispose(true) so the garbage collector skips finalizing this instance.
            GC.SuppressFinalize(this);
        }

    }
}
