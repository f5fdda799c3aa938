/*
 * Wraps a single GIF file path, which stays null until assigned.
 */
namespace WebAppServerApi.Models
{
    public class GifPlayTimeModel
    {
        public string GifFilePath { get; set; }
    }
}
