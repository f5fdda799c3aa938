/*
 * Carries a graphic path and a tag string as two settable properties.
 */
namespace WebAppServerApi.Controllers
{
    public class HtmlModel
    {
        public string PathGraphic { get; set; }
        public string Tag { get; set; }
    }
}
