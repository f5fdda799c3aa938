// Stand-in for OpenHtmlToPdf's Pdf, IPdfDocument and PaperSize: the document is rendered by the helper program
// WkHtmlToPdf (031) beside the application. Its contract: standard input carries base64 of the DataContract JSON of
// a ConversionSource {Html, GlobalSettings, ObjectSettings}; exit code 0 is success, otherwise standard error carries
// base64 of the UTF-8 message. The PDF goes to the file named by the global setting "out".
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace OpenHtmlToPdf
{
    public static class Pdf
    {
        public static IPdfDocument From(string html)
        {
            return new PdfDocument(html);
        }
    }

    public interface IPdfDocument
    {
        IPdfDocument OfSize(PaperSize size);

        byte[] Content();
    }

    /// <summary>A paper size as wkhtmltopdf takes it (width and height with their unit).</summary>
    public sealed class PaperSize
    {
        public static readonly PaperSize A4 = new PaperSize("210mm", "297mm");
        public static readonly PaperSize A4Rotated = new PaperSize("297mm", "210mm");
        public static readonly PaperSize Letter = new PaperSize("8.5in", "11in");
        public static readonly PaperSize LetterRotated = new PaperSize("11in", "8.5in");

        public PaperSize(string width, string height)
        {
            Width = width;
            Height = height;
        }

        public string Width { get; }

        public string Height { get; }
    }

    internal sealed class PdfDocument : IPdfDocument
    {
        [DataContract(Name = "ConversionSource")]
        private sealed class ConversionSource
        {
            [DataMember]
            public string Html { get; set; }

            [DataMember]
            public IDictionary<string, string> GlobalSettings { get; set; } = new Dictionary<string, string>();

            [DataMember]
            public IDictionary<string, string> ObjectSettings { get; set; } = new Dictionary<string, string>();
        }

        private readonly ConversionSource source = new ConversionSource();

        public PdfDocument(string html)
        {
            source.Html = html;
        }

        public IPdfDocument OfSize(PaperSize size)
        {
            source.GlobalSettings["size.width"] = size.Width;
            source.GlobalSettings["size.height"] = size.Height;
            return this;
        }

        public byte[] Content()
        {
            string output = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            source.GlobalSettings["out"] = output;
            string request;
            using (var stream = new MemoryStream())
            {
                new DataContractJsonSerializer(typeof(ConversionSource)).WriteObject(stream, source);
                request = Convert.ToBase64String(stream.ToArray());
            }
            string exe = Path.Combine(AppContext.BaseDirectory, OperatingSystem.IsWindows() ? "WkHtmlToPdf.exe" : "WkHtmlToPdf");
            var start = new ProcessStartInfo(exe) { RedirectStandardInput = true, RedirectStandardError = true, UseShellExecute = false };
            try
            {
                using (Process process = Process.Start(start))
                {
                    process.StandardInput.Write(request);
                    process.StandardInput.Close();
                    string error = process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    if (process.ExitCode != 0)
                        throw new InvalidOperationException(Encoding.UTF8.GetString(Convert.FromBase64String(error.Trim())));
                }
                return File.ReadAllBytes(output);
            }
            finally
            {
                if (File.Exists(output))
                    File.Delete(output);
            }
        }
    }
}
