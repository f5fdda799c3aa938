/*
 * Holds one tag's name, a numeric type code and an untyped value, all set by the constructor.
 */
namespace WebAppServerApi.Classes
{
    public class ViewerTagItem
    {
        public string TagName { get; set; }
        public int Type { get; set; }
        public object Value { get; set; }

        public ViewerTagItem(string tagName, int type, object value)
        {
            TagName = tagName;
            Type = type;
            Value = value;
        }   

    }
}
