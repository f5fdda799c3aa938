namespace WebAppServerApi.Models;

/// <summary>
/// Request body of the SVSecurity user routes (addUser, removeUser, getUserProfile,
/// getUserProfileFromLogin). Written from SVSecurityController.
/// </summary>
public class UserModel
{
    public string sName { get; set; }

    public string sLogin { get; set; }

    public string sPassword { get; set; }

    public string sProfile { get; set; }
}
