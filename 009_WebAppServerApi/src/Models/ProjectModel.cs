/*
 * Pairs a project string with a last-modified value stored as text.
 */
namespace WebAppServerApi.Models
{
    public class ProjectModel
    {
       public string project { get; set; }
       public string lastModified { get; set; }               
    }
}
