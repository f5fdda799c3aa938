/*
 * Holds a message with integer severity and source codes; no range is enforced.
 */
namespace WebAppServerApi.Models
{
    public class GenericLogModel
    {
        public int Severity { get; set; }
        public int Source { get; set; }
        public string Message { get; set; }
    }
}
