/*
 * Plain request model pairing a graphic path with a tag string.
 */
using GrpcService;
using Microsoft.AspNetCore.Mvc;
using WebAppServerApi.Classes;

namespace WebAppServerApi.Controllers
{
    public class HtmlModel
    {
        public string PathGraphic { get; set; }
        public string Tag { get; set; }
    }
}
