// Stand-in for the Itenso RTF library as the report engine (047) calls it: RtfInterpreterTool.BuildDoc reads an RTF
// stream into a document, RtfHtmlConverter turns it into HTML through RtfPipe (served). When the document was built
// with an RtfImageConverter, its pictures are written to the converter's folder under the file names of the image
// adapter and the HTML points at those files; otherwise RtfPipe embeds them. The special-character and
// non-breaking-space settings are kept; RtfPipe's own rendering of tabs and spaces is used.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Itenso.Rtf.Converter.Image;

namespace Itenso.Rtf
{
    /// <summary>A listener the interpreter hands the document to while it is built.</summary>
    public interface IRtfInterpreterListener
    {
    }

    /// <summary>An interpreted RTF document.</summary>
    public interface IRtfDocument
    {
        string Rtf { get; }

        /// <summary>The image converter the document was built with, or null.</summary>
        RtfImageConverter ImageConverter { get; }
    }

    public enum RtfVisualSpecialCharKind
    {
        Tabulator
    }

    /// <summary>Names the file of each picture of a document.</summary>
    public interface IRtfVisualImageAdapter
    {
        string ResolveFileName(int index, string extension);
    }

    internal sealed class RtfDocument : IRtfDocument
    {
        public RtfDocument(string rtf, RtfImageConverter imageConverter)
        {
            Rtf = rtf;
            ImageConverter = imageConverter;
        }

        public string Rtf { get; }

        public RtfImageConverter ImageConverter { get; }
    }
}

namespace Itenso.Rtf.Support
{
    public static class RtfInterpreterTool
    {
        /// <summary>
        /// Reads the whole stream (RTF is 7-bit text; other characters come as escapes). Null listeners are skipped.
        /// </summary>
        public static IRtfDocument BuildDoc(Stream rtfStream, params IRtfInterpreterListener[] listeners)
        {
            string rtf;
            using (var reader = new StreamReader(rtfStream, Encoding.Latin1, false, 4096, true))
                rtf = reader.ReadToEnd();

            return new RtfDocument(rtf, listeners?.OfType<RtfImageConverter>().FirstOrDefault());
        }
    }
}

namespace Itenso.Rtf.Converter.Image
{
    /// <summary>
    /// Picture file names from a format with two places: the picture's index and its extension, e.g. "C:\out\rep\{0}{1}".
    /// </summary>
    public class RtfVisualImageAdapter : IRtfVisualImageAdapter
    {
        private readonly string fileNamePattern;

        public RtfVisualImageAdapter(string fileNamePattern)
        {
            this.fileNamePattern = fileNamePattern;
        }

        public string ResolveFileName(int index, string extension)
        {
            return string.Format(fileNamePattern, index, extension);
        }
    }

    public class RtfImageConvertSettings
    {
        public RtfImageConvertSettings(IRtfVisualImageAdapter imageAdapter)
        {
            ImageAdapter = imageAdapter;
        }

        public IRtfVisualImageAdapter ImageAdapter { get; }

        /// <summary>The folder the pictures are written to (created when the first picture is written).</summary>
        public string ImagesPath { get; set; }
    }

    public class RtfImageConverter : IRtfInterpreterListener
    {
        public RtfImageConverter(RtfImageConvertSettings settings)
        {
            Settings = settings;
        }

        public RtfImageConvertSettings Settings { get; }

        /// <summary>Writes a picture and gives its file name.</summary>
        internal string Write(int index, string mimeType, byte[] bytes)
        {
            string type = mimeType ?? "image/png";
            string extension = "." + type.Substring(type.IndexOf('/') + 1);
            string fileName = Settings.ImageAdapter.ResolveFileName(index, extension);

            if (!string.IsNullOrEmpty(Settings.ImagesPath))
                Directory.CreateDirectory(Settings.ImagesPath);
            File.WriteAllBytes(fileName, bytes);
            return fileName;
        }
    }
}

namespace Itenso.Rtf.Converter.Html
{
    public class RtfHtmlConvertSettings
    {
        public RtfHtmlConvertSettings(IRtfVisualImageAdapter imageAdapter)
        {
            ImageAdapter = imageAdapter;
        }

        public IRtfVisualImageAdapter ImageAdapter { get; }

        public bool UseNonBreakingSpaces { get; set; }

        /// <summary>"Kind=html" pairs for special characters.</summary>
        public string SpecialCharsRepresentation { get; set; }

        /// <summary>Style sheets the HTML links to, in order.</summary>
        public List<string> StyleSheetLinks { get; } = new List<string>();
    }

    public class RtfHtmlConverter
    {
        private readonly IRtfDocument document;
        private readonly RtfHtmlConvertSettings settings;

        static RtfHtmlConverter()
        {
            // RTF text names Windows code pages.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        public RtfHtmlConverter(IRtfDocument document, RtfHtmlConvertSettings settings)
        {
            this.document = document;
            this.settings = settings;
        }

        public string Convert()
        {
            var htmlSettings = new RtfPipe.RtfHtmlSettings();
            RtfImageConverter images = document.ImageConverter;
            if (images != null)
            {
                int index = 0;
                htmlSettings.ImageUriGetter = picture => images.Write(index++, picture.MimeType(), picture.Bytes);
            }

            var html = new StringBuilder();
            foreach (string link in settings.StyleSheetLinks)
                html.Append("<link rel=\"stylesheet\" type=\"text/css\" href=\"").Append(link).Append("\"/>");
            html.Append(RtfPipe.Rtf.ToHtml(document.Rtf, htmlSettings));
            return html.ToString();
        }
    }
}
