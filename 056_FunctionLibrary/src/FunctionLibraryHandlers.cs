/*
 * Builds units and a compiler for user-defined functions, where each unit turns its source text
 * into parsed code line by line. The factory hands out LogicalLibraryUnit instances and names its
 * compiler "UserFunction" before passing it to the base factory's helper. ParsedCode runs Parse on
 * first read, Parse hands each line to ParseLine, and ParseLine cleans characters and then applies
 * handlers attached through ParseLineEvent.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using Kernel;
using Kernel.Logic;

namespace FunctionLibrary
{
    public class LogicalLibraryFactory : LogicalFactory
    {
        public ILogicalCompiler CreateLogicalLibraryCompiler()
        {
            ILogicalCompiler compiler = new LogicalLibraryCompiler();

            RuntimeEnvironment.GetRuntimeDirectory();
            compiler.Name = "UserFunction";
            new LogicalFactory().CreateCompilerHelper(compiler);
            return compiler;
        }


        public override ILogicalUnit CreateUnit()
        {
            return new LogicalLibraryUnit();
        }
        public override ILogicalUnit CreateUnit(string serviceName, bool isGuid = true)
        {
            return new LogicalLibraryUnit(serviceName);
        }
    }


    [DataContract(Name = "LogicalLibraryUnit", Namespace = "FunctionLibrary")]
    public class LogicalLibraryUnit : LogicalUnit
    {
        public LogicalLibraryUnit(string name) : base(name, true){ }
        public LogicalLibraryUnit() { }

        /// <summary>
        /// Splitting on '\n' and dropping '\r' accepts both LF and CRLF text, and each line's
        /// zero-based index goes to ParseLine. Every line, the last included, gets a trailing
        /// newline, so "a\r\nb" becomes "a", newline, "b", newline.
        /// </summary>
        protected override string Parse(string code)
        {
            string[] strArray = code.Split('\n');
            int length = strArray.Length;
            StringBuilder stringBuilder = new StringBuilder();
            for (int index = 0; index < length; ++index)
                stringBuilder.AppendLine(ParseLine(strArray[index].Replace("\r", "").Replace("\n", ""), index));
            return stringBuilder.ToString();
        }

        private ParseLineHandler AdditionalParse;
        /// <summary>
        /// Add and remove swap the delegate without a lock: each pass reads the field, builds the
        /// combined or reduced delegate, and retries if CompareExchange finds the field changed
        /// meanwhile.
        /// </summary>
        public event ParseLineHandler ParseLineEvent
        {
            add
            {
                ParseLineHandler asmParseHandler;
                ParseLineHandler current = AdditionalParse;
                do
                {
                    asmParseHandler = current;
                    ParseLineHandler updated = (ParseLineHandler)Delegate.Combine(asmParseHandler, value);
                    current = Interlocked.CompareExchange(ref AdditionalParse, updated, asmParseHandler);
                }
                while (asmParseHandler != current);
            }
            remove
            {
                ParseLineHandler asmParseHandler;
                ParseLineHandler current = AdditionalParse;
                do
                {
                    asmParseHandler = current;
                    ParseLineHandler updated = (ParseLineHandler)Delegate.Remove(asmParseHandler, value);
                    current = Interlocked.CompareExchange(ref AdditionalParse, updated, asmParseHandler);
                }
                while (asmParseHandler != current);
            }
        }

        protected override string ParseLine(string expr, int line, int neasting = 0, bool isIndexTag = false)
        {
            expr = ParseInvalidsCharacter(expr);
            // With several handlers attached, each gets the same cleaned line and only the last
            // handler's return value is kept.
            if (AdditionalParse != null)
                expr = AdditionalParse(expr);
            return expr;
        }


        public override string ParsedCode
        {
            get
            {
                // Parsing runs once and is cached in _parsedCode; later reads reuse it while it is
                // non-null.
                return _parsedCode ?? (_parsedCode = Parse(_code));
            }
        }
    }

}
