/*
 * Runs the WkHtmlToPdf helper as a child dotnet process. The request JSON goes to its standard
 * input as base64, then the test checks exit code 0 and a "%PDF" header in the output file.
 */
using System.Diagnostics;
using System.Runtime.Serialization.Json;
using HtmlToPdf.WkHtmlToPdf;
using Xunit;

namespace Suite.Tests
{
    public class HtmlToPdfTests
    {
        // The HTML-to-PDF helper program (031) as its callers start it: base64 of the request's JSON on standard input;
        // it renders the HTML into the file the "out" setting names and exits with 0.
        [Fact]
        public void Helper_TurnsHtmlIntoAPdfFile()
        {
            // A GUID name keeps parallel runs from sharing an output file.
            string pdf = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            var request = new ConversionSource { Html = "<html><body><h1>Report</h1><p>Level 12.5</p></body></html>" };
            request.GlobalSettings["out"] = pdf;
            request.GlobalSettings["size.width"] = "210mm";
            request.GlobalSettings["size.height"] = "297mm";
            using var json = new MemoryStream();
            new DataContractJsonSerializer(typeof(ConversionSource)).WriteObject(json, request);

            var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardError = true, UseShellExecute = false };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "WkHtmlToPdf.dll"));
            try
            {
                using Process helper = Process.Start(start);
                helper.StandardInput.Write(Convert.ToBase64String(json.ToArray()));
                // Closing standard input tells the helper that the request is complete.
                helper.StandardInput.Close();
                // Error output is read to the end before waiting; a full pipe could otherwise
                // block the child.
                string error = helper.StandardError.ReadToEnd();
                helper.WaitForExit();

                // The helper's error output becomes the failure message.
                Assert.True(helper.ExitCode == 0, error);
                Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(pdf), 0, 4));
            }
            finally
            {
                // File.Delete does not throw when the PDF was never written.
                File.Delete(pdf);
            }
        }
    }
}
