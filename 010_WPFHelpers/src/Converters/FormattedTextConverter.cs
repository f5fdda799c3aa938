/*
 * Turns bracket-tagged text into WPF inline elements. The value converter walks each input line
 * character by character, nesting a new Span for each recognised opening tag and stepping back to
 * the parent on any closing tag, so the formatting follows the order of the tags rather than their
 * names. Each line yields its root Span followed by a LineBreak, and the whole result is returned
 * as an Inline array. The type converter wraps one instance of the value converter, so a string
 * given for a property becomes the same inlines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Windows.Data;
using System.Windows.Documents;

namespace WPFHelpers.Converters;

/// <summary>
/// Converts formatted string like [b]bold[/b] [nl]
/// [nl] -new line, [h URL] -hyperlink, [u] -underled, [b] -bold, [i] - italic, [[ - literal bracket
/// </summary>
[ValueConversion(typeof(string), typeof(IEnumerable<Inline>))]
public class FormattedTextConverter : ValueConverter
{
    /// <summary>
    /// Zero is left unused so that default(FormattedTags) marks an unrecognised tag name, and
    /// Convert skips those tags.
    /// </summary>
    private enum FormattedTags
    {
        nl = 1,
        h = 2,
        Bold = 3,
        Italic = 4,
        u = 5
    }

    #region ITypeConverter

    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        string text = (string)value;
        if (string.IsNullOrEmpty(text))
        {
            // Null or empty input leaves the target unchanged instead of clearing it.
            return Binding.DoNothing;
        }

        // Each line break in the source starts a separate line. Because empty entries are removed,
        // blank lines vanish and "\r\n" counts as one break.
        string[] textSplitByLines = text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        List<Inline> result = new();
        for (int i = 0; i < textSplitByLines.Length; i++)
        {
            string str = textSplitByLines[i];
            StringBuilder sb = new();
            // Root span for this line. The variable span moves down into new tag spans and back up
            // on closing tags, and the root is found again by walking Parent before it is stored.
            Span span = new();
            for (int j = 0; j < str.Length; j++)
            {
                char currentChar = str[j];
                char? nextChar = j + 1 < str.Length ? str[j + 1] : null;
                // A doubled bracket emits one literal '[' and skips the second, so "[[b]" yields
                // the text "[b]".
                if (currentChar == '[' && nextChar == '[')
                {
                    sb.Append(currentChar);
                    j++;
                    continue;
                }

                if (currentChar != '[')
                {
                    sb.Append(currentChar);
                    continue;
                }

                // Flushes pending plain text into the current span before the tag changes where
                // later text goes.
                if (sb.Length > 0)
                {
                    span.Inlines.Add(sb.ToString());
                }

                sb = new StringBuilder();
                bool isClosingTag = nextChar == '/';
                // Skips '[' or '[/', then gathers the tag body up to ']'. Without a ']' the rest
                // of the line is taken as the tag.
                j += isClosingTag ? 2 : 1;
                while (j < str.Length && str[j] != ']')
                {
                    sb.Append(str[j]);
                    j++;
                }

                // Any closing tag pops one level whatever its name, so "[b]x[/i]" still ends the
                // bold. At the root a closing tag is ignored.
                if (isClosingTag)
                {
                    if (span.Parent != null)
                    {
                        span = (Span)span.Parent;
                    }
                }
                else
                {
                    string[] data = sb.ToString().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (data.Length > 0)
                    {
                        // The first word is the tag name, with a trailing '/' trimmed so "[nl/]"
                        // acts like "[nl]". A second word, if present, is passed on as the
                        // hyperlink target.
                        string tag = data[0].TrimEnd('/');
                        FormattedTags tagType = tag switch
                        {
                            "b" => FormattedTags.Bold,
                            "i" => FormattedTags.Italic,
                            "u" => FormattedTags.u,
                            "h" => FormattedTags.h,
                            "nl" => FormattedTags.nl,
                            _ => default
                        };
                        if (tagType == FormattedTags.nl)
                        {
                            span.Inlines.Add(new LineBreak());
                        }
                        else if (tagType != default)
                        {
                            Span newSpan = CreateSpanFromTag(tagType, data.Length > 1 ? data[1] : null);
                            span.Inlines.Add(newSpan);
                            span = newSpan;
                        }
                    }
                }

                sb = new StringBuilder();
            }

            if (sb.Length > 0)
            {
                span.Inlines.Add(sb.ToString());
            }

            // Unclosed tags end here by climbing back to the root, so formatting never carries
            // over into the next line.
            while (span.Parent != null)
            {
                span = (Span)span.Parent;
            }

            result.Add(span);
            // A LineBreak follows every line, including the last one.
            result.Add(new LineBreak());
        }

        return result.ToArray();
    }

    private static Span CreateSpanFromTag(FormattedTags tag, string data)
    {
        switch (tag)
        {
            case FormattedTags.h:
                Hyperlink hyperlink = new();
                // Only an absolute URI sets NavigateUri. Otherwise the hyperlink is still created,
                // with no target.
                if (Uri.TryCreate(data, UriKind.Absolute, out Uri uri))
                {
                    hyperlink.NavigateUri = uri;
                }

                return hyperlink;
            case FormattedTags.Italic:
                return new Italic();
            case FormattedTags.Bold:
                return new Bold();
            case FormattedTags.u:
                return new Underline();
            default:
                return new Span();
        }
    }

    #endregion
}

public class FormattedTextTypeConverter : TypeConverter
{
    private readonly FormattedTextConverter m_converter = new();

    #region TypeConverter

    /// <summary>
    /// Runs the shared value converter, so the result is an Inline array, or Binding.DoNothing for
    /// null or empty text.
    /// </summary>
    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) => m_converter.Convert(value, null, null, culture);

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) => null;

    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
        if (sourceType == typeof(string))
        {
            return true;
        }

        return base.CanConvertFrom(context, sourceType);
    }

    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
        if (destinationType == typeof(string))
        {
            return true;
        }

        return base.CanConvertTo(context, destinationType);
    }

    #endregion
}
