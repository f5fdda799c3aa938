/*
 * Holds a tick count and a flag saying whether it is UTC.
 */
namespace WebAppServerApi.Models
{
    public class ConvertTicksToDateTimeModel
    {
        public bool IsUTC { get; set; }
        public long Ticks { get; set; }
    }
}
