/*
 * Wraps a single dataSource string with no validation or other behaviour.
 */
namespace WebAppServerApi.Models
{
    public class MatrixGridModel
    {
        public string dataSource { get; set; }
    }
}
