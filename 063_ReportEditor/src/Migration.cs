using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Markup;

namespace ReportEditor
{
    /// <summary>
    /// Upgrades report documents saved by older versions (RepEditor.UpgradeVersion).
    /// </summary>
    public static class Migration
    {
        /// <summary>
        /// Older versions kept a report's flow document as RTF; the current ones keep the XAML of the FlowDocument
        /// (ReportDocument.Save, LoadFlowDocumentContent). RTF bytes are rewritten as that XAML and the document's
        /// editor is loaded from them; bytes already in XAML are left as they are.
        /// </summary>
        public static void ConvertOldFlowDocumentBytesToNew(ref ReportDocument doc)
        {
            byte[] bytes = doc?.FDocument;
            if (bytes == null || bytes.Length < 5 || Encoding.ASCII.GetString(bytes, 0, 5) != "{\\rtf")
                return;

            FlowDocument flowDocument = new FlowDocument();
            TextRange range = new TextRange(flowDocument.ContentStart, flowDocument.ContentEnd);
            using (MemoryStream input = new MemoryStream(bytes))
                range.Load(input, DataFormats.Rtf);

            using (MemoryStream output = new MemoryStream())
            {
                XamlWriter.Save(flowDocument, output);
                doc.FDocument = output.ToArray();
            }
            doc.LoadFlowDocumentContent();
        }
    }
}
