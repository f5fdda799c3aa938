/*
 * Bundles a library name, a function name and string parameters as settable properties.
 */
namespace WebAppServerApi.Controllers
{
    public class UserFunctionModel
    {
        public string libName { get; set; }
        public string functionName { get; set; }
        public string[] parameters { get; set; }   
    }
}
