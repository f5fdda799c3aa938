namespace ReportEngine
{
    using DocumentFormat.OpenXml.Wordprocessing;

    public partial class RepEngine
    {
        /// <summary>
        /// A converted paragraph keeps the layout of the report's HTML, whose paragraphs have no
        /// margins: Word's spacing before and after it is set to none.
        /// </summary>
        private void FormatParagraph(Paragraph paragraph)
        {
            ParagraphProperties properties = paragraph.ParagraphProperties ?? paragraph.PrependChild(new ParagraphProperties());
            properties.SpacingBetweenLines = new SpacingBetweenLines { Before = "0", After = "0" };
        }
    }
}
