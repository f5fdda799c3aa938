/*
 * Rewrites C# source text into JavaScript with plain string and regular-expression edits, without
 * parsing it. Each public method is one pass that takes a string and returns the rewritten string.
 * JSCodeOperatorsTreatment handles parse calls, casts, typed declarations and tag-value
 * increments, and it renames template children into getter and setter calls.
 * JSCodeForeachTreatment rewrites loop headers and JSCodeDeclaringTreatment rewrites default
 * constructors. CorrectCodeOperators compares generated lines with the C# lines they came from and
 * puts the real object back where a generated increment uses this. IndexOfWholeName supports the
 * template renaming by matching names only at identifier boundaries.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace WPFHelpers.Compilers
{
    public partial class CsToJsObject : IDisposable
    {
        /// <summary>
        /// Funzione che prende in in codice generato da C#Code.GenerateCode(), e ne tratta una parte
        /// per correggere appunto un errore causato da una funzione in System.Net
        /// </summary>
        /// <param name="codeToTreat"></param>
        /// <returns></returns>
        public string JSCodeSystemNetTreatment(string codeToTreat)
        {
            string result = codeToTreat;
            // Each key from keyWords() that occurs in the text is replaced everywhere by its
            // mapped value. Keys are handled in the dictionary's enumeration order, so a later key
            // also sees text produced by an earlier replacement.
            foreach (string key in keyWords().Keys)
            {
                if (result.Contains(key))
                {
                    string newWord = "";
                    keyWords().TryGetValue(key, out newWord);
                    result = result.Replace(key, newWord);
                }
            }
            return result;
        }

        /// <summary>
        /// Funzione che prende come parametro un codice sorgente prodotto da C#Code.GenerateCode,
        /// e ne corregge conversioni, cast, dichiarazioni e utilizzi degli oggetti dei template per renderlo codice JS
        /// </summary>
        /// <param name="codeToTreat"></param>
        /// <param name="TemplateChildrenWebNames"></param>
        /// <param name="onlyTemplateTreatment"></param>
        /// <returns></returns>
        public static string JSCodeOperatorsTreatment(string codeToTreat, Dictionary<string, string> TemplateChildrenWebNames = null, bool onlyTemplateTreatment = false)
        {
            string result = codeToTreat;

            int indexOfChild = -1;
            // When onlyTemplateTreatment is set, the type, cast and increment passes are skipped.
            // Only the template renaming below runs, and only when a dictionary is given.
            if (!onlyTemplateTreatment)
            {
                result = result.Replace("int.Parse(", "parseInt(");
                result = result.Replace("double.Parse(", "parseFloat(");
                result = result.Replace("float.Parse(", "parseFloat(");
                // Drops the var that a declaration would put before a ScriptTagValues element, so
                // the line becomes a plain assignment to that element.
                result = result.Replace("var ScriptTagValues[GetKey(", "ScriptTagValues[GetKey(");
                result = result.Replace("	var ScriptTagValues[GetKey(", "	ScriptTagValues[GetKey(");
                result = result.Replace("System.Convert.ToDecimal(", "parseFloat(");
                result = result.Replace("System.Convert.ToDouble(", "parseFloat(");
                result = result.Replace("System.Convert.ToInt16(", "parseInt(");
                result = result.Replace("System.Convert.ToInt32(", "parseInt(");
                result = result.Replace("System.Convert.ToInt64(", "parseInt(");
                result = RemoveCSharpCast(result);
                // Each scalar type name goes to RemoveSpecificStringFromCode with "var" as the
                // other argument. The array forms have their brackets escaped, as a
                // regular-expression pattern needs.
                result = RemoveSpecificStringFromCode("bool", result, "var");
                result = RemoveSpecificStringFromCode("string", result, "var");
                result = RemoveSpecificStringFromCode("float", result, "var");
                result = RemoveSpecificStringFromCode("double", result, "var");
                result = RemoveSpecificStringFromCode("int", result, "var");
                result = RemoveSpecificStringFromCode("bool\\[\\]", result, "var");
                result = RemoveSpecificStringFromCode("string\\[\\]", result, "var");
                result = RemoveSpecificStringFromCode("float\\[\\]", result, "var");
                result = RemoveSpecificStringFromCode("double\\[\\]", result, "var");
                result = RemoveSpecificStringFromCode("int\\[\\]", result, "var");

                // Finds the first tag-value increment or decrement, whichever of the two markers
                // comes first. indexOfChild points at the closing quote of the key.
                indexOfChild = result.IndexOf("\")]++;");
                int firstDecrement = result.IndexOf("\")]--;");
                if (indexOfChild < 0 || (firstDecrement >= 0 && firstDecrement < indexOfChild))
                {
                    indexOfChild = firstDecrement;
                }
                while (indexOfChild >= 0)
                {
                    string nomeVariabile = "";
                    // Walks back from just before the closing quote to the opening quote to read
                    // the key: for ScriptTagValues[GetKey("count")]++; the name is count. If there
                    // is no opening quote, all the text before the marker is taken.
                    for (int i = indexOfChild - 1; i >= 0; i--)
                    {
                        if (result[i].ToString() == "\"")
                        {
                            break;
                        }
                        else
                        {
                            nomeVariabile = nomeVariabile.Insert(0, result[i].ToString());
                        }
                    }
                    // The marker is six characters long, so +6 lands just after the semicolon, and
                    // the call goes on the same line: ...]++; UpdateTagsInServer(GetKey("count"));
                    result = result.Insert(indexOfChild + 6, " UpdateTagsInServer(GetKey(\"" + nomeVariabile + "\"));");
                    // The search starts at indexOfChild + 1, which is past the current marker, and
                    // the inserted call holds no marker. So each increment gets exactly one call.
                    int add = result.IndexOf("\")]++;", indexOfChild + 1);
                    int sub = result.IndexOf("\")]--;", indexOfChild + 1);
                    if (add < 0 || (sub >= 0 && sub < add))
                    {
                        add = sub;
                    }
                    indexOfChild = add;
                }
            }
            if (TemplateChildrenWebNames != null)
            {
                // Matches exactly one word character. The scan below uses it to tell the member
                // name after the dot apart from the operator text that follows it.
                Regex RegularExp = new Regex("^\\w+$");
                foreach (string OldNames in TemplateChildrenWebNames.Keys)
                {
                    // Only whole-name hits are rewritten, so btn leaves mybtn and btn2 untouched.
                    indexOfChild = IndexOfWholeName(result, OldNames, 0);
                    while (indexOfChild >= 0)
                    {
                        bool ready = true;
                        string sucessive = "";
                        // A name followed by a dot is a member access, which becomes a get_ call,
                        // or a set_ call when it is assigned. Trace for btn.Text = "hi"; with web
                        // name w_btn: start is the space after Text and sucessive collects " = "
                        // up to the quote. The assignment branch gives btn.Text("hi"; and a ) is
                        // added before the next ;. The rename then yields w_btn.set_Text("hi");
                        if ((result.Length > indexOfChild + OldNames.Length && result[indexOfChild + OldNames.Length] == '.'))
                        {
                            string[] endPoints = new string[] { "\"", "'", "(", "{", "[" };
                            int start = -1;
                            int end = -1;
                            // start becomes the first non-word character after the member name,
                            // which is where the parentheses go. sucessive gathers every non-word
                            // character from there until a word character or one of endPoints
                            // appears.
                            for (int i = indexOfChild + OldNames.Length + 1; i < result.Length; i++)
                            {
                                if (start < 0)
                                {
                                    if (!RegularExp.IsMatch(result[i].ToString()))
                                    {
                                        start = i;
                                    }
                                }
                                if (sucessive != "")
                                {
                                    if (RegularExp.IsMatch(result[i].ToString()) || endPoints.Contains(result[i].ToString()))
                                    {
                                        // Only a lone "=", or "=" followed by a unary "-", counts
                                        // as an assignment, with whitespace ignored. So "==" and
                                        // "+=" keep the getter form.
                                        string compact = sucessive.Replace(" ", "").Replace("	", "").Replace("\r", "").Replace("\n", "");
                                        if (compact == "=" || compact == "=-")
                                        {
                                            ready = false;
                                            // The "(" takes the place of the "=" and the
                                            // whitespace around it; a unary "-" is kept. Then end
                                            // points one past the current character, shifted by
                                            // the one character inserted and the removed
                                            // characters.
                                            int removed = compact == "=" ? sucessive.Length : sucessive.LastIndexOf('-');
                                            result = result.Insert(start, "(");
                                            result = result.Remove(start + 1, removed);
                                            end = i + 2 - removed;
                                        }
                                        else
                                        {
                                            // Any other operator text gives the getter form. For x
                                            // = btn.Text; followed by more code on a later line,
                                            // sucessive compacts to ";" and the member becomes
                                            // btn.Text().
                                            result = result.Insert(start, "()");
                                        }
                                        if (sucessive != "")
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            sucessive = " ";
                                        }
                                    }
                                }
                                if (!RegularExp.IsMatch(result[i].ToString()))
                                {
                                    sucessive += result[i].ToString();
                                }
                            }
                            // Only the setter path sets end. The closing parenthesis goes before
                            // the first ; after end, so the call closes where the statement ends.
                            // If no ; follows, none is added.
                            if (end > 0)
                            {
                                for (int i = end; i < result.Length; i++)
                                {
                                    if (result[i].ToString() == ";")
                                    {
                                        result = result.Insert(i, ")");
                                        break;
                                    }
                                }
                            }
                        }
                        // Removes the old name, plus its dot when a member follows. Then it
                        // inserts the web name with .get_ or .set_ in front of the member. A bare
                        // name is only renamed.
                        result = result.Remove(indexOfChild, OldNames.Length + (sucessive != "" ? 1 : 0));
                        result = result.Insert(indexOfChild, TemplateChildrenWebNames[OldNames] + (sucessive == "" ? "" : "." + (ready ? "get_" : "set_")));
                        // The search resumes after the inserted web name, so a web name that
                        // contains the old name is not renamed again.
                        indexOfChild = IndexOfWholeName(result, OldNames, indexOfChild + TemplateChildrenWebNames[OldNames].Length);
                    }
                }
            }
            return result;
        }

        public static string JSCodeForeachTreatment(string codeToTreat)
        {
            string result = codeToTreat;
            int foreachIndex, spaces;
            bool ready;
            int additionalSpaces;
            char ch;
            // Each round rewrites the first foreach that is left, so the loop ends once none
            // remains.
            while(result.IndexOf("foreach")>=0)
            {
                foreachIndex = result.IndexOf("foreach");
                spaces = 0;
                ready = false;
                // Walks forward from foreach, with spaces counting open parentheses. It removes
                // every "var " it meets before the header's parentheses balance: foreach (var x in
                // list) becomes foreach (x in list).
                for (additionalSpaces = 0; additionalSpaces < result.Length - foreachIndex; additionalSpaces++)
                {
                    ch = result[foreachIndex + additionalSpaces];
                    if (ch.ToString() == "(")
                    {
                        spaces++;
                        ready = true;
                    }
                    else if (ch.ToString() == ")")
                    {
                        spaces--;
                    }
                    else if (foreachIndex + additionalSpaces + 4 <= result.Length && result.Substring(foreachIndex + additionalSpaces, 4) == "var ")
                    {
                        result = result.Substring(0, foreachIndex + additionalSpaces) + result.Substring(foreachIndex + additionalSpaces + 4);
                    }
                    if (spaces == 0 && ready)
                    {
                        break;
                    }
                }
                // Keeps the first three letters and drops "each", which turns the header into for
                // (x in list).
                result = result.Substring(0, foreachIndex + 3) + result.Substring(foreachIndex + 7);
            }
            return result;
        }

        public static string JSCodeDeclaringTreatment(string codeToTreat)
        {
            // Default-constructed value types become JavaScript literals: the numeric types give 0
            // and bool gives false. new char() and new string() are removed outright and leave no
            // text.
            return codeToTreat
                .Replace("new int()", "0").Replace("new long()", "0").Replace("new float()", "0")
                .Replace("new double()", "0").Replace("new decimal()", "0").Replace("new char()", "")
                .Replace("new string()", "").Replace("new bool()", "false");
        }

        public static string CorrectCodeOperators(string newCode, string oldCode)
        {
            Regex RegularExp = new Regex("^\\w+$");
            // Both inputs get \n line endings and lose their outer whitespace, so they can be
            // split into lines and compared line by line.
            newCode = newCode.Replace("\r\n", "\n").Trim().Trim('\n');
            oldCode = oldCode.Replace("\r\n", "\n").Trim().Trim('\n');
            string[] códigoNuevo = newCode.Split('\n');
            string[] códigoViejo = oldCode.Split('\n');
            // For each old line, every ++ or -- is visited from left to right. incremento records
            // which of the two was found at the current position.
            for (int z = 0; z < códigoViejo.Length; z++)
            {
                //si cerca il primo ++ o -- della riga
                bool incremento = true;
                int valueIndex = códigoViejo[z].IndexOf("++");
                int firstDecrement = códigoViejo[z].IndexOf("--");
                if (valueIndex < 0 || (firstDecrement >= 0 && firstDecrement < valueIndex))
                {
                    valueIndex = firstDecrement;
                    incremento = false;
                }
                while (valueIndex >= 0)
                {
                    //risali fino a trovare l'inizio della scrittura della variabile (compresi i punti)
                    int r = valueIndex - 1;
                    string variable = "";
                    char ch;
                    // Only word characters and dots are collected. A prefix form such as
                    // ++obj.Count therefore yields an empty name and is left alone.
                    while (r >= 0)
                    {
                        ch = códigoViejo[z][r];
                        if (!RegularExp.IsMatch(ch.ToString()) && ch.ToString() != ".")
                        {
                            break;
                        }
                        variable = variable.Insert(0, ch.ToString());
                        r--;
                    }
                    //se la stringa contiene un punto è un oggetto e bisogna correggere il codice nuovo
                    if (variable.Contains(".") && !variable.EndsWith("\")]"))
                    {
                        // Only the last member name is compared, and everything before it
                        // replaces "this". For obj.Count++ the line
                        // this.set_Count(this.get_Count() + 1); becomes
                        // obj.set_Count(obj.get_Count() + 1);
                        string ultimaParte = variable.Split('.').Last();
                        string confronto = "this.set_" + ultimaParte + "(this.get_" + ultimaParte + (incremento ? "() + 1);" : "() - 1);");
                        //il codice nuovo viene scorso riga per riga
                        for (int t = 0; t < códigoNuevo.Length; t++)
                        {
                            // The first still-matching line anywhere in the new code is rewritten,
                            // not only one at the same position. A line matches only when it equals the
                            // expected text exactly after trimming.
                            if (códigoNuevo[t].Trim().Equals(confronto))
                            {
                                // Everything before the last dot replaces every this in the
                                // matched line, so the set_ and get_ targets both change. The
                                // break limits each old occurrence to one new line.
                                códigoNuevo[t] = códigoNuevo[t].Replace("this", variable.Substring(0, variable.LastIndexOf('.')));
                                break;
                            }
                        }
                    }
                    //se la variabile è incrementata o decrementata più volte si ripetono i controlli
                    incremento = true;
                    // Later matches on the same line are searched as the next "++" or "--".
                    int next = códigoViejo[z].IndexOf("++", valueIndex + 2);
                    int nextDecrement = códigoViejo[z].IndexOf("--", valueIndex + 2);
                    if (next < 0 || (nextDecrement >= 0 && nextDecrement < next))
                    {
                        next = nextDecrement;
                        incremento = false;
                    }
                    valueIndex = next;
                }
            }
            // Lines are joined again with \r\n after each one, so the result always ends with a
            // line break. An empty input gives just \r\n.
            newCode = "";
            foreach (string riga in códigoNuevo)
            {
                newCode = string.Concat(newCode, riga, "\r\n");
            }
            return newCode;
        }

        /// <summary>
        /// Rimuove il cast di C# rimuovendo le strutture del tipo (nometipo) generalizzando i tipi int float double bool string
        /// </summary>
        /// <param name="stringToRemove"></param>
        /// <returns></returns>
        public static string RemoveCSharpCast(string stringToRemove)
        {
            // Only the exact text with no spaces inside the parentheses is removed: (int)x becomes
            // x, but ( int )x stays as it is.
            stringToRemove = stringToRemove.Replace("(int)", "");
            stringToRemove = stringToRemove.Replace("(float)", "");
            stringToRemove = stringToRemove.Replace("(double)", "");
            stringToRemove = stringToRemove.Replace("(bool)", "");
            stringToRemove = stringToRemove.Replace("(string)", "");
            return stringToRemove;
        }

        /// <summary>
        /// Returns the first occurrence at or after startIndex that has no letter, digit or
        /// underscore on either side, or -1 if there is none. For btn in "mybtn btn", it skips the
        /// hit inside mybtn and returns 6.
        /// </summary>
        private static int IndexOfWholeName(string text, string name, int startIndex)
        {
            int index = text.IndexOf(name, startIndex);
            while (index >= 0 && ((index > 0 && (char.IsLetterOrDigit(text[index - 1]) || text[index - 1] == '_'))
                || (index + name.Length < text.Length && (char.IsLetterOrDigit(text[index + name.Length]) || text[index + name.Length] == '_'))))
            {
                index = text.IndexOf(name, index + 1);
            }
            return index;
        }
    }
}
