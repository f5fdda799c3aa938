/*
 * Groups four settable strings (Message, Action, Comment and PageGuid), each null until assigned.
 */
namespace WebAppServerApi.Models;

public class AuditLogModel
{
    public string Message { get; set; }
    
    public string Action { get; set; }
    
    public string Comment { get; set; }
    
    public string PageGuid { get; set; }
}
