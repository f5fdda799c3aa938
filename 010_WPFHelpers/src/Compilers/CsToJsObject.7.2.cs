/*
 * Rewrites C# source text into JavaScript by applying every key/template pair from
 * GetDicOfStringCsToJS(), in dictionary key order, to one working string. Templates without "[P"
 * or "[R)]" are plain text substitutions. Otherwise the call's arguments are split out and spliced
 * into the "[P" placeholders, and "[R)]" markers delete the C# argument text that follows them.
 * Both scans track parenthesis depth and unescaped double quotes, so commas and parentheses inside
 * strings are ignored. Each key works on the output of the keys before it.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace WPFHelpers.Compilers
{
    public partial class CsToJsObject : IDisposable
    {
		public string JSCodeSystemIOTreatment(string codeToTreat)
        {
			int char_ind = -1;
			string csCodeIOReplace = codeToTreat;
			var UseAccessors = new Regex(@"^\w+$");
			foreach (var jTreatable in GetDicOfStringCsToJS().Keys)
            {
				string jsFunc = "";
				GetDicOfStringCsToJS().TryGetValue(jTreatable, out jsFunc);
				if (!jsFunc.Contains("[P") && !jsFunc.Contains("[R)]"))
				{
					csCodeIOReplace = csCodeIOReplace.Replace(jTreatable, jsFunc);
					continue;
				}

				// Only the first occurrence is located here; later occurrences are reached from
				// inside the argument loop.
				char_ind = csCodeIOReplace.IndexOf(jTreatable);
				if (char_ind < 0)
				{
					continue;
				}

				bool removeFirstRecentlyE = false;
				int par = 0;
				int quotes = 0;
				List<string> csParamsSep = new List<string>();
				char_ind = csCodeIOReplace.IndexOf("(", char_ind);
				string parCreate0 = "";
				if (jsFunc.Contains("[P") && char_ind >= 0)
				{
					int x = 0;
					while (char_ind + x < csCodeIOReplace.Length)
					{
						char c = csCodeIOReplace[char_ind + x];
						parCreate0 += c.ToString();
						// Drops the opening "(" so it does not become part of the first argument.
						if (parCreate0 == "(")
						{
							parCreate0 = "";
						}

						if (c.ToString() == "\"" && csCodeIOReplace[char_ind + x - 1].ToString() != "\\")
						{
							quotes++;
						}

						if (c.ToString() == "(" && quotes % 2 == 0)
						{
							par++;
						}
						else if (c.ToString() == ")" && quotes % 2 == 0)
						{
							par--;
						}

						// A comma at depth one separates top-level arguments, and the comma itself
						// is trimmed off. For Foo("a", b) this gives "a" and then " b", with the
						// leading space kept.
						if (c.ToString() == "," && par == 1 && quotes % 2 == 0)
						{
							csParamsSep.Add(parCreate0.Remove(parCreate0.Length - 1));
							parCreate0 = "";
						}
						else if (c.ToString() == ")" && par == 0 && quotes % 2 == 0)
						{
							if (parCreate0 != "")
							{
								csParamsSep.Add(parCreate0.Remove(parCreate0.Length - 1));
							}

							// Arguments from every occurrence go into the same list, so
							// placeholders are later filled in this order across all occurrences,
							// not per call.
							char_ind = csCodeIOReplace.IndexOf(jTreatable, char_ind);
							if (char_ind <= 0 || csCodeIOReplace.IndexOf("(", char_ind) < 0)
							{
								break;
							}

							parCreate0 = "";
							// Minus one because x becomes 1 before the next read, which lands back
							// on this "(".
							char_ind = csCodeIOReplace.IndexOf("(", char_ind) - 1;
							x = 0;
						}
						x++;
					}
				}

				// Inserted placeholders get a two-character mark of the same length as "[P".
				string placeholderMark = "\u0001P";
				csCodeIOReplace = csCodeIOReplace.Replace(jTreatable, jsFunc.Replace("[P", placeholderMark));

				int paramIndex = 0;
				while (csCodeIOReplace.IndexOf(placeholderMark, StringComparison.Ordinal) >= 0)
				{
					char_ind = csCodeIOReplace.IndexOf(placeholderMark, StringComparison.Ordinal);
					string paramNumber = "";
					removeFirstRecentlyE = true;
					// Reads from after the two-character mark up to "]". A ")" in between is not
					// kept but sets the flag that widens the removal below.
					for (int bs = 2; char_ind + bs < csCodeIOReplace.Length; bs++)
					{
						char c = csCodeIOReplace[char_ind + bs];
						if (c.ToString() == "]")
						{
							break;
						}

						if (c.ToString() == ")")
						{
							removeFirstRecentlyE = false;
						}
						else
						{
							paramNumber += c.ToString();
						}
					}

					// Removes the mark, the digits and "]", plus one more character when a ")" was
					// seen. The digits are never used as an index; placeholders take arguments in
					// order of appearance.
					csCodeIOReplace = csCodeIOReplace.Remove(char_ind, 3 + paramNumber.Length + (removeFirstRecentlyE == false ? 1 : 0));
					if (csParamsSep.Count > paramIndex)
					{
						csCodeIOReplace = csCodeIOReplace.Insert(char_ind, csParamsSep[paramIndex]);
					}
					paramIndex++;
				}

				string bracedBody = "";
				// Deletes the text after each marker up to a depth-zero ")", which is included, or
				// ";", which is kept. A top-level {...} block is copied as [...].
				while (csCodeIOReplace.IndexOf("[R)]") >= 0)
				{
					int removeLength = 0;
					bracedBody = "";
					par = 0;
					quotes = 0;
					char_ind = csCodeIOReplace.IndexOf("[R)]");
					for (int cs = 4; char_ind + cs < csCodeIOReplace.Length; cs++)
					{
						char c = csCodeIOReplace[char_ind + cs];
						if (c.ToString() == "{" && par == 0 && quotes % 2 == 0)
						{
							bracedBody += "[";
						}

						if (bracedBody.StartsWith("[") && c.ToString() != "{")
						{
							bracedBody += c.ToString() == "}" && par == 0 && quotes % 2 == 0 ? "]" : c.ToString();
						}

						removeLength++;
						if (c.ToString() == "\"" && csCodeIOReplace[char_ind + cs - 1].ToString() != "\\")
						{
							quotes++;
						}

						if (c.ToString() == "(" && quotes % 2 == 0)
						{
							par++;
							continue;
						}

						if (c.ToString() == ")" && par > 0 && quotes % 2 == 0)
						{
							par--;
							continue;
						}

						if (c.ToString() == ")" && par == 0 && quotes % 2 == 0)
						{
							break;
						}

						if (c.ToString() == ";" && par == 0 && quotes % 2 == 0)
						{
							removeLength--;
							break;
						}
					}

					csCodeIOReplace = csCodeIOReplace.Remove(char_ind + 4, removeLength - (removeFirstRecentlyE == true ? 1 : 0));
					// Drops the marker. When a braced block was captured, it also drops the two
					// characters before the marker and puts the bracketed copy there.
					csCodeIOReplace = csCodeIOReplace.Remove(char_ind - (bracedBody.Length > 2 ? 2 : 0), 4 + (bracedBody.Length > 2 ? 2 : 0));
					if (bracedBody.Length > 2)
					{
						csCodeIOReplace = csCodeIOReplace.Insert(char_ind - 2, bracedBody);
					}
				}
			}

			return csCodeIOReplace;

		}
	}
}
