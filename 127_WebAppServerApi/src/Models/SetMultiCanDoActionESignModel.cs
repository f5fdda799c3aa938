/*
 * Holds document, object and page identifiers plus a combined profiles-and-permissions value, each
 * a string property over a private field.
 */
namespace WebAppServerApi.Models;

public class SetMultiCanDoActionESignModel
{
    string DocName00;

    public string DocName
    {
        get { return DocName00; }
        set { DocName00 = value; }
    }

    string ObjectName00;

    public string ObjectName
    {
        get { return ObjectName00; }
        set { ObjectName00 = value; }
    }

    string ProfilesAndPermissions00;

    /// <summary>
    /// One string; this class neither splits nor checks it.
    /// </summary>
    public string ProfilesAndPermissions
    {
        get { return ProfilesAndPermissions00; }
        set { ProfilesAndPermissions00 = value; }
    }

    string PageGuid00;

    public string PageGuid
    {
        get { return PageGuid00; }
        set { PageGuid00 = value; }
    }
}
