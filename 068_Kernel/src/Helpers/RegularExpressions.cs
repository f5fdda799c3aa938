/*
 * Exposes a fixed set of static regular expressions through read-only properties, so callers share
 * one Regex instance per pattern instead of building their own. Each instance is created once,
 * when the class is first used. Patterns anchored with ^ and $ check whether a whole string is a
 * valid name, tag path, query part, IP address, number or phone number. The unanchored ones find
 * pieces inside larger script text. Three properties return patterns held by the tag manager and
 * the path helper rather than fields of this class.
 */
using System.Text.RegularExpressions;

namespace Kernel.Helpers
{
    /// <summary>
    /// Class that contains various regular expressions for validation.
    /// </summary>
    public class RegularExpressions
    {
        /// <summary>
        /// A single name with no dots: it starts with a letter or digit, and hyphens may appear
        /// only after the first character.
        /// </summary>
        private static Regex ipSintaxName = new Regex("^[A-Za-z0-9][A-Za-z0-9-]*$");
        /// <summary>
        /// Unanchored, so it finds a '#' followed by an identifier anywhere in the text, e.g.
        /// "#Speed1" inside "x = #Speed1;".
        /// </summary>
        private static Regex screenTagSintax = new Regex("[#][_A-Za-z][_A-Za-z0-9]*");
        /// <summary>
        /// Unanchored tag path: an optional '#', then dot-separated identifiers. Each identifier
        /// may carry an index of one to three integers, e.g. "#Motor[2].Pos[1, 3]".
        /// </summary>
        private static Regex screenTagListSintax = new Regex(@"#?[_A-Za-z]([_A-Za-z0-9]*(\[[0-9]+(,\s?[0-9]+){0,2}\])?)(\.[_A-Za-z]([_A-Za-z0-9]*(\[[0-9]+(,\s?[0-9]+){0,2}\])?))*");

        private static Regex queryValidSintax = new Regex("^[A-Za-z0-9_][A-Za-z0-9-_]*$");
        private static Regex ipNumberSintax = new Regex("^([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$");
        /// <summary>
        /// Uses the grammar of screenTagListSintax without the '#', anchored to the whole string.
        /// The {0,2} limits an index to three numbers, so "A[1,2,3].b" matches and "A[1,2,3,4]"
        /// fails.
        /// </summary>
        private static Regex tagListSintax = new Regex("^[_A-Za-z]([_A-Za-z0-9]*(\\[[0-9]+(,\\s?[0-9]+){0,2}\\])?)(\\.[_A-Za-z]([_A-Za-z0-9]*(\\[[0-9]+(,\\s?[0-9]+){0,2}\\])?))*$");
        /// <summary>
        /// Same as tagListSintax, except the first segment may start with '@'.
        /// </summary>
        private static Regex tagListExternSintax = new Regex("^@?[_A-Za-z]([_A-Za-z0-9]*(\\[[0-9]+(,\\s?[0-9]+){0,2}\\])?)(\\.[_A-Za-z]([_A-Za-z0-9]*(\\[[0-9]+(,\\s?[0-9]+){0,2}\\])?))*$");

        /// <summary>
        /// Only the first segment's index entries may be identifiers, each optionally '@'-prefixed,
        /// so a tag can serve as an index. Later segments still need numeric indexes.
        /// </summary>
        private static Regex tagPickerWithTagInIndexSintax = new Regex("^@?[_A-Za-z]([_A-Za-z0-9]*(\\[@?[_A-Za-z0-9]+(,\\s?@?[_A-Za-z0-9]+){0,2}\\])?)(\\.[_A-Za-z]([_A-Za-z0-9]*(\\[[0-9]+(,\\s?[0-9]+){0,2}\\])?))*$");
        
        /// <summary>
        /// Accepts either a plain name or a lone '['; the suffix and variable-name patterns below
        /// follow the same rule with ']' and '?'.
        /// </summary>
        private static Regex queryColumnPreffixValidSintax = new Regex("^(([A-Za-z0-9_][A-Za-z0-9-_]*)|\\[)$");
        private static Regex queryColumnSuffixValidSintax = new Regex("^(([A-Za-z0-9_][A-Za-z0-9-_]*)|\\])$");
        private static Regex queryVarNameValidSintax = new Regex("^(([A-Za-z0-9_][A-Za-z0-9-_]*)|\\?)$");
        
        private static Regex onOffMessage = new Regex("^(On|on|Off|off)$");
        /// <summary>
        /// Any 1 to 100 characters, with no line break, because '.' does not match a newline.
        /// </summary>
        private static Regex caption = new Regex("^.{1,100}$");
        /// <summary>
        /// Dotted identifiers in which every part may start with '@'.
        /// </summary>
        private static Regex rbsPropertyNaame = new Regex(@"^@?[a-zA-Z_]\w*(\.@?[a-zA-Z_]\w*)*$");
        
        private static Regex scriptTagRegex = new Regex("(ScriptTagValues\\[[\\w(\\\"\\/\\;\\)\\]]+)");
        /// <summary>
        /// Matches a whole statement that writes to ScriptTagValues[...] with ++, --, = or a
        /// compound operator, up to the next ';'. The (?!=) lookahead keeps "==" comparisons from
        /// counting as assignments.
        /// </summary>
        private static Regex scriptTagAssignOperation = new Regex(@"ScriptTagValues\s*\[[^\n]*?\]\s*(?:(?:\+\+|--)|(?:[+\-*/%]?=)(?!=))[^;\n]*;");
        /// <summary>
        /// Finds GetKey( followed by at least one character other than ')' and then ')'.
        /// </summary>
        private static Regex scriptTagGetKeyRegex = new Regex("GetKey\\([^\\)]+\\)");

        private static Regex variableSintax = new Regex(@"([ +-=(]+)([\w.]+)");
        /// <summary>
        /// Group 1 holds the leading delimiters, group 2 the method name and group 3 the argument
        /// text. Because (.*) is greedy, group 3 runs to the last ')' on the line.
        /// </summary>
        private static Regex methodSintax = new Regex(@"([ +-=(]+)([\w.]+)\((.*)\)");
        private static Regex variableNameSintax = new Regex(@"[\w.]+");
        private static Regex stringConstantSintax = new Regex("^(.*)$");
        private static Regex multilineStringConstantSintax = new Regex("^\"(.|(\\r\\n))*\"$"); // the "." don't matches with "\r\n" in &&"
        private static Regex whiteSpacesConstantSintax = new Regex("^[\\s]+$");
        private static Regex charConstantSintax = new Regex(@"\'(.*)\'");
        /// <summary>
        /// Matches a quoted true or false in any letter case, e.g. "\"TRUE\"".
        /// </summary>
        private static Regex booleanStringSintax = new Regex("\\\"(?:true|false)\\\"", RegexOptions.IgnoreCase);
        private static Regex numericConstantSintax = new Regex(@"([\s+\-=(]+)(\d+)([\s+-=;))]+)");
        /// <summary>
        /// An optional minus followed by digits: "-42" matches, while "+42" and "" fail.
        /// </summary>
        private static Regex numericSintax = new Regex(@"^[-]?\d+$");
        /// <summary>
        /// Because of *, the empty string also matches.
        /// </summary>
        private static Regex isNumericOnly = new Regex(@"^[0-9]*$");

        /// <summary>
        /// Group 1 is the tag reference after '@', made of word characters, dots, brackets and
        /// commas.
        /// </summary>
        private static Regex scriptTagSintax = new Regex(@"@([\w.\[\]\,]+)");
        
        private static Regex tagExprSintax = new Regex("( *@\\w([\\.\\w]|[\\.\\w\\[\\]]|[^.( |;)])*($|; *$| *$))");

        /// <summary>
        /// Group 1 is the text after =, += or -=, up to the first ';', '|' or ')'.
        /// </summary>
        private static Regex completeRightSideSintax = new Regex(@"[+-]?=([^;|\)]+)[;|\)]");
        /// <summary>
        /// Group 1 is the text after the assignment operator, up to the first comma or semicolon.
        /// </summary>
        private static Regex rightSideSintax = new Regex(@"[+-]?=([^,;]+)");

        /// <summary>
        /// Group 1 is the text between the first pair of double quotes.
        /// </summary>
        private static Regex isStringSintax = new Regex("\"([^\"]*)\"");

        /// <summary>
        /// An international phone number: '+', a first digit from 1 to 9, then 1 to 14 more digits,
        /// e.g. "+14155550100".
        /// </summary>
        private static Regex twilioPhoneNumber = new Regex(@"^\+[1-9]\d{1,14}$");

        public static Regex IPSintaxName
        {
            get { return ipSintaxName; }
        }

        /// <summary>
        /// Returns the tag manager's own pattern, so any change made there shows up here as well.
        /// </summary>
        public static Regex ValidTagSintax
        {
            get { return Kernel.Tag.TagManager.ValidSintax; }
        }

        public static Regex ValidExternTagSintax
        {
            get { return Kernel.Tag.TagManager.ValidExternSintax; }
        }

        public static Regex ValidPathSintax
        {
            get { return Kernel.Helpers.Paths.ValidPath; }
        }

        public static Regex ValidScreenTagSintax
        {
            get { return screenTagSintax; }
        }

        public static Regex ScreenTagListSintax
        {
            get { return screenTagListSintax; }
        }

        public static Regex QueryValidSintax
        {
            get { return queryValidSintax; }
        }

        public static Regex IPNumberSintax
        {
            get { return ipNumberSintax; }
        }

        public static Regex TagListSintax
        {
            get { return tagListSintax; }
        }

        public static Regex TagListExternSintax
        {
            get { return tagListExternSintax; }
        }

        public static Regex TagPickerWithTagInIndexSintax
        {
            get { return tagPickerWithTagInIndexSintax; }
        }

        public static Regex QueryColumnPreffixValidSintax
        {
            get { return queryColumnPreffixValidSintax; }
        }

        public static Regex QueryColumnSuffixValidSintax
        {
            get { return queryColumnSuffixValidSintax; }
        }

        public static Regex QueryVarNameValidSintax
        {
            get { return queryVarNameValidSintax; }
        }

        public static Regex OnOffMessage
        {
            get { return onOffMessage; }
        }

        public static Regex Caption
        {
            get { return caption; }
        }

        public static Regex RbsPropertyNaame
        {
            get { return rbsPropertyNaame; }
        }

        public static Regex ScriptTagRegex
        {
            get { return scriptTagRegex; }
        }

        public static Regex ScriptTagAssignOperation
        {
            get { return scriptTagAssignOperation; }
        }

        public static Regex ScriptTagGetKeyRegex
        {
            get { return scriptTagGetKeyRegex; }
        }

        public static Regex VariableSintax
        {
            get { return variableSintax; }
        }

        public static Regex MethodSintax
        {
            get { return methodSintax; }
        }

        public static Regex VariableNameSintax
        {
            get { return variableNameSintax; }
        }

        public static Regex StringConstantSintax
        {
            get { return stringConstantSintax; }
        }

        public static Regex MultilineStringConstantSintax
        {
            get { return multilineStringConstantSintax; }
        }

        public static Regex WhiteSpacesConstantSintax
        {
            get { return whiteSpacesConstantSintax; }
        }

        public static Regex CharConstantSintax
        {
            get { return charConstantSintax; }
        }

        public static Regex BooleanStringSintax
        {
            get { return booleanStringSintax; }
        }

        public static Regex NumericConstantSintax
        {
            get { return numericConstantSintax; }
        }

        public static Regex NumericSintax
        {
            get { return numericSintax; }
        }

        public static Regex IsNumericOnly
        {
            get { return isNumericOnly; }
        }

        public static Regex ScriptTagSintax
        {
            get { return scriptTagSintax; }
        }

        public static Regex TagExprSintax
        {
            get { return tagExprSintax; }
        }

        public static Regex CompleteRightSideSintax
        {
            get { return completeRightSideSintax; }
        }

        public static Regex RightSideSintax
        {
            get { return rightSideSintax; }
        }

        public static Regex IsStringSintax
        {
            get { return isStringSintax; }
        }

        public static Regex TwilioPhoneNumber
        {
            get { return twilioPhoneNumber; }
        }
    }
}
