/*
 * Classifies addresses by data type, builds and takes apart bracketed array indexes in addresses
 * and tag names, and decides whether an array tag may be expanded into elements. StripArrayIndex
 * and GetArrayIndexSuffix apply the same test for a trailing index made of digits and commas, and
 * ComposeAddress and ResolveTagName build on them. CreateArrayDescriptor clamps the sizes, checks
 * them with AreSizesValid and sets a split mode, and CanExpandFinalArrayIndexes reads only its
 * expand flag.
 */
using System;
using System.Windows;

namespace DriverEditor.Dialogs
{
    /// <summary>
    /// Lógica interna para TagIntegrationDlg.xaml
    /// </summary>
    public partial class TagIntegrationDlg : Window
    {

		/// <summary>
		/// Returns a width of 1, 2 or 4. An address starting with "0" or "1" gets 1 before the type
		/// is looked at. Otherwise the type is trimmed and upper-cased, so " real " gives 2 and
		/// "LREAL" gives 4, while a null, empty or unknown type gives 1.
		/// </summary>
		private int ClassifyAddress(string address, string dataType)
		{
			if (!string.IsNullOrEmpty(address) && (address.StartsWith("0", StringComparison.Ordinal) || address.StartsWith("1", StringComparison.Ordinal)))
				return 1;

			var normalizedDataType = (dataType ?? string.Empty).Trim().ToUpperInvariant();

			switch (normalizedDataType)
			{
				case "DINT":
				case "REAL":
				case "UDINT":
				case "DWORD":
					return 2;
				case "LINT":
				case "ULINT":
				case "LREAL":
					return 4;
				default:
					return 1;
			}
		}

		/// <summary>
		/// Appends a bracketed index, so "Tag" and 5 give "Tag[5]". A null or empty address comes
		/// back unchanged, so a bare "[5]" is never produced.
		/// </summary>
		private string AppendArrayIndex(string address, int arrayIndex)
        {
            if (string.IsNullOrEmpty(address))
				return address;

			return address + "[" + arrayIndex + "]";
		}

		/// <summary>
		/// Concatenates with no separator, and returns the address unchanged when either part is
		/// null or empty.
		/// </summary>
		private string JoinTagNames(string address, string patternSuffix)
        {
            if (string.IsNullOrEmpty(address))
                return address;

            if (string.IsNullOrEmpty(patternSuffix))
                return address;

			return address + patternSuffix;
		}

		/// <summary>
		/// Removes a trailing numeric index before adding the suffix, so "Tag[3]" with ".Val"
		/// becomes "Tag.Val". When either addressing check is true, only the base is sanitized and
		/// the suffix is appended raw. Otherwise the whole joined string goes through
		/// SanitizeTagName.
		/// </summary>
		private string ComposeAddress(string address, string suffix)
		{
			if (string.IsNullOrEmpty(address) || string.IsNullOrEmpty(suffix))
				return address;

			if (UsesSymbolicAddressing() || IsSiemensTia())
				return SanitizeTagName(StripArrayIndex(address)) + suffix;

			return SanitizeTagName(StripArrayIndex(address) + suffix);
		}

		/// <summary>
		/// Returns null when the tag, its attributes, the __ParentArrayTagName value or the index
		/// suffix is missing. A suffix that is passed in takes precedence; otherwise the index is
		/// taken from the address, so parent "Arr" with address "X[2,1]" gives "Arr[2,1]".
		/// </summary>
		private string ResolveTagName(TagNode tag, string address, string suffix = null)
		{
			var attributes = tag?.GetAttributes();
			if (attributes == null)
				return null;

			if (!tag.GetAttributes().TryGetValue("__ParentArrayTagName", out var parentArrayTagName) || string.IsNullOrEmpty(parentArrayTagName))
				return null;

			var indexSuffix = string.IsNullOrEmpty(suffix) ? GetArrayIndexSuffix(address) : suffix;
			if (string.IsNullOrEmpty(indexSuffix))
				return null;

			return parentArrayTagName + indexSuffix;
		}

		/// <summary>
		/// Drops the final bracketed index only when it holds just digits and commas. "A[1,2]" and
		/// even "A[,]" give "A", while "A[i]" and "A[]" come back unchanged.
		/// </summary>
		private string StripArrayIndex(string address)
        {
            if (string.IsNullOrEmpty(address) || !address.EndsWith("]", StringComparison.Ordinal))
            return address;

            int arrayIndexSeparator = address.LastIndexOf('[');
            // Rejects an address with no '[' and one ending in an empty "[]".
            if (arrayIndexSeparator < 0 || arrayIndexSeparator >= address.Length - 2)
                return address;

            string arrayIndex = address.Substring(arrayIndexSeparator + 1, address.Length - arrayIndexSeparator - 2);
            if (arrayIndex.Length == 0)
                return address;

            string processedAddress = arrayIndex;
            for (int charIndex = 0; charIndex < processedAddress.Length; charIndex++)
            {
                char charToCheck = processedAddress[charIndex];

                //Check if char is digit
                if (char.IsDigit(charToCheck))
                    continue;

                if (charToCheck == ',')
                    continue;

                return address;
            }

            return address.Substring(0, arrayIndexSeparator);
        }
		/// <summary>
		/// Applies the same checks as StripArrayIndex but returns the index with its brackets, so
		/// "A[1,2]" gives "[1,2]". Any address that StripArrayIndex would leave unchanged yields an
		/// empty string here.
		/// </summary>
		private string GetArrayIndexSuffix(string address)
        {
            if (string.IsNullOrEmpty(address) || !address.EndsWith("]", StringComparison.Ordinal))
                return string.Empty;

            int arrayIndexSeparator = address.LastIndexOf('[');
            if (arrayIndexSeparator < 0 || arrayIndexSeparator >= address.Length - 2)
                return string.Empty;

            string arrayIndex = address.Substring(arrayIndexSeparator + 1, address.Length - arrayIndexSeparator - 2);
            if (arrayIndex.Length == 0)
                return string.Empty;

            string processedAddress = arrayIndex;
            for (int charIndex = 0; charIndex < processedAddress.Length; charIndex++)
            {
                char charToCheck = processedAddress[charIndex];

                //Check if char is digit
                if (char.IsDigit(charToCheck))
                    continue;

                if (charToCheck == ',')
                    continue;

                return string.Empty;
            }

            return address.Substring(arrayIndexSeparator);
        }

		/// <summary>
		/// Raises quantity to at least 1 and clamps the dimension and sizes to zero or more; lower
		/// bounds are kept as given. With a quantity of 1, the result stays "not-array" and cannot
		/// be expanded.
		/// </summary>
		private ArrayContextResult CreateArrayDescriptor(int dimension, int size1, int size2, int size3, int quantity, string address, string caller, int lowerBound1 = 0, int lowerBound2 = 0, int lowerBound3 = 0)
		{
			var context = new ArrayContextResult
			{
				Quantity = Math.Max(quantity, 1),
				Dimension = Math.Max(dimension, 0),
				Size1 = Math.Max(size1, 0),
				Size2 = Math.Max(size2, 0),
				Size3 = Math.Max(size3, 0),
				LowerBound1 = lowerBound1,
				LowerBound2 = lowerBound2,
				LowerBound3 = lowerBound3
			};
			context.SetCanExpand(false);
			context.SetSplitMode("not-array");

			if (context.Quantity <= 1)
				return context;

			// When the sizes fit the dimension, for example dimension 2 with sizes 3/4, expansion
			// follows the metadata and is logged.
			if (AreSizesValid(context.Dimension, context.Size1, context.Size2, context.Size3))
			{
				context.SetCanExpand(true);
				context.SetSplitMode("metadata");
				WriteArrayExpandLog(caller + " shape=metadata address=" + address + " quantity=" + context.Quantity + " dimension=" + context.Dimension + " sizes=" + context.Size1 + "/" + context.Size2 + "/" + context.Size3);
				return context;
			}

			// Without usable sizes, expansion falls back to splitting by quantity. When this
			// driver check is true instead, the descriptor stays non-expandable and is logged as
			// invalid-metadata.
			if (!IsAllenBradley())
			{
				context.SetCanExpand(true);
				context.SetSplitMode("linear-quantity");
				return context;
			}

			context.SetSplitMode("invalid-metadata");
			WriteArrayExpandLog(caller + " shape=invalid-metadata address=" + address + " quantity=" + context.Quantity + " dimension=" + context.Dimension + " sizes=" + context.Size1 + "/" + context.Size2 + "/" + context.Size3);
			return context;
		}
		/// <summary>
		/// Only dimensions 1 to 3 can be valid, and each size up to the dimension must be positive.
		/// Sizes past the dimension are ignored, so dimension 1 with sizes 5/0/0 passes.
		/// </summary>
		private bool AreSizesValid(int dimension, int size1, int size2, int size3)
        {
            switch (dimension)
            {
                case 1:
                    return size1 > 0;
                case 2:
                    return size1 > 0 && size2 > 0;
                case 3:
                    return size1 > 0 && size2 > 0 && size3 > 0;
                default:
                    return false;
            }
        }

		/// <summary>
		/// Passes "CanExpandFinalArrayIndexes" as the caller, so the log lines name this method.
		/// </summary>
		private bool CanExpandFinalArrayIndexes(int dimension, int size1, int size2, int size3, int quantity, string address, int lowerBound1 = 0, int lowerBound2 = 0, int lowerBound3 = 0)
		{
			return CreateArrayDescriptor(dimension, size1, size2, size3, quantity, address, "CanExpandFinalArrayIndexes", lowerBound1, lowerBound2, lowerBound3).GetCanExpand();
		}

	}
}
