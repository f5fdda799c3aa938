/*
 * Treats two TunDocument instances as equal when their FullName values are equal, so hash-based
 * collections key documents by that name.
 */
using System;
using System.Collections.Generic;
using TunnelingEditor;

namespace TunnelingEngine
{
    public class TunDocumentEqualityComparer : IEqualityComparer<TunDocument>
    {
        public bool Equals(TunDocument x, TunDocument y)
        {
            return x.FullName.Equals(y.FullName);
        }

        /// <summary>
        /// Hashes only FullName, matching Equals, so equal documents always share a hash.
        /// </summary>
        public int GetHashCode(TunDocument obj)
        {
            return obj.FullName.GetHashCode();
        }
    }
}
