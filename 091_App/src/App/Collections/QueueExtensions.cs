/*
 * Finds the first item in a Queue that a predicate accepts, and separately reports whether a
 * shared static object has been set.
 */
using System;
using System.Collections;

namespace App.Collections
{
    internal static class QueueExtensions
    {
        /// <summary>
        /// Both arguments are cast, so a non-Queue or non-ItemPredicate argument throws. A null
        /// result means either no match, an empty queue, or a matching null item.
        /// </summary>
        internal static object FirstMatch(this object e, object m)
        {
            object s, k = null;
            var t = ((Queue)e).GetEnumerator();

            try
            {
                while (t.MoveNext())
                {
                    s = t.Current;
                    if (((ItemPredicate)m)(s))
                    {
                        k = s;
                        break;
                    }
                }
            }
            finally
            {
                // The non-generic enumerator type doesn't promise IDisposable, so disposal is
                // tested first.
                var disposable = t as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }

            return k;
        }

        internal delegate bool ItemPredicate(object item);

        internal static object Instance;

        /// <summary>
        /// True until Instance is assigned.
        /// </summary>
        internal static bool IsUninitialized()
        {
            return Instance == null;
        }
    }
}
