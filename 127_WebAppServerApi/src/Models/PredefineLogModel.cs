/*
 * Pairs an integer code with a string array of parameters; Params stays null unless set.
 */
namespace WebAppServerApi.Models
{
    public class PredefineLogModel
    {
        public int Code { get; set; }
        public string[] Params { get; set; }
    }
}
