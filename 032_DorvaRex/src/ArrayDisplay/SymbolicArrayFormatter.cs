/*
 * Turns an AGLink symbolic handle into text: its index list as "[i,j]" and its array dimension
 * bounds as "{{lo..hi},...}". Each method first asks the library for a count, then fetches each
 * entry by position and adds commas only between entries.
 */
using Accon.AGLink;
namespace ArrayDisplay;

internal abstract class SymbolicArrayFormatter
{
	public static string FormatIndices(nint o)
	{
		uint size = 0;
		AGL4.Symbolic_GetIndexSize(o, ref size);
		string text = "[";
		for (int i = 0; i < (long)size; i++)
		{
			int index = 0;
			AGL4.Symbolic_GetIndex(o, i, ref index);
			text += index.ToString();
			if (i < (long)size - 1)
			{
				text += ",";
			}
		}
		text += "]";
		return text;
	}

	public static string FormatDimensions(nint o)
	{
		string text = "";
		int count = 0;
		AGL4.Symbolic_GetArrayDimensionCount(o, ref count);
		text += "{";
		for (int i = 0; i < count; i++)
		{
			int lower_bound = 0;
			int upper_bound = 0;
			AGL4.Symbolic_GetArrayDimension(o, i, ref lower_bound, ref upper_bound);
			// For example, dimensions 0..3 and 1..5 give {{0..3},{1..5}}.
			text = text + "{" + lower_bound + ".." + upper_bound + "}";
			if (i < count - 1)
			{
				text += ",";
			}
		}
		text += "}";
		return text;
	}
}
