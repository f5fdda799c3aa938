/*
 * Wraps System.String operations as static methods so that every string operation, static or
 * instance, is called the same way: instance methods take the target string as an explicit first
 * parameter, named source in most wrappers. Every wrapper from Compare through TrimStart carries a
 * DrasaLin attribute holding a signature text and an identifier string. GetType and GetTypeCode at
 * the end have no such attribute. Most methods only forward their arguments. Concat(object) is the
 * exception: it expands primitive arrays and lists into their elements. The class holds no state,
 * so calls are independent and may come in any order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ZentaDex.Libs
{
    /// <summary>
    /// Static class with no fields, so every wrapper can be called concurrently without shared
    /// state. The instance-style wrappers dereference their string argument directly, so a null
    /// argument raises NullReferenceException rather than the library's ArgumentNullException.
    /// </summary>
    [BriteDex()]
    public static class SVString
    {
        /// <summary>
        /// Culture-sensitive comparison using the current culture. The result is negative, zero or
        /// positive, and a null string sorts before any non-null string, so Compare(null, "a") is
        /// negative.
        /// </summary>
        [DrasaLin("int Compare(string strA, string strB)", "ZentaDex_RENRIVANString_Compare1")]
        public static int Compare(string strA, string strB) => String.Compare(strA, strB);

        [DrasaLin("int Compare(string strA, string strB, bool ignoreCase)", "ZentaDex_RENRIVANString_Compare2")]
        public static int Compare(string strA, string strB, bool ignoreCase) => String.Compare(strA, strB, ignoreCase);

        /// <summary>
        /// Compares at most length characters starting at indexA in strA and indexB in strB. For
        /// example, Compare("xabc", 1, "abd", 0, 2) compares "ab" with "ab" and returns 0.
        /// </summary>
        [DrasaLin("int Compare(string strA, int indexA, string strB, int indexB, int length)", "ZentaDex_RENRIVANString_Compare3")]
        public static int Compare(string strA, int indexA, string strB, int indexB, int length) => String.Compare(strA, indexA, strB, indexB, length);

        [DrasaLin("int Compare(string strA, int indexA, string strB, int indexB, int length, bool ignoreCase)", "ZentaDex_RENRIVANString_Compare4")]
        public static int Compare(string strA, int indexA, string strB, int indexB, int length, bool ignoreCase) => String.Compare(strA, indexA, strB, indexB, length, ignoreCase);

        /// <summary>
        /// Ordinal comparison works on UTF-16 code unit values and ignores culture, so "a" versus
        /// "B" is positive here even though a culture comparison would put "a" first.
        /// </summary>
        [DrasaLin("int CompareOrdinal(string strA, string strB)", "ZentaDex_RENRIVANString_CompareOrdinal2")]
        public static int CompareOrdinal(string strA, string strB) => String.CompareOrdinal(strA, strB);

        [DrasaLin("int CompareOrdinal(string strA, int indexA, string strB, int indexB, int length)", "ZentaDex_RENRIVANString_CompareOrdinal1")]
        public static int CompareOrdinal(string strA, int indexA, string strB, int indexB, int length) => String.CompareOrdinal(strA, indexA, strB, indexB, length);

        /// <summary>
        /// Nulls inside args contribute nothing; the other elements are converted with ToString and
        /// joined with no separator.
        /// </summary>
        [DrasaLin("string Concat(object[] args)", "ZentaDex_RENRIVANString_Concat5")]
        public static string Concat(object[] args) => String.Concat(args);

        /// <summary>
        /// Binds to String.Concat&lt;object&gt;, so each element's ToString is appended in
        /// enumeration order and null elements are skipped.
        /// </summary>
        [DrasaLin("string Concat(IEnumerable<T> values)", "ZentaDex_RENRIVANString_Concat6")]
        public static string Concat(IEnumerable<object> values) => String.Concat(values);

        /// <summary>
        /// Passing an array or list straight to String.Concat(object) would yield only its type
        /// name, such as "System.Int32[]". Each branch therefore boxes the elements through
        /// Cast&lt;object&gt; and concatenates them, so new int[] { 1, 2, 3 } becomes "123". The
        /// tested types are all distinct, so branch order does not change the result. Any other
        /// type, including string[] and object[], falls to the final branch and is converted as a
        /// single object; a null arg0 matches no branch and yields an empty string.
        /// </summary>
        [DrasaLin("string Concat(object arg0)", "ZentaDex_RENRIVANString_Concat1")]
        public static string Concat(object arg0)
        {
            string text;
            // bool elements render as "True" or "False", so new bool[] { true, false } gives
            // "TrueFalse". decimal, double and float elements are formatted with the current
            // culture, so the decimal separator can vary between machines.
            if (arg0 is bool[])
                text = String.Concat(((bool[])arg0).Cast<object>());
            else if (arg0 is byte[])
                text = String.Concat(((byte[])arg0).Cast<object>());
            else if (arg0 is char[])
                text = String.Concat(((char[])arg0).Cast<object>());
            else if (arg0 is decimal[])
                text = String.Concat(((decimal[])arg0).Cast<object>());
            else if (arg0 is double[])
                text = String.Concat(((double[])arg0).Cast<object>());
            else if (arg0 is float[])
                text = String.Concat(((float[])arg0).Cast<object>());
            else if (arg0 is int[])
                text = String.Concat(((int[])arg0).Cast<object>());
            else if (arg0 is long[])
                text = String.Concat(((long[])arg0).Cast<object>());
            else if (arg0 is short[])
                text = String.Concat(((short[])arg0).Cast<object>());
            else if (arg0 is List<bool>)
                text = String.Concat(((List<bool>)arg0).Cast<object>());
            else if (arg0 is List<byte>)
                text = String.Concat(((List<byte>)arg0).Cast<object>());
            else if (arg0 is List<char>)
                text = String.Concat(((List<char>)arg0).Cast<object>());
            else if (arg0 is List<decimal>)
                text = String.Concat(((List<decimal>)arg0).Cast<object>());
            else if (arg0 is List<double>)
                text = String.Concat(((List<double>)arg0).Cast<object>());
            else if (arg0 is List<float>)
                text = String.Concat(((List<float>)arg0).Cast<object>());
            else if (arg0 is List<int>)
                text = String.Concat(((List<int>)arg0).Cast<object>());
            else if (arg0 is List<long>)
                text = String.Concat(((List<long>)arg0).Cast<object>());
            else if (arg0 is List<short>)
                text = String.Concat(((List<short>)arg0).Cast<object>());
            else
                text = String.Concat(arg0);

            return text;
        }

        /// <summary>
        /// Null arguments are treated as empty strings, so Concat("a", null) returns "a".
        /// </summary>
        [DrasaLin("string Concat(object arg0, object arg1)", "ZentaDex_RENRIVANString_Concat2")]
        public static string Concat(object arg0, object arg1) => String.Concat(arg0, arg1);

        [DrasaLin("string Concat(object arg0, object arg1, object arg2)", "ZentaDex_RENRIVANString_Concat3")]
        public static string Concat(object arg0, object arg1, object arg2) => String.Concat(arg0, arg1, arg2);

        [DrasaLin("string Concat(object arg0, object arg1, object arg2, object arg3)", "ZentaDex_RENRIVANString_Concat4")]
        public static string Concat(object arg0, object arg1, object arg2, object arg3) =>
            String.Concat(arg0, arg1, arg2, arg3);

        /// <summary>
        /// String.Clone returns the same instance and ToString on a string returns itself. The
        /// result is therefore the very reference passed in, not a new string; a null str throws.
        /// </summary>
        [DrasaLin("string Copy(string str)", "ZentaDex_RENRIVANString_Copy")]
        public static string Copy(string str) => str.Clone().ToString();

        //
        // Summary:
        //     Determines whether two specified string objects have the same value.
        //
        // Parameters:
        //   a:
        //     The first string.-or-null.
        //
        //   b:
        //     The second string.-or-null.
        //
        // Returns:
        //     true if the value of a is the same as the value of b; otherwise, false. If both
        //     a and b are null, the method returns true.
        [DrasaLin("bool Equals(string a, string b)", "ZentaDex_RENRIVANString_Equals")]
        public static bool Equals(string a, string b) => String.Equals(a, b);

        /// <summary>
        /// String.Format throws FormatException when a placeholder index exceeds the supplied
        /// arguments; for example, Format("{0}-{1}", 5) throws because {1} has no argument.
        /// </summary>
        [DrasaLin("string Format(string format, object arg0)", "ZentaDex_RENRIVANString_Format1")]
        public static string Format(string format, object arg0) => String.Format(format, arg0);

        [DrasaLin("string Format(string format, object arg0, object arg1)", "ZentaDex_RENRIVANString_Format2")]
        public static string Format(string format, object arg0, object arg1) => String.Format(format, arg0, arg1);

        [DrasaLin("string Format(string format, object arg0, object arg1, object arg2)",
            "ZentaDex_RENRIVANString_Format3")]
        public static string Format(string format, object arg0, object arg1, object arg2) =>
            String.Format(format, arg0, arg1, arg2);

        /// <summary>
        /// A null args array throws ArgumentNullException. An array of length n supports
        /// placeholders {0} through {n-1}.
        /// </summary>
        [DrasaLin("string Format(string format, object[] args)", "ZentaDex_RENRIVANString_Format4")]
        public static string Format(string format, object[] args) => String.Format(format, args);

        /// <summary>
        /// Returns the pooled instance for str's value, adding str to the pool if absent. Two
        /// interned strings with equal content are then the same reference.
        /// </summary>
        [DrasaLin("string Intern(string str)", "ZentaDex_RENRIVANString_Intern")]
        public static string Intern(string str) => String.Intern(str);

        /// <summary>
        /// Returns the pooled reference when str's value is already interned, and null otherwise;
        /// it never adds to the pool.
        /// </summary>
        [DrasaLin("string IsInterned(string str)", "ZentaDex_RENRIVANString_IsInterned")]
        public static string IsInterned(string str) => String.IsInterned(str);

        [DrasaLin("bool IsNullOrEmpty(string value)", "ZentaDex_RENRIVANString_IsNullOrEmpty")]
        public static bool IsNullOrEmpty(string value) => String.IsNullOrEmpty(value);

        [DrasaLin("bool IsNullOrWhiteSpace(string value)", "ZentaDex_RENRIVANString_IsNullOrWhiteSpace")]
        public static bool IsNullOrWhiteSpace(string value) => String.IsNullOrWhiteSpace(value);

        /// <summary>
        /// A null separator is treated as empty, and null elements become empty strings between
        /// separators, so Join(",", { "a", null, "b" }) gives "a,,b".
        /// </summary>
        [DrasaLin("string Join(string separator, object[] values)", "ZentaDex_RENRIVANString_Join1")]
        public static string Join(string separator, object[] values) => String.Join(separator, values);

        [DrasaLin("string Join(string separator, IEnumerable<object> values)",
            "ZentaDex_RENRIVANString_Join2")]
        public static string Join(string separator, IEnumerable<object> values) => String.Join(separator, values);

        /// <summary>
        /// Joins only value[startIndex] through value[startIndex + count - 1]; for example, { "a",
        /// "b", "c" } with startIndex 1, count 2 and "," gives "b,c". A range past the array end
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        [DrasaLin("string Join(string separator, string[] value, int startIndex, int count)",
            "ZentaDex_RENRIVANString_Join3")]
        public static string Join(string separator, string[] value, int startIndex, int count) =>
            String.Join(separator, value, startIndex, count);

        /// <summary>
        /// Returns the same string instance typed as object, not a copy.
        /// </summary>
        [DrasaLin("object Clone(string value)", "ZentaDex_RENRIVANString_Clone")]
        public static object Clone(string value) => value.Clone();

        /// <summary>
        /// The search is ordinal and case-sensitive; a null value throws ArgumentNullException, and
        /// an empty value always returns true.
        /// </summary>
        [DrasaLin("bool Contains(string source, string value)", "ZentaDex_RENRIVANString_Contains")]
        public static bool Contains(string source, string value) => source.Contains(value);

        /// <summary>
        /// Wrapping String.CopyTo, which returns void, so that the filled array comes back as the
        /// result. The destination array is modified in place, so the caller's array and the return
        /// value are the same object.
        /// </summary>
        [DrasaLin(
            "char[] CopyTo(string source, int sourceIndex, char[] destination, int destinationIndex, int count)",
            "ZentaDex_RENRIVANString_CopyTo")]
        public static char[] CopyTo(string source, int sourceIndex, char[] destination, int destinationIndex,
            int count)
        {
            // Copies count characters from source[sourceIndex] into destination[destinationIndex].
            // For example, "hello" with sourceIndex 1, count 3 and destinationIndex 0 writes 'e',
            // 'l', 'l'. Any range outside either array throws before the method returns.
            source.CopyTo(sourceIndex, destination, destinationIndex, count);
            return destination;
        }

        /// <summary>
        /// The string overload of EndsWith compares with the current culture, not ordinally.
        /// </summary>
        [DrasaLin("bool EndsWith(string source, string value)", "ZentaDex_RENRIVANString_EndsWith")]
        public static bool EndsWith(string source, string value) => source.EndsWith(value);

        /// <summary>
        /// String hash codes are not guaranteed to be equal across processes or runtime versions,
        /// so the value suits in-memory lookups only and should not be stored.
        /// </summary>
        [DrasaLin("int GetHashCode(string source)", "ZentaDex_RENRIVANString_GetHashCode")]
        public static int GetHashCode(string source) => source.GetHashCode();

        /// <summary>
        /// The string overloads of IndexOf use the current culture, while the char overloads below
        /// compare ordinally. Each returns -1 when nothing is found.
        /// </summary>
        [DrasaLin("int IndexOf(string source, string value)", "ZentaDex_RENRIVANString_IndexOf1")]

        public static int IndexOf(string source, string value) => source.IndexOf(value);

        [DrasaLin("int IndexOf(string source, string value, int startIndex)",
            "ZentaDex_RENRIVANString_IndexOf2")]
        public static int IndexOf(string source, string value, int startIndex) => source.IndexOf(value, startIndex);

        /// <summary>
        /// Searches the window from startIndex to startIndex + count - 1; for example,
        /// IndexOf("abcabc", "c", 3, 2) checks positions 3 and 4 and returns -1.
        /// </summary>
        [DrasaLin("int IndexOf(string source, string value, int startIndex, int count)",
            "ZentaDex_RENRIVANString_IndexOf3")]
        public static int IndexOf(string source, string value, int startIndex, int count) =>
            source.IndexOf(value, startIndex, count);

        [DrasaLin("int IndexOf(string source, char value)", "ZentaDex_RENRIVANString_IndexOf4")]
        public static int IndexOf(string source, char value) => source.IndexOf(value);

        [DrasaLin("int IndexOf(string source, char value, int startIndex)",
            "ZentaDex_RENRIVANString_IndexOf5")]
        public static int IndexOf(string source, char value, int startIndex) => source.IndexOf(value, startIndex);

        [DrasaLin("int IndexOf(string source, char value, int startIndex, int count)",
            "ZentaDex_RENRIVANString_IndexOf6")]
        public static int IndexOf(string source, char value, int startIndex, int count) =>
            source.IndexOf(value, startIndex, count);

        /// <summary>
        /// Returns the first position holding any character in anyOf, or -1; IndexOfAny("hello", {
        /// 'l', 'o' }) returns 2.
        /// </summary>
        [DrasaLin("int IndexOfAny(string source, char[] anyOf)", "ZentaDex_RENRIVANString_IndexOfAny1")]
        public static int IndexOfAny(string source, char[] anyOf) => source.IndexOfAny(anyOf);

        [DrasaLin("int IndexOfAny(string source, char[] anyOf, int startIndex)",
            "ZentaDex_RENRIVANString_IndexOfAny2")]
        public static int IndexOfAny(string source, char[] anyOf, int startIndex) =>
            source.IndexOfAny(anyOf, startIndex);

        [DrasaLin("int IndexOfAny(string source, char[] anyOf, int startIndex, int count)",
            "ZentaDex_RENRIVANString_IndexOfAny3")]
        public static int IndexOfAny(string source, char[] anyOf, int startIndex, int count) =>
            source.IndexOfAny(anyOf, startIndex, count);

        /// <summary>
        /// Returns a new string with value placed before the character at startIndex, so
        /// Insert("abef", 2, "cd") gives "abcdef". startIndex may equal source.Length to append.
        /// </summary>
        [DrasaLin("string Insert(string source, int startIndex, string value)",
            "ZentaDex_RENRIVANString_Insert")]
        public static string Insert(string source, int startIndex, string value) => source.Insert(startIndex, value);

        [DrasaLin("bool IsNormalized(string source)", "ZentaDex_RENRIVANString_IsNormalized")]
        public static bool IsNormalized(string source) => source.IsNormalized();

        /// <summary>
        /// Searches backward from the end; LastIndexOf("abcabc", 'a') returns 3.
        /// </summary>
        [DrasaLin("int LastIndexOf(string source, char value)",
            "ZentaDex_RENRIVANString_LastIndexOf4")]
        public static int LastIndexOf(string source, char value) => source.LastIndexOf(value);

        /// <summary>
        /// The search runs backward from startIndex toward 0, so LastIndexOf("abcabc", 'a', 2)
        /// returns 0, not 3.
        /// </summary>
        [DrasaLin("int LastIndexOf(string source, char value, int startIndex)",
            "ZentaDex_RENRIVANString_LastIndexOf5")]
        public static int LastIndexOf(string source, char value, int startIndex) =>
            source.LastIndexOf(value, startIndex);

        /// <summary>
        /// Examines count positions ending at startIndex and moving left; for example, startIndex 4
        /// with count 2 covers positions 4 and 3.
        /// </summary>
        [DrasaLin("int LastIndexOf(string source, char value, int startIndex, int count)",
            "ZentaDex_RENRIVANString_LastIndexOf6")]
        public static int LastIndexOf(string source, char value, int startIndex, int count) =>
            source.LastIndexOf(value, startIndex, count);

        /// <summary>
        /// Culture-sensitive like the string IndexOf overloads, and it returns -1 when value does
        /// not occur.
        /// </summary>
        [DrasaLin("int LastIndexOf(string source, string value)",
            "ZentaDex_RENRIVANString_LastIndexOf1")]
        public static int LastIndexOf(string source, string value) => source.LastIndexOf(value);

        [DrasaLin("int LastIndexOf(string source, string value, int startIndex)",
            "ZentaDex_RENRIVANString_LastIndexOf2")]
        public static int LastIndexOf(string source, string value, int startIndex) =>
            source.LastIndexOf(value, startIndex);

        [DrasaLin("int LastIndexOf(string source, string value, int startIndex, int count)",
            "ZentaDex_RENRIVANString_LastIndexOf3")]
        public static int LastIndexOf(string source, string value, int startIndex, int count) =>
            source.LastIndexOf(value, startIndex, count);

        /// <summary>
        /// Returns the last position holding any character in anyOf; LastIndexOfAny("hello", { 'l',
        /// 'h' }) returns 3.
        /// </summary>
        [DrasaLin("int LastIndexOfAny(string source, char[] anyOf)",
            "ZentaDex_RENRIVANString_LastIndexOfAny1")]
        public static int LastIndexOfAny(string source, char[] anyOf) => source.LastIndexOfAny(anyOf);

        [DrasaLin("int LastIndexOfAny(string source, char[] anyOf, int startIndex)",
            "ZentaDex_RENRIVANString_LastIndexOfAny2")]
        public static int LastIndexOfAny(string source, char[] anyOf, int startIndex) =>
            source.LastIndexOfAny(anyOf, startIndex);

        [DrasaLin("int LastIndexOfAny(string source, char[] anyOf, int startIndex, int count)",
            "ZentaDex_RENRIVANString_LastIndexOfAny3")]
        public static int LastIndexOfAny(string source, char[] anyOf, int startIndex, int count) =>
            source.LastIndexOfAny(anyOf, startIndex, count);

        /// <summary>
        /// Applies Unicode normalization form C, the same form that IsNormalized checks by default.
        /// </summary>
        [DrasaLin("string Normalize(string source)", "ZentaDex_RENRIVANString_Normalize")]
        public static string Normalize(string source) => source.Normalize();

        /// <summary>
        /// Pads on the left with spaces up to totalWidth characters. A totalWidth no greater than
        /// the current length returns the text unchanged, and a negative width throws.
        /// </summary>
        [DrasaLin("string PadLeft(string source, int totalWidth)",
            "ZentaDex_RENRIVANString_PadLeft1")]
        public static string PadLeft(string source, int totalWidth) => source.PadLeft(totalWidth);

        /// <summary>
        /// For example, PadLeft("7", 3, '0') gives "007".
        /// </summary>
        [DrasaLin("string PadLeft(string source, int totalWidth, char paddingChar)",
            "ZentaDex_RENRIVANString_PadLeft2")]
        public static string PadLeft(string source, int totalWidth, char paddingChar) =>
            source.PadLeft(totalWidth, paddingChar);

        [DrasaLin("string PadRight(string source, int totalWidth)",
            "ZentaDex_RENRIVANString_PadRight1")]
        public static string PadRight(string source, int totalWidth) => source.PadRight(totalWidth);

        [DrasaLin("string PadRight(string source, int totalWidth, char paddingChar)",
            "ZentaDex_RENRIVANString_PadRight2")]
        public static string PadRight(string source, int totalWidth, char paddingChar) =>
            source.PadRight(totalWidth, paddingChar);

        /// <summary>
        /// Drops everything from startIndex onward, so Remove("abcdef", 2) gives "ab".
        /// </summary>
        [DrasaLin("string Remove(string source, int startIndex)", "ZentaDex_RENRIVANString_Remove1")]
        public static string Remove(string source, int startIndex) => source.Remove(startIndex);

        /// <summary>
        /// Removes count characters starting at startIndex, so Remove("abcdef", 2, 2) gives "abef".
        /// </summary>
        [DrasaLin("string Remove(string source, int startIndex, int count)",
            "ZentaDex_RENRIVANString_Remove2")]
        public static string Remove(string source, int startIndex, int count) => source.Remove(startIndex, count);

        /// <summary>
        /// Replaces every occurrence of oldValue. An empty oldValue throws ArgumentException, and a
        /// null newValue deletes the matches.
        /// </summary>
        [DrasaLin("string Replace(string source, string oldValue, string newValue)",
            "ZentaDex_RENRIVANString_Replace1")]
        public static string Replace(string source, string oldValue, string newValue) => source.Replace(oldValue, newValue);

        [DrasaLin("string Replace(string source, char oldChar, char newChar)",
            "ZentaDex_RENRIVANString_Replace2")]
        public static string Replace(string source, char oldChar, char newChar) => source.Replace(oldChar, newChar);

        /// <summary>
        /// A null or empty separator array splits on whitespace. Adjacent separators produce empty
        /// entries, so "a,,b" split on ',' yields three items.
        /// </summary>
        [DrasaLin("string[] Split(string source, char[] separator)",
            "ZentaDex_RENRIVANString_Split1")]
        public static string[] Split(string source, char[] separator) => source.Split(separator);

        /// <summary>
        /// count caps the number of pieces and the last piece keeps the remainder, so "a,b,c" split
        /// on ',' with count 2 gives "a" and "b,c".
        /// </summary>
        [DrasaLin("string[] Split(string source, char[] separator, int count)",
            "ZentaDex_RENRIVANString_Split2")]
        public static string[] Split(string source, char[] separator, int count) => source.Split(separator, count);

        /// <summary>
        /// Culture-sensitive like EndsWith; an empty value returns true.
        /// </summary>
        [DrasaLin("bool StartsWith(string source, string value)",
            "ZentaDex_RENRIVANString_StartsWith")]
        public static bool StartsWith(string source, string value) => source.StartsWith(value);

        [DrasaLin("string Substring(string source, int startIndex)",
            "ZentaDex_RENRIVANString_Substring1")]
        public static string Substring(string source, int startIndex) => source.Substring(startIndex);

        /// <summary>
        /// Takes length characters from startIndex, so Substring("abcdef", 1, 3) gives "bcd"; a
        /// range past the end throws ArgumentOutOfRangeException.
        /// </summary>
        [DrasaLin("string Substring(string source, int startIndex, int length)",
            "ZentaDex_RENRIVANString_Substring2")]
        public static string Substring(string source, int startIndex, int length) =>
            source.Substring(startIndex, length);

        [DrasaLin("char[] ToCharArray(string source)", "ZentaDex_RENRIVANString_ToCharArray1")]
        public static char[] ToCharArray(string source) => source.ToCharArray();

        /// <summary>
        /// Copies length characters beginning at startIndex into a new array, independent of the
        /// string.
        /// </summary>
        [DrasaLin("char[] ToCharArray(string source, int startIndex, int length)",
            "ZentaDex_RENRIVANString_ToCharArray2")]
        public static char[] ToCharArray(string source, int startIndex, int length) =>
            source.ToCharArray(startIndex, length);

        /// <summary>
        /// The invariant variants ignore the current culture, so their results are the same on
        /// every machine.
        /// </summary>
        [DrasaLin("string ToLowerInvariant(string source)",
            "ZentaDex_RENRIVANString_ToLowerInvariant")]
        public static string ToLowerInvariant(string source) => source.ToLowerInvariant();

        /// <summary>
        /// ToLower and ToUpper follow the current culture's casing rules, so the same input can map
        /// differently depending on the culture setting.
        /// </summary>
        [DrasaLin("string ToLower(string source)",
            "ZentaDex_RENRIVANString_ToLower")]
        public static string ToLower(string source) => source.ToLower();

        [DrasaLin("string ToUpperInvariant(string source)",
            "ZentaDex_RENRIVANString_ToUpperInvariant")]
        public static string ToUpperInvariant(string source) => source.ToUpperInvariant();

        [DrasaLin("string ToUpper(string source)",
            "ZentaDex_RENRIVANString_ToUpper")]
        public static string ToUpper(string source) => source.ToUpper();

        /// <summary>
        /// Calls the argument's own ToString override, so a null source throws
        /// NullReferenceException.
        /// </summary>
        [DrasaLin("string ToString(object source)", "ZentaDex_RENRIVANString_ToString")]
        public static string ToString(object source) => source.ToString();

        /// <summary>
        /// Removes leading and trailing white-space characters as defined by Unicode.
        /// </summary>
        [DrasaLin("string Trim(string source)", "ZentaDex_RENRIVANString_Trim1")]
        public static string Trim(string source) => source.Trim();

        /// <summary>
        /// A null or empty trimChars trims white space instead, so the same call covers both forms.
        /// </summary>
        [DrasaLin("string Trim(string source, char[] trimChars)", "ZentaDex_RENRIVANString_Trim2")]
        public static string Trim(string source, char[] trimChars) => source.Trim(trimChars);

        /// <summary>
        /// Trims only the end; for example, TrimEnd("x..", { '.' }) gives "x".
        /// </summary>
        [DrasaLin("string TrimEnd(string source, char[] trimChars)",
            "ZentaDex_RENRIVANString_TrimEnd")]
        public static string TrimEnd(string source, char[] trimChars) => source.TrimEnd(trimChars);

        [DrasaLin("string TrimStart(string source, char[] trimChars)",
            "ZentaDex_RENRIVANString_TrimStart")]
        public static string TrimStart(string source, char[] trimChars) => source.TrimStart(trimChars);

        /// <summary>
        /// Has no DrasaLin attribute. For any non-null source the result is typeof(string).
        /// </summary>
        public static Type GetType(string source) => source.GetType();

        /// <summary>
        /// Has no DrasaLin attribute. For any non-null source the result is TypeCode.String.
        /// </summary>
        public static TypeCode GetTypeCode(string source) => source.GetTypeCode();
    }
}
