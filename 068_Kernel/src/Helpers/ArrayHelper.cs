using System;

namespace Kernel.Helpers
{
    /// <summary>
    /// Array slices for the grid helpers (the last row of a history table without its time column).
    /// </summary>
    public static class ArrayHelper
    {
        /// <summary>
        /// The length items of data from index on, as a new array.
        /// </summary>
        public static T[] SubArray<T>(T[] data, int index, int length)
        {
            T[] result = new T[length];
            Array.Copy(data, index, result, 0, length);
            return result;
        }
    }
}
