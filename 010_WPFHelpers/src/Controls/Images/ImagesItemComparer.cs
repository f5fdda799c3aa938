/*
 * Compares ImagesItem values by delegating both equality and hashing to ImagesItem's own Equals
 * and GetHashCode.
 */
using System.Collections.Generic;

namespace WPFHelpers.Controls.Images;

public class ImagesItemComparer : IEqualityComparer<ImagesItem>
{
    public bool Equals(ImagesItem imageA, ImagesItem imageB)
    {
        if (imageA.Equals(imageB))
        {
            return true;
        }

        return false;

    }

    public int GetHashCode(ImagesItem obj)
    {
        return obj.GetHashCode();
    }
}
