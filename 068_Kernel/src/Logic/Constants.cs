namespace Kernel.Helpers
{
    /// <summary>
    /// Separator sets used by the logical units to split a line of script code into words.
    /// </summary>
    public static partial class Constants
    {
        /// <summary>
        /// Operators and separators of C# code, braces included.
        /// </summary>
        public static readonly char[] Operators =
        {
            ' ', '\t', '\r', '=', '+', '-', '*', '/', '%', '<', '>', '!', '&', '|', '^', '~', '?', ':', ';', ',',
            '(', ')', '[', ']', '{', '}'
        };

        /// <summary>
        /// Operators without '{' and '}', so that an opening brace stays a word of its own.
        /// </summary>
        public static readonly char[] OperatorsWithoutOpenCloseBrace =
        {
            ' ', '\t', '\r', '=', '+', '-', '*', '/', '%', '<', '>', '!', '&', '|', '^', '~', '?', ':', ';', ',',
            '(', ')', '[', ']'
        };

        /// <summary>
        /// The four arithmetic operators.
        /// </summary>
        public static readonly char[] OperatorsBasicArithmetic = { '+', '-', '*', '/' };

        /// <summary>
        /// The built-in C# type keywords a script parameter can be declared with.
        /// </summary>
        public static readonly string[] CSharpTypes =
        {
            "bool", "byte", "sbyte", "char", "decimal", "double", "float", "int", "uint", "long", "ulong",
            "short", "ushort", "object", "string"
        };
    }
}
