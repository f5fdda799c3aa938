/*
 * Exposes a driver-management HTTP API in which every POST action reads a JSON body into a driver
 * model and passes selected fields straight to the matching static SVDrivers method, returning its
 * result unchanged. No state is kept between requests, and no call order is enforced here; each
 * action stands alone.
 */
using Microsoft.AspNetCore.Mvc;
using ZentaDex.Libs;
using WebAppServerApi.Models;
using SVDriverModel = WebAppServerApi.Models.SVDriverModel;

namespace WebAppServerApi.Controllers;

[ApiController]
[Route("[controller]")]
public class SVDriverController : ControllerBase
{
    [HttpPost("Create")]
    public bool Create([FromBody] SVDriverModel.DriverModel model)
    {
        return SVDrivers.Create(model.DocName, model.Type, model.Configurations);
    }
    
    [HttpPost("Delete")]
    public bool Delete([FromBody] SVDriverModel.DriverModel model)
    {
        return SVDrivers.Delete(model.DocName, model.Type);
    }
    
    [HttpPost("AppendTags")]
    public bool AppendTags([FromBody] SVDriverModel.DriverModel model)
    {
        // AppendTags sends ConfigurationsTags and RemoveTags sends Tags, which are different
        // fields from the Configurations that Create uses.
        return SVDrivers.AppendTags(model.DocName, model.Type, model.ConfigurationsTags);
    }
    
    [HttpPost("RemoveTags")]
    public bool RemoveTags([FromBody] SVDriverModel.DriverModel model)
    {
        return SVDrivers.RemoveTags(model.DocName, model.Type, model.Tags);
    }
    
    /// <summary>
    /// The four read/write actions share DriverReadWriteModel but read different fields: the
    /// trigger actions take Tag, the refresh action takes Time, and SetTagChangedOnWrite takes only
    /// Enable.
    /// </summary>
    [HttpPost("SetTriggerOnRead")]
    public bool SetTriggerOnRead([FromBody] SVDriverModel.DriverReadWriteModel model)
    {
        return SVDrivers.SetTriggerOnRead(model.DocName, model.Type, model.Enable, model.Tag);
    }
    
    [HttpPost("SetRefreshTimeOnRead")]
    public bool SetRefreshTimeOnRead([FromBody] SVDriverModel.DriverReadWriteModel model)
    {
        return SVDrivers.SetRefreshTimeOnRead(model.DocName, model.Type, model.Enable, model.Time);
    }
    
    [HttpPost("SetTriggerOnWrite")]
    public bool SetTriggerOnWrite([FromBody] SVDriverModel.DriverReadWriteModel model)
    {
        return SVDrivers.SetTriggerOnWrite(model.DocName, model.Type, model.Enable, model.Tag);
    }
    
    [HttpPost("SetTagChangedOnWrite")]
    public bool SetTagChangedOnWrite([FromBody] SVDriverModel.DriverReadWriteModel model)
    {
        return SVDrivers.SetTagChangedOnWrite(model.DocName, model.Type, model.Enable);
    }
    
    [HttpPost("GetDriverHeader")]
    public string GetDriverHeader([FromBody] SVDriverModel.DriverModel model)
    {
        // Builds a "||"-separated string by appending a separator after every item and then
        // cutting the last two characters, so ["A","B"] becomes "A||B||" and then "A||B". An empty
        // sequence yields "".
        var data = "";

        foreach (var cfg in SVDrivers.GetDriverHeader(model.DocName, model.Type))
        {
            data += $"{cfg}||";
        }

        return data.Length > 0 
            ? data.Remove(data.Length - 2) 
            : data;
    }
    
    [HttpPost("GetDriverTagsList")]
    public string GetDriverTagsList([FromBody] SVDriverModel.DriverModel model)
    {
        var data = "";

        // Uses the same "||" joining as GetDriverHeader.
        foreach (var tag in SVDrivers.GetDriverTagsList(model.DocName, model.Type))
        {
            data += $"{tag}||";
        }

        return data.Length > 0 
            ? data.Remove(data.Length - 2) 
            : data;
    }
    
    [HttpPost("SetDriverHeaders")]
    public int SetDriverHeaders([FromBody] SVDriverModel.DriverModel model)
    {
        // Returns SVDrivers' int result as is; its meaning is decided there.
        return SVDrivers.SetDriverHeaders(model.DocName, model.Type, model.Configurations);
    }
    
    [HttpPost("OpenTagIntegration")]
    public int OpenTagIntegration([FromBody] SVDriverModel.DriverModel model)
    {
        return SVDrivers.OpenTagIntegration(model.DocName, model.Type);
    }
    
    [HttpPost("BrowseItem")]
    public int BrowseItem([FromBody] SVDriverModel.DriverModel model)
    {
        // The third argument is always an empty string, whatever the body holds.
        return SVDrivers.BrowseItem(model.DocName, model.Type, "");
    }
}
