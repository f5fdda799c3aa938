/*
 * Finds where a tag path typed into the report text ends, so that an edit or completion can cover
 * exactly that span. The two position methods read text from the caret side and call FindPathEnd,
 * which returns the index of the path's last character. FindPathEnd uses TryResolvePathSegment to
 * walk TagManager children, so a dot is accepted only after a segment it can resolve. A result of
 * -1 marks an unusable path and becomes a null pointer.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using Editors;
using Kernel.Tag;

namespace ReportEditor;

public partial class ReportView : ScrollViewer, INotifyPropertyChanged, IView, ISelectable, IDisposable, IComponentConnector
{
	/// <summary>
	/// Resolves one dot-separated segment by dropping a leading @ and any index suffix. The first
	/// segment is looked up upper-cased in TagsMap and later ones through manager.Get, and a vector
	/// counts only when its Current element is a TagManager. On success, manager is replaced so the
	/// next call continues from that child.
	/// </summary>
	private bool TryResolvePathSegment(string text, int start, int end, ref TagManager manager)
	{
		string name = text.Substring(start, end - start);
		if (name.StartsWith("@"))
		{
			name = name.Substring(1);
		}
		if (name.Contains('['))
		{
			name = name.Substring(0, name.IndexOf('['));
		}
		if (manager == null)
		{
			if (!TagManager.TagsMap.ContainsKey(name.ToUpper()))
			{
				return false;
			}
			ITypeString type = TagManager.TagsMap[name.ToUpper()] as ITypeString;
			if (type is TagManager)
			{
				manager = type as TagManager;
				return true;
			}
			if (type is AbstractVector && (type as AbstractVector).Current is TagManager)
			{
				manager = (type as AbstractVector).Current as TagManager;
				return true;
			}
			return false;
		}
		object child = manager.Get(name);
		if (child is TagManager)
		{
			manager = child as TagManager;
			return true;
		}
		if (child is AbstractVector && (child as AbstractVector).Current is TagManager)
		{
			manager = (child as AbstractVector).Current as TagManager;
			return true;
		}
		return false;
	}

	private int FindPathEnd(string text)
	{
		int end = -1;
		// Only the first delimiter decides the shape here: unless it is an opening bracket, the
		// path ends just before it, so "Tag]x" returns 2.
		Match first = new Regex("[\\[\\]]|" + ExtraDelimiterPattern).Match(text);
		if (!first.Success)
		{
			return text.Length - 1;
		}
		if (first.Groups[0].Value != "[")
		{
			if (first.Groups[0].Value == "]")
			{
				return first.Groups[0].Index - 1;
			}
			if (text.Length > 1)
			{
				return first.Index - 1;
			}
			return end;
		}
		int depth = 0;
		bool closed = false;
		int segmentStart = 0;
		TagManager manager = null;
		MatchCollection matches = new Regex("[\\[\\]\\.]|" + ExtraDelimiterPattern).Matches(text);
		bool failed = false;
		foreach (Match match in matches)
		{
			if (match.Value == "[")
			{
				// Once a bracket group has closed, any further bracket ends the path unless a dot
				// has reopened it.
				if (closed)
				{
					end = match.Index;
					break;
				}
				depth++;
			}
			else if (match.Value == "]")
			{
				if (closed)
				{
					end = match.Index - 1;
					break;
				}
				depth--;
				if (depth == 0)
				{
					closed = true;
				}
			}
			else if (match.Value == ".")
			{
				if (depth != 0)
				{
					continue;
				}
				if (TryResolvePathSegment(text, segmentStart, match.Index, ref manager))
				{
					closed = false;
					segmentStart = match.Index + 1;
				}
				else
				{
					// Even when the segment cannot be resolved, the dot is still accepted if the
					// text before it, flattened, names a tag; otherwise the whole scan returns -1.
					string prefix = FlattenBrackets(text.Substring(0, match.Index));
					if (TagManager.GetITag(prefix) == null)
					{
						failed = true;
						break;
					}
				}
			}
			else if (match.Value == "\r" || depth == 0)
			{
				// Any other delimiter at depth 0 ends the path just before it, but texts of two
				// characters or fewer are rejected.
				if (text.Length > 2)
				{
					end = match.Index - 1;
				}
				else
				{
					failed = true;
				}
				break;
			}
		}
		if (failed)
		{
			return -1;
		}
		if (end == -1)
		{
			end = text.Length - 1;
		}
		return end;
	}

	private TextPointer GetPathEndPosition(TextPointer start)
	{
		if (start == null)
		{
			return null;
		}
		string rest = new TextRange(start, start.Paragraph.ContentEnd).Text;
		string prefix = TakeBeforeAtSign(rest);
		rest = rest.Substring(prefix.Length);
		int offset = FindPathEnd(rest);
		if (offset < 0)
		{
			return null;
		}
		// The offset points at the last path character, so the pointer moves forward one more
		// insertion position to sit after it.
		return GetInsertionPositionAt(offset, start).GetNextInsertionPosition(LogicalDirection.Forward);
	}

	private TextPointer GetCompletionEndPosition(TextPointer start, string text)
	{
		if (start == null)
		{
			return null;
		}
		// Trailing tabs and line breaks are trimmed so that they are never counted as part of the
		// path.
		while (text.EndsWith("\t") || text.EndsWith("\r") || text.EndsWith("\n"))
		{
			text = text.Remove(text.Length - 1);
		}
		TextPointer next = rtbReport.CaretPosition.GetNextInsertionPosition(LogicalDirection.Forward);
		if (next == null)
		{
			return GetPathEndPosition(start);
		}
		string following = new TextRange(rtbReport.CaretPosition, next).Text;
		// When the character after the caret continues a path, the end is measured from the
		// document instead of the given text.
		if (following.IndexOfAny(PathDelimiters) == 0 || following.IndexOf('[') == 0 || following.IndexOf(']') == 0)
		{
			return GetPathEndPosition(start);
		}
		// Adding one turns the index into a length, so a failure of -1 becomes 0 and yields null.
		int offset = FindPathEnd(text) + 1;
		if (offset <= 0)
		{
			return null;
		}
		return GetInsertionPositionAt(offset, start);
	}
}
