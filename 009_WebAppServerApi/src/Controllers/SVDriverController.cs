/*
 * Exposes driver management over HTTP. Every action is a POST under the SVDriver route that binds
 * a JSON body to one of two model types and passes its fields to the matching static method on
 * ZentaDex.Libs.SVDrivers. Most actions return that method's bool or int result unchanged, while
 * the two list queries join the returned sequence into one string separated by "||". Drivers are
 * addressed by DocName together with Type, and only Create also reads ChannelName.
 */
using Microsoft.AspNetCore.Mvc;

namespace WebAppServerApi.Controllers
{
    /// <summary>
    /// With ApiController, a body that fails model binding or validation gets an automatic 400
    /// response before the action runs.
    /// </summary>
    [ApiController]
    [Route("[controller]")]
    public class SVDriverController : ControllerBase
    {
        [HttpPost("Create")] 
        public bool Create([FromBody] Models.SVDriverModel.DriverModel model) 
            => ZentaDex.Libs.SVDrivers.Create(model.ChannelName, model.DocName, model.Type, model.Configurations);
        
        [HttpPost("Delete")] 
        public bool Delete([FromBody] Models.SVDriverModel.DriverModel model) 
            => ZentaDex.Libs.SVDrivers.Delete(model.DocName, model.Type);
        
        [HttpPost("AppendTags")] 
        public bool AppendTags([FromBody] Models.SVDriverModel.DriverModel model) 
            => ZentaDex.Libs.SVDrivers.AppendTags(model.DocName, model.Type, model.ConfigurationsTags);
        
        [HttpPost("RemoveTags")] 
        public bool RemoveTags([FromBody] Models.SVDriverModel.DriverModel model) 
            => ZentaDex.Libs.SVDrivers.RemoveTags(model.DocName, model.Type, model.Tags);
        
        [HttpPost("SetTriggerOnRead")] 
        public bool SetTriggerOnRead([FromBody] Models.SVDriverModel.DriverReadWriteModel model) 
            => ZentaDex.Libs.SVDrivers.SetTriggerOnRead(model.DocName, model.Type, model.Enable, model.Tag);
        
        [HttpPost("SetRefreshTimeOnRead")] 
        public bool SetRefreshTimeOnRead([FromBody] Models.SVDriverModel.DriverReadWriteModel model) 
            => ZentaDex.Libs.SVDrivers.SetRefreshTimeOnRead(model.DocName, model.Type, model.Enable, model.Time);
        
        [HttpPost("SetTriggerOnWrite")] 
        public bool SetTriggerOnWrite([FromBody] Models.SVDriverModel.DriverReadWriteModel model) => ZentaDex.Libs.SVDrivers.SetTriggerOnWrite(model.DocName, model.Type, model.Enable, model.Tag);
        
        [HttpPost("SetTagChangedOnWrite")] 
        public bool SetTagChangedOnWrite([FromBody] Models.SVDriverModel.DriverReadWriteModel model) 
            => ZentaDex.Libs.SVDrivers.SetTagChangedOnWrite(model.DocName, model.Type, model.Enable);
        
        [HttpPost("GetDriverHeader")] 
        public string GetDriverHeader([FromBody] Models.SVDriverModel.DriverModel model)
        {
            // Builds "p1||p2||...||" and then drops the trailing two characters: for ["A","B"] the
            // loop yields "A||B||" and the result is "A||B". An empty sequence returns "" because
            // the trim is skipped.
            string retVal = "";
            foreach (var p in ZentaDex.Libs.SVDrivers.GetDriverHeader(model.DocName, model.Type))
            {
                retVal += p + "||";
            }

            if (retVal.Length > 0)
                return retVal.Remove(retVal.Length - 2);

            return retVal;
        }
        
        [HttpPost("GetDriverTagsList")] 
        public string GetDriverTagsList([FromBody] Models.SVDriverModel.DriverModel model)
        {
            string retVal = "";
            // Same joining as GetDriverHeader, applied to the tag list.
            foreach (var p in ZentaDex.Libs.SVDrivers.GetDriverTagsList(model.DocName, model.Type))
            {
                retVal += p + "||";
            }

            if (retVal.Length > 0)
                return retVal.Remove(retVal.Length - 2);

            return retVal;
        }
        
        [HttpPost("SetDriverHeaders")] 
        public int SetDriverHeaders([FromBody] Models.SVDriverModel.DriverModel model) => ZentaDex.Libs.SVDrivers.SetDriverHeaders(model.DocName, model.Type, model.Configurations);
        
        [HttpPost("OpenTagIntegration")] 
        public int OpenTagIntegration([FromBody] Models.SVDriverModel.DriverModel model) => ZentaDex.Libs.SVDrivers.OpenTagIntegration(model.DocName, model.Type);
        
        /// <summary>
        /// The third argument is always an empty string, so no body field selects an item.
        /// </summary>
        [HttpPost("BrowseItem")] 
        public int BrowseItem([FromBody] Models.SVDriverModel.DriverModel model) => ZentaDex.Libs.SVDrivers.BrowseItem(model.DocName, model.Type, "");
    }
}
