/*
 * Accepts a POST at Service/executeService and hands the posted service name to the event engine.
 */
using Microsoft.AspNetCore.Mvc;
using WebAppServerApi.Models;

namespace WebAppServerApi.Controllers
{
    [ApiController]
    [Route("[controller]")]
    public class ServiceController : ControllerBase
    {
        /// <summary>
        /// A void action gives the caller an empty success response.
        /// </summary>
        [HttpPost("executeService")]
        public void ExecuteService([FromBody] ServiceModel model)
        {
            EventsEngine.AbstractEventEngine.RaiseExecuteService(model.serviceName);
        }
    }
}
