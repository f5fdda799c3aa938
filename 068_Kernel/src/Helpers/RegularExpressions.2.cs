/*
 * Holds a set of shared regular expressions for validating names, addresses and messages, and for
 * finding tag, variable and constant fragments inside script text. The static constructor builds
 * every pattern once, before any property is first read, and each property returns that same
 * instance. Three properties pass through patterns owned by TagManager and Paths instead. Patterns
 * anchored with ^ and $ check a whole string, while unanchored ones search for a match anywhere in
 * the input.
 */
using System.Text.RegularExpressions;

namespace Kernel.Helpers
{
    public class RegularExpressions
    {
        #region "Attributes"

        private static Regex ipSintaxName;

        private static Regex screenTagSintax;

        private static Regex screenTagListSintax;

        private static Regex querySintax;

        private static Regex ipNumberSintax;

        private static Regex tagListSintax;

        private static Regex tagListExternSintax;

        private static Regex tagPickerWithTagInIndex;
        
        private static Regex queryColumnPreffixSintax;

        private static Regex queryColumnSuffixSintax;

        private static Regex queryVarNameSintax;

        private static Regex onOffMessage;

        private static Regex caption;

        private static Regex rbsPropertyNaame;

        private static Regex scriptTagRegex;

        private static Regex scriptTagAssignOperation;

        private static Regex scriptTagGetKeyRegex;

        private static Regex variableSintax;

        private static Regex methodSintax;

        private static Regex variableNameSintax;

        private static Regex stringConstantSintax;

        private static Regex multilineStringConstantSintax;

        private static Regex whiteSpacesConstantSintax;

        private static Regex charConstantSintax;

        private static Regex booleanStringSintax;

        private static Regex numericConstantSintax;

        private static Regex numericSintax;

        private static Regex isNumericOnly;

        private static Regex scriptTagSintax;

        private static Regex tagExprSintax;

        private static Regex completeRightSideSintax;

        private static Regex rightSideSintax;

        private static Regex isStringSintax;

        private static Regex twilioPhoneNumber;

        #endregion

        #region "Properties"

        public static Regex IPSintaxName
        {
            get { return ipSintaxName; }
        }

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
            get { return Paths.ValidPath; }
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
            get { return querySintax; }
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
            get { return tagPickerWithTagInIndex; }
        }

        public static Regex QueryColumnPreffixValidSintax
        {
            get { return queryColumnPreffixSintax; }
        }

        public static Regex QueryColumnSuffixValidSintax
        {
            get { return queryColumnSuffixSintax; }
        }

        public static Regex QueryVarNameValidSintax
        {
            get { return queryVarNameSintax; }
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
            get { return twilioPhoneNumber;  }
        }
        #endregion

        #region "Constructors"

        public RegularExpressions()
        {
        }
        #endregion

        #region "Methods"
        static RegularExpressions()
        {
            // The first character must be a letter or digit, and hyphens may follow: "host-1"
            // matches, "-host" does not.
            ipSintaxName = new Regex(@"^[A-Za-z0-9][A-Za-z0-9-]*$", RegexOptions.None);
            // Not anchored, so it finds a "#Name" anywhere in a text; "#1a" fails because the
            // character after # must be a letter or underscore.
            screenTagSintax = new Regex(@"[#][_A-Za-z][_A-Za-z0-9]*", RegexOptions.None);
            // Allows an optional #, dot-separated segments, and on each segment an index of one to
            // three integers separated by commas, such as "#Motor.Speed[1, 2]".
            screenTagListSintax = new Regex(@"#?[_A-Za-z]([_A-Za-z0-9]*(\[[0-9]+(,\s?[0-9]+){0,2}\])?)(\.[_A-Za-z]([_A-Za-z0-9]*(\[[0-9]+(,\s?[0-9]+){0,2}\])?))*", RegexOptions.None);
            querySintax = new Regex(@"^[A-Za-z0-9_][A-Za-z0-9-_]*$", RegexOptions.None);
            ipNumberSintax = new Regex(@"^([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$", RegexOptions.None);
            tagListSintax = new Regex(@"^[_A-Za-z]([_A-Za-z0-9]*(\[[0-9]+(,\s?[0-9]+){0,2}\])?)(\.[_A-Za-z]([_A-Za-z0-9]*(\[[0-9]+(,\s?[0-9]+){0,2}\])?))*$", RegexOptions.None);
            // Same as the pattern above, except that a leading @ is allowed.
            tagListExternSintax = new Regex(@"^@?[_A-Za-z]([_A-Za-z0-9]*(\[[0-9]+(,\s?[0-9]+){0,2}\])?)(\.[_A-Za-z]([_A-Za-z0-9]*(\[[0-9]+(,\s?[0-9]+){0,2}\])?))*$", RegexOptions.None);
            // Only the first segment's index may hold names or @names, as in "@A[@i].B[2]";
            // indexes on later segments must stay numeric.
            tagPickerWithTagInIndex = new Regex(@"^@?[_A-Za-z]([_A-Za-z0-9]*(\[@?[_A-Za-z0-9]+(,\s?@?[_A-Za-z0-9]+){0,2}\])?)(\.[_A-Za-z]([_A-Za-z0-9]*(\[[0-9]+(,\s?[0-9]+){0,2}\])?))*$", RegexOptions.None);
            // Accepts either a plain identifier or a lone "[", and the two patterns after it
            // accept a lone "]" or "?" in the same way.
            queryColumnPreffixSintax = new Regex(@"^(([A-Za-z0-9_][A-Za-z0-9-_]*)|\[)$", RegexOptions.None);
            queryColumnSuffixSintax = new Regex(@"^(([A-Za-z0-9_][A-Za-z0-9-_]*)|\])$", RegexOptions.None);
            queryVarNameSintax = new Regex(@"^(([A-Za-z0-9_][A-Za-z0-9-_]*)|\?)$", RegexOptions.None);
            // Only these four spellings pass, so "ON" fails.
            onOffMessage = new Regex(@"^(On|on|Off|off)$", RegexOptions.None);
            // One to 100 characters; an empty string fails, and so does a line break, because .
            // does not match it.
            caption = new Regex(@"^.{1,100}$", RegexOptions.None);
            // Each dot-separated segment may carry its own @ prefix, as in "@a.@b".
            rbsPropertyNaame = new Regex(@"^@?[a-zA-Z_]\w*(\.@?[a-zA-Z_]\w*)*$", RegexOptions.None);
            // The character class includes quotes, slashes, semicolons, parentheses and ], so a
            // match can run past the closing bracket, up to the first space, dot or [.
            scriptTagRegex = new Regex(@"(ScriptTagValues\[[\w(\""\/\;\)\]]+)", RegexOptions.None);
            // Neither side of the operator may contain = or a line break, so "ScriptTagValues[x]
            // == 1;" does not match, while "ScriptTagValues[x]++;" and "ScriptTagValues[x] += 2;"
            // do.
            scriptTagAssignOperation = new Regex(@"ScriptTagValues[^=\n]*((=)|(\+=)|(\-=)|(\*=)|(\=)|(%=)|(\+\+)|(\-\-))[^=\n]*;", RegexOptions.None);
            // Takes GetKey( through the first closing parenthesis, so nested calls are cut off
            // early.
            scriptTagGetKeyRegex = new Regex(@"GetKey\([^\)]+\)", RegexOptions.None);
            variableSintax = new Regex(@"([ +-=(]+)([\w.]+)", RegexOptions.None);
            // Group 2 is the method name, and group 3 takes everything up to the last ) on the
            // line, because .* is greedy.
            methodSintax = new Regex(@"([ +-=(]+)([\w.]+)\((.*)\)", RegexOptions.None);
            variableNameSintax = new Regex(@"[\w.]+", RegexOptions.None);
            // Matches any single line; text with a line break inside it fails, since . does not
            // match a line break.
            stringConstantSintax = new Regex( @"^(.*)$", RegexOptions.None);
            // Inside the quotes, a line break is accepted only as the \r\n pair.
            multilineStringConstantSintax = new Regex(@"^\""(.|(\r\n))*\""$", RegexOptions.None);
            whiteSpacesConstantSintax = new Regex(@"^[\s]+$", RegexOptions.None);
            // Greedy, so group 1 runs from the first single quote to the last one on the line.
            charConstantSintax = new Regex(@"\'(.*)\'", RegexOptions.None);
            // Case is ignored, so "True" and "FALSE" match, but only when written inside double
            // quotes.
            booleanStringSintax = new Regex(@"\""(?:true|false)\""", RegexOptions.IgnoreCase);
            // The closing bracket range still takes in digits and punctuation between plus and
            // equals, not only the listed signs.
            numericConstantSintax = new Regex(@"([\s+\-=(]+)(\d+)([\s+-=;))]+)", RegexOptions.None);
            // Accepts an optional minus sign and whole numbers only: "-12" matches, while "+3" and
            // "1.5" do not.
            numericSintax = new Regex(@"^[-]?\d+$", RegexOptions.None);
            // The * lets the empty string match as well.
            isNumericOnly = new Regex(@"^[0-9]*$", RegexOptions.None);
            // Group 1 is the reference without the @, such as "A.B[1,2]" from "@A.B[1,2]".
            scriptTagSintax = new Regex(@"@([\w.\[\]\,]+)", RegexOptions.None);
            tagExprSintax = new Regex(@"( *@\w([\.\w]|[\.\w\[\]]|[^.( |;)])*($|; *$| *$))", RegexOptions.None);
            // Group 1 is the text after =, += or -= up to the first ;, | or ); one of those
            // closing characters must be present.
            completeRightSideSintax = new Regex(@"[+-]?=([^;|\)]+)[;|\)]", RegexOptions.None);
            // Unlike the pattern above, it needs no closing character and stops before the first
            // comma or semicolon.
            rightSideSintax = new Regex(@"[+-]?=([^,;]+)", RegexOptions.None);
            // Group 1 is the text inside the first pair of double quotes, without the quotes.
            isStringSintax = new Regex("\"([^\"]*)\"", RegexOptions.None);
            // A + followed by a nonzero digit and 1 to 14 more digits, so 2 to 15 digits in all:
            // "+12" matches, "+0123" does not.
            twilioPhoneNumber = new Regex(@"^\+[1-9]\d{1,14}$", RegexOptions.None);
        }

        #endregion
    }
}
