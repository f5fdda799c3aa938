/*
 * Rewrites ToString calls in a source string into PersonalizedToString(caller, argument) calls,
 * leaving calls with a blank argument list as lowercase ".toString()". It runs three regex passes:
 * a general one that recovers each call's caller by walking left through the text, one for
 * ExecuteUserFunction(...) callers, and one for callers whose text starts with "SV". All passes
 * write into the shared string final. The first two passes then copy final back into value, so
 * each later pass matches against text that already holds the earlier rewrites.
 */
using ICSharpCode.AvalonEdit.Document;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace WPFHelpers.Compilers
{
    public partial class CsToJsObject : IDisposable
    {
        /// <summary>
        /// Returns the rewritten text. If no pattern matches, the result differs from the input
        /// only in the ".ToString(" to ".toString(" casing change.
        /// </summary>
        private string ReplaceToStringCalls(string value)
        {
            //calling method name replacement to toString from ToString so the patterns below find them
            value = value.Replace(".ToString(", ".toString(");

            // currInit and currFunc are reassigned for every match in all passes. Matches are
            // taken from value, which is not changed inside a loop, so the indexes the walks read
            // stay valid while final is being edited.
            var currInit = "";
            var currFunc = "";
            var final = value;

            // A match starts with the '.' before "toString" and holds no caller. With a format
            // argument, the greedy argument part can run past the call's closing parenthesis, but
            // not into a later toString call.
            Regex regex = new Regex("\\.(toString){1}(\\(\\)|(\\({1}\"?\\w*(?:(?!\\.toString\\().)*[^\\(\\)]\"?\\){1}))");
            if (regex.Matches(value).Count > 0)
            {
                // Tests a single character for a letter, digit or underscore.
                var wordRegex = new Regex("^\\w+$");
                foreach (Match match in regex.Matches(value))
                {
                    //basic string assignment
                    var str = match.Value;
                    //store caller assignment and pass it to the json matching piece of the logic
                    currInit = (str.StartsWith("(")
                        ? str.Split(')')[0].Substring(1, str.Split(')')[0].Length - 1)
                        : str.Split('(')[0].Substring(0, str.Split('(')[0].LastIndexOf('.'))).Trim();

                    if (currInit.Substring(currInit.IndexOf("(") + 1).Contains("("))
                    {
                        currInit += ")";
                    }

                    // The match text begins at the '.', so the caller has to be rebuilt from the
                    // characters before match.Index.
                    if (string.IsNullOrEmpty(currInit))
                    {
                        //walk back through the source to find the caller
                        var quotes = 0;
                        var depth = 0;
                        // Each character is prepended to currInit. quotes counts unescaped '"'
                        // characters, and depth counts ')' minus '(' outside strings.
                        for (var p = match.Index - 1; p >= 0; p--)
                        {
                            currInit = currInit.Insert(0, value[p].ToString());
                            if (value[p] == '"')
                            {
                                if (p == 0 || value[p - 1] != '\\')
                                {
                                    quotes++;
                                }
                            }
                            else if (value[p] == ')')
                            {
                                if (quotes % 2 == 0)
                                {
                                    depth++;
                                }
                            }
                            else if (value[p] == '(')
                            {
                                if (quotes % 2 == 0)
                                {
                                    depth--;
                                }
                            }

                            // Everything inside a string or inside parentheses is kept. For f(a,
                            // "x)").toString("N2"), the ')' inside quotes is not counted, depth
                            // returns to 0 at '(', and since 'f' precedes it the walk goes on,
                            // giving f(a, "x)").
                            if (depth != 0 || quotes % 2 != 0)
                            {
                                continue;
                            }
                            if (p - 1 < 0)
                            {
                                break;
                            }
                            var previous = value[p - 1];
                            // A '(' with no identifier character before it is a grouping
                            // parenthesis such as "(a + b)", so the walk stops with it included.
                            if (value[p] == '(' && !wordRegex.IsMatch(previous.ToString()))
                            {
                                break;
                            }
                            // The walk goes on through identifiers, member access, closing
                            // parentheses and spaces, so in "1 + a.b" only "a.b" is taken. Any
                            // other character ends the caller.
                            if (wordRegex.IsMatch(previous.ToString()) || previous == '.' || previous == ')' || previous == ' ')
                            {
                                continue;
                            }
                            break;
                        }
                        currInit = currInit.Trim();
                        // str becomes the caller followed by the matched call, so the later
                        // Replace targets the whole expression.
                        str = currInit + str.Substring(str.ToLower().IndexOf(".tostring(")).Trim();
                    }
                    else if (currInit.EndsWith(")") && !currInit.StartsWith("("))
                    {
                        //walk back to the opening parenthesis of the caller
                        var quotes = 0;
                        var depth = 0;
                        // Walks left to the '(' that opens the caller's argument list, skipping
                        // nested and quoted parentheses.
                        var s = match.Index - 1;
                        for (; s > 0; s--)
                        {
                            currInit = currInit.Insert(0, value[s].ToString());
                            if (value[s] == '(' && depth == 0 && quotes % 2 == 0)
                            {
                                break;
                            }
                            if (value[s] == '"')
                            {
                                if (value[s - 1] != '\\')
                                {
                                    quotes++;
                                }
                            }
                            else if (value[s] == ')')
                            {
                                if (quotes % 2 == 0)
                                {
                                    depth++;
                                }
                            }
                            else if (value[s] == '(')
                            {
                                if (quotes % 2 == 0)
                                {
                                    depth--;
                                }
                            }
                        }

                        //add the method name in front of the parenthesis
                        if (currInit.StartsWith("(") && currInit.EndsWith(")"))
                        {
                            // Prepends the identifier and dot characters before that parenthesis,
                            // so a call like obj.f(x) keeps its name.
                            for (s--; s > 0; s--)
                            {
                                if (!wordRegex.IsMatch(value[s].ToString()) && value[s] != '.')
                                {
                                    break;
                                }
                                currInit = currInit.Insert(0, value[s].ToString());
                            }
                        }
                        currInit = currInit.Trim();
                        str = currInit + str.Substring(str.ToLower().IndexOf(".tostring(")).Trim();
                    }

                    //store function caller as well for assignment of callback in calling js
                    var prefix = currInit.ToLower() + ".tostring(";
                    // The argument is re-scanned because the greedy regex can run past the call's
                    // closing parenthesis.
                    if (str.ToLower().StartsWith(prefix))
                    {
                        currFunc = "";
                        var quotes = 0;
                        var depth = 0;
                        var args = str.Substring(prefix.Length);
                        for (var k = 0; k < args.Length; k++)
                        {
                            if (args[k] == '"' && (k == 0 || args[k - 1] != '\\'))
                            {
                                quotes++;
                            }
                            else if (args[k] == '(' && quotes % 2 == 0)
                            {
                                depth++;
                            }
                            else if (args[k] == ')' && quotes % 2 == 0 && depth > 0)
                            {
                                depth--;
                            }

                            if (args[k] == ')' && depth == 0 && quotes % 2 == 0)
                            {
                                break;
                            }
                            currFunc += args[k];
                        }
                        // For a.toString("N2") + f(b), currFunc is "N2" with its quotes kept, and
                        // str is cut back to a.toString("N2"). The original casing is kept because
                        // str itself is sliced.
                        str = str.Substring(0, prefix.Length) + currFunc + ")";
                    }
                    else
                    {
                        // Otherwise, the argument is all text from a parenthesis to the end, with
                        // every parenthesis removed.
                        currFunc = (str.StartsWith("(") ? str.Substring(str.LastIndexOf('(')) : str.Substring(str.IndexOf('('))).Replace("(", "").Replace(")", "");
                    }

                    //if there is a toString method available
                    if (string.IsNullOrWhiteSpace(currFunc))
                    {
                        continue;
                    }
                    if (currInit.StartsWith("Int32("))
                    {
                        // Strips an Int32 wrapper from the caller, e.g. "Int32(x)" (length 8)
                        // becomes Substring(6, 1), which is "x".
                        currInit = currInit.Substring(6, currInit.Length - 7);
                    }
                    // string.Replace rewrites every occurrence of this exact text in final,
                    // including identical calls elsewhere.
                    final = final.Replace(str, $"PersonalizedToString({currInit}, {currFunc})");
                }
                // Feeds the first pass's result into the second pass.
                value = final;
            }

            //replace all other tostring methods
            regex = new Regex("((ExecuteUserFunction)\\((.*)\\))(\\.toString){1}(\\(\\)|(\\({1}\"?\\w*.{0,}[^\\(\\)]\"?\\){1}))");
            if (regex.Matches(value).Count > 0)
            {
                foreach (Match match in regex.Matches(value))
                {
                    currInit = match.Value.Substring(0, match.Value.LastIndexOf(".toString"));
                    if (currInit.Substring(currInit.IndexOf("(") + 1).Contains("("))
                    {
                        currInit += ")";
                    }
                    // The last '(' in the match belongs to toString, so
                    // ExecuteUserFunction(a).toString("N2") yields "N2".
                    currFunc = match.Value.Substring(match.Value.LastIndexOf('(')).Replace("(", "").Replace(")", "");
                    if (string.IsNullOrWhiteSpace(currFunc))
                    {
                        // An empty argument list skips this match.
                        continue;
                    }
                    final = final.Replace($"{match.Value}", $"PersonalizedToString({currInit}, {currFunc})");
                }
                value = final;
            }

            // Third pass: caller text starting with "SV" that needs a ')' just before ".toString".
            // value is not reassigned afterwards, because final already holds the result.
            regex = new Regex("(SV)\\w*.\\w*\\((.*)\\)(\\)\\.toString){1}(\\(\\)|(\\({1}\"?\\w*.{0,}[^\\(\\)]\"?\\){1}))");
            foreach (Match match in regex.Matches(value))
            {
                currInit = match.Value.Substring(0, match.Value.LastIndexOf(".toString"));
                if (currInit.Substring(currInit.IndexOf("(") + 1).Contains("("))
                {
                    currInit += ")";
                }
                currFunc = match.Value.Substring(match.Value.LastIndexOf('(')).Replace("(", "").Replace(")", "");
                if (string.IsNullOrWhiteSpace(currFunc))
                {
                    continue;
                }
                final = final.Replace($"{match.Value}", $"PersonalizedToString({currInit}, {currFunc})");
            }

            // Holds the rewrites from every pass that found a match.
            return final;
        }
    }
}
