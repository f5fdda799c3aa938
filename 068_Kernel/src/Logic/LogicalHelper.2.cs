/*
 * Helpers for a logic-expression engine. They check an expression by compiling it, and they call a
 * user function from an external library assembly by reflection. They also pull quoted literals
 * and characters 128–255 out of source text and later put them back. Each Clean method records its
 * removals as TextToEscape entries (line index, column, text), and the matching Normalize method
 * replays that list onto the text and clears it. The text must keep the same line layout in
 * between. Both split on '\n' and rejoin without '\r'. GetCommentIndex finds a comment marker that
 * lies outside quoted strings or URL schemes.
 */
using System;
using System.CodeDom.Compiler;
using System.IO; 
using System.Reflection;
using System.Reflection.Emit;
using System.Text; 
using System.Collections.Generic;
using Microsoft.CSharp;
using System.Linq;
using ConfigSuite.ProjectSettings;
using Kernel.Messages;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using ConfigSuite.RuntimeConfiguration;
using Kernel.AppClient;
using Kernel.Tag;
 

namespace Kernel.Logic
{
    public abstract class LogicalHelper
    {
        /// <summary>
        /// Fills extendedChars so that index c-128 holds char c for every c from 128 to 255, giving
        /// 128 entries.
        /// </summary>
        static LogicalHelper()
        {
            extendedChars = new char[128];
            for (int c = 128; c < 256; c++)
                extendedChars[c - 128] = (char)c;
        }

        /// <summary>
        /// Returns whatever Compile(true) reports for a one-unit compiler named "Validation" that
        /// holds newExpr as its source code.
        /// </summary>
        public static bool ValidateExpression(string newExpr, bool generateDll)
        {
            //compile expression
            ILogicalCompiler comp = new LogicalCompiler();
            comp.GenerateDll = generateDll;

            ILogicalExpr expr= new  LogicalExpr();
            expr.SourceCode  = newExpr;                      

            comp.Units.Add((ILogicalUnit)expr);

            comp.Name = "Validation";
            return comp.Compile(true);
        }
       
        #region UserFunctions

        /// <summary>
        /// Used when some argument types are unknown. A null entry in p matches any reference or
        /// Nullable&lt;T&gt; parameter, and any other entry needs a parameter type assignable from
        /// it. For example, {typeof(int), null} matches M(object, string) but not M(int, int).
        /// Returns the first public method in GetMethods order, or null.
        /// </summary>
        private static MethodInfo FindMethod(Type tipo, string methodName, Type[] p)
        {
            foreach (MethodInfo m in tipo.GetMethods())
            {
                ParameterInfo[] pars = m.GetParameters();
                if (m.Name != methodName || pars.Length != p.Length)
                    continue;
                bool match = true;
                for (int i = 0; i < p.Length && match; i++)
                    match = p[i] == null
                        ? (!pars[i].ParameterType.IsValueType || Nullable.GetUnderlyingType(pars[i].ParameterType) != null)
                        : pars[i].ParameterType.IsAssignableFrom(p[i]);
                if (match)
                    return m;
            }
            return null;
        }

        /// <summary>
        /// Returns default(ScriptVar) when no type has that simple name, when it lacks a
        /// parameterless constructor, when no method matches, or when the call returns null.
        /// Reflection or invocation errors are logged and rethrown. parameterForTheMethod is
        /// changed in place: ScriptVar arguments are unwrapped and doubles become floats.
        /// </summary>
        public static Kernel.Tag.ScriptVar ProcessUserMethod(string AssemblyName, string className, string methodName, object[] parameterForTheMethod)
        {
            ScriptVar ret = default(ScriptVar);
            Assembly assembly = null;
            object objTemp = null;
            MethodInfo method = null;
            ConstructorInfo ctor = null;
            Object obj = null;
            Type tipo = null;

            // In remote mode the library is fetched through RStream, copied into a fresh temporary
            // file, and loaded from there with LoadFile.
            if(ConfigSuite.RuntimeConfiguration.Program.IsRemote)
            {
                string libPath = System.IO.Path.GetTempFileName();

                AssemblyName = System.IO.Path.Combine(Paths.FunctionLibraryPath, AssemblyName);

                // download the functions library
                Stream stream = new RStream(AssemblyName, null, false);

                // open the file and copy it to the temporary location
                using (FileStream fs = new FileStream(libPath, FileMode.Create))
                {
                    // write temporary file

                    byte[] bvalue = new byte[stream.Length];
                    // Read may return fewer bytes than asked, so the loop keeps reading until the
                    // buffer is full or the stream returns zero.
                    int read = 0;
                    while (read < bvalue.Length)
                    {
                        int n = stream.Read(bvalue, read, bvalue.Length - read);
                        if (n <= 0)
                            break;
                        read += n;
                    }
                    stream.Close();
                    stream.Dispose();
                    stream = null;

                    // Writes only the bytes actually read, so a stream shorter than its Length
                    // yields a shorter file rather than trailing zeros.
                    fs.Write(bvalue, 0, read);


                    fs.Close();
                    fs.Dispose();
                }

                assembly = Assembly.LoadFile(libPath);
            }
            else
            {
                // The library name is appended directly to FunctionLibraryPath, with no separator
                // inserted between them.
                AssemblyName = Paths.FunctionLibraryPath.Replace("\\", "/") + AssemblyName;
                assembly = Assembly.LoadFrom(AssemblyName);
            }


            try
            {
                #region search for the method

                Type[] types = assembly.GetTypes();
                for (int i = 0; i < types.Length; i++)
                {
                    tipo = types[i] as Type;
                    // Compares the simple type name without namespace. The break below stops the
                    // search at the first match even when it has no parameterless constructor.
                    if (tipo.Name == className)
                    {
                        // get constructor with no params
                        ctor = tipo.GetConstructor(Type.EmptyTypes);

                        if (ctor != null)
                        {
                            obj = ctor.Invoke(null); // constructors do not have parameters


                            // search the method with the passed parameters
                            // extract parameters' type to compose callmember
                            Type[] p = new Type[parameterForTheMethod.GetUpperBound(0) + 1];
                            int t = 0;
                            foreach (object o in parameterForTheMethod)
                            {
                                // value passed by ScriptVariant
                                if (o is ScriptVar)
                                {
                                    // The ScriptVar's expected type drives the method lookup, and
                                    // its raw value replaces it in the argument array.
                                    p[t] = ((ScriptVar)o).ExpectedDataType();
                                    parameterForTheMethod[t] = ((ScriptVar)parameterForTheMethod[t]).ScriptVarValue;
                                }
                                else if (o != null)
                                    p[t] = o.GetType();

                                t++;
                            }

                            // get system's parameters and convert if necessary
                            for (int ictor = 0; ictor < p.Length; ictor++)
                            {
                                // Double arguments are looked up and passed as float, e.g. 2.5
                                // becomes 2.5f with typeof(float) as the lookup type.
                                if (p[ictor] != null && p[ictor].Name == TypeCode.Double.ToString())
                                {
                                    p[ictor] = typeof(float);
                                    parameterForTheMethod[ictor] = Convert.ToSingle(parameterForTheMethod[ictor]);
                                }
                            }

                            // Type.GetMethod throws ArgumentNullException on a null entry in its
                            // type array, so any unknown argument type routes to FindMethod
                            // instead.
                            method = Array.IndexOf(p, null) >= 0 ? FindMethod(tipo, methodName, p) : tipo.GetMethod(methodName, p);

                            if (method != null)
                            {
                                objTemp = method.Invoke(obj, parameterForTheMethod);
                                if (objTemp != null)
                                {
                                    // The result is wrapped using its runtime type, not the
                                    // method's declared return type.
                                    ret = new Kernel.Tag.ScriptVar(objTemp.GetType());
                                    ret.ScriptVarValue = objTemp;
                                }
                            }
                        }

                        break;
                    }
                }

                #endregion

            }
            catch (Exception ex)
            {
                // MethodInfo.Invoke wraps exceptions thrown by the user method in
                // TargetInvocationException, so the inner message is the one that describes the
                // failure.
                string message = ex.InnerException != null ? ex.InnerException.Message : ex.Message;

                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.FunctionLibrary,
                    string.Format(StringTable.FunctionLibraryException, message, methodName, className));

                // A plain throw keeps the original stack trace after logging.
                throw;
            }
            finally
            {
                // clean up
                method = null;
                obj = null;
                tipo = null;
                ctor = null;
                parameterForTheMethod = null;
            }

            return ret;
        }
        
        #endregion

        #region multiplecomment

        /// <summary>
        /// Collapses each quoted literal on each line to an empty pair "" and appends the full
        /// literal, its line index and its column in the collapsed line to escapes. A quote
        /// preceded by a backslash does not close a literal, and an unclosed quote ends work on
        /// that line. Any exception returns the input unchanged. Example: a = "x\"y" + "z" becomes
        /// a = "" + "", with "x\"y" at column 4 and "z" at column 9.
        /// </summary>
        public static string CleanQuotes(string sCode, ref List<TextToEscape> escapes)
        {
            // clean all the quote
            if (escapes == null)
                escapes = new List<TextToEscape>();
            try
            {
                StringBuilder sb = null;

                bool escaped = false;

                if (sCode.Contains('"'))
                {
                    string[] temp = sCode.Split('\n');

                    int lineIndex = 0;

                    sb = new StringBuilder();

                    foreach (string line in temp)
                    {
                        string s = line;

                        if (s.Contains('"'))
                        {
                            int apertoApice = s.IndexOf('"');
                            while (apertoApice >= 0)
                            {
                                bool stringaChiusa = false;

                                if (s.Length < apertoApice + 1)
                                    break;

                                int chiusoApice = s.IndexOf('"', apertoApice + 1);

                                while (!stringaChiusa && chiusoApice >= 0)
                                {
                                    if (s[chiusoApice - 1] == '\\')
                                        chiusoApice = s.IndexOf('"', chiusoApice + 1);
                                    else
                                        stringaChiusa = true;
                                }

                                if (chiusoApice < 0)
                                    break;

                                // testo keeps both quote characters, so NormalizeQuotes can swap
                                // it for the two-character "" pair.
                                string testo = s.Substring(apertoApice, chiusoApice + 1 - apertoApice);

                                s = s.Substring(0, apertoApice + 1) +
                                    s.Substring(chiusoApice);

                                TextToEscape objTTE = default(TextToEscape);
                                objTTE.charPositionInLine = apertoApice;
                                objTTE.text = testo;
                                objTTE.lineIndex = lineIndex;

                                escapes.Add(objTTE);
                                escaped = true;

                                if (s.Length < apertoApice + 2)
                                    break;

                                // Resumes just past the collapsed "" pair, which is why recorded
                                // columns already match the shortened line.
                                apertoApice = s.IndexOf('"', apertoApice + 2);
                            }
                        }

                        // StringBuilder.Replace acts on the whole builder, so it also strips the
                        // '\r' that AppendLine adds where Environment.NewLine is "\r\n". The
                        // result has '\n'-only breaks.
                        if (lineIndex == temp.Length - 1)
                            sb.Append(s).Replace("\r", "");
                        else
                            sb.AppendLine(s).Replace("\r", "");

                        lineIndex++;
                    }
                }

                // The text is replaced only when at least one literal was recorded. Otherwise the
                // original, including any '\r', is returned.
                if (sb != null & escaped)
                    sCode = sb.ToString();
            }
            catch (Exception)
            {
            }

            return sCode;
        }

        /// <summary>
        /// Replays entries in recorded order, swapping each "" pair back for its literal. dicTTE
        /// holds, per line, how many characters earlier literals added (length minus 2), so later
        /// columns are shifted. Continuing the CleanQuotes example, "z" at column 9 is restored at
        /// 9 + 4 = 13.
        /// </summary>
        public static string NormalizeQuotes(string sCode, List<TextToEscape> escapes)
        {
            // put all the quote
            if (escapes != null && escapes.Count > 0)
            {
                string[] temp = sCode.Split('\n');


                Dictionary<int, int> dicTTE = new Dictionary<int, int>();

                foreach (TextToEscape tte in escapes)
                {
                    int lineIndex = tte.lineIndex;

                    string text = tte.text;

                    int charPosition = tte.charPositionInLine;

                    if (dicTTE.ContainsKey(lineIndex))
                    {
                        charPosition += dicTTE[lineIndex];

                        dicTTE[lineIndex] = dicTTE[lineIndex] + (text.Length - 2);

                    }
                    else
                    {
                        dicTTE.Add(lineIndex, text.Length - 2);
                    }

                    // Entries whose line or column no longer fits are skipped, but their length
                    // was already added to the line's offset.
                    if (temp.Length > tte.lineIndex
                        && temp[lineIndex].Length >= charPosition + 2)
                        if (text != null)
                        {
                            {
                                temp[lineIndex] = temp[lineIndex].Remove(charPosition, 2).Insert(charPosition, text);
                            }
                        }
                }

                StringBuilder sb = new StringBuilder();

                for (int i = 0; i < temp.Length; i++)
                {
                    // is the last row of array
                    if (i == temp.Length - 1)
                        sb.Append(temp[i].Replace("\r", ""));
                    else
                        sb.AppendLine(temp[i].Replace("\r", ""));
                }
                // The list is emptied so it cannot be replayed twice.
                escapes.Clear();

                sCode = sb.ToString();
            }

            return sCode;
        }

        /// <summary>
        /// Returns the index of the comment marker outside any string literal, or -1. Example: in x
        /// = "a//b" // c the first // has seen one quote (odd) and is skipped, so 11 is returned.
        /// </summary>
        public static int GetCommentIndex(string line, string comment)
        {
            if (!line.Contains(comment))
                return -1;

            if (line.Contains('"'))
            {
                int count = 0;

                // Stops one short of the end so line[i + 1] stays in range. Only two-character
                // markers can match in this branch.
                for (int i = 0; i < line.Length - 1; i++)
                {
                    int slashes = 0;
                    // Counts the backslashes just before position i. An even count means the quote
                    // at i is not escaped and toggles the in-string state.
                    while (i - slashes > 0 && line[i - slashes - 1] == '\\')
                        slashes++;
                    if (line[i] == '"' && slashes % 2 == 0)
                    {
                        count++;
                        continue;
                    }

                    string text = line[i].ToString() + line[i + 1].ToString();

                    if (text.ToString() == comment)
                    {
                        if (count % 2 == 0)
                            return i;
                    }
                }

                return -1;
            }

            // Without quotes, a // may be the one in a URL scheme, which GoodIndex skips.
            if (comment == "//")
            {
                if (line.Contains("https://"))
                    return LogicalHelper.GoodIndex(line, comment, true);
                if (line.Contains("http://"))
                    return LogicalHelper.GoodIndex(line, comment, false);
            }

            return line.IndexOf(comment);
        }

        private static int GoodIndex(object objA, object objB, bool httpsMode)
        {
            string str;

            // check dei valori passati
            if (string.IsNullOrEmpty((string)objA))
                return -1;

            if (string.IsNullOrEmpty((string)objB))
                return -1;

            if (httpsMode)
                str = "https://";
            else
                str = "http://";

            int lastIndex = ((string)objA).IndexOf(str);
            int actualIndex = ((string)objA).IndexOf((string)objB);
          

            if (actualIndex == lastIndex + str.Length - 2)
            {
                // ignore next occurence
                return ((string)objA).IndexOf((string)objB, actualIndex + 1);
            }
            else return ((string)objA).IndexOf((string)objB);

        }
        #endregion

        /// <summary>
        /// Holds characters 128–255. It is filled once by the static constructor.
        /// </summary>
        private static char[] extendedChars;

        /// <summary>
        /// Callers receive the same array instance each time.
        /// </summary>
        public static char[] ExtendedASCIIChars
        {
            get { return extendedChars; }
        }

        /// <summary>
        /// Removes every character from 128 to 255, one at a time, leftmost first. escapes must be
        /// non-null when any is present. Each entry is inserted at the front, so the list ends up
        /// in reverse removal order. That lets plain Insert restore them without offset math: "é1ü"
        /// gives [ü at 1, é at 0], and replaying turns "1" into "1ü" and then "é1ü".
        /// </summary>
        public static string CleanExtendASCIIChars(string sCode, ref List<TextToEscape> escapes)
        {

            string[] temp = null; 
            StringBuilder sb = null;
            int lineIndex = 0;
            TextToEscape tte = default(TextToEscape);

            if (sCode.IndexOfAny(LogicalHelper.ExtendedASCIIChars) >= 0)
            {
                temp = sCode.Split('\n');

                lineIndex = 0;

                tte = default;

                while (lineIndex < temp.Length)
                {
                    while (temp[lineIndex].IndexOfAny(LogicalHelper.ExtendedASCIIChars) >= 0)
                    {
                        tte = new TextToEscape();

                        tte.charPositionInLine = temp[lineIndex].Replace("\r", "").IndexOfAny(LogicalHelper.ExtendedASCIIChars);
                        tte.text = temp[lineIndex].Substring(tte.charPositionInLine, 1);
                        tte.lineIndex = lineIndex;
                        escapes.Insert(0, tte);
                        temp[lineIndex] = temp[lineIndex].Remove(tte.charPositionInLine, 1);
                    }
                    lineIndex++;
                }
                sb = new StringBuilder();

                for (int i = 0; i < temp.Length; i++)
                {
                    // is the last row of array
                    if (i == temp.Length - 1)
                        sb.Append(temp[i].Replace("\r", ""));
                    else
                        sb.AppendLine(temp[i].Replace("\r", ""));
                }

                sCode = sb.ToString();
            }
            return sCode;
        }

        /// <summary>
        /// Expects the list from CleanExtendASCIIChars in its stored order over text with the same
        /// line layout. Any other order shifts or misplaces characters.
        /// </summary>
        public static string NormalizeExtendASCIIChars(string sCode, List<TextToEscape> escapes)
        {
            // put all the quote
            if (escapes != null && escapes.Count > 0)
            {
                string[] temp = sCode.Split('\n');

                foreach (TextToEscape tte in escapes)
                {
                    temp[tte.lineIndex] = temp[tte.lineIndex].Insert(tte.charPositionInLine, tte.text);
                }

                StringBuilder sb = new StringBuilder();

                for (int i = 0; i < temp.Length; i++)
                {
                    // is the last row of array
                    if (i == temp.Length - 1)
                        sb.Append(temp[i].Replace("\r", ""));
                    else
                        sb.AppendLine(temp[i].Replace("\r", ""));
                }

                sCode = sb.ToString();

                escapes.Clear();
            }

            return sCode;
        }

        /// <summary>
        /// Compares with the full display name, exactly and case-sensitively, so a simple assembly
        /// name without version, culture and key token never matches.
        /// </summary>
        public static bool IsAssemblyLoaded(string assemblyName)
        {
            bool isLoaded = false;

            // retrieves all loaded assemblies in the current context
            Assembly[] loadedAssmblies = AppDomain.CurrentDomain.GetAssemblies();
            // compare loaded assemblies with given assembly name
            for (int assemblyCounter = 0; assemblyCounter < loadedAssmblies.Length; assemblyCounter++)
            {
                if (loadedAssmblies[assemblyCounter].FullName.Equals(assemblyName))
                {
                    isLoaded = true;
                    break;
                }
            }
            return isLoaded;
        } // end function isAssemblyLoaded


        /// <summary>
        /// Same full-name comparison as IsAssemblyLoaded. Returns the first loaded match in the
        /// current AppDomain, or null.
        /// </summary>
        public static Assembly GetLoadedAssembly(string assemblyName)
        {
            Assembly a = null;

            Assembly[] loadedAssmblies = AppDomain.CurrentDomain.GetAssemblies();

            for (int i = 0; i < loadedAssmblies.Length; i++)
            {
                Assembly assemb = loadedAssmblies[i];

                if (assemb.FullName.Equals(assemblyName))
                {
                    a = assemb;
                    break;
                }
            }
            return a;
        }
    }
}
