/*
 * Declares an API controller routed at "SVGraphics" with only an empty parameterless constructor,
 * so it exposes no actions and holds no state.
 */
using LibUA.Core;
using Microsoft.AspNetCore.Http.Headers;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using ZentaDex.Libs;
using System.Buffers;
using System.IO.Pipelines;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using System.Threading.Channels;


namespace WebAppServerApi.Controllers
{
    [ApiController]
    [Route("[controller]")]
    public class SVGraphicsController : ControllerBase
    {
        public SVGraphicsController() : base()
        { 

        }
    }
}
