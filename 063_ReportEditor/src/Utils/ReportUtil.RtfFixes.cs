/*
 * Post-processes RTF held as a string, using plain text search and replace rather than an RTF
 * parser. It inserts page size and margins, turns `$R3BLAC0...$` placeholder tokens back into
 * backslashes, spaces and color or font table numbers, swaps a list bullet glyph, widens indents
 * after numbered-list markers, and strips specific lines. Each helper casts its object argument to
 * string and returns a new string. InjectHeaderStyles relies on RemoveLineContaining.
 */
#pragma warning disable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ReportEditor.Utils
{
    public abstract partial class ReportUtil
    {
        /// <summary>
        /// Inserts page width, height and 40-twip margins, all in twips, just before the first
        /// "\loch\hich". If that marker is absent, the text is returned unchanged.
        /// </summary>
        private static string ApplyPaperSize(object rtf, bool isPortrait, bool isA4)
        {
            string s = (string)rtf;
            int index = s.IndexOf("\\loch\\hich");

            if (index == -1)
                return s;

            string margins = "\\margl40\\margr40\\margt40\\margb40 ";
            String value = string.Empty;

            if (isPortrait)
            {
                if (isA4)
                    value = "\\paperw11906\\paperh16838" + margins;
                else
                    value = " \\paperw12242\\paperh15842" + margins;
            }
            else
            {
                if (isA4)
                    value = "\\landscape\\paperw16840\\paperh11907" + margins;
                else
                    value = " \\landscape\\paperw15840\\paperh12240" + margins;
            }

            s = s.Insert(index, value);

            return s;
        }

        private static string RestoreRtfTables(object rtf)
        {
            string s = (string)rtf;

            // The " }" form is replaced first, so a space placeholder before a closing brace
            // yields exactly one space.
            s = s.Replace("$R3BLAC0SPACEHERE$ }", " }").Replace("$R3BLAC0SPACEHERE$", " ");
            // A space before a backslash placeholder is dropped first, so the restored control
            // word is not preceded by a stray space.
            s = s.Replace(" $R3BLAC0HERE", "$R3BLAC0HERE").Replace("$R3BLAC0HERE$", "\\").Replace("$R3BLAC0HEREEND$", "\\");
            // Three-step swap so every FFEND marker ends up followed by exactly one space. Markers
            // that already have a space are parked under a temporary name, the rest gain a space,
            // and then the parked ones are restored.
            s = s.Replace("$R3BLAC0HEREFFEND$ ", "$R3BLAC0HEREFFENDWITHOUTSPACE$ ").Replace("$R3BLAC0HEREFFEND$", "$R3BLAC0HEREFFEND$ ").Replace("$R3BLAC0HEREFFENDWITHOUTSPACE$", "$R3BLAC0HEREFFEND$");

            // Deletes each brace group ending in "\ltrch  }", from the nearest preceding "{" to
            // the next "}". The search resumes at the deleted span's start.
            int index = s.IndexOf("\\ltrch  }");
            while (index >= 0)
            {
                int open = s.Substring(0, index).LastIndexOf("{");
                int close = s.IndexOf("}", index);
                if (open >= 0)
                    s = s.Remove(open, close - open + 1);

                index = s.IndexOf("\\ltrch  }", open >= 0 ? open : index + 5);
            }

            if (s.Contains("\\colortbl"))
            {
                // The +9 skips the text "\colortbl". Each ';'-separated entry's array position
                // becomes its color number in matching FG placeholders, whose backslashes appear
                // doubled.
                int tableStart = s.IndexOf("\\colortbl") + 9;
                string[] colors = s.Substring(tableStart, s.IndexOf(";}", s.IndexOf("\\colortbl")) - tableStart).Split(';');

                for (int i = 0; i < colors.Length; i++)
                    s = s.Replace("$R3BLAC0HEREFG$" + colors[i].Replace("\\", "\\\\") + "$R3BLAC0HEREFGEND$", i.ToString());

                // Colors not found in the table are appended before its closing brace and numbered
                // as the new last index.
                index = s.IndexOf("$R3BLAC0HEREFG$");
                while (index >= 0)
                {
                    int end = s.IndexOf("$R3BLAC0HEREFGEND$", index);
                    if (end >= 0)
                    {
                        string color = s.Substring(index + 15, end - (index + 15));
                        colors = colors.Append(color).ToArray();
                        s = s.Insert(s.IndexOf("}", s.IndexOf("\\colortbl")), color.Replace("\\\\", "\\") + ";");
                        s = s.Replace("$R3BLAC0HEREFG$" + color + "$R3BLAC0HEREFGEND$", (colors.Length - 1).ToString());
                    }

                    index = s.IndexOf("$R3BLAC0HEREFG$");
                }
            }

            if (!s.Contains("\\fonttbl"))
                return s;

            if (s.IndexOf("}}", s.IndexOf("\\fonttbl")) <= 0)
                return s;

            // The +8 skips "\fonttbl". Each entry's name is the text after its first space, and
            // the final split piece is dropped.
            int fontStart = s.IndexOf("\\fonttbl") + 8;
            string[] fonts = s.Substring(fontStart, s.IndexOf("}}", s.IndexOf("\\fonttbl")) - fontStart).Split(';');

            for (int i = 0; i < fonts.Length; i++)
                fonts[i] = fonts[i].Substring(fonts[i].IndexOf(" ") + 1);

            fonts = fonts.SkipLast(1).ToArray();

            // Placeholder names use underscores for spaces. Position 0 maps to 0, and later
            // positions i map to i+1, so fonts at 0, 1, 2 become 0, 2, 3.
            for (int i = 0; i < fonts.Length; i++)
                s = s.Replace("$R3BLAC0HEREFF$" + fonts[i].Replace(" ", "_") + "$R3BLAC0HEREFFEND$", i != 0 ? (i + 1).ToString() : i.ToString());

            // Unknown fonts get a new group inserted between the table's closing "}}". Each is
            // numbered with the new array length, so with three known fonts the first new one
            // becomes \f4.
            index = s.IndexOf("$R3BLAC0HEREFF$");
            while (index >= 0)
            {
                int end = s.IndexOf("$R3BLAC0HEREFFEND$", index);
                if (end >= 0)
                {
                    string font = s.Substring(index + 15, end - (index + 15));
                    fonts = fonts.Append(font).ToArray();
                    s = s.Insert(s.IndexOf("}}", s.IndexOf("\\fonttbl")) + 1, "{\\f" + fonts.Length + "\\fcharset0 " + font.Replace("_", " ").Trim() + ";}");
                    s = s.Replace("$R3BLAC0HEREFF$" + font + "$R3BLAC0HEREFFEND$", fonts.Length.ToString());
                }

                index = s.IndexOf("$R3BLAC0HEREFF$");
            }

            return s;
        }

        private static string FixBulletGlyph(object rtf)
        {
            // Replaces the hex-escaped character after \pntxtb with the \bullet control word.
            return ((string)rtf).Replace("\\pntxtb\\'B7", "\\pntxtb\\bullet");
        }

        private static string AdjustListIndent(object rtf)
        {
            string s = (string)rtf;
            // For each "{\pntxta .}" marker, the next "\li270" after it becomes "\li600". The loop
            // stops once no "\li270" follows.
            int index = s.IndexOf("{\\pntxta .}");
            while (index > 0)
            {
                StringBuilder sb = new StringBuilder(s);
                int start = s.IndexOf("\\li270", index);
                if (start < 0)
                    break;

                sb.Remove(start, 6);
                sb.Insert(start, "\\li600");
                s = sb.ToString();

                index = s.IndexOf("{\\pntxta .}", index + 1);
            }

            return s;
        }

        private static string InjectHeaderStyles(object rtf)
        {
            // Each pattern starts with a newline, so a removed span runs from that newline up to
            // the next one.
            rtf = RemoveLineContaining(rtf, "\n{\\f0 {\\highlight1\\ltrch\\fs32\\cf0\\f0");

            rtf = RemoveLineContaining(rtf, "\n{\\f0 {\\lang1045\\highlight1\\ltrch\\fs32\\cf0\\f0");

            rtf = RemoveLineContaining(rtf, "\n{\\f0 {\\lang1045\\highlight1\\ltrch\\b\\fs32\\cf0\\f0");

            return (string)rtf;
        }

        private static string RemoveLineContaining(object rtf, object pattern)
        {
            string s = (string)rtf;
            string defineString = (string)pattern;

            if (string.IsNullOrEmpty(s))
                return s;

            if (string.IsNullOrEmpty(defineString))
                return s;

            int start = s.IndexOf(defineString);

            while (start != -1)
            {
                // A span is removed only when its braces balance, so RTF grouping stays intact.
                // Removal restarts the search from the beginning. A match with no later newline
                // ends processing, leaving that match and any later ones untouched.
                int end = s.IndexOf("\n", start + 1);

                if (end < 0)
                    return s;

                var v = s.Substring(start, end - start);
                if (v.Count(c => c == '{') == v.Count(c => c == '}'))
                {
                    s = s.Substring(0, start) + s.Substring(end);
                    start = s.IndexOf(defineString);
                }
                else
                {
                    start = s.IndexOf(defineString, start + 1);
                }
            }

            return s;
        }
    }
}
