using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Kernel.Helpers;
using ConfigSuite.ProjectSettings;
using Kernel.Tag;
using Kernel.AppClient;
using Kernel.Messages;
using ConfigSuite.Internationalization;
using ConfigSuite.RuntimeConfiguration;

namespace Kernel.Logic
{
    /// <summary>
    /// Holds only static helpers. The clean and normalize methods are meant to be used in pairs
    /// around parsing, with the same escapes list passed to both.
    /// </summary>
    public abstract class LogicalHelper
    {
        #region Agnostic methods

        /// <summary>
        /// Extended ASCII characters (128 and above) looked for in code.
        /// </summary>
        private static char[] _extendedASCIIChars = new char[128];

        #endregion

        #region Static member initializer

        /// <summary>
        /// This must be instantiated on static constructor or the ASCIIChars are 0x00 by default.
        /// </summary>
        static LogicalHelper()
        {
            // Slot indx-128 holds character indx, so character 200 goes to slot 72. The bound is
            // inclusive, so the last character stored is 255.
            for (var indx = 128; indx <= byte.MaxValue; indx++)
            {
                _extendedASCIIChars[indx - 128] = (char)indx;
            }
        }

        #endregion

        #region Static method

        /// <summary>
        /// Validates a piece of expression.
        /// </summary>
        /// <param name="newExpr">Expression source code.</param>
        /// <param name="generateDll">Set a value that indicates whether to generate a supporting DLL.</param>
        /// <returns>A value that indicates whether the piece of expression is successfully validated.</returns>
        public static bool ValidateExpression(string newExpr, bool generateDll)
        {
            ILogicalCompiler compiler = new LogicalCompiler();
            compiler.GenerateDll = generateDll;
            LogicalExpr logicalExpr = new LogicalExpr();
            logicalExpr.SourceCode = newExpr;
            compiler.Units.Add(logicalExpr);
            compiler.Name = "Validation";
            // The expression is compiled as the only unit of a compiler named "Validation", and
            // Compile's result is returned as is.
            return compiler.Compile(true);
        }

        /// <summary>
        /// Forwards a call to an external function library and returns its result.
        /// </summary>
        /// <param name="AssemblyName">Assembly to look at (containing the calling script).</param>
        /// <param name="className">Name of the class where is contained the calling script.</param>
        /// <param name="methodName">Name of the method to call.</param>
        /// <param name="parameterForTheMethod">Array of parameters to pass to the method.</param>
        /// <returns>Calls result.</returns>
        public static ScriptVar ProcessUserMethod(string AssemblyName, string className, string methodName, object[] parameterForTheMethod)
        {
            Assembly functionLib;
            object result = null;
            MethodInfo mInfo = null;
            Type[] typesList;
            ScriptVar resultScript = new ScriptVar();
            ConstructorInfo cInfo = null;
            object resultObj = null;
            Type cType = null;

            int i = 0;
            if (ConfigSuite.RuntimeConfiguration.Program.IsRemote)
            {
                // Evaluates executable as remote in a service.
                var tmpAssemblyDLL = System.IO.Path.GetTempFileName();
                AssemblyName = System.IO.Path.Combine(Paths.FunctionLibraryPath, AssemblyName);
#pragma warning disable CA2000 // Dispose objects before losing scope
                System.IO.Stream ST = new RStream(AssemblyName, null, false);

                // open output file for writing 
                System.IO.FileStream outFile = new System.IO.FileStream(tmpAssemblyDLL, System.IO.FileMode.Create);

                // Write the stream to the file using a buffer
                var buffer = new byte[ST.Length];

                var read = 0;
                while (read < buffer.Length)
                {
                    var n = ST.Read(buffer, read, buffer.Length - read);
                    if (n <= 0)
                        break;
                    read += n;
                }
                ST.Close();
                ST.Dispose();
                ST = null;

                outFile.Write(buffer, 0, read);

                outFile.Close();
                outFile.Dispose();
#pragma warning restore CA2000 // Dispose objects before losing scope
                // Each remote call writes a new temp file and loads the assembly from that path.
                functionLib = Assembly.LoadFile(tmpAssemblyDLL);
            }
            else
            {
                // The path is concatenated without a separator, so FunctionLibraryPath must end
                // with one.
                AssemblyName = Paths.FunctionLibraryPath.Replace("\\", "/") + AssemblyName;
                functionLib = Assembly.LoadFrom(AssemblyName);     //Assembly to look at (containing the calling script)       
            }

            try
            {
                Type[] funcLibTypes = functionLib.GetTypes();

                // Matches on the simple type name and ignores namespaces; the first match wins.
                // With no match, cType stays null and the lookup below fails inside the try.
                foreach (Type funcLib in funcLibTypes)
                {
                    if (funcLib.Name == className)
                    {
                        cType = funcLib;
                        break;
                    }
                }

                typesList = new Type[parameterForTheMethod.GetUpperBound(0) + 1];

                foreach (object tmpObj in parameterForTheMethod)
                {
                    if (tmpObj != null)
                    {
                        if (tmpObj is ScriptVar)
                        {
                            ScriptVar tmpVar = (ScriptVar)tmpObj;
                            typesList[i] = tmpVar.VarType;
                            // ScriptVar arguments are unwrapped in place, so the caller's array is
                            // changed.
                            parameterForTheMethod[i] = tmpVar.ScriptVarValue;
                        }
                        else
                            typesList[i] = tmpObj.GetType();
                    }
                    // A null argument leaves its slot in typesList null.
                    i++;
                }

                mInfo = typesList.Any(t => t == null) ? FindMethodWithNullArguments(cType, methodName, typesList) : cType.GetMethod(methodName, typesList);
                if (mInfo == null)
                {
                    // Analiza parámetros formales para ver si coincide un float
                    for (var j = 0; j < typesList.Length; j++)
                    {
                        // Retries the lookup with every double parameter turned into float, type
                        // and value alike. Example: 2.5 becomes 2.5f. The converted values stay in
                        // the caller's array.
                        if (typesList[j] != null && typesList[j].Name == Enum.GetName(typeof(TypeCode), TypeCode.Double))
                        {
                            typesList[j] = typeof(float);
                            parameterForTheMethod[j] = Convert.ToSingle(parameterForTheMethod[j]);
                        }
                    }
                    mInfo = typesList.Any(t => t == null) ? FindMethodWithNullArguments(cType, methodName, typesList) : cType.GetMethod(methodName, typesList);
                }

                // An instance is made only when a parameterless constructor exists; otherwise the
                // target is null, which fits static methods.
                cInfo = cType.GetConstructor(Type.EmptyTypes);
                if (cInfo != null)
                    result = cInfo.Invoke(null);

                resultObj = mInfo.Invoke(result, parameterForTheMethod);
            }
            catch (Exception ex)
            {
                // Exceptions raised inside the invoked method arrive wrapped, so the inner message
                // is the library's own.
                var exceptionMessage = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                // Logs external call exception (function libraries)
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.FunctionLibrary, string.Format(StringTable.FunctionLibraryException, exceptionMessage, methodName, className));
                // The exception is rethrown after logging, keeping its stack trace.
                throw;
            }
            finally
            {
                mInfo = null;
                typesList = null;
                cType = null;
                cInfo = null;
                result = null;

            }

            // A void method or a null return leaves the ScriptVar at its defaults.
            if (resultObj != null)
            {
                resultScript.ScriptVarValue = resultObj;
                resultScript.VarType = resultObj.GetType();
            }

            return resultScript;
        }

        /// <summary>
        /// Finds a public method whose parameters accept the given types, where a null type accepts
        /// any reference or nullable parameter.
        /// </summary>
        private static MethodInfo FindMethodWithNullArguments(Type type, string methodName, Type[] types)
        {
            return type.GetMethods().FirstOrDefault(m => m.Name == methodName
                && m.GetParameters().Length == types.Length
                && m.GetParameters().Select((p, k) => types[k] == null
                    ? !p.ParameterType.IsValueType || Nullable.GetUnderlyingType(p.ParameterType) != null
                    : p.ParameterType.IsAssignableFrom(types[k])).All(ok => ok));
        }

        #endregion

        #region Normalize quoted strings

        /// <summary>
        /// Cleans NL strings in a piece of code.
        /// </summary>
        /// <param name="sCode">Code from which quoted strings are going to be cleaned.</param>
        /// <param name="escapes">Collection of escape sequences detected.</param>
        /// <returns>Code just after preparation.</returns>
        public static String CleanQuotes(string sCode, ref List<TextToEscape> escapes)
        {
            if (escapes == null)
                escapes = new List<TextToEscape>();

            try
            {
                if (sCode.Contains('"'))
                {
                    var sourceLines = sCode.Split('\n');
                    var newSCode = new StringBuilder();

                    for (var row = 0; row < sourceLines.Length; row++)
                    {
                        var currLine = sourceLines[row];
                        if (currLine.Contains('"'))
                        {
                            var quoteStart = currLine.IndexOf('"');
                            while (quoteStart >= 0)
                            {
                                if (currLine.Length < quoteStart + 1)
                                    break;

                                var closed = false;
                                var quoteEnd = currLine.IndexOf('"', quoteStart + 1);
                                while (!closed && quoteEnd >= 0)
                                {
                                    // A quote preceded by a backslash is treated as part of the
                                    // text. quoteEnd is always greater than quoteStart, so
                                    // quoteEnd - 1 is never negative.
                                    if (currLine[quoteEnd - 1] == '\\')
                                        quoteEnd = currLine.IndexOf('"', quoteEnd + 1);
                                    else
                                        closed = true;
                                }

                                // An unclosed quote leaves the rest of the line untouched.
                                if (quoteEnd < 0)
                                    break;

                                var text = currLine.Substring(quoteStart, quoteEnd + 1 - quoteStart);
                                // Keeps only an empty pair of quotes at quoteStart and
                                // quoteStart+1. Example: x = "ab" + y becomes x = "" + y, with the
                                // text "ab" (quotes included) recorded at column 4. Columns
                                // recorded later on the same line refer to this shortened line.
                                currLine = currLine.Substring(0, quoteStart + 1) + currLine.Substring(quoteEnd);

                                var escape = new TextToEscape();
                                escape.charPositionInLine = quoteStart;
                                escape.text = text;
                                escape.lineIndex = row;
                                escapes.Add(escape);

                                if (currLine.Length < quoteStart + 2)
                                    break;
                                // Searching from quoteStart+2 skips the emptied pair. The check
                                // above keeps the start index inside the line.
                                quoteStart = currLine.IndexOf('"', quoteStart + 2);
                            }
                        }

                        if (row != sourceLines.Length - 1)
                            newSCode.AppendLine(currLine).Replace("\r", "");
                        else
                            newSCode.Append(currLine).Replace("\r", "");
                    }
                    sCode = newSCode.ToString();
                }
            }
            catch (Exception)
            {
                // Any exception, including a null sCode, returns the input unchanged. Entries
                // added before the failure stay in escapes.
                ;
            }
            return sCode;
        }

        /// <summary>
        /// Normalizes quoted strings after EDL parsed values.
        /// </summary>
        /// <param name="sCode">Expression just after EDL-XML parsed</param>
        /// <param name="escapes">Collection of augmented escape sequences</param>
        /// <returns>Normalized expression</returns>
        public static string NormalizeQuotes(string sCode, List<TextToEscape> escapes)
        {
            if (escapes == null || escapes.Count == 0)
                return sCode;
            var sourceLines = sCode.Split('\n');
            var deltaDictionary = new Dictionary<int, int>();
            foreach (var escape in escapes)
            {
                var column = escape.charPositionInLine;
                var value = escape.text;
                var line = escape.lineIndex;
                if (deltaDictionary.ContainsKey(line))
                {
                    // Each restore replaces the two-character pair with the full quoted text, so
                    // later columns on that line shift by its length minus 2. Example: entries at
                    // 4 and 9 with texts of length 4 and 5 go in at columns 4 and 11. This relies
                    // on the entries for a line being in left-to-right order, as CleanQuotes adds
                    // them.
                    column += deltaDictionary[line];
                    deltaDictionary[line] += value.Length - 2;
                }
                else
                    deltaDictionary.Add(line, value.Length - 2);
                // Entries whose line or column no longer exists are skipped, but their length
                // still counts toward the shift for that line.
                if (sourceLines.Length > escape.lineIndex && sourceLines[line].Length >= column + 2)
                {
                    // Reconstitutes string.
                    if (value != null)
                        sourceLines[line] = sourceLines[line].Remove(column, 2).Insert(column, value);
                }
            }

            var newSCode = new StringBuilder();
            for (var index = 0; index < sourceLines.Length; index++)
            {
                var line = sourceLines[index];
                if (index == sourceLines.Length - 1)
                    newSCode.Append(line.Replace("\r", ""));
                else
                    newSCode.AppendLine(line.Replace("\r", ""));
            }
            sCode = newSCode.ToString();
            // Clearing lets the caller reuse the same list for the next expression.
            escapes.Clear();
            return sCode;
        }
        #endregion

        #region Method for find the comment delimiter in code

        /// <summary>
        /// Method that look for the comment index in a code statement.
        /// </summary>
        /// <param name="line">Code to look at</param>
        /// <param name="comment">comment delimiter string.</param>
        /// <returns>Index where the comment is located.</returns>
        public static int GetCommentIndex(string line, string comment)
        {

            // if there are a "\" charactier to escape the quote look for another otherwise quotes are not correct
            int nmbr = 0;
            if (line.Contains(comment))
            {
                // A URL could be located inline with the instruction and not be such, it is a string inside a comment.
                if (line.Contains('"'))
                {
                    var indx = 0;
                    while (indx < line.Length - 1)
                    {
                        var slashes = 0;
                        while (indx - slashes > 0 && line[indx - slashes - 1] == '\\')
                            slashes++;
                        if (line[indx] == '"' && slashes % 2 == 0)
                            nmbr++;
                        else
                        {
                            var line2 = line.Substring(indx, 2);
                            // A delimiter counts only when an even number of quotes comes before
                            // it, that is, outside a string. Two characters are compared at a
                            // time, so this fits two-character delimiters such as //. A delimiter
                            // that appears only inside quotes gives -1.
                            if (line2 == comment && nmbr % 2 == 0)
                                return indx;
                        }
                        indx++;
                    }
                    return -1;
                }
                else
                {
                    // With no quotes on the line, the // of a URL scheme would otherwise be taken
                    // as the comment.
                    if (comment == "//")
                    {
                        if (line.Contains("https://"))
                            return FindIndex(line, comment, true);
                        else if (line.Contains("http://"))
                            return FindIndex(line, comment, false);
                    }
                    return line.IndexOf(comment);
                }
            }
            else
            {
                return -1;
            }

        }

        /// <summary>
        /// Finds the secondary url index
        /// </summary>
        /// <param name="currLine">Full string</param>
        /// <param name="comm">Find the second instance over this URL</param>
        /// <param name="isSecure">HTTPS or HTTP</param>
        /// <returns>Index of the url inside the argument string variable.</returns>
        private static int FindIndex(string currLine, string comm, bool isSecure)
        {
            if (string.IsNullOrEmpty(currLine) || string.IsNullOrEmpty(comm))
                return -1;

            var protocol = isSecure ? "https://" : "http://";
            var startIdx = currLine.IndexOf(protocol);
            var comIdx = currLine.IndexOf(comm);

            if (comIdx != startIdx + protocol.Length - 2) // Deducts characters ://
                return currLine.IndexOf(comm);
            else
                return currLine.IndexOf(comm, comIdx + 1);
        }

        #endregion

        /// <summary>
        /// Returns the shared array, not a copy. Writing into it changes what the cleaning methods
        /// detect.
        /// </summary>
        public static char[] ExtendedASCIIChars => _extendedASCIIChars;


        #region InvalidChars para caracteres que no son ASCII puros

        /// <summary>
        /// Removes extended ASCII characters from a piece of code.
        /// </summary>
        /// <param name="sCode">Code from which extended ASCII characters are going to be cleaned.</param>
        /// <param name="escapes">Collection of escape sequences detected.</param>
        /// <returns>Code just after preparation.</returns>
        public static string CleanExtendASCIIChars(string sCode, ref List<TextToEscape> escapes)
        {
            // escapes must not be null once an extended character is found.
            if (sCode.IndexOfAny(ExtendedASCIIChars) >= 0)
            {

                var sourceLines = sCode.Split('\n');
                var row = 0;

                while (row < sourceLines.Length)
                {
                    if (sourceLines[row].IndexOfAny(ExtendedASCIIChars) >= 0)
                    {
                        var escape = new TextToEscape();
                        // The index found on the line without CR matches the raw line as long as
                        // CR only ends the line.
                        escape.charPositionInLine = sourceLines[row].Replace("\r", "").IndexOfAny(ExtendedASCIIChars);
                        escape.text = sourceLines[row].Substring(escape.charPositionInLine, 1);
                        escape.lineIndex = row;

                        // Inserting at the front keeps the list newest-first, so restoring in list
                        // order undoes the removals in reverse. Example: "aéb ü" loses é at 1,
                        // giving "ab ü", then ü at 3, giving "ab "; the list is [(3,ü),(1,é)], and
                        // reinserting in that order rebuilds "aéb ü".
                        escapes.Insert(0, escape);
                        sourceLines[row] = sourceLines[row].Remove(escape.charPositionInLine, 1);
                        // The same row is scanned again until no extended character is left, so
                        // each entry holds exactly one character.
                        continue;
                    }
                    row++;
                }

                var newSCode = new StringBuilder();
                for (var index = 0; index < sourceLines.Length; index++)
                {
                    var line = sourceLines[index];
                    if (index == sourceLines.Length - 1)
                        newSCode.Append(line.Replace("\r", ""));
                    else
                        newSCode.AppendLine(line.Replace("\r", ""));
                }

                sCode = newSCode.ToString();
            }

            return sCode;
        }


        /// <summary>
        /// Normalizes characters after EDL-XML parsing process.
        /// </summary>
        /// <param name="sCode">Expression just after EDL-XML parsing.</param>
        /// <param name="escapes">Collection of augmented escape sequences to be undone</param>
        /// <returns>Normalized characters in expression</returns>
        public static string NormalizeExtendASCIIChars(string sCode, List<TextToEscape> escapes)
        {
            if (escapes == null || escapes.Count == 0)
                return sCode;
            var sourceLines = sCode.Split('\n');
            foreach (var escape in escapes)
            {
                var line = escape.lineIndex;
                // Lines must not be added or removed between cleaning and restoring, or lineIndex
                // points at the wrong line.
                sourceLines[line] = sourceLines[line].Insert(escape.charPositionInLine, escape.text);
            }

            var newSCode = new StringBuilder();
            for (var index = 0; index < sourceLines.Length; index++)
            {
                var line = sourceLines[index];
                if (index == sourceLines.Length - 1)
                    newSCode.Append(line.Replace("\r", ""));
                else
                    newSCode.AppendLine(line.Replace("\r", ""));
            }
            sCode = newSCode.ToString();
            escapes.Clear();
            return sCode;
        }
        #endregion

        #region Reflection helper methods
        /// <summary>
        /// Determines weather an assembly is loaded in app domain running.
        /// </summary>
        /// <param name="assemblyName">Source-code assembly name (unsigned).</param>
        /// <returns>A value indicating if the assembly is loaded.</returns>
        public static bool IsAssemblyLoaded(string assemblyName)
        {
            bool result = false;
            Assembly[] loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();
            for (int i = 0; i < loadedAssemblies.Length; i++)
            {
                // The comparison is exact and case-sensitive against FullName, so the argument
                // must be the full display name with version, culture and key token, not the
                // simple name.
                if (loadedAssemblies[i].FullName.Equals(assemblyName))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Gets the loaded assembly from a source-code assembly name (if loaded).
        /// </summary>
        /// <param name="assemblyName">Source-code assembly name (unsigned).</param>
        /// <returns>Loaded assembly requested (if found).</returns>
        public static Assembly GetLoadedAssembly(string assemblyName)
        {
            Assembly result = null;
            var loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();
            for (int i = 0; i < loadedAssemblies.Length; i++)
            {
                if (loadedAssemblies[i].FullName.Equals(assemblyName))
                {
                    result = loadedAssemblies[i];
                    break;
                }
            }
            return result;
        }
        #endregion
    }
}
