/*
 * Exposes POST endpoints that pass fields of a JSON request body to static SVIntegration methods
 * named for XML and JSON reads and writes, and return those results directly. Every action binds
 * the same SVIntegrationModel type. All actions use Path, the node readers also use Node, and the
 * string writers use sValue. The dictionary writers first pair the Keys and Values arrays into a
 * dictionary. The controller has no fields, so nothing is kept between requests.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using Microsoft.AspNetCore.Http.Headers;
using ZentaDex.Libs;
using WebAppServerApi.Models;


namespace WebAppServerApi.Controllers
{
    [Route("[controller]")]
    [ApiController]
    public class SVIntegrationController : ControllerBase
    {
        /// <summary>
        /// This template combines with the class-level "[controller]" route, so the action answers
        /// POST SVIntegration/XmlReadString; every other action follows the same pattern.
        /// </summary>
        [HttpPost("XmlReadString")]
        public string XmlReadString([FromBody] SVIntegrationModel model)
        {
            return SVIntegration.XmlReadString(model.Path);
        }

        [HttpPost("XmlReadDictionary")]
        public Dictionary<string, string> XmlReadDictionary([FromBody] SVIntegrationModel model)
        {
            return SVIntegration.XmlReadDictionary(model.Path);
        }

        [HttpPost("XmlReadNodes")]
        public List<string> XmlReadNodes([FromBody] SVIntegrationModel model)
        {
            return SVIntegration.XmlReadNodes(model.Path, model.Node);
        }

        [HttpPost("XmlWriteString")]
        public bool XmlWriteString([FromBody] SVIntegrationModel model)
        {
            return SVIntegration.XmlWriteString(model.Path, model.sValue);
        }

        [HttpPost("XmlWriteDictionary")]
        public bool XmlWriteDictionary([FromBody] SVIntegrationModel model)
        {
            Dictionary<string, string> keyValuePairs = new Dictionary<string, string>();

            // Keys and Values are paired by index: Keys ["a","b"] with Values ["1","2"] gives
            // {a:"1", b:"2"}. Values needs at least Keys.Length entries or indexing throws, and
            // any extra Values are ignored. A repeated key makes Dictionary.Add throw
            // ArgumentException before the write call runs.
            for (int i = 0; i < model.Keys.Length; i++)
            {
                keyValuePairs.Add(model.Keys[i], model.Values[i]);
            }

            return SVIntegration.XmlWriteDictionary(model.Path, keyValuePairs);
        }

        [HttpPost("JsonReadString")]
        public string JsonReadString([FromBody] SVIntegrationModel model)
        {
            return SVIntegration.JsonReadString(model.Path);
        }

        [HttpPost("JsonReadDictionary")]
        public Dictionary<string, string> JsonReadDictionary([FromBody] SVIntegrationModel model)
        {
            return SVIntegration.JsonReadDictionary(model.Path);
        }

        [HttpPost("JsonReadNodes")]
        public List<string> JsonReadNodes([FromBody] SVIntegrationModel model)
        {
            return SVIntegration.JsonReadNodes(model.Path, model.Node);
        }

        [HttpPost("JsonWriteString")]
        public bool JsonWriteString([FromBody] SVIntegrationModel model)
        {
            return SVIntegration.JsonWriteString(model.Path, model.sValue);
        }

        [HttpPost("JsonWriteDictionary")]
        public bool JsonWriteDictionary([FromBody] SVIntegrationModel model)
        {
            Dictionary<string, string> keyValuePairs = new Dictionary<string, string>();

            // Pairs Keys and Values by index with the same length and duplicate-key rules as
            // XmlWriteDictionary.
            for (int i = 0; i < model.Keys.Length; i++)
            {
                keyValuePairs.Add(model.Keys[i], model.Values[i]);
            }

            return SVIntegration.JsonWriteDictionary(model.Path, keyValuePairs);
        }
    }
}
