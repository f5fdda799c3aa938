/*
 * Rewrites C#-style ToString calls inside an expression string into PersonalizedToString(value,
 * format) calls and returns the rewritten text. The method normalises the call name, then makes
 * three regex passes. The first pass finds each call, walks backwards from the match to recover
 * the receiver expression while balancing brackets and quotes, and cuts the argument list to its
 * matching bracket. The second pass handles receivers of the form ExecuteUserFunction(...), and
 * the third handles receivers that begin with SV. Rewrites build up in _parsedString, which the
 * first two passes copy back into _string so that later passes match against already rewritten
 * text.
 */
using System;
using System.Text.RegularExpressions;

namespace WPFHelpers.Compilers
{
    public partial class CsToJsObject : IDisposable
    {
        /// <summary>
        /// For example, a * b.ToString("0") becomes a * PersonalizedToString(b, "0").
        /// </summary>
        String InterpretStringToString(String _string)
        {
            // Every later regex and ".tostring(" search expects the lower-case spelling, so both
            // spellings become one here.
            _string = _string.Replace(".ToString(", ".toString(");
            string _valueBeingInterpretted = "";
            string _setVal = "";

            // Matches are taken from _string and rewrites go into _parsedString, so a replacement
            // never moves the positions that the backward scans read in _string.
            string _parsedString = _string;

            // Matches ".toString()" or ".toString(" followed by an optional quote, word
            // characters, any text that does not start another ".toString(" call, a non-bracket
            // character, an optional quote and ")". The match can still run past the call's own
            // closing bracket, which the argument scan below cuts back.
            Regex _regex = new Regex(@"\.(toString){1}(\(\)|(\({1}""?\w*(?:(?!\.toString\().)*[^\(\)]""?\){1}))");
            Regex _wordRegex = new Regex(@"^\w+$");

            if (_regex.Matches(_string).Count > 0)
            {
                // Declared outside the loop, so its value carries over from one match to the next
                // and is read again by the wrap step.
                int _index = 0;

                foreach (Match _match in _regex.Matches(_string))
                {
                    string _value = _match.Value;

                    if (!_value.StartsWith("("))
                    {
                        _valueBeingInterpretted = _value.Split('(')[0].Substring(0, _value.Split('(')[0].LastIndexOf('.')).Trim();
                    }
                    else
                    {
                        _valueBeingInterpretted = _value.Split(')')[0].Substring(1, _value.Split(')')[0].Length - 1).Trim();
                    }

                    while (_valueBeingInterpretted.Substring(_valueBeingInterpretted.IndexOf("(") + 1).Contains("("))
                    {
                        _valueBeingInterpretted += ")";
                    }

                    bool _rebuildValue = false;
                    bool _wrap = false;

                    // Walks backwards from the character before the match, prepending characters
                    // to build the receiver expression.
                    if (string.IsNullOrEmpty(_valueBeingInterpretted))
                    {
                        int _quotes = 0;
                        int _depth = 0;
                        int _position = _match.Index - 1;

                        while (_position >= 0)
                        {
                            _valueBeingInterpretted = _valueBeingInterpretted.Insert(0, _string[_position].ToString());

                            // A quote preceded by a backslash counts as escaped and does not
                            // toggle the string state.
                            if (_string[_position] == '"' && (_position == 0 || _string[_position - 1] != '\\'))
                            {
                                _quotes++;
                            }
                            else if (_string[_position] == ')' && _quotes % 2 == 0)
                            {
                                _depth++;
                            }
                            else if (_string[_position] == '(' && _quotes % 2 == 0)
                            {
                                _depth--;
                            }

                            // Stop rules apply only outside every bracket group and string
                            // literal.
                            if (_depth == 0 && _quotes % 2 == 0)
                            {
                                if (_position - 1 < 0)
                                {
                                    break;
                                }

                                char _previous = _string[_position - 1];

                                // A balanced group that is not preceded by a name ends the value,
                                // so x = (a+b).toString("0") yields (a+b). A group preceded by a
                                // name, as in Math.Round(y), keeps extending over that name.
                                if (_string[_position] == '(' && !_wordRegex.IsMatch(_previous.ToString()))
                                {
                                    break;
                                }

                                // Word characters, dots, closing brackets and spaces extend the
                                // value, so in a * b.toString("0") only b is formatted. Any other
                                // character ends it, and a + also marks a concatenation.
                                if (!_wordRegex.IsMatch(_previous.ToString())
                                    && _previous != '.' && _previous != ')' && _previous != ' ')
                                {
                                    if (_previous == '+')
                                    {
                                        _wrap = true;
                                    }

                                    break;
                                }
                            }

                            _position--;
                        }

                        _rebuildValue = true;
                    }
                    else if (_valueBeingInterpretted.EndsWith(")") && !_valueBeingInterpretted.StartsWith("("))
                    {
                        int _quotes = 0;
                        int _depth = 0;
                        _index = _match.Index - 1;

                        while (_index > 0)
                        {
                            _valueBeingInterpretted = _valueBeingInterpretted.Insert(0, _string[_index].ToString());

                            if (_string[_index] == '(' && _depth == 0 && _quotes % 2 == 0)
                            {
                                break;
                            }

                            if (_string[_index] == '"' && _string[_index - 1] != '\\')
                            {
                                _quotes++;
                            }
                            else if (_string[_index] == ')' && _quotes % 2 == 0)
                            {
                                _depth++;
                            }
                            else if (_string[_index] == '(' && _quotes % 2 == 0)
                            {
                                _depth--;
                            }

                            _index--;
                        }

                        _wrap = true;
                        _rebuildValue = true;
                    }

                    // When a bracketed value is wrapped, the scan extends further back from _index
                    // over word characters and dots, so a name in front of the group is included.
                    if (_wrap && _valueBeingInterpretted.StartsWith("(") && _valueBeingInterpretted.EndsWith(")"))
                    {
                        _index--;

                        while (_index > 0 && (_wordRegex.IsMatch(_string[_index].ToString()) || _string[_index] == '.'))
                        {
                            _valueBeingInterpretted = _valueBeingInterpretted.Insert(0, _string[_index].ToString());
                            _index--;
                        }
                    }

                    if (_rebuildValue)
                    {
                        _valueBeingInterpretted = _valueBeingInterpretted.Trim();
                        // Joins the recovered receiver to the call text cut from the match, for
                        // example "b" + ".toString(\"0\")", with the call located
                        // case-insensitively.
                        _value = _valueBeingInterpretted + _value.Substring(_value.ToLower().IndexOf(".tostring(")).Trim();
                    }

                    // Takes the argument text after "receiver.toString(". For "b.toString(\"0\")"
                    // the scan counts two quotes, then stops at the ')' outside quotes and at
                    // depth zero, so _setVal is "\"0\"".
                    if (_value.ToLower().StartsWith(_valueBeingInterpretted.ToLower() + ".tostring("))
                    {
                        _setVal = "";
                        int _argumentQuotes = 0;
                        int _argumentDepth = 0;
                        string _arguments = _value.Substring((_valueBeingInterpretted.ToLower() + ".tostring(").Length);
                        int _argumentIndex = 0;

                        while (_argumentIndex < _arguments.Length)
                        {
                            char _character = _arguments[_argumentIndex];

                            if (_character == '"' && (_argumentIndex == 0 || _arguments[_argumentIndex - 1] != '\\'))
                            {
                                _argumentQuotes++;
                            }
                            else if (_character == '(' && _argumentQuotes % 2 == 0)
                            {
                                _argumentDepth++;
                            }
                            else if (_character == ')' && _argumentQuotes % 2 == 0 && _argumentDepth > 0)
                            {
                                _argumentDepth--;
                            }

                            // The first ')' outside quotes that closes no bracket opened within
                            // the arguments ends the list and is not copied.
                            if (_character == ')' && _argumentDepth == 0 && _argumentQuotes % 2 == 0)
                            {
                                break;
                            }

                            _setVal += _character;
                            _argumentIndex++;
                        }

                        // Cuts _value back to exactly the call text, so the Replace below matches
                        // the real call and not whatever the regex matched past it.
                        _value = _value.Substring(0, (_valueBeingInterpretted.ToLower() + ".tostring(").Length) + _setVal + ")";
                    }
                    else if (_value.StartsWith("("))
                    {
                        // Fallback argument text: everything after the last '(' (or after the
                        // first '(' below), with all brackets removed.
                        _setVal = _value.Substring(_value.LastIndexOf('(')).Replace("(", "").Replace(")", "");
                    }
                    else
                    {
                        _setVal = _value.Substring(_value.IndexOf('(')).Replace("(", "").Replace(")", "");
                    }

                    // An empty argument list means no rewrite in this pass, so ".toString()" calls
                    // stay unchanged here.
                    if (!string.IsNullOrWhiteSpace(_setVal))
                    {
                        // Drops an Int32( wrapper, for example "Int32(x)" gives Substring(6, 8 -
                        // 7), which is "x".
                        if (_valueBeingInterpretted.StartsWith("Int32("))
                        {
                            _valueBeingInterpretted = _valueBeingInterpretted.Substring(6, _valueBeingInterpretted.Length - 7);
                        }

                        // String.Replace rewrites every occurrence of this call text, including
                        // identical calls elsewhere in the string.
                        _parsedString = _parsedString.Replace(_value, $@"PersonalizedToString({_valueBeingInterpretted}, {_setVal})");
                    }
                }

                // Lets the two later passes see the first pass's rewrites.
                _string = _parsedString;
            }

            // The greedy (.*) lets the receiver match span nested calls inside
            // ExecuteUserFunction(...).
            _regex = new Regex(@"((ExecuteUserFunction)\((.*)\))(\.toString){1}(\(\)|(\({1}""?\w*.{0,}[^\(\)]""?\){1}))");

            if (_regex.Matches(_string).Count > 0)
            {
                foreach (Match _match in _regex.Matches(_string))
                {
                    _valueBeingInterpretted = _match.Value.Substring(0, _match.Value.LastIndexOf(".toString"));

                    // Each Split length is a bracket count plus one. For
                    // "ExecuteUserFunction(f(x)" there are two '(' and one ')', so one ')' is
                    // appended.
                    while (_valueBeingInterpretted.Split('(').Length > _valueBeingInterpretted.Split(')').Length)
                    {
                        _valueBeingInterpretted += ")";
                    }

                    // Takes the text after the last '(' in the match with all brackets removed, so
                    // ".toString(\"0\")" gives "\"0\"".
                    _setVal = _match.Value.Substring(_match.Value.LastIndexOf('(')).Replace("(", "").Replace(")", "");

                    if (string.IsNullOrWhiteSpace(_setVal))
                    {
                        _parsedString = _parsedString.Replace(_match.Value, $@"PersonalizedToString({_valueBeingInterpretted}, {_setVal})");
                    }
                    else
                    {
                        // With a format present, only occurrences followed by a ')' are rewritten,
                        // and that ')' is put back after the new call.
                        _parsedString = _parsedString.Replace(_match.Value + ")", $@"PersonalizedToString({_valueBeingInterpretted}, {_setVal}))");
                    }
                }

                _string = _parsedString;
            }

            // Matches receivers that begin with SV, followed by word characters, any single
            // character, more word characters, a bracketed part, and an extra ')' before
            // .toString.
            _regex = new Regex(@"(SV)\w*." + @"\w*\((.*)\)(\)\.toString){1}(\(\)|(\({1}""?\w*.{0,}[^\(\)]""?\){1}))");

            if (_regex.Matches(_string).Count > 0)
            {
                foreach (Match _match in _regex.Matches(_string))
                {
                    _valueBeingInterpretted = _match.Value.Substring(0, _match.Value.LastIndexOf(".toString"));

                    while (_valueBeingInterpretted.Substring(_valueBeingInterpretted.IndexOf("(") + 1).Contains("("))
                    {
                        _valueBeingInterpretted += ")";
                    }

                    _setVal = _match.Value.Substring(_match.Value.LastIndexOf('(')).Replace("(", "").Replace(")", "");

                    // Same replacement rules as the ExecuteUserFunction pass: replace the match
                    // directly when the format is empty, and otherwise only where a ')' follows.
                    if (string.IsNullOrWhiteSpace(_setVal))
                    {
                        _parsedString = _parsedString.Replace(_match.Value, $@"PersonalizedToString({_valueBeingInterpretted}, {_setVal})");
                    }
                    else
                    {
                        _parsedString = _parsedString.Replace(_match.Value + ")", $@"PersonalizedToString({_valueBeingInterpretted}, {_setVal}))");
                    }
                }
            }

            // _string is not updated after the last pass, so the result comes from _parsedString,
            // which holds the rewrites of all three passes.
            return _parsedString;
        }
    }
}
