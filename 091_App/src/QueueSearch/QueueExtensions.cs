/*
 * Scans a non-generic Queue from front to back and returns the first element the caller's
 * predicate accepts, or null if none does; it also keeps a static cached value with an emptiness
 * check.
 */
namespace QueueSearch
{
    using System;
    using System.Collections;


    internal static class QueueExtensions
    {
        internal static object CachedValue;
        internal static object FirstMatch(this object queue, object predicate)
        {
            object item = default, result = default;

            // Both arguments arrive as object, so a wrong type throws InvalidCastException here or
            // at the predicate cast.
            IEnumerator enumerator = ((Queue)queue).GetEnumerator();

            
            try
            {
                while (enumerator.MoveNext())
                {
                    item = enumerator.Current;

                    if (((ItemPredicate)predicate).Invoke(item))
                    {
                        // A matching null element returns the same null as no match.
                        result = item;
                        break;
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;

                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            return result;
        }
        internal static bool IsCacheEmpty() { return CachedValue
== null ; }
        internal delegate bool     ItemPredicate(object item );
    }
}
