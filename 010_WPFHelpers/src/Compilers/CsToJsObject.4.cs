/*
 * Rewrites pieces of C# source text, held as plain strings, while converting it to JavaScript.
 * ReadExpressionBefore walks backward from an index to recover the expression that ends there and,
 * when that expression stands right of " = ", the name it is assigned to. RemoveReformatDate peels
 * ReformatDate(..., "") wrappers off a value, and JSCodeDialogResultTreatment turns DialogResult
 * members into their numeric codes. None of these methods reads or writes fields, so they can be
 * called in any order.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Text.RegularExpressions;
using System.Windows.Interop;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Windows.Media.Media3D;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Converters;
using System.Windows.Media.Effects;
using System.Windows.Media.TextFormatting;
using WPFHelpers;
using System.Windows.Media.Animation;

namespace WPFHelpers.Compilers
{
    public partial class CsToJsObject : IDisposable
    {
        /// <summary>
        /// Tries three cases in turn: a name or dotted path ending at position, the name left of a
        /// " = " that ends at position, and an expression ending in ')' at position. Only the last
        /// case can set assignedName; every other return leaves it "". For "x = Foo(a, b)" with
        /// position 13, it returns "Foo(a, b)" and sets assignedName to "x".
        /// </summary>
        private string ReadExpressionBefore(string code, int position, out string assignedName)
        {
            // Matched against one character at a time, so it tests whether that character is a
            // letter, digit or underscore.
            Regex wordRegex = new Regex("^\\w+$");
            int depth = 0;
            int quoteCount = 0;
            string expression = "";
            assignedName = "";

            // Prepends while walking left so the result reads in source order, and stops at the
            // first character that is neither a word character nor a dot.
            for (int l = 1; position - l >= 0; l++)
            {
                char current = code[position - l];
                if (!wordRegex.IsMatch(current.ToString()) && current != '.')
                {
                    break;
                }
                expression = expression.Insert(0, current.ToString());
            }

            if (expression != "")
            {
                return expression;
            }

            // Here position sits just after " = ", so the word before the operator, dots included,
            // is returned as the expression.
            if (position >= 3 && code.Substring(position - 3, 3) == " = ")
            {
                position -= 3;
                for (int o = 1; position - o >= 0; o++)
                {
                    char current = code[position - o];
                    if (!wordRegex.IsMatch(current.ToString()) && current != '.')
                    {
                        break;
                    }
                    expression = expression.Insert(0, current.ToString());
                }
                return expression;
            }

            // Any other text that does not end in ')' yields an empty string.
            if (position <= 0 || code[position - 1] != ')')
            {
                return expression;
            }

            // depth counts ')' minus '(' seen outside string literals, and the boundary checks
            // below apply only when it is back to zero.
            int p = 1;
            while (position - p - 1 >= 0)
            {
                char current = code[position - p];
                expression = expression.Insert(0, current.ToString());

                // A quote preceded by a backslash counts as escaped and does not toggle string
                // state; an odd count means the walk is inside a literal, where brackets are not
                // counted.
                if (current == '"' && code[position - p - 1] != '\\')
                {
                    quoteCount++;
                }

                bool outsideString = quoteCount % 2 == 0;
                if (current == ')' && outsideString)
                {
                    depth++;
                }
                else if (current == '(' && outsideString)
                {
                    depth--;
                }

                // Once brackets balance, the walk goes on only through names, dots, ')', spaces
                // and + - * /, and stops before the first space.
                if (depth == 0 && outsideString)
                {
                    if (position - p - 1 <= 0)
                    {
                        break;
                    }

                    if (current == ' ')
                    {
                        expression = expression.Remove(0, 1);
                        break;
                    }

                    char previous = code[position - p - 1];
                    bool previousIsWord = wordRegex.IsMatch(previous.ToString());

                    // A '(' that restores the balance is kept only when a word character precedes
                    // it, so a call name such as Foo in Foo(a) joins the expression while a bare
                    // grouping bracket ends it.
                    if (current == '(' && !previousIsWord)
                    {
                        break;
                    }

                    // Word characters, dots and ')' let chains like a.b(c).d(e) continue. An
                    // operator written without spaces, as in a+Foo(x), stays in the expression,
                    // while a space ends it on the next step.
                    if (!previousIsWord
                        && previous != '.'
                        && previous != ')'
                        && previous != ' '
                        && previous != '+'
                        && previous != '-'
                        && previous != '*'
                        && previous != '/')
                    {
                        break;
                    }
                }

                p++;
            }

            // Steps back over the expression and three more characters to test for " = " just
            // before it; for "x = Foo(a, b)" that is 13 - 9 - 3 = 1, where " = " does sit.
            position = position - expression.Length - 3;
            if (position < 0)
            {
                return expression;
            }

            if (code.Substring(position, 3) != " = ")
            {
                return expression;
            }

            // Unlike the earlier scans this one accepts word characters only, so for "obj.x =
            // Foo(a)" assignedName is "x".
            for (int r = 1; position - r >= 0; r++)
            {
                char current = code[position - r];
                if (!wordRegex.IsMatch(current.ToString()))
                {
                    break;
                }
                assignedName = assignedName.Insert(0, current.ToString());
            }

            return expression;
        }

        private string RemoveReformatDate(string value, int index)
        {
            // 13 and 5 are the lengths of "ReformatDate(" and ", \"\")"; each pass drops the head
            // and the last matching tail, so ReformatDate(d, "") becomes d.
            while (value.StartsWith("ReformatDate(") && value.EndsWith(", \"\")"))
            {
                value = value.Remove(0, 13);
                index = value.LastIndexOf(", \"\")");
                value = value.Remove(index, 5);
            }

            // Same for the wrapper inside an extra pair of brackets, 14 and 6 being the lengths of
            // "(ReformatDate(" and ", \"\"))".
            while (value.StartsWith("(ReformatDate(") && value.EndsWith(", \"\"))"))
            {
                value = value.Remove(0, 14);
                index = value.LastIndexOf(", \"\"))");
                value = value.Remove(index, 6);
            }

            return value;
        }

        /// <summary>
        /// Replaces each System.Windows.Forms DialogResult member, with or without its namespace,
        /// by the integer that enum gives it, e.g. DialogResult.Yes becomes 6. Matching is plain
        /// substring replacement, not limited to whole tokens.
        /// </summary>
        public string JSCodeDialogResultTreatment(string codeToTreat)
        {
            // Each qualified form is replaced before its short form; the other way round would
            // leave "System.Windows.Forms.1".
            codeToTreat = codeToTreat.Replace("System.Windows.Forms.DialogResult.OK", "1");
            codeToTreat = codeToTreat.Replace("DialogResult.OK", "1");
            codeToTreat = codeToTreat.Replace("System.Windows.Forms.DialogResult.Cancel", "2");
            codeToTreat = codeToTreat.Replace("DialogResult.Cancel", "2");
            codeToTreat = codeToTreat.Replace("System.Windows.Forms.DialogResult.Abort", "3");
            codeToTreat = codeToTreat.Replace("DialogResult.Abort", "3");
            codeToTreat = codeToTreat.Replace("System.Windows.Forms.DialogResult.Retry", "4");
            codeToTreat = codeToTreat.Replace("DialogResult.Retry", "4");
            codeToTreat = codeToTreat.Replace("System.Windows.Forms.DialogResult.Ignore", "5");
            codeToTreat = codeToTreat.Replace("DialogResult.Ignore", "5");
            codeToTreat = codeToTreat.Replace("System.Windows.Forms.DialogResult.Yes", "6");
            codeToTreat = codeToTreat.Replace("DialogResult.Yes", "6");
            // None must go before No because "DialogResult.No" is a prefix of "DialogResult.None";
            // reversing them would turn DialogResult.None into "7ne".
            codeToTreat = codeToTreat.Replace("System.Windows.Forms.DialogResult.None", "0");
            codeToTreat = codeToTreat.Replace("DialogResult.None", "0");
            codeToTreat = codeToTreat.Replace("System.Windows.Forms.DialogResult.No", "7");
            codeToTreat = codeToTreat.Replace("DialogResult.No", "7");
            codeToTreat = codeToTreat.Replace("System.Windows.Forms.DialogResult.TryAgain", "10");
            codeToTreat = codeToTreat.Replace("DialogResult.TryAgain", "10");
            codeToTreat = codeToTreat.Replace("System.Windows.Forms.DialogResult.Continue", "11");
            codeToTreat = codeToTreat.Replace("DialogResult.Continue", "11");
            return codeToTreat;
        }


    }



}
