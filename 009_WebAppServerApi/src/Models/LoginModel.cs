/*
 * Groups six settable strings with one bool flag; the strings default to null and the flag to
 * false until assigned.
 */
namespace WebAppServerApi.Models;

public class LoginModel
{  
    public string sUser { get; set; }
    
    public string sPassword { get; set; }

    public bool bIsDomainUser { get; set; }
    
    public string OldPassword { get; set; }
    
    public string DomainUser { get; set; }
    
    public string DomainPassword { get; set; }
    
    public string PageGuid { get; set; }
}
