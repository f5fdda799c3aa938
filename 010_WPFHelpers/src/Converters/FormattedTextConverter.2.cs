/*
 * Turns a string with bracket tags into WPF inlines, one root Span per non-empty line, each
 * followed by a LineBreak. A tag's first word is looked up in FromText and turned into a nested
 * span by Next and MakeHyperlink. A closing tag moves back to the parent span. An empty or null
 * input returns Binding.DoNothing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Data;
using System.Windows.Documents;

namespace WPFHelpers.Converters
{
    [ValueConversion(typeof(string), typeof(IEnumerable<Inline>))]
    public class FormattedTextConverter : ValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            var text = (string)value;
            if (string.IsNullOrEmpty(text))
            {
                return Binding.DoNothing;
            }

            List<Inline> result = new();
            // Lines are split on CR and LF with empty entries removed, so blank lines produce no
            // output and "a\r\n\r\nb" yields two lines.
            var lines = text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            for (int li = 0; li < lines.Length; li++)
            {
                var line = lines[li];
                var seq = new StringBuilder();
                var current = new Span();
                // current is where text goes and moves down on opening tags and up on closing
                // ones, while root keeps the line's outermost span for the result.
                var root = current;
                for (int i = 0; i < line.Length; i++)
                {
                    char c = line[i];
                    char? next = i + 1 < line.Length ? line[i + 1] : null;

                    if (c == '[' && next != '[')
                    {
                        var before = seq.ToString();
                        seq = new StringBuilder();
                        // Skips past "[" or "[/" so the loop below collects only the tag body;
                        // afterwards i sits on ']' and the loop's i++ after continue steps over
                        // it.
                        i += next == '/' ? 2 : 1;
                        while (i < line.Length && (c = line[i]) != ']')
                        {
                            seq.Append(c);
                            i++;
                        }

                        if (before.Length > 0)
                        {
                            current.Inlines.Add(before);
                        }

                        // A closing tag moves up one level without comparing its name, so
                        // "[b]x[/i]" still closes the Bold.
                        if (next == '/' && current.Parent != null)
                        {
                            current = (Span)current.Parent;
                        }
                        else
                        {
                            var groups = seq.ToString().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            if (groups.Length > 0)
                            {
                                var t = FromText(groups[0].TrimEnd('/'));
                                if (t == Seq.NewLine)
                                {
                                    // A line break is added without changing current, so it needs
                                    // no closing tag.
                                    current.Inlines.Add(new LineBreak());
                                }
                                else if (t != Seq.None)
                                {
                                    var span = Next(t, groups.Length > 1 ? groups[1] : null);
                                    current.Inlines.Add(span);
                                    current = span;
                                }
                            }
                        }

                        seq = new StringBuilder();
                        continue;
                    }

                    if (c == '[' && next == '[')
                    {
                        // "[[" is an escape: the first '[' is skipped and the second is appended,
                        // so "[[b]" shows the literal text "[b]".
                        i++;
                    }

                    seq.Append(c);
                }

                // Text after the last tag goes into whatever span is still open.
                if (seq.Length > 0)
                {
                    current.Inlines.Add(seq.ToString());
                }
                result.Add(root);
                result.Add(new LineBreak());
            }
            return result.ToArray();
        }

        enum Seq { None, NewLine, Hyperlink, Bold = 3, Italic, Underline }

        static Seq FromText(object text)
        {
            var s = (string)text;
            if (s == "b")
            {
                return Seq.Bold;
            }
            if (s == "i")
            {
                return Seq.Italic;
            }
            if (s == "u")
            {
                return Seq.Underline;
            }
            if (s == "h")
            {
                return Seq.Hyperlink;
            }
            if (s == "nl")
            {
                return Seq.NewLine;
            }
            return Seq.None;
        }

        static Span Next(Seq seq, object prm)
        {
            return seq switch
            {
                Seq.Bold => new Bold(),
                Seq.Italic => new Italic(),
                Seq.Underline => new Underline(),
                Seq.Hyperlink => MakeHyperlink((string)prm),
                _ => new Span(),
            };
        }

        private static Hyperlink MakeHyperlink(string prm)
        {
            var result = new Hyperlink();
            // The parameter is used only if it parses as an absolute URI; otherwise, including
            // when it is null, the hyperlink has no NavigateUri.
            if (Uri.TryCreate(prm, UriKind.Absolute, out var uri))
            {
                result.NavigateUri = uri;
            }
            return result;
        }
    }
}
