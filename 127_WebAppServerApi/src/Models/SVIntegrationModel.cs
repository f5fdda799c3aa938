namespace WebAppServerApi.Models;

/// <summary>
/// Request body of the SVIntegration routes: the file Path, the Node to read, the text sValue to
/// write, and Keys/Values (same length) for the dictionary writes. Written from SVIntegrationController.
/// </summary>
public class SVIntegrationModel
{
    public string Path { get; set; }

    public string Node { get; set; }

    public string sValue { get; set; }

    public string[] Keys { get; set; }

    public string[] Values { get; set; }
}
