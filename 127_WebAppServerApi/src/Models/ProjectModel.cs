/*
 * Pairs a project string with its last-modified value, both kept as text.
 */
namespace WebAppServerApi.Models
{
    public class ProjectModel
    {
        public string project { get; set; }
        public string lastModified { get; set; }
    }
}
