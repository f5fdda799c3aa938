/*
 * Pairs an assertion's text with a map of variable names to values, and compares two such values
 * by text and then by variables.
 */
using System.Collections.Generic;
using RuleBasedSystemEditor.Helpers;


namespace RuleBasedSystemEditor.Properties
{
    public class AssertionValue
    {
        Dictionary<string,string> variables;
        string text;


        /// <summary>
        /// Starts with empty text, holding the given dictionary reference.
        /// </summary>
        public AssertionValue(Dictionary<string, string> variables) : this(variables, "")
        {

        }

        public AssertionValue(Dictionary<string, string> variables, string text)
        {
            this.variables = variables;
            this.text = text;
        }

        public Dictionary<string, string> Variables { get { return variables; } set { variables = value; } }
        public string Text { get { return text; } set { text = value; } }
        /// <summary>
        /// Null or differing text gives false; otherwise RbsHelper's dictionary comparison decides.
        /// </summary>
        public bool Equals(AssertionValue obj)
        {
            if (obj == null) return false;
            if (Text != obj.Text) return false;
            return RbsHelper.CompareDictionaries(Variables, obj.Variables);            
        }

    }
}
