/*
 * Turns regex matches of C# enumerator code into JavaScript loop text, and prepends a stored
 * prefix to lines. ReplaceEnumerator reads named groups and picks its output by which group equals
 * the "enumerator" group. Both nested classes expose a static instance through a null check and a
 * getter.
 */
using System;
using System.Text.RegularExpressions;

namespace WPFHelpers.Compilers;

public partial class CsToJsObject : IDisposable
{
    private sealed partial class dh
    {
        internal string ReplaceEnumerator(Match match)
        {
            string value = match.Groups["enumerator"].Value;
            string value2 = match.Groups["collection"].Value;
            string value3 = match.Groups["child"].Value;
            string value4 = match.Groups["indent"].Value;
            // The generated ID names the counter "<id>ChildrenIndex", which the loop header and
            // the element fetch share.
            string text = CsToJsObject.GenerateID(value2);
            // The element is fetched by runtime type: get_Item for JSList, a JSKeyValuePair from
            // Keys and Values at the same index for JSDictionary, or plain indexing otherwise.
            string text2 = "var " + value3 + " = " + value2 + " instanceof JSList ? " + value2 + ".get_Item(" + text + "ChildrenIndex) : " + value2 + " instanceof JSDictionary ? new JSKeyValuePair(" + value2 + ".get_Keys()[" + text + "ChildrenIndex], " + value2 + ".get_Values()[" + text + "ChildrenIndex]) : " + value2 + "[" + text + "ChildrenIndex];";
            if (string.Equals(match.Groups["whileEnumerator"].Value, value, StringComparison.Ordinal))
            {
                // The brace opened here is not closed in this output.
                return value4 + "for (var " + text + "ChildrenIndex = 0; " + text + "ChildrenIndex < " + value2 + ".length; " + text + "ChildrenIndex++) {\n\r" + text2 + "\r\n";
            }
            if (string.Equals(match.Groups["currentEnumerator"].Value, value, StringComparison.Ordinal))
            {
                return text2;
            }
            // If neither group matches, the matched text is returned unchanged.
            return match.Value;
        }

        internal static bool IsInstanceNull()
        {
            return kdui0IF8o6LHmR3o3Tpo == null;
        }

        internal static dh GetInstance()
        {
            return kdui0IF8o6LHmR3o3Tpo;
        }
    }

    private sealed class di
    {
        public string Prefix;

        internal static di instance;

        internal string AddPrefix(string line)
        {
            // A null Prefix concatenates as empty, which returns the line unchanged.
            return Prefix + line;
        }

        internal static bool IsInstanceNull()
        {
            return instance == null;
        }

        internal static di GetInstance()
        {
            return instance;
        }
    }
}
