/*
 * Accepts a POST to Service/executeService and hands the posted service name to the event engine
 * to raise its execute-service event.
 */
using Microsoft.AspNetCore.Mvc;
using WebAppServerApi.Models;

namespace WebAppServerApi.Controllers
{
    [Route("[controller]")]
    [ApiController]
    public class ServiceController : ControllerBase
    {
        [HttpPost("executeService")]
        public void ExecuteService([FromBody] ServiceModel model)
        {
            // Only serviceName is read from the body, and the void return gives the caller an
            // empty response.
            EventsEngine.AbstractEventEngine.RaiseExecuteService(model.serviceName);
        }
    }
}
