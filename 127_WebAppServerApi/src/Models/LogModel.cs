/*
 * Wraps a single title string and holds no other state or behaviour.
 */
namespace WebAppServerApi.Models
{
    public class LogModel
    {
        public string title { get; set; }
    }
}
