/*
 * Reads all of standard input, base64-decodes it, deserializes the JSON into a ConversionSource,
 * applies its global and object settings as key-value pairs to a new conversion context, and then
 * converts its Html. Main returns 0 on success; on any exception it returns -1 and writes only the
 * message to standard error.
 */
using System;
using System.IO;
using System.Text;
namespace App.Pdf {
    static class HtmlPdfConverter
    {
        static int Main()
        {
            int result;
            try
            {
                RunConversion();
                result = 0;
            }
            catch (Exception e)
            {
                WriteError(e);
                // The message is encoded as base64, so it reaches the caller as ASCII with no line
                // breaks.
                result = -1;
            }
            return result;
        }

        static void WriteError(Exception e)
        {
            // Disposing the writer flushes it, so the message is written before the process exits.
            using (Stream stream = Console.OpenStandardError())
            using (StreamWriter writer = new StreamWriter(stream))
            {
                writer.WriteBase64(e.Message);
            }
        }

        static void RunConversion() { ConvertToPdf(ReadConversionSource()); }

        static HtmlToPdf.WkHtmlToPdf.ConversionSource ReadConversionSource()
        {
            using (Stream inStream = Console.OpenStandardInput())
            using (StreamReader reader = new StreamReader(inStream))
            {
                // Invalid base64 makes Convert.FromBase64String throw FormatException, which Main
                // catches.
                return DeserializeBase64Json<HtmlToPdf.WkHtmlToPdf.ConversionSource>(reader.ReadToEnd());
            }
        }

        static T DeserializeBase64Json<T>(string input) { using (var m = new MemoryStream(Convert.FromBase64String(input))) { return (T)(new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(T)).ReadObject(m)); } }

        static void ConvertToPdf(HtmlToPdf.WkHtmlToPdf.ConversionSource source)
        {
            using (var converter = HtmlToPdf.WkHtmlToPdf.WkHtmlToX.WkHtmlToPdfContext.Create())
            {
                // All settings are applied before Convert runs, and the using block disposes the
                // context even when conversion throws.
                foreach (var i in source.GlobalSettings)
                {
                    WkHtmlToPdfNative.NativeSettings.SetGlobalSetting(converter.GlobalSettingsPointer, i.Key, i.Value);
                }
                foreach (var i in source.ObjectSettings)
                {
                    WkHtmlToPdfNative.NativeSettings.SetObjectSetting(converter.ObjectSettingsPointer, i.Key, i.Value);
                }
                HtmlToPdf.WkHtmlToPdf.WkHtmlToX.WkHtmlToPdfHelper.Convert(converter, source.Html);
            }
        }

        static void WriteBase64(this TextWriter writer, string text)
        {
            // For example, "ab" becomes UTF-8 bytes 0x61 0x62, which encode as "YWI=".
            writer.Write(Convert.ToBase64String(Encoding.UTF8.GetBytes(text)));
        }
    }
}
