/*
 * Rewrites each outermost bracketed group in the text as one flat, comma-separated list of
 * integers. It scans left to right and resumes after each rewritten group. An unclosed group cuts
 * the text off just after its opening bracket.
 */
#nullable disable

using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Markup;
using System.Text.RegularExpressions;
using System.Linq;
using Editors;

namespace ReportEditor
{
	public partial class ReportView : ScrollViewer, INotifyPropertyChanged, IView
	{
		private string FlattenBrackets(string text)
		{
            string head = "";
            int start = 0, open = 0, depth = 0, close = 0, value = 0;
			while (start < text.Length && text.Substring(start).Contains('['))
			{
				open = start + text.Substring(start).IndexOf('[');
				head = text.Substring(start).Split('[')[0];
				if (head.StartsWith(bracketPrefix))
				{
					head = head.Substring(1);
				}
				depth = 0;
				close = -1;
				// Counts nesting from the first bracket at or after start; close becomes the ']'
				// that brings depth back to zero, e.g. the final bracket of "[1,[2],3]".
				foreach (System.Text.RegularExpressions.Group match in
					new Regex(@"[\[\]]").Matches(text.Substring(start)))
				{
					if (match.Value == '['.ToString())
					{
						++depth;
					}
	                else if (match.Value == ']'.ToString())
					{
						--depth;
						if (depth == 0)
						{
							close = start + match.Index;
							break;
						}
					}
				}
				// With no matching ']', everything after the opening '[' is dropped, so "ab[1,[2"
				// returns "ab[".
				if (close == -1)
				{
					text = text.Substring(0, open + 1);
					return text;
				}
				string group = text.Substring(open, close - open + 1);
	            string[] parts = group.Split(',');
	            string flattened = "[";
	            // Brackets are stripped from each comma piece and only pieces that parse as
	            // integers survive, so "[1,[2,x],3]" becomes "[1,2,3]".
	            for (int index = 0; index < parts.Length; ++index)
	            {
	                if (parts[index].Contains("["))
	                {
	                    parts[index] = parts[index].Replace("[", "");
	                }
	                if (parts[index].Contains("]"))
	                {
	                    parts[index] = parts[index].Replace("]", "");
	                }
	                if (int.TryParse(parts[index], out value))
	                {
	                    flattened += (flattened == "[" ? "" : ",") + value;
	                }
	            }
	            flattened += "]";
	            // Regex.Escape stops the group's brackets acting as a character class, and the
	            // count of 1 replaces only the first literal match.
	            text = new Regex(Regex.Escape(group)).Replace(text, flattened, 1);
	            // With open at 3 and a flattened "[1,2]", scanning resumes at 8.
	            start = open + flattened.Length;
			}
            // Reached once no '[' remains at or after start.
            return text;
        }
	}
}
