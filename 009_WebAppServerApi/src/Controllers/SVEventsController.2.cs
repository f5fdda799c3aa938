/*
 * Maps POST routes onto static SVEvent calls for sending messages, editing stored events and
 * triggers, and reading or setting event-history properties. Most actions bind the same EventModel
 * body but pass only the fields the target call takes.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using ZentaDex.Libs;
using WebAppServerApi.Models;

namespace WebAppServerApi.Controllers;

[ApiController]
[Route("[controller]")]
public class SVEventsController : ControllerBase
{
    /// <summary>
    /// Send, Send1 and Send2 use SVEvent.Send overloads: Message alone, then adding Group, then
    /// adding Priority. They return nothing, so the client gets no result.
    /// </summary>
    [HttpPost("Send")]
    public void Send([FromBody] SendModel model)
    {
        SVEvent.Send(model.Message);
    }
    
    [HttpPost("Send1")]
    public void Send1([FromBody] SendModel model)
    {
        SVEvent.Send(model.Group, model.Message);
    }
    
    [HttpPost("Send2")]
    public void Send2([FromBody] SendModel model)
    {
        SVEvent.Send(model.Group, model.Priority, model.Message);
    }

    [HttpPost("SaveEvent")]
    public bool SaveEvent([FromBody] EventModel model)
    {
        return SVEvent.SaveEvent(model.DocName, model.Alias, model.Type, 
                model.ActionType, model.ActionValue, model.Parameter);
    }

    /// <summary>
    /// RemoveEvent needs only DocName and Alias; any other fields in the body are ignored.
    /// </summary>
    [HttpPost("RemoveEvent")]
    public bool RemoveEvent([FromBody] EventModel model)
    {
        return SVEvent.RemoveEvent(model.DocName, model.Alias);
    }
    
    [HttpPost("GetTriggerHeader")]
    public List<string> GetTriggerHeader([FromBody] EventModel model)
    {
        return SVEvent.GetTriggerHeader(model.DocName);
    }
    
    [HttpPost("GetTriggerInfo")]
    public List<string> GetTriggerInfo([FromBody] EventModel model)
    {
        return SVEvent.GetTriggerInfo(model.DocName, model.Alias);
    }
    
    [HttpPost("GetTriggerStatus")]
    public bool GetTriggerStatus([FromBody] EventModel model)
    {
        return SVEvent.GetTriggerStatus(model.DocName, model.Alias);
    }
    
    [HttpPost("CreateTrigger")]
    public bool CreateTrigger([FromBody] EventModel model)
    {
        return SVEvent.CreateTrigger(model.DocName);
    }
    
    /// <summary>
    /// Takes no request body.
    /// </summary>
    [HttpPost("GetEventProperties")]
    public List<string> GetEventProperties()
    {
        return SVEvent.GetEventProperties();
    }
    
    [HttpPost("SetEventProperties")]
    public bool SetEventProperties([FromBody] EventModel model)
    {
        // Sets four event-history settings in one call: disk saving, never deleting history, days
        // to keep events and the database connection.
        return SVEvent.SetEventProperties(model.SaveEventsToDisk, model.NeverDeleteEventsHistory, 
            model.DaysToKeepEvents, model.DatabaseConnection);
    }
}
