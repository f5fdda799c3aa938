/*
 * Exposes event sending and trigger management as POST actions under the SVEvents route. Each
 * action forwards fields of a JSON body to a static method on ZentaDex.Libs.SVEvent and returns
 * its result unchanged. Events and triggers are addressed by DocName plus Alias, while the event
 * property actions work on settings that are not tied to any document.
 */
using Microsoft.AspNetCore.Mvc;

namespace WebAppServerApi.Controllers
{
    [ApiController]
    [Route("[controller]")]
    public class SVEventsController : ControllerBase
    {
        /// <summary>
        /// Send, Send1 and Send2 share SendModel and differ only in how many of Group, Priority and
        /// Message they forward. Send uses Message alone.
        /// </summary>
        [HttpPost("Send")]
        public void Send([FromBody] Models.SendModel model)
        {
            ZentaDex.Libs.SVEvent.Send(model.Message);
        }

        [HttpPost("Send1")]
        public void Send1([FromBody] Models.SendModel model)
        {
            ZentaDex.Libs.SVEvent.Send(model.Group, model.Message);
        }

        [HttpPost("Send2")]
        public void Send2([FromBody] Models.SendModel model)
        {
            ZentaDex.Libs.SVEvent.Send(model.Group, model.Priority, model.Message);
        }

        [HttpPost("SaveEvent")]
        public bool SaveEvent([FromBody] Models.EventModel model) => ZentaDex.Libs.SVEvent.SaveEvent(
            model.DocName, model.Alias, model.Type, model.ActionType, model.ActionValue, model.Parameter);

        [HttpPost("RemoveEvent")] 
        public bool RemoveEvent([FromBody] Models.EventModel model)
            => ZentaDex.Libs.SVEvent.RemoveEvent(model.DocName, model.Alias);

        [HttpPost("GetTriggerHeader")]
        public System.Collections.Generic.List<string> GetTriggerHeader([FromBody] Models.EventModel model) =>
            ZentaDex.Libs.SVEvent.GetTriggerHeader(model.DocName);
        
        [HttpPost("GetTriggerInfo")]
        public System.Collections.Generic.List<string> GetTriggerInfo([FromBody] Models.EventModel model) =>
            ZentaDex.Libs.SVEvent.GetTriggerInfo(model.DocName, model.Alias);
        
        [HttpPost("GetTriggerStatus")]
        public bool GetTriggerStatus([FromBody] Models.EventModel model) =>
            ZentaDex.Libs.SVEvent.GetTriggerStatus(model.DocName, model.Alias);

        [HttpPost("CreateTrigger")]
        public bool CreateTrigger([FromBody] Models.EventModel model) => ZentaDex.Libs.SVEvent.CreateTrigger(model.DocName);
        
        /// <summary>
        /// Takes no body, so the POST carries no parameters.
        /// </summary>
        [HttpPost("GetEventProperties")]
        public System.Collections.Generic.List<string> GetEventProperties() => ZentaDex.Libs.SVEvent.GetEventProperties();
        
        [HttpPost("SetEventProperties")]
        public bool SetEventProperties([FromBody] Models.EventModel model) =>
            ZentaDex.Libs.SVEvent.SetEventProperties(model.SaveEventsToDisk, model.NeverDeleteEventsHistory, model.DaysToKeepEvents, model.DatabaseConnection);
    }
}
