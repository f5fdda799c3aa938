/*
 * Generic array helpers: one appends an array onto another, and the other copies a range out of an
 * array into a new array.
 */
using System;
using System.Collections.Generic;

namespace Kernel.Helpers
{
    public static class ArrayExtensions
    {
        public static T[] Add<T>(this T[] buffer, T[] bytesToAdd)
        {
            var index = buffer.Length;
            // Array.Resize allocates a new array and copies the old items into it. The caller's
            // array is therefore left unchanged, and only the returned array holds the added
            // items.
            Array.Resize(ref buffer, newSize: buffer.Length + bytesToAdd.Length);

            bytesToAdd.CopyTo(buffer, index);

            return buffer;
        }

        public static T[] Split<T>(this T[] buffer, int indexStart, int length)
        {
            // Copies length items starting at indexStart into a fresh array. For a 10-item buffer
            // with start 4 and length 3, the result holds items 4, 5 and 6.
            var finalBuffer = new T[length];
            // If the range is out of bounds, the details are printed and the exception is
            // passed on to the caller.
            try
            {
                Array.Copy(buffer, indexStart, finalBuffer, 0, length);
            }
            catch (Exception e)
            {
                Console.WriteLine("An expcetion was thrown while splitting the package");
                Console.WriteLine(">> Buffer");
                Console.WriteLine(">> Buffer Size = {0}", buffer.Length);
                Console.WriteLine(">> Start Index = {0}", indexStart);
                Console.WriteLine(">> Length = {0}", length);
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
                throw;
            }
            return finalBuffer;
        }
    }
}
