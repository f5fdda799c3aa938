// Stand-in for NotesFor.HtmlToOpenXml's HtmlConverter as the report engine (047) calls it: Parse turns HTML into
// Word paragraphs. Block elements (p, div, h1-h6, li, tr, br) start a new paragraph; b/strong, i/em and u make the
// text bold, italic and underlined. Other markup (images, table layout, styles) is not rendered: its text is kept.
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace NotesFor.HtmlToOpenXml
{
    public class HtmlConverter
    {
        private static readonly Regex Token = new Regex(@"<(/?)([a-zA-Z0-9]+)[^>]*>|([^<]+)", RegexOptions.Compiled);
        private static readonly HashSet<string> Blocks = new HashSet<string> { "p", "div", "h1", "h2", "h3", "h4", "h5", "h6", "li", "tr", "br" };

        private readonly MainDocumentPart mainPart;

        public HtmlConverter(MainDocumentPart mainPart)
        {
            this.mainPart = mainPart;
        }

        /// <summary>The paragraphs of the HTML, in order; a block without text gives none.</summary>
        public IList<OpenXmlCompositeElement> Parse(string html)
        {
            var paragraphs = new List<OpenXmlCompositeElement>();
            var paragraph = new Paragraph();
            int bold = 0, italic = 0, underline = 0;

            foreach (Match m in Token.Matches(html ?? ""))
            {
                if (m.Groups[3].Success)
                {
                    string text = WebUtility.HtmlDecode(Regex.Replace(m.Groups[3].Value, @"\s+", " "));
                    if (text.Trim().Length == 0 && !paragraph.HasChildren)
                        continue;

                    var properties = new RunProperties();
                    if (bold > 0) properties.Append(new Bold());
                    if (italic > 0) properties.Append(new Italic());
                    if (underline > 0) properties.Append(new Underline { Val = UnderlineValues.Single });
                    paragraph.Append(new Run(properties, new Text(text) { Space = SpaceProcessingModeValues.Preserve }));
                    continue;
                }

                string tag = m.Groups[2].Value.ToLowerInvariant();
                int step = m.Groups[1].Value == "/" ? -1 : 1;
                if (tag == "b" || tag == "strong") bold += step;
                else if (tag == "i" || tag == "em") italic += step;
                else if (tag == "u") underline += step;
                else if (Blocks.Contains(tag) && paragraph.HasChildren)
                {
                    paragraphs.Add(paragraph);
                    paragraph = new Paragraph();
                }
            }

            if (paragraph.HasChildren)
                paragraphs.Add(paragraph);
            return paragraphs;
        }
    }
}
