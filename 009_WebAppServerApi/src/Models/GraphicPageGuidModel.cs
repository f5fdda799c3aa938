/*
 * Pairs two settable strings, graphicName and pageGuid, both null by default.
 */
namespace WebAppServerApi.Models;

public class GraphicPageGuidModel
{
    public string graphicName { get; set; }
    
    public string pageGuid { get; set; }
}
