using System.Windows.Controls;

namespace HistoryEditor
{
    public partial class HistoryView : ScrollViewer
    {
        /// <summary>
        /// A character a tag name may not hold (the names the paste accepts are letters, digits, '_', '.', '[' and ']').
        /// </summary>
        private static bool IsInvalidTagChar(char c)
        {
            return !((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '_');
        }

        private static bool HasTagName(HistoryItem item)
        {
            return !string.IsNullOrEmpty(item.TagName);
        }

        private static bool IsTagMissing(HistoryItem item)
        {
            return string.IsNullOrEmpty(item.TagName);
        }
    }
}
