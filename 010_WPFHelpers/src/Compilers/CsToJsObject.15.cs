/*
 * Disposes the converter's fields and offers static text helpers that rewrite C#-like code as
 * JavaScript. The helpers do word-bounded searches, replace primitive default constructors with
 * literals, strip simple casts, and move increment targets into setter/getter call lines. They
 * also remove or replace a word only outside double-quoted strings. Every method except the two
 * Dispose overloads is static and works only on its arguments, so the only shared state is the
 * three fields that disposal clears.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace WPFHelpers.Compilers;

public partial class CsToJsObject : IDisposable
{
    public void Dispose()
    {
        // Passes true so the three fields are released, then skips finalization since nothing is
        // left to clean up.
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public void Dispose(bool disposing)
    {
        // A second call does nothing once the flag is set.
        if (lnIH4pal3Bn)
        {
            return;
        }

        // The flag is set only inside this branch, so a call with false leaves the object
        // undisposed and a later call can still clear the fields.
        if (disposing)
        {
            H3oH4WQM9kh = null;
            f6nH4QO4aNj = null;
            BHBH4kl6wbG = null;
            lnIH4pal3Bn = true;
        }
    }

    /// <summary>
    /// Returns the first ordinal hit at or after startIndex that stands alone as a word, else -1.
    /// Searching "var" in "vars var" skips 0, because 's' follows, and returns 5.
    /// </summary>
    private static int IndexOf(string text, string value, int startIndex)
    {
        var num = text.IndexOf(value, startIndex, StringComparison.Ordinal);
        while (num >= 0)
        {
            // Text edges count as '\0', which is never a word character.
            var character = num > 0 ? text[num - 1] : '\0';

            var character2 = (num + value.Length < text.Length) ? text[num + value.Length] : '\0';

            if (IsPartOfWord(character) || IsPartOfWord(character2))
            {
                // Resumes past the rejected hit, so overlapping hits inside it are not tried.
                num = text.IndexOf(value, num + value.Length, StringComparison.Ordinal);
            }
            else
            {
                return num;
            }
        }
        return -1;
    }

    private static bool MatchAtPosition(string text, int index, string value)
    {
        // An index out of range, or too close to the end, yields false instead of an exception.
        if (index >= 0 && index + value.Length <= text.Length)
        {
            return string.Compare(text, index, value, 0, value.Length, StringComparison.Ordinal) == 0;
        }
        return false;
    }

    private static bool IsPartOfWord(char character)
    {
        // Letters, digits, '_' and '$' are the characters allowed in a JavaScript identifier.
        return char.IsLetterOrDigit(character) || character == '_' || character == '$';
    }

    public static string JSCodeDeclaringTreatment(string codeToTreat)
    {
        // "var x = new int();" becomes "var x = 0;". The char and string constructors are deleted
        // outright, leaving no literal behind.
        codeToTreat = codeToTreat.Replace("new int()", "0")
            .Replace("new long()", "0")
            .Replace("new float()", "0")
            .Replace("new double()", "0")
            .Replace("new decimal()", "0")
            .Replace("new char()", "")
            .Replace("new string()", "")
            .Replace("new bool()", "false");
        return codeToTreat;
    }

    public static string CorrectCodeOperators(string newCode, string oldCode)
    {
        var regex = new Regex("^\\w+$");

        // Both texts are split on LF, so CRLF is folded first and outer blank lines are trimmed.
        newCode = newCode.Replace("\r\n", "\n").Trim().Trim('\n');
        oldCode = oldCode.Replace("\r\n", "\n").Trim().Trim('\n');
        var expectedLines = newCode.Split('\n');
        var array = oldCode.Split('\n');
        for (var i = 0; i < array.Length; i++)
        {
            var flag = true;
            var num = array[i].IndexOf("++");
            var decrement = array[i].IndexOf("--");
            // Takes the earlier of the two operators. flag is true for "++" and false for "--".
            if (num < 0 || (decrement >= 0 && decrement < num))
            {
                num = decrement;
                flag = false;
            }
            while (num >= 0)
            {
                var name = "";
                // Walks left over word characters and dots. "obj.Count++" yields "obj.Count",
                // while a prefix "++x" yields an empty name.
                for (var j = num - 1; j >= 0; j--)
                {
                    var c = array[i][j];
                    if (!regex.IsMatch(c.ToString()) && c.ToString() != ".")
                    {
                        break;
                    }
                    name = name.Insert(0, c.ToString());
                }
                // Only dotted names are rewritten. The first matching
                // "this.set_X(this.get_X() + 1);" line gets every "this" replaced by the name up to
                // its last dot.
                if (name.Contains(".") && !name.EndsWith("\")]"))
                {
                    // For "obj.Count++" this builds "this.set_Count(this.get_Count() + 1);", and
                    // the matched line becomes "obj.set_Count(obj.get_Count() + 1);".
                    var combined2 = "this.set_" + name.Split('.').Last() + "(this.get_" + name.Split('.').Last() + (flag ? "() + 1);" : "() - 1);");
                    for (var k = 0; k < expectedLines.Length; k++)
                    {
                        if (expectedLines[k].Trim().Equals(combined2))
                        {
                            expectedLines[k] = expectedLines[k].Replace("this", name.Substring(0, name.LastIndexOf('.')));
                            break;
                        }
                    }
                }
                flag = true;
                // Later hits on the same line are found as the next "++" or "--".
                var combined = array[i].IndexOf("++", num + 2);
                var nextDecrement = array[i].IndexOf("--", num + 2);
                if (combined < 0 || (nextDecrement >= 0 && nextDecrement < combined))
                {
                    combined = nextDecrement;
                    flag = false;
                }
                num = combined;
            }
        }

        newCode = "";
        foreach (var append in expectedLines)
        {
            // Lines are rejoined with CRLF, so the result ends with a trailing CRLF.
            newCode = newCode + append + "\r\n";
        }
        return newCode;
    }

    public static string RemoveCSharpCast(string stringToRemove)
    {
        // Only these exact spellings are removed. "( int )" or "(long)" stay.
        stringToRemove = stringToRemove.Replace("(bool)", "");
        stringToRemove = stringToRemove.Replace("(string)", "");
        stringToRemove = stringToRemove.Replace("(float)", "");
        stringToRemove = stringToRemove.Replace("(double)", "");
        stringToRemove = stringToRemove.Replace("(int)", "");
        return stringToRemove;
    }

    /// <summary>
    /// Removes or replaces a String in code only where it is not
    /// inside a string constant
    /// </summary>
    public static string RemoveSpecificStringFromCode(string stringToRemove, string codeToReplace, string stringToReplace = "")
    {
        string text;
        if (string.IsNullOrEmpty(stringToRemove))
        {
            return codeToReplace;
        }
        if (string.IsNullOrEmpty(codeToReplace))
        {
            return codeToReplace;
        }
        // The checks return the input unchanged for an empty search text, empty code, or code
        // equal to the replacement ignoring case.
        if (codeToReplace.ToLower() == stringToReplace.ToLower())
        {
            return codeToReplace;
        }
        text = codeToReplace;
        // The lookbehind lets only non-quote characters or complete double-quoted strings precede
        // the match, so text inside "..." or after any single quote is skipped. A literal space
        // must follow. stringToRemove is used as a regex pattern. Given var x = "var y";, only the
        // first var goes, leaving its space.
        var regex = new Regex("(?<=^([^\"']|\"[^\"]*\")*\\b)" + stringToRemove + "(?= (\\s*))", RegexOptions.IgnoreCase);
        var matchCollection = regex.Matches(text.ToLower());
        var searchStart = 0;
        while (matchCollection.Count > 0)
        {
            var match = matchCollection[0];
            text = text.Remove(match.Index, match.Length);
            if (!string.IsNullOrEmpty(stringToReplace))
            {
                text = text.Insert(match.Index, stringToReplace);
                // Searching resumes after the inserted text, so a replacement containing the
                // pattern is not matched again.
                searchStart = match.Index + stringToReplace.Length;
            }
            matchCollection = regex.Matches(text.ToLower(), searchStart);
        }
        return text;
    }

    /// <summary>
    /// Immutable holder of a name, signature and body, set only by the constructor.
    /// </summary>
    private sealed class CodeBlock
    {
        public CodeBlock(string name, string signature, string body)
        {
            Name = name;
            Signature = signature;
            Body = body;
        }

        public string Name { get; private set; }

        public string Signature { get; private set; }

        public string Body { get; private set; }
    }
}
