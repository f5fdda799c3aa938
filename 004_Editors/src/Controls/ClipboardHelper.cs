using System.Text;

namespace Editors.Controls
{
    /// <summary>
    /// Turns the HTML rows a grid copies (DataGridRowClipboardEventArgs.FormatClipboardCellValues with
    /// DataFormats.Html gives one "&lt;TR&gt;...&lt;/TR&gt;" per row) into the clipboard's HTML format: a table in
    /// a document, after the header that gives the byte offsets of the document and of the table.
    /// </summary>
    public static class ClipboardHelper
    {
        private const string Header = "Version:1.0\r\nStartHTML:{0:0000000000}\r\nEndHTML:{1:0000000000}\r\nStartFragment:{2:0000000000}\r\nEndFragment:{3:0000000000}\r\n";
        private const string DocumentStart = "<HTML>\r\n<BODY>\r\n<!--StartFragment-->";
        private const string DocumentEnd = "<!--EndFragment-->\r\n</BODY>\r\n</HTML>";

        /// <summary>
        /// Rewrites content in place; the offsets count UTF-8 bytes, as the clipboard stores the text.
        /// </summary>
        public static void GetClipboardContentForHtml(StringBuilder content)
        {
            content.Insert(0, "<TABLE>");
            content.Append("</TABLE>");
            int startHtml = string.Format(Header, 0, 0, 0, 0).Length;
            int startFragment = startHtml + Encoding.UTF8.GetByteCount(DocumentStart);
            int endFragment = startFragment + Encoding.UTF8.GetByteCount(content.ToString());
            int endHtml = endFragment + Encoding.UTF8.GetByteCount(DocumentEnd);
            content.Insert(0, string.Format(Header, startHtml, endHtml, startFragment, endFragment) + DocumentStart);
            content.Append(DocumentEnd);
        }
    }
}
