using System;
using System.Collections.Generic;

namespace WPFHelpers.Controls.Images
{
    /// <summary>
    /// ImagesItem比较
    /// </summary>
    public class ImagesItemComparer : IEqualityComparer<ImagesItem>
    {
        /// <summary>
        /// 比较指定的两个ImagesItem对象是否相等
        /// </summary>
        /// <param name="imageA">第一个ImagesItem对象</param>
        /// <param name="imageB">第二个ImagesItem对象</param>
        /// <returns>
        /// 两个对象的值相等时返回true，否则返回false
        /// </returns>
        public bool Equals(ImagesItem imageA, ImagesItem imageB)
        {
            // Equality is whatever ImagesItem.Equals decides. A null imageA throws
            // NullReferenceException, while a null imageB is passed to that method.
            if (imageA.Equals(imageB))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Hashed algorithm for an instance of ImagesItem
        /// </summary>
        /// <param name="obj">The instance on which the hashed algorithm operated</param>
        /// <returns>A instance of hashed pirnicple</returns>
        public int GetHashCode(ImagesItem obj)
        {
            // Must stay consistent with Equals so equal items share a hash code. A null obj
            // throws.
            return obj.GetHashCode();
        }
    }
}
