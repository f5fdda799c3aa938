/*
 * Groups three settable strings (UserName, ProfileName and PageGuid), each null until set.
 */
namespace WebAppServerApi.Models;

public class ChangeUserProfileModel
{
    public string UserName { get; set; }
    
    public string ProfileName { get; set; }
    
    public string PageGuid { get; set; }
}
