/*
 * Exposes POST endpoints under the SVIntegration route that read and write XML or JSON files
 * through ZentaDex.Libs.SVIntegration. They use the body's Path, Node, sValue, Keys and Values
 * fields. Reads return the file as a string, a key-value map or a node list, and writes return the
 * library's boolean result. Both dictionary writers first zip the parallel Keys and Values arrays
 * into a Dictionary before calling the library.
 */
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using WebAppServerApi.Models;

namespace WebAppServerApi.Controllers;

[ApiController]
[Route("[controller]")]
public class SVIntegrationController : ControllerBase
{
    [HttpPost("XmlReadString")]
    public string XmlReadString([FromBody] SVIntegrationModel model)
    {
        var text = ZentaDex.Libs.SVIntegration.XmlReadString(model.Path);
        return text;
    }

   
    [HttpPost("XmlReadDictionary")]
    public Dictionary<string,string> XmlReadDictionary([FromBody] SVIntegrationModel model)
    {
        var d = ZentaDex.Libs.SVIntegration.XmlReadDictionary(model.Path);
        return d;
    }

    
    [HttpPost("XmlReadNodes")]
    public List<string> XmlReadNodes([FromBody] SVIntegrationModel model)
    {
        var d = ZentaDex.Libs.SVIntegration.XmlReadNodes(model.Path, model.Node);
        return d;
    }

    
    [HttpPost("XmlWriteString")]
    public bool XmlWriteString([FromBody] SVIntegrationModel model)
    {
        var res = ZentaDex.Libs.SVIntegration.XmlWriteString(model.Path, model.sValue);
        return res;
    }

    
    [HttpPost("XmlWriteDictionary")]
    public bool XmlWriteDictionary([FromBody] SVIntegrationModel model)
    {
        Dictionary<string, string> d = new Dictionary<string, string>();
        // Pairs Keys[i] with Values[i], and the length of Keys drives the loop. A shorter Values
        // array throws IndexOutOfRangeException, extra Values are silently dropped, and a repeated
        // key makes Add throw ArgumentException before the library is called.
        for(int i = 0; i < model.Keys.Length;i++)
        {
            d.Add(model.Keys[i], model.Values[i]);
        }
        return ZentaDex.Libs.SVIntegration.XmlWriteDictionary(model.Path,d);
    }

    [HttpPost("JsonReadString")]
    public string JsonReadString([FromBody] SVIntegrationModel model)
    {
        var text = ZentaDex.Libs.SVIntegration.JsonReadString(model.Path);
        return text;
    }


    [HttpPost("JsonReadDictionary")]
    public Dictionary<string, string> JsonReadDictionary([FromBody] SVIntegrationModel model)
    {
        var d = ZentaDex.Libs.SVIntegration.JsonReadDictionary(model.Path);
        return d;
    }


    [HttpPost("JsonReadNodes")]
    public List<string> JsonReadNodes([FromBody] SVIntegrationModel model)
    {
        var d = ZentaDex.Libs.SVIntegration.JsonReadNodes(model.Path, model.Node);
        return d;
    }


    [HttpPost("JsonWriteString")]
    public bool JsonWriteString([FromBody] SVIntegrationModel model)
    {
        var res = ZentaDex.Libs.SVIntegration.JsonWriteString(model.Path, model.sValue);
        return res;
    }


    [HttpPost("JsonWriteDictionary")]
    public bool JsonWriteDictionary([FromBody] SVIntegrationModel model)
    {
        Dictionary<string, string> d = new Dictionary<string, string>();
        // Follows the same zipping rules as XmlWriteDictionary: Values must be at least as long as
        // Keys, and every key must be unique.
        for (int i = 0; i < model.Keys.Length; i++)
        {
            d.Add(model.Keys[i], model.Values[i]);
        }
        return ZentaDex.Libs.SVIntegration.JsonWriteDictionary(model.Path, d);
    }
}
