/*
 * Five string properties with no logic; newTime is plain text, so no date parsing happens here.
 */
namespace WebAppServerApi.Models
{
    public class GraphicsModel
    {
        public string graphicName { get; set; }
        public string pageGuid { get; set; }
        public string newTime { get; set; }
        public string newUser { get; set; }
        public string screenPath { get; set; }
    }
}
