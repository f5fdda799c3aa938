// Stand-in for the wkhtmltox wrapper (HtmlToPdf.WkHtmlToPdf.WkHtmlToX and WkHtmlToPdfNative): the renderer is not
// rebuilt; a conversion hands on to the wkhtmltopdf program (Debian's wkhtmltopdf package), with the wkhtmltox settings
// the caller set turned into its command-line options. The PDF goes to the file named by the global setting "out".
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace HtmlToPdf.WkHtmlToPdf.WkHtmlToX
{
    public sealed class WkHtmlToPdfContext : IDisposable
    {
        private GCHandle globalSettings = GCHandle.Alloc(new Dictionary<string, string>());
        private GCHandle objectSettings = GCHandle.Alloc(new Dictionary<string, string>());

        private WkHtmlToPdfContext()
        {
        }

        public IntPtr GlobalSettingsPointer => GCHandle.ToIntPtr(globalSettings);

        public IntPtr ObjectSettingsPointer => GCHandle.ToIntPtr(objectSettings);

        internal Dictionary<string, string> GlobalSettings => (Dictionary<string, string>)globalSettings.Target;

        internal Dictionary<string, string> ObjectSettings => (Dictionary<string, string>)objectSettings.Target;

        public static WkHtmlToPdfContext Create()
        {
            return new WkHtmlToPdfContext();
        }

        public void Dispose()
        {
            if (globalSettings.IsAllocated)
                globalSettings.Free();
            if (objectSettings.IsAllocated)
                objectSettings.Free();
        }
    }

    public static class WkHtmlToPdfHelper
    {
        // wkhtmltox setting -> wkhtmltopdf option taking the setting's value (the settings the helper's callers give).
        private static readonly Dictionary<string, string> Options = new Dictionary<string, string>
        {
            { "size.width", "--page-width" },
            { "size.height", "--page-height" },
        };

        public static void Convert(WkHtmlToPdfContext context, string html)
        {
            string input = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".html");
            File.WriteAllText(input, html ?? string.Empty);
            try
            {
                var start = new ProcessStartInfo("wkhtmltopdf") { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true };
                start.Environment["QT_QPA_PLATFORM"] = "offscreen";
                start.ArgumentList.Add("--quiet");
                string output = null;
                foreach (var settings in new[] { context.GlobalSettings, context.ObjectSettings })
                {
                    foreach (KeyValuePair<string, string> setting in settings)
                    {
                        string option;
                        // Only out, size.width and size.height take effect here; the wkhtmltox
                        // library also applies its other settings, such as margins, orientation
                        // and dpi, which this stub drops.
                        if (setting.Key == "out")
                            output = setting.Value;
                        else if (Options.TryGetValue(setting.Key, out option))
                        {
                            start.ArgumentList.Add(option);
                            start.ArgumentList.Add(setting.Value);
                        }
                    }
                }
                start.ArgumentList.Add(input);
                // With no out setting the PDF goes to standard output and is thrown away, while
                // wkhtmltox with an empty out keeps the PDF in a buffer for the caller.
                start.ArgumentList.Add(output ?? "-");

                using (Process process = Process.Start(start))
                {
                    process.StandardOutput.ReadToEndAsync();
                    string error = process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    if (process.ExitCode != 0)
                        throw new InvalidOperationException(string.Format("wkhtmltopdf failed ({0}): {1}", process.ExitCode, error.Trim()));
                }
            }
            finally
            {
                File.Delete(input);
            }
        }
    }
}

namespace WkHtmlToPdfNative
{
    public static class NativeSettings
    {
        public static void SetGlobalSetting(IntPtr settings, string name, string value)
        {
            ((Dictionary<string, string>)GCHandle.FromIntPtr(settings).Target)[name] = value;
        }

        public static void SetObjectSetting(IntPtr settings, string name, string value)
        {
            ((Dictionary<string, string>)GCHandle.FromIntPtr(settings).Target)[name] = value;
        }
    }
}
