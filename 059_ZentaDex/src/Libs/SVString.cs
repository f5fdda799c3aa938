/*
 * Exposes System.String operations as static methods, turning the string's own instance methods
 * into statics that take the target text as a leading source parameter. Nearly every body forwards
 * straight to the framework string API, so results and exceptions for null input, out-of-range
 * indices or bad format strings are those of that API. Concat(object) is the one method with real
 * logic of its own: it expands arrays and List<T> of primitive types into their elements before
 * joining them. The class has no fields, keeps no state between calls and needs no call order.
 * Most members carry a DrasaLin attribute pairing a signature text with an identifier text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Kernel;

namespace ZentaDex.Libs
{
    /// <summary>
    /// Abstract and made only of static members, so it cannot be instantiated directly and is used
    /// purely as a set of string operations.
    /// </summary>
    [BriteDex()]
    public abstract class SVString
    {
        /// <summary>
        /// Culture-sensitive comparison under the current culture: negative when strA sorts first,
        /// zero when equal, positive otherwise; a null sorts before any non-null string and two
        /// nulls compare equal.
        /// </summary>
        [DrasaLin("int Compare(string strA, string strB)", "ZentaDex_PHIString_Compare1")]
        public static int Compare(string strA, string strB)
        {
            return string.Compare(strA, strB);
        }
        /// <summary>
        /// Same as the two-string form, but with ignoreCase true letters differing only by case
        /// compare equal, so "abc" and "ABC" give 0.
        /// </summary>
        [DrasaLin("int Compare(string strA, string strB, bool ignoreCase)", "ZentaDex_PHIString_Compare2")]
        public static int Compare(string strA, string strB, bool ignoreCase)
        {
            return string.Compare(strA, strB, ignoreCase);
        }

        /// <summary>
        /// Compares at most length characters starting at indexA in strA and indexB in strB; for
        /// example Compare("xabc", 1, "abcd", 0, 3) compares "abc" with "abc" and returns 0.
        /// </summary>
        [DrasaLin("int Compare(string strA, int indexA, string strB, int indexB, int length)", "ZentaDex_PHIString_Compare3")]       
        public static int Compare(string strA, int indexA, string strB, int indexB, int length)
        {
            return string.Compare(strA, indexA, strB, indexB, length);
        }
        /// <summary>
        /// Range form with the ignoreCase switch; the range handling is the same as in the overload
        /// above.
        /// </summary>
        [DrasaLin("int Compare(string strA, int indexA, string strB, int indexB, int length, bool ignoreCase)", "ZentaDex_PHIString_Compare4")]
        public static int Compare(string strA, int indexA, string strB, int indexB, int length, bool ignoreCase)
        {
            return string.Compare(strA, indexA, strB, indexB, length, ignoreCase);
        }
        /// <summary>
        /// Ordinal comparison by UTF-16 code unit values, independent of culture; "a" against "B"
        /// is positive because 'a' (97) is above 'B' (66), whereas the culture-sensitive Compare
        /// puts "a" first.
        /// </summary>
        [DrasaLin("int CompareOrdinal(string strA, string strB)", "ZentaDex_PHIString_CompareOrdinal2")]
        public static int CompareOrdinal(string strA, string strB)
        {
            return string.CompareOrdinal(strA, strB);
        }
        /// <summary>
        /// Ordinal comparison over a range of up to length characters starting at indexA and
        /// indexB.
        /// </summary>
        [DrasaLin("int CompareOrdinal(string strA, int indexA, string strB, int indexB, int length)", "ZentaDex_PHIString_CompareOrdinal1")]
        public static int CompareOrdinal(string strA, int indexA, string strB, int indexB, int length)
        {
            return string.CompareOrdinal(strA, indexA, strB, indexB, length);
        }
        /// <summary>
        /// Converts each element with ToString and joins them with no separator; null elements add
        /// nothing.
        /// </summary>
        [DrasaLin("string Concat(object[] args)", "ZentaDex_PHIString_Concat5")]
        public static string Concat(object[] args)
        {
            return string.Concat(args);
        }
        /// <summary>
        /// Appends each element's ToString text in enumeration order, with null elements
        /// contributing nothing.
        /// </summary>
        [DrasaLin("string Concat(IEnumerable<T> values)", "ZentaDex_PHIString_Concat6")]
        public static string Concat(IEnumerable<object> values)
        {
            return string.Concat(values);
        }
        /// <summary>
        /// Unpacks a single argument that is an array or List&lt;T&gt; of bool, byte, char,
        /// decimal, double, float, int, long or short into its elements, so Concat(new int[] { 1,
        /// 2, 3 }) gives "123" rather than the container's ToString text such as "System.Int32[]".
        /// Any other value, including null or an array of another element type, goes to the
        /// single-object overload instead.
        /// </summary>
        [DrasaLin("string Concat(object arg0)", "ZentaDex_PHIString_Concat1")]
        public static string Concat(object arg0)
        {
            string text;
            // Type tests run in order and the first match wins; Cast<object> boxes each element so
            // the generic Concat sees a sequence of objects.
            if (arg0 is bool[] bools)
            {
                text = string.Concat(bools.Cast<object>());
            }
            else if (arg0 is byte[] bytes)
            {
                text = string.Concat(bytes.Cast<object>());
            }
            else if (arg0 is char[] chars)
            {
                // Each char's ToString is the char itself, so ['h', 'i'] gives "hi", the same text
                // as building a string from the array.
                text = string.Concat(chars.Cast<object>());
            }
            else if (arg0 is decimal[] decimals)
            {
                // Decimal, double and float elements are formatted with the current culture, so
                // 1.5 can come out as "1,5" where the decimal separator is a comma.
                text = string.Concat(decimals.Cast<object>());
            }
            else if (arg0 is double[] doubles)
            {
                text = string.Concat(doubles.Cast<object>());
            }
            else if (arg0 is float[] floats)
            {
                text = string.Concat(floats.Cast<object>());
            }
            else if (arg0 is int[] ints)
            {
                text = string.Concat(ints.Cast<object>());
            }
            else if (arg0 is long[] longs)
            {
                text = string.Concat(longs.Cast<object>());
            }
            else if (arg0 is short[] shorts)
            {
                text = string.Concat(shorts.Cast<object>());
            }
            else if (arg0 is List<bool> boolList)
            {
                // The List<T> branches repeat the array cases for the same nine element types; a
                // List of any other type, or another collection such as an IEnumerable<int>, is
                // not expanded.
                text = string.Concat(boolList.Cast<object>());
            }
            else if (arg0 is List<byte> byteList)
            {
                text = string.Concat(byteList.Cast<object>());
            }
            else if (arg0 is List<char> charList)
            {
                text = string.Concat(charList.Cast<object>());
            }
            else if (arg0 is List<decimal> decimalList)
            {
                text = string.Concat(decimalList.Cast<object>());
            }
            else if (arg0 is List<double> doubleList)
            {
                text = string.Concat(doubleList.Cast<object>());
            }
            else if (arg0 is List<float> floatList)
            {
                text = string.Concat(floatList.Cast<object>());
            }
            else if (arg0 is List<int> intList)
            {
                text = string.Concat(intList.Cast<object>());
            }
            else if (arg0 is List<long> longList)
            {
                text = string.Concat(longList.Cast<object>());
            }
            else if (arg0 is List<short> shortList)
            {
                text = string.Concat(shortList.Cast<object>());
            }
            else
            {
                // Fallback for every other input: returns the value's ToString text, or an empty
                // result for a null arg0.
                text = string.Concat(arg0);
            }

            return text;
        }

        /// <summary>
        /// Appends the ToString text of both arguments; a null argument adds nothing, so
        /// Concat(null, 5) gives "5".
        /// </summary>
        [DrasaLin("string Concat(object arg0, object arg1)", "ZentaDex_PHIString_Concat2")]
        public static string Concat(object arg0, object arg1)
        {
            return string.Concat(arg0, arg1);
        }
        /// <summary>
        /// Three-argument form with the same null handling.
        /// </summary>
        [DrasaLin("string Concat(object arg0, object arg1, object arg2)", "ZentaDex_PHIString_Concat3")]
        public static string Concat(object arg0, object arg1, object arg2)
        {
            return string.Concat(arg0, arg1, arg2);
        }
        [DrasaLin("string Concat(object arg0, object arg1, object arg2, object arg3)", "ZentaDex_PHIString_Concat4")]
        public static string Concat(object arg0, object arg1, object arg2, object arg3)
        {
            // The four arguments are gathered into a span in argument order and concatenated as
            // one sequence, with null entries adding nothing.
            Span<object> args = [arg0, arg1, arg2, arg3];
            return string.Concat(args);
        }
        [DrasaLin("string Copy(string str)", "ZentaDex_PHIString_Copy")]
        public static string Copy(string str)
        {
            // string.Clone returns the same instance, so the result is reference-equal to str and
            // no new string is made; a null str throws NullReferenceException.
            return (string)str.Clone();
        }
        [DrasaLin("bool Equals(string a, string b)", "ZentaDex_PHIString_Equals")]
        public static bool Equals(string a, string b)
        {
            // Ordinal, case-sensitive equality; two nulls are equal and a null never equals a
            // non-null string.
            return string.Equals(a, b);
        }
        [DrasaLin("string Format(string format, object arg0)", "ZentaDex_PHIString_Format1")]
        public static string Format(string format, object arg0)
        {
            // Replaces {0} in format with arg0's text; a placeholder index beyond the supplied
            // arguments, such as {1} here, raises FormatException.
            return string.Format(format, arg0);
        }
        [DrasaLin("string Format(string format, object arg0, object arg1)", "ZentaDex_PHIString_Format2")]
        public static string Format(string format, object arg0, object arg1)
        {
            // Example: Format("{0}-{1}", 3, 4) gives "3-4".
            return string.Format(format, arg0, arg1);
        }
        [DrasaLin("string Format(string format, object arg0, object arg1, object arg2)", "ZentaDex_PHIString_Format3")]
        public static string Format(string format, object arg0, object arg1, object arg2)
        {
            // {0}, {1} and {2} map to arg0, arg1 and arg2 in that order.
            return string.Format(format, arg0, arg1, arg2);
        }
        [DrasaLin("string Format(string format, object[] args)", "ZentaDex_PHIString_Format4")]
        public static string Format(string format, object[] args)
        {
            // Placeholders index into args, so a format using {2} needs at least three elements.
            return string.Format(format, args);
        }
        [DrasaLin("string Intern(string str)", "ZentaDex_PHIString_Intern")]
        public static string Intern(string str)
        {
            // Returns the pooled instance equal to str, adding str to the intern pool when it is
            // absent; equal strings interned this way then share one reference.
            return string.Intern(str);
        }
        [DrasaLin("string IsInterned(string str)", "ZentaDex_PHIString_IsInterned")]
        public static string IsInterned(string str)
        {
            // Returns the pooled reference when an equal string is already interned and null
            // otherwise, without adding anything to the pool.
            return string.IsInterned(str);
        }
        [DrasaLin("bool IsNullOrEmpty(string value)", "ZentaDex_PHIString_IsNullOrEmpty")]
        public static bool IsNullOrEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }
        [DrasaLin("bool IsNullOrWhiteSpace(string value)", "ZentaDex_PHIString_IsNullOrWhiteSpace")]
        public static bool IsNullOrWhiteSpace(string value)
        {
            // Also true when every character is white space, so "  \t" gives true.
            return string.IsNullOrWhiteSpace(value);
        }
        [DrasaLin("string Join(string separator, object[] values)", "ZentaDex_PHIString_Join1")]
        public static string Join(string? separator, object[] values)
        {
            // Puts separator between the ToString text of consecutive elements; a null separator
            // acts as no separator, so Join(",", [1, null, 3]) gives "1,,3".
            return string.Join(separator, values);
        }
        [DrasaLin("string Join(string separator, IEnumerable<object> values)", "ZentaDex_PHIString_Join2")]
        public static string Join(string? separator, IEnumerable<object?> values)
        {
            // Enumerates values once, in order, joining each element's text with separator.
            return string.Join(separator, values);
        }
        [DrasaLin("string Join(string separator, string[] value, int startIndex, int count)", "ZentaDex_PHIString_Join3")]
        public static string Join(string? separator, string[] value, int startIndex, int count)
        {
            // Joins only value[startIndex] through value[startIndex + count - 1]; Join("-", ["a",
            // "b", "c", "d"], 1, 2) gives "b-c".
            return string.Join(separator, value, startIndex, count);
        }        
        [DrasaLin("object Clone(string value)", "ZentaDex_PHIString_Clone")]
        public static object Clone(string value)
        {
            // Returns value itself typed as object, the same reference as the input.
            return value.Clone();
        }
        [DrasaLin("bool Contains(string source, string value)", "ZentaDex_PHIString_Contains")]
        public static bool Contains(string source, string value)
        {
            // Ordinal, case-sensitive substring test.
            return source.Contains(value);
        }
        [DrasaLin("char[] CopyTo(string source, int sourceIndex, char[] destination, int destinationIndex, int count)", "ZentaDex_PHIString_CopyTo")]
        public static char[] CopyTo(string source,int sourceIndex,char[] destination,int destinationIndex,int count)
        {
            // Writes count characters from source, starting at sourceIndex, into the caller's
            // destination at destinationIndex; the array is changed in place and that same array
            // is returned, so the result and the argument are one object.
            source.CopyTo(sourceIndex, destination, destinationIndex, count);
            return destination;
        }
        [DrasaLin("bool EndsWith(string source, string value)", "ZentaDex_PHIString_EndsWith")]
        public static bool EndsWith(string source, string value)
        {
            // Uses a culture-sensitive comparison under the current culture, unlike Contains,
            // which is ordinal.
            return source.EndsWith(value);
        }
        [DrasaLin("int GetHashCode(string source)", "ZentaDex_PHIString_GetHashCode")]
        public static int GetHashCode(string source)
        {
            // String hash codes are randomized per process on .NET Core, so these values should
            // not be stored or compared across runs.
            return source.GetHashCode();
        }
        [DrasaLin("int IndexOf(string source, string value)", "ZentaDex_PHIString_IndexOf1")]
        public static int IndexOf(string source, string value)
        {
            // Culture-sensitive search; returns the start index of the first match or -1.
            return source.IndexOf(value);
        }
        [DrasaLin("int IndexOf(string source, string value, int startIndex)", "ZentaDex_PHIString_IndexOf2")]
        public static int IndexOf(string source, string value, int startIndex)
        {
            // Searches from startIndex to the end; IndexOf("abcabc", "bc", 2) skips the match at 1
            // and returns 4.
            return source.IndexOf(value,startIndex);
        }
        [DrasaLin("int IndexOf(string source, string value, int startIndex, int count)", "ZentaDex_PHIString_IndexOf3")]
        public static int IndexOf(string source, string value,int startIndex,int count)
        {
            // Searches only the count characters beginning at startIndex, and a match must lie
            // entirely inside that window.
            return source.IndexOf(value,startIndex,count);
        }
        [DrasaLin("int IndexOf(string source, char value)", "ZentaDex_PHIString_IndexOf4")]
        public static int IndexOf(string source,char value)
        {
            // Character searches are ordinal, unlike the string overloads above.
            return source.IndexOf(value);
        }
        [DrasaLin("int IndexOf(string source, char value, int startIndex)", "ZentaDex_PHIString_IndexOf5")]
        public static int IndexOf(string source,char value,int startIndex)
        {
            // Returns -1 when value does not occur at or after startIndex.
            return source.IndexOf(value,startIndex);
        }
        [DrasaLin("int IndexOf(string source, char value, int startIndex, int count)", "ZentaDex_PHIString_IndexOf6")]
        public static int IndexOf(string source, char value,int startIndex,int count)
        {
            // The window covers positions startIndex to startIndex + count - 1; IndexOf("abcabc",
            // 'a', 1, 3) checks indices 1 to 3 and returns 3.
            return source.IndexOf(value,startIndex,count);
        }
        [DrasaLin("int IndexOfAny(string source, char[] anyOf)", "ZentaDex_PHIString_IndexOfAny1")]
        public static int IndexOfAny(string source,char[] anyOf)
        {
            // Returns the first position holding any character of anyOf, or -1 when none occurs.
            return source.IndexOfAny(anyOf);
        }
        [DrasaLin("int IndexOfAny(string source, char[] anyOf, int startIndex)", "ZentaDex_PHIString_IndexOfAny2")]
        public static int IndexOfAny(string source,char[] anyOf,int startIndex)
        {
            // Same search, starting at startIndex.
            return source.IndexOfAny(anyOf,startIndex);
        }
        [DrasaLin("int IndexOfAny(string source, char[] anyOf, int startIndex, int count)", "ZentaDex_PHIString_IndexOfAny3")]
        public static int IndexOfAny(string source, char[] anyOf,int startIndex,int count)
        {
            // Same search, limited to count characters from startIndex.
            return source.IndexOfAny(anyOf, startIndex, count);
        }
        [DrasaLin("string Insert(string source, int startIndex, string value)", "ZentaDex_PHIString_Insert")]
        public static string Insert(string source, int startIndex, string value)
        {
            // Returns a new string with value inserted before position startIndex; Insert("abc",
            // 1, "X") gives "aXbc", and a startIndex equal to the length appends.
            return source.Insert(startIndex, value);
        }
        [DrasaLin("bool IsNormalized(string source)", "ZentaDex_PHIString_IsNormalized")]
        public static bool IsNormalized(string source)
        {
            // Checks against Unicode normalization form C.
            return source.IsNormalized();
        }
        [DrasaLin("int LastIndexOf(string source, char value)", "ZentaDex_PHIString_LastIndexOf4")]
        public static int LastIndexOf(string source,char value)
        {
            // Searches backward from the last character.
            return source.LastIndexOf(value);
        }
        [DrasaLin("int LastIndexOf(string source, char value, int startIndex)", "ZentaDex_PHIString_LastIndexOf5")]
        public static int LastIndexOf(string source,char value,int startIndex)
        {
            // Searches backward from startIndex toward index 0; LastIndexOf("abcabc", 'a', 4)
            // checks index 4 and then 3, and returns 3.
            return source.LastIndexOf(value,startIndex);
        }
        [DrasaLin("int LastIndexOf(string source, char value, int startIndex, int count)", "ZentaDex_PHIString_LastIndexOf6")]
        public static int LastIndexOf(string source, char value, int startIndex,int count)
        {
            // The window is the count characters ending at startIndex, positions startIndex -
            // count + 1 through startIndex.
            return source.LastIndexOf(value, startIndex, count);
        }
        [DrasaLin("int LastIndexOf(string source, string value)", "ZentaDex_PHIString_LastIndexOf1")]
        public static int LastIndexOf(string source,string value)
        {
            // Culture-sensitive, like the forward string search.
            return source.LastIndexOf(value);
        }
        [DrasaLin("int LastIndexOf(string source, string value, int startIndex)", "ZentaDex_PHIString_LastIndexOf2")]
        public static int LastIndexOf(string source,string value,int startIndex)
        {
            return source.LastIndexOf(value,startIndex);
        }
        [DrasaLin("int LastIndexOf(string source, string value, int startIndex, int count)", "ZentaDex_PHIString_LastIndexOf3")]
        public static int LastIndexOf(string source, string value, int startIndex,int count)
        {
            // The backward window rule is the same as in the char overload with count.
            return source.LastIndexOf(value, startIndex, count);
        }
        [DrasaLin("int LastIndexOfAny(string source, char[] anyOf)", "ZentaDex_PHIString_LastIndexOfAny1")]
        public static int LastIndexOfAny(string source,char[] anyOf)
        {
            // Returns the last position holding any character of anyOf, or -1.
            return source.LastIndexOfAny(anyOf);
        }
        [DrasaLin("int LastIndexOfAny(string source, char[] anyOf, int startIndex)", "ZentaDex_PHIString_LastIndexOfAny2")]
        public static int LastIndexOfAny(string source,char[] anyOf,int startIndex)
        {
            return source.LastIndexOfAny(anyOf,startIndex);
        }
        [DrasaLin("int LastIndexOfAny(string source, char[] anyOf, int startIndex, int count)", "ZentaDex_PHIString_LastIndexOfAny3")]
        public static int LastIndexOfAny(string source, char[] anyOf,int startIndex,int count)
        {
            return source.LastIndexOfAny(anyOf, startIndex, count);
        }
        [DrasaLin("string Normalize(string source)", "ZentaDex_PHIString_Normalize")]
        public static string Normalize(string source)
        {
            // Returns the text in normalization form C.
            return source.Normalize();
        }
        [DrasaLin("string PadLeft(string source, int totalWidth)", "ZentaDex_PHIString_PadLeft1")]
        public static string PadLeft(string source,int totalWidth)
        {
            // Pads with spaces on the left up to totalWidth; a totalWidth no greater than the
            // current length returns the text unchanged, and a negative one throws
            // ArgumentOutOfRangeException.
            return source.PadLeft(totalWidth);
        }
        [DrasaLin("string PadLeft(string source, int totalWidth, char paddingChar)", "ZentaDex_PHIString_PadLeft2")]
        public static string PadLeft(string source,int totalWidth,char paddingChar)
        {
            // Example: PadLeft("7", 3, '0') gives "007".
            return source.PadLeft(totalWidth,paddingChar);
        }
        [DrasaLin("string PadRight(string source, int totalWidth)", "ZentaDex_PHIString_PadRight1")]
        public static string PadRight(string source,int totalWidth)
        {
            // Adds trailing spaces up to totalWidth, with the same width rules as PadLeft.
            return source.PadRight(totalWidth);
        }
        [DrasaLin("string PadRight(string source, int totalWidth, char paddingChar)", "ZentaDex_PHIString_PadRight2")]
        public static string PadRight(string source,int totalWidth,char paddingChar)
        {
            return source.PadRight(totalWidth,paddingChar);
        }
        [DrasaLin("string Remove(string source, int startIndex)", "ZentaDex_PHIString_Remove1")]
        public static string Remove(string source,int startIndex)
        {
            // Drops everything from startIndex to the end; Remove("hello", 2) gives "he".
            return source.Remove(startIndex);
        }
        [DrasaLin("string Remove(string source, int startIndex, int count)", "ZentaDex_PHIString_Remove2")]
        public static string Remove(string source,int startIndex,int count)
        {
            // Drops count characters at startIndex; Remove("hello", 1, 3) gives "ho".
            return source.Remove(startIndex,count);
        }
        [DrasaLin("string Replace(string source, string oldValue, string newValue)", "ZentaDex_PHIString_Replace1")]
        public static string Replace(string source,string oldValue,string newValue)
        {
            // Replaces every non-overlapping occurrence using an ordinal search; a null newValue
            // deletes the matches, and an empty oldValue throws ArgumentException.
            return source.Replace(oldValue,newValue);
        }
        [DrasaLin("string Replace(string source, char oldChar, char newChar)", "ZentaDex_PHIString_Replace2")]
        public static string Replace(string source,char oldChar,char newChar)
        {
            // Replaces every occurrence of oldChar with newChar.
            return source.Replace(oldChar, newChar);
        }
        [DrasaLin("string[] Split(string source, char[] separator)", "ZentaDex_PHIString_Split1")]
        public static string[] Split(string source,char[] separator)
        {
            // Splits at each separator character and keeps empty entries, so "a,,b" split on ','
            // gives three parts; a null or empty separator array splits on white space.
            return source.Split(separator);
        }
        [DrasaLin("string[] Split(string source, char[] separator, int count)", "ZentaDex_PHIString_Split2")]
        public static string[] Split(string source,char[] separator,int count)
        {
            // Returns at most count parts and leaves the remainder, separators included, in the
            // last one; Split("a,b,c", [','], 2) gives "a" and "b,c".
            return source.Split(separator,count);
        }
        [DrasaLin("bool StartsWith(string source, string value)", "ZentaDex_PHIString_StartsWith")]
        public static bool StartsWith(string source,string value)
        {
            // Culture-sensitive prefix test under the current culture.
            return source.StartsWith(value);
        }
        [DrasaLin("string Substring(string source, int startIndex)", "ZentaDex_PHIString_Substring1")]
        public static string Substring(string source,int startIndex)
        {
            // Returns the characters from startIndex to the end.
            return source.Substring(startIndex);
        }
        [DrasaLin("string Substring(string source, int startIndex, int length)", "ZentaDex_PHIString_Substring2")]
        public static string Substring(string source,int startIndex,int length)
        {
            // Example: Substring("hello", 1, 3) gives "ell".
            return source.Substring(startIndex, length);
        }
        [DrasaLin("char[] ToCharArray(string source)", "ZentaDex_PHIString_ToCharArray1")]
        public static char[] ToCharArray(string source)
        {
            // Returns a new array, so changing it does not affect source.
            return source.ToCharArray();
        }
        [DrasaLin("char[] ToCharArray(string source, int startIndex, int length)", "ZentaDex_PHIString_ToCharArray2")]
        public static char[] ToCharArray(string source, int startIndex, int length)
        {
            // Copies length characters starting at startIndex into a new array.
            return source.ToCharArray(startIndex, length);
        }
        [DrasaLin("string ToLowerInvariant(string source)", "ZentaDex_PHIString_ToLowerInvariant")]
        public static string ToLowerInvariant(string source)
        {
            // Invariant casing gives the same result on every machine, whereas ToLower follows the
            // current culture; under a Turkish culture "I" lowers to a dotless i.
            return source.ToLowerInvariant();
        }
        [DrasaLin("string ToLower(string source)", "ZentaDex_PHIString_ToLower")]
        public static string ToLower(string source)
        {
            // Casing follows the current culture.
            return source.ToLower();
        }
        [DrasaLin("string ToUpperInvariant(string source)", "ZentaDex_PHIString_ToUpperInvariant")]
        public static string ToUpperInvariant(string source)
        {
            return source.ToUpperInvariant();
        }
        [DrasaLin("string ToUpper(string source)", "ZentaDex_PHIString_ToUpper")]
        public static string ToUpper(string source)
        {
            // Casing follows the current culture, so results can differ between machines.
            return source.ToUpper();
        }
        [DrasaLin("string ToString(object source)", "ZentaDex_PHIString_ToString")]
        public static string ToString(object source)
        {
            // Calls ToString on any object; a null source throws NullReferenceException.
            return source.ToString();
        }
        [DrasaLin("string Trim(string source)", "ZentaDex_PHIString_Trim1")]
        public static string Trim(string source)
        {
            // Removes leading and trailing white space.
            return source.Trim();
        }
       
        [DrasaLin("string Trim(string source, char[] trimChars)", "ZentaDex_PHIString_Trim2")]
        public static string Trim(string source,char[] trimChars)
        {
            // Removes leading and trailing characters found in trimChars; a null or empty
            // trimChars trims white space instead.
            return source.Trim(trimChars);
        }
        [DrasaLin("string TrimEnd(string source, char[] trimChars)", "ZentaDex_PHIString_TrimEnd")]
        public static string TrimEnd(string source,char[] trimChars)
        {
            // Trims only the end; TrimEnd("xxaxx", ['x']) gives "xxa".
            return source.TrimEnd(trimChars);
        }
        [DrasaLin("string TrimStart(string source, char[] trimChars)", "ZentaDex_PHIString_TrimStart")]
        public static string TrimStart(string source,char[] trimChars)
        {
            // Trims only the start; TrimStart("xxaxx", ['x']) gives "axx".
            return source.TrimStart(trimChars);
        }
        /// <summary>
        /// For any non-null source this returns typeof(string). Unlike the members above, it has no
        /// DrasaLin entry.
        /// </summary>
        public static Type GetType(string source)
        {
            return source.GetType();
        }
        public static TypeCode GetTypeCode(string source)
        {
            // Returns TypeCode.String for any non-null source; like GetType, it has no DrasaLin
            // entry.
            return source.GetTypeCode();
        }
    }
}
