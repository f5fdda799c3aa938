/*
 * Holds a source address, output port text and an audio flag.
 */
using WebAppServerApi.Classes;

namespace WebAppServerApi.Models
{
    public class VideoPlayerModel
    {
        public string? sourceUrl { get; set; }

        public string? outputPort { get; set; }

        public bool audio { get; set; }
    }
}
