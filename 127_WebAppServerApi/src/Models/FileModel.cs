/*
 * Carries a path and a text string together, with no checks on either.
 */
namespace WebAppServerApi.Models
{
    public class FileModel
    {
        public string path { get; set; }
        public string text { get; set; }
    }
}
