/*
 * Compares VideosItem values for hashed collections by delegating both equality and hash code to
 * the item's own Equals and GetHashCode.
 */
using System.Collections.Generic;

namespace WPFHelpers.Controls.Videos
{
    public class VideosItemComparer : IEqualityComparer<VideosItem>
    {
        public bool Equals(VideosItem? imageA, VideosItem? imageB)
        {
            if (imageA.Equals(imageB)) return true;
            return false;
        }
        public int GetHashCode(VideosItem obj)
        {
            return obj.GetHashCode();
        }
    }
}
