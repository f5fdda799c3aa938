/*
 * Extension helpers for generic arrays. Add returns a longer array that holds the original
 * elements followed by another array's elements. Split copies a contiguous slice into a new array,
 * and if that copy fails it prints the buffer size, start index and length before rethrowing.
 */
using System;

namespace Kernel.Helpers
{
    public static class ArrayExtensions
    {
        public static T[] Add<T>(this T[] buffer, T[] bytesToAdd)
        {
            int posicao = buffer.Length;
            // Array.Resize only updates the local parameter, so the caller's variable still refers
            // to the old array and the result must be taken from the return value; for example,
            // lengths 3 and 2 give a 5-element array with the added items at indices 3 and 4.
            System.Array.Resize(ref buffer, buffer.Length + bytesToAdd.Length);

            bytesToAdd.CopyTo(buffer, posicao);

            return buffer;
        }

        public static T[] Split<T>(this T[] buffer, int indexStart, int length)
        {
            var novoBuffer = new T[length];
            try
            {
                // On a bad range the exception is logged and then rethrown to the caller.
                System.Array.Copy(buffer, indexStart, novoBuffer, 0, length);
            }
            catch (Exception exception)
            {
                Console.WriteLine("An expcetion was thrown while splitting the package");
                Console.WriteLine(">> Buffer");
                Console.WriteLine(">> Buffer Size = {0}", buffer.Length);
                Console.WriteLine(">> Start Index = {0}", indexStart);
                Console.WriteLine(">> Length = {0}", length);

                Console.WriteLine(exception.Message);
                Console.WriteLine(exception.StackTrace);
                throw;
            }

            return novoBuffer;
        }
    }
}
