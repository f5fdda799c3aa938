/*
 * Rewrites JavaScript text so that values written through .toString( calls become Date-based
 * expressions, and returns the edited string. JSCodeDateTreatment visits each .toString( in turn
 * and reads the identifier just before it. From the surrounding text it then picks one edit:
 * remove the call, fill [TDV] placeholders through ComputeDate or ComputeDate2, or insert a
 * template looked up in JavaScriptDateWriting. RetrieveVarAssignment supplies the variable's
 * assignment text. Edits shift positions, so pos is found again by a fresh search rather than
 * adjusted.
 */
using ConfigSuite;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using static ConfigSuite.ConfigSuiteUI;

namespace WPFHelpers.Compilers
{
    public partial class CsToJsObject : IDisposable
    {
        /// <summary>
        /// Text without any .toString(, including an empty string, comes back unchanged.
        /// </summary>
        public string JSCodeDateTreatment(string codeToTreat)
        {
            string fullStr = codeToTreat;
            int pos = fullStr.IndexOf(".toString(");
            string dtPartToReplace = "", varName = "";


            // Caps the outer search at 199 occurrences; each pass resumes the search at pos + 1.
            for (int k = 1; k < 200; k++)
            {
                if (pos == -1) break;
                int indbck = 0, offSet = 0, offSet2 = 0;
                Regex reg = new Regex(@"^\w+$");
                // Re-analyses the current pos after every edit that sets a new pos; only the break
                // statements leave this loop.
                while (true)
                {
                    offSet = offSet2 = 1;
                    dtPartToReplace = "";
                    while (true)
                    {
                        // Walks back from the dot over single word characters, so for
                        // "d.toString(" dtPartToReplace becomes "d" and offSet2 ends at 2.
                        if (pos - offSet2 >= 0 && reg.IsMatch(fullStr[pos - offSet2].ToString()) == true)
                        {
                            dtPartToReplace = fullStr[pos - offSet2] + dtPartToReplace;
                            offSet2++;
                        }
                        else
                            break;
                    }
                    // offSet becomes the identifier length plus 2 (3 for "d"), then moves forward
                    // past spaces, tabs, line breaks and backslashes.
                    offSet += dtPartToReplace.Length + 1;

                    while (true)
                    {
                        while (fullStr[pos + offSet] == ' ' || fullStr[pos + offSet] == '\n' || fullStr[pos + offSet] == '\r' || fullStr[pos + offSet] == '\t')
                        {
                            offSet += 1;
                        }                        
                        if (fullStr[pos + offSet] != '\\') break;
                        offSet++;
                    }
                    // Date declarations are left alone here; a variable assigned from a Date.
                    // member instead has every [TDV] filled with the computed date, which ends
                    // work on this occurrence.
                    if (fullStr.Trim().StartsWith("Date ") || fullStr.Contains(dtPartToReplace + " = new Date"))
                    {
                    }
                    else if (fullStr.Contains(dtPartToReplace + " = Date."))
                    {
                        string dtPartToReplace2 = ComputeDate(RetrieveVarAssignment(fullStr, pos, out _), pos);
                        fullStr = fullStr.Replace("[TDV]", dtPartToReplace2);
                        break;
                    }                    
                    // Unless ReformatDate already appears, the identifier is replaced by its whole
                    // assignment text, which later branches search for.
                    if (fullStr.Contains("ReformatDate") || (dtPartToReplace.Trim().StartsWith("Date ")))
                    {
                    }
                    else dtPartToReplace = RetrieveVarAssignment(fullStr, pos, out _);

                    // Only the last line before the first // is tested, so offSet2 stays 0 when
                    // that line holds a marker and otherwise reaches str.Length - 1, as it also
                    // does when the text has no //.
                    string[] str = fullStr.Split("//");
                    offSet2 = 0;
                    // The default list holds 8 entries, matching the eight indexes tested below.
                    string[] tabStr = (UserVariable.tabTxts != null && UserVariable.tabTxts.Count() > 0) ? UserVariable.tabTxts.ToArray() : new[] { "[F]", "[M]", "[R]", "[F]", "[F)]", "[R)]", "{0}", "[P]" };
                    while (offSet2 < str.Length - 1)
                    {
                        string tmp = (str[0].Contains('\n') == false) ? str[0]: str[0].Substring(str[0].LastIndexOf('\n'));
                        if (tmp.Contains(tabStr[0]) || tmp.Contains(tabStr[1]) || tmp.Contains(tabStr[2]) || tmp.Contains(tabStr[3]) || 
                            tmp.Contains(tabStr[4]) || tmp.Contains(tabStr[5]) || tmp.Contains(tabStr[6]) || tmp.Contains(tabStr[7])) break;
                        offSet2++;
                    }
                    // Keys are tried in descending order, so a key that extends another comes
                    // first; a match swaps dtPartToReplace for its template, and later keys are
                    // matched against that template, stopping at one containing {0}, [R)] or [P].
                    if (offSet2 == str.Length - 1)
                    {
                        //DateAsString
                        var sortedDict = from entry in JavaScriptDateWriting() orderby entry.Key descending select entry;
                        foreach (var item in sortedDict.Select(entry => entry.Key))
                        {
                            if (dtPartToReplace.Contains(item) == true)
                            {
                                varName = dtPartToReplace;
                                JavaScriptDateWriting().TryGetValue(item, out dtPartToReplace);
                                if (dtPartToReplace.Contains("{0}") || dtPartToReplace.Contains("[R)]") || dtPartToReplace.Contains("[P]")) break;
                            }
                        }
                        break;
                    }

                    {
                        // Whitespace is stripped so "x = new Date(" and "x=newDate(" are treated
                        // alike.
                        string tmpStr = dtPartToReplace.Replace(" ", "").Replace("\n", "").Replace("\t", "").Replace("\r", "");
                        if (tmpStr.Contains("=newDate(")) break;
                    }

                    // ".toString(" is 10 characters, so this removes varName together with the
                    // call text after it.
                    if (fullStr.Trim().StartsWith("Date ") == true && (fullStr.IndexOf("new Date(", pos) == -1 || fullStr.IndexOf("new Date(", pos) > fullStr.IndexOf("new Date(ThreatVarToJSDate(")))
                    {
                        fullStr = fullStr.Remove(pos - varName.Length, varName.Length + 10);
                    }
                    else if (fullStr.IndexOf("[M]") >= 0)
                    {
                        int curPos = 0, delimPos;
                        while (true)
                        {
                            curPos = fullStr.IndexOf("[M]", curPos + 1);
                            if (curPos == -1) break;
                            delimPos = fullStr.IndexOf(new ManageEntities.CodeToProgram
                                                                       {LN = pos - offSet - dtPartToReplace.Length, FN = curPos, ML = curPos - pos + offSet + dtPartToReplace.Length}.Extract(fullStr));

                            // When the extracted text lies past this [M], a var declaration
                            // between them holding at most one [M] ends the search; otherwise
                            // delimPos moves to just after the nearest preceding semicolon.
                            if (delimPos > curPos)
                            {
                                int bckPos = fullStr[..pos].LastIndexOf("var ");
                                if (bckPos > curPos && fullStr[bckPos..pos].Split("[M]").Length <= 2) break;
                                while (true)
                                {
                                    indbck++;
                                    if (fullStr[delimPos - indbck] == ';') break;
                                }
                                delimPos -= indbck - 1; break;
                            }
                        }
                        fullStr = fullStr.Replace(dtPartToReplace, ComputeDate(RetrieveVarAssignment(fullStr, pos, out _), pos));
                        pos = fullStr.IndexOf("[R)]");
                        int offset = 0;
                        // Stops at the first '(' whose distance back from [R)] is even; with '(' 4
                        // characters back, offset ends at 5 and the insertion point pos - 5 + 9
                        // falls just after "[R)]".
                        while (offset <= pos)
                        {
                            if (fullStr[pos - offset] == '(')
                            {
                                offset++;
                                if (offset % 2 != 0)
                                    break;
                            }
                            offset++;
                        }
                        // If no "[R)]" exists pos is -1, the scan is skipped and nothing is
                        // inserted.
                        if (pos >= 0 && pos - offset + 1 >= 0 && fullStr[pos - offset + 1] == '(')
                            fullStr = fullStr.Insert(pos - offset + 9, string.Concat("ReformatDate(new Date(", varName, "), \"\"); "));
                        pos = fullStr.IndexOf(".toString(");
                    }
                    else if (fullStr.IndexOf(dtPartToReplace) >= 0)
                    {
                        // Deletes as many characters just before the call as dtPartToReplace
                        // holds, then jumps to the first remaining .toString(.
                        fullStr = fullStr.Remove(pos - dtPartToReplace.Length, dtPartToReplace.Length);
                        pos = fullStr.IndexOf(".toString(");
                    }
                    else if (pos - 1 >= 0)
                    { 
                        // A line break at pos - offSet means 3 characters at pos are dropped and
                        // work moves to the next "new Date(".
                        if (fullStr[pos - offSet] == '\n')
                        {
                            fullStr = fullStr.Remove(pos, 3);
                            pos = fullStr.IndexOf("new Date(", pos);
                        }
                        else
                            break;
                    }
                    else break;

                    if (pos < 0 || pos >= fullStr.Length)
                        break;
                    // Runs once: each entry before the first whose key occurs in the text still
                    // fills [TDV] and rebuilds dtPartToReplace, with varName taking the previous
                    // value each time.
                    while (true)
                    {
                        for (offSet2 = 0; offSet2 < JavaScriptDateWriting().Count; offSet2++)
                        {
                            varName = dtPartToReplace;
                            if (JavaScriptDateWriting().Values.ToArray()[offSet2].Contains("{0}") == true)
                            {
                                dtPartToReplace = JavaScriptDateWriting().Values.ToArray()[offSet2].
                                    Replace("{0}", RetrieveVarAssignment(fullStr, pos, out _));
                                fullStr = fullStr.Replace("[TDV]", ComputeDate(RetrieveVarAssignment(fullStr, pos, out _), pos));
                            }
                            else if (JavaScriptDateWriting().Values.ToArray()[offSet2].Contains("[P]") == true)
                            {
                                fullStr = fullStr.Replace("[TDV]", ComputeDate2(RetrieveVarAssignment(fullStr, pos, out _), pos));
                                dtPartToReplace = JavaScriptDateWriting().Values.ToArray()[offSet2][..(JavaScriptDateWriting().Values.ToArray()[offSet2].IndexOf("[P]"))] + "ThreatVarToJSDate((Convert.ToDateTime(" + varName + ")).Date.ToString(\"\"))";
                            }
                            if (fullStr.IndexOf(JavaScriptDateWriting().Keys.ToArray()[offSet2]) >= 0)
                            {
                                fullStr = fullStr.Insert(pos, dtPartToReplace);
                                int diff = 2, tst = 0;
                                // The scan only decides whether the [R] tags are added: a space or
                                // '(' two characters before pos breaks at once, otherwise it walks
                                // back to the nearest one and falls through.
                                while (true)
                                {
                                    if (fullStr[pos - diff] != ' ' && fullStr[pos - diff] != '(')
                                    {
                                        diff++; tst = -1;
                                        continue;
                                    }
                                    else if (tst != -1) break;

                                    if (varName.Contains("[R]") == true)
                                    {
                                        // Inserts "de[S.E.]" plus the text after the last [R]
                                        // right after the next '>', then "de[S.A.]" right after
                                        // the following '<'.
                                        pos = fullStr.IndexOf(">", pos);
                                        fullStr = fullStr.Insert(pos + 1, "de[S.E.]" + varName.Split("[R]")[^1]);
                                        pos = fullStr.IndexOf("<", pos);
                                        fullStr = fullStr.Insert(pos + 1, "de[S.A.]");
                                    }

                                    break;
                                }
                                break;
                            }
                        }
                        break;
                    }
                }
                // The next search starts one past pos, so the occurrence just handled is not found
                // again.
                if (pos < 0 || pos >= fullStr.Length) break;
                pos = fullStr.IndexOf(".toString(", pos + 1);
            }

            return fullStr;
        }
    }
}
