// Stand-in for HtmlToPdf.WkHtmlToPdf.ConversionSource: the request the HTML-to-PDF helper reads from standard
// input (base64 of its JSON): the HTML and the wkhtmltopdf global and object settings.
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace HtmlToPdf.WkHtmlToPdf
{
    [DataContract]
    public sealed class ConversionSource
    {
        [DataMember]
        public string Html { get; set; }

        [DataMember]
        public IDictionary<string, string> GlobalSettings { get; set; } = new Dictionary<string, string>();

        [DataMember]
        public IDictionary<string, string> ObjectSettings { get; set; } = new Dictionary<string, string>();
    }
}
