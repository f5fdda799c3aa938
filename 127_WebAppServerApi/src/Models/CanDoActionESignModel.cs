/*
 * Holds names, a profile, a permission flag and a page identifier as plain get/set properties over
 * private fields, with no validation or defaults beyond the language ones.
 */
namespace WebAppServerApi.Models;

public class CanDoActionESignModel
{
    string DocNameDoc;

    public string DocName
    {
        get { return DocNameDoc; }
        set { DocNameDoc = value; }
    }

    string ObjectNameObjectName;

    public string ObjectName
    {
        get { return ObjectNameObjectName; }
        set { ObjectNameObjectName = value; }
    }

    string ProfileNameProfileName;

    public string ProfileName
    {
        get { return ProfileNameProfileName; }
        set { ProfileNameProfileName = value; }
    }

    bool PermissionPermission;

    /// <summary>
    /// Defaults to false until assigned; nothing here derives it from the name fields.
    /// </summary>
    public bool Permission
    {
        get { return PermissionPermission; }
        set { PermissionPermission = value; }
    }

    string PageGuidPageGuid;

    public string PageGuid
    {
        get { return PageGuidPageGuid; }
        set { PageGuidPageGuid = value; }
    }
}
