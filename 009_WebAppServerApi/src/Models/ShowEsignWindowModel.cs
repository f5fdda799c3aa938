/*
 * Groups five settable strings and the CanESign flag; the strings start null and CanESign starts
 * false until set.
 */
namespace WebAppServerApi.Models;

public class ShowEsignWindowModel
{
    public string User { get; set; }
    
    public string Password { get; set; }
    
    public string Comment { get; set; }
    
    public string Params { get; set; }
    
    public bool CanESign { get; set; }
    
    public string PageGuid { get; set; }
}
