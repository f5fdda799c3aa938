/*
 * Exposes POST endpoints that read and write XML and JSON files through the static SVIntegration
 * class, taking the file path from the Path field of an SVIntegrationModel body. Reads return a
 * string, a key/value dictionary or a list of nodes, and writes return the library's bool result.
 * The two dictionary writers first build the dictionary from the model's parallel Keys and Values
 * arrays.
 */
#region Using directives

using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Cors;
using WebAppServerApi.Models;
using System.Text.Json;
#endregion

namespace WebAppServerApi.Controllers
{
    [Route("[controller]")]
    [ApiController]
    public class SVIntegrationController : ControllerBase
    {
        
        #region XML Functions
        [HttpPost("XmlReadString")]
        public string XmlReadString([FromBody] SVIntegrationModel model)
        {
            // The library's string is returned unchanged as the response body.
            return ZentaDex.Libs.SVIntegration.XmlReadString(model.Path);            
        }

        [HttpPost("XmlReadDictionary")]
        public Dictionary<string, string> XmlReadDictionary([FromBody] SVIntegrationModel model)
        {
            return ZentaDex.Libs.SVIntegration.XmlReadDictionary(model.Path);
        }

        [HttpPost("XmlReadNodes")]
        public List<string> XmlReadNodes([FromBody] SVIntegrationModel model)
        {
            // Node is passed along with the path so the library can choose which nodes to list.
            return ZentaDex.Libs.SVIntegration.XmlReadNodes(model.Path, model.Node);
        }

        [HttpPost("XmlWriteString")]
        public bool XmlWriteString([FromBody] SVIntegrationModel model)
        {
            return ZentaDex.Libs.SVIntegration.XmlWriteString(model.Path, model.sValue);
        }

        [HttpPost("XmlWriteDictionary")]
        public bool XmlWriteDictionary([FromBody] SVIntegrationModel model)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            // Keys and Values are paired by index, so Keys ["a","b"] with Values ["1","2"] gives
            // {a:1, b:2}. Keys must not be null, and Values needs at least as many entries as Keys
            // or the indexing throws. A repeated key makes Add throw ArgumentException, and any
            // extra Values are ignored.
            for (int i = 0; i < model.Keys.Length; i++)
            {
                parameters.Add(model.Keys[i], model.Values[i]);
            }
            return ZentaDex.Libs.SVIntegration.XmlWriteDictionary(model.Path, parameters);
        }
        #endregion
        #region JSON Functions
        [HttpPost("JsonReadString")]
        public string JsonReadString([FromBody] SVIntegrationModel model)
        {
            return ZentaDex.Libs.SVIntegration.JsonReadString(model.Path);
        }

        [HttpPost("JsonReadDictionary")]
        public Dictionary<string, string> JsonReadDictionary([FromBody] SVIntegrationModel model)
        {
            return ZentaDex.Libs.SVIntegration.JsonReadDictionary(model.Path);
        }

        [HttpPost("JsonReadNodes")]
        public List<string> JsonReadNodes([FromBody] SVIntegrationModel model)
        {
            // As with the XML version, Node picks which nodes of the JSON file are listed.
            return ZentaDex.Libs.SVIntegration.JsonReadNodes(model.Path, model.Node);
        }

        [HttpPost("JsonWriteString")]
        public bool JsonWriteString([FromBody] SVIntegrationModel model)
        {
            return ZentaDex.Libs.SVIntegration.JsonWriteString(model.Path, model.sValue);
        }

        [HttpPost("JsonWriteDictionary")]
        public bool JsonWriteDictionary([FromBody] SVIntegrationModel model)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            // Uses the same pairing and the same preconditions as XmlWriteDictionary, then hands
            // the dictionary to the JSON writer.
            for (int i = 0; i < model.Keys.Length; i++)
            {
                parameters.Add(model.Keys[i], model.Values[i]);
            }
            return ZentaDex.Libs.SVIntegration.JsonWriteDictionary(model.Path, parameters);
        }
        #endregion
    }
}
