/*
 * Holds a tag name, an integer orientation, a flip flag and min/max bounds kept as unparsed
 * strings.
 */
namespace WebAppServerApi.Models
{
    public class DynamicFillGradientModel
    {
        public string tagName { get; set; }
        public int orientation { get; set; }
        public bool flip { get; set; }

        public string minValue { get; set; }
        public string maxValue { get; set; }
    }
}
