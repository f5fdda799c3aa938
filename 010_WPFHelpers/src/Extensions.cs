/*
 * Small extension helpers: a near-exact equality test for doubles and a null-or-empty check for
 * non-generic lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace WPFHelpers
{
    public static class Extensions
    {
        public static bool ComparerTo(this double Value, double r)
        {
            return Math.Abs(Value - r) <= double.Epsilon;
        }
        public static bool IsNullOrEmpty(this IList Collection)
        {
            return (Collection == null || Collection.Count < 1);
        }
    }
}
