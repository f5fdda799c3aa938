/*
 * Wraps a single settable pageGuid string, which stays null until assigned.
 */
namespace WebAppServerApi.Models;

public class PageGuidModel
{
    public string pageGuid { get; set; }
}
