// Stand-in for the wkhtmltox wrapper (HtmlToPdf.WkHtmlToPdf.WkHtmlToX and WkHtmlToPdfNative): the native renderer
// is not here, so creating a context fails as a failed load of the native library does; the caller reports it.
using System;

namespace HtmlToPdf.WkHtmlToPdf.WkHtmlToX
{
    public sealed class WkHtmlToPdfContext : IDisposable
    {
        public IntPtr GlobalSettingsPointer { get; private set; }

        public IntPtr ObjectSettingsPointer { get; private set; }

        public static WkHtmlToPdfContext Create()
        {
            throw new DllNotFoundException("Failed to load wkhtmltox: the native library is absent");
        }

        public void Dispose()
        {
        }
    }

    public static class WkHtmlToPdfHelper
    {
        public static void Convert(WkHtmlToPdfContext context, string html)
        {
            throw new DllNotFoundException("Failed to load wkhtmltox: the native library is absent");
        }
    }
}

namespace WkHtmlToPdfNative
{
    public static class NativeSettings
    {
        public static void SetGlobalSetting(IntPtr settings, string name, string value)
        {
            throw new DllNotFoundException("Failed to load wkhtmltox: the native library is absent");
        }

        public static void SetObjectSetting(IntPtr settings, string name, string value)
        {
            throw new DllNotFoundException("Failed to load wkhtmltox: the native library is absent");
        }
    }
}
