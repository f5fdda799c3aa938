/*
 * Turns user-written function library code into C# that can be compiled. BuildCode wraps each
 * logical unit's parsed code in its own public static class inside a generated namespace, framed
 * by the Header usings and the Footer brace. It logs each unit's failure against an editor
 * reference taken from the registered view callback. ParseMethods compiles that text and lists the
 * public method signatures by reflection, while the text-only path uses FunctionDefinitions to
 * strip function bodies so FindSignatures and FindSummary can read one declaration per line.
 * FixToPublicStatic is a separate static rewriter that marks functions and extern imports public
 * static and moves top-level statements into a list of global variables; two static delegates,
 * shared by all instances, hold the active-view and compiled callbacks.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel;
using Kernel.Exceptions;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using Microsoft.CodeAnalysis.Emit;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace FunctionLibrary
{
    /// <summary>
    /// Builds on LogicalCompiler's unit list, start-line list and error recording; the members here
    /// decide how the units' text is laid out and how declarations are read back from it.
    /// </summary>
    public class LogicalLibraryCompiler : LogicalCompiler
    {
        #region Events

        /// <summary>
        /// Backing delegate for the active-view callback; being static, a handler registered by any
        /// caller serves every compiler instance, and null means nothing is registered.
        /// </summary>
        private static GetActiveViewReferenceHandler _getActiveViewReference;
        private static event GetActiveViewReferenceHandler OnGetActiveViewReference
        {
            // Lock-free add: the combined delegate is published only if the field still holds the
            // value just read; if another thread swapped it meanwhile, CompareExchange returns
            // that newer value and the loop retries with it, so no concurrent registration is
            // lost.
            add
            {
                GetActiveViewReferenceHandler expected;
                GetActiveViewReferenceHandler current = _getActiveViewReference;
                do
                {
                    expected = current;
                    GetActiveViewReferenceHandler getActiveViewReferenceHandler = (GetActiveViewReferenceHandler)Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref _getActiveViewReference, getActiveViewReferenceHandler, expected);
                }
                while (current != expected);
            }
            // Same retry loop as add, with Delegate.Remove building the new list; removing a
            // handler that isn't in the list leaves it unchanged.
            remove
            {
                GetActiveViewReferenceHandler expected;
                GetActiveViewReferenceHandler current = _getActiveViewReference;
                do
                {
                    expected = current;
                    GetActiveViewReferenceHandler getActiveViewReferenceHandler = (GetActiveViewReferenceHandler)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref _getActiveViewReference, getActiveViewReferenceHandler, expected);
                }
                while (current != expected);
            }
        }

        /// <summary>
        /// Returns null when no handler is registered; with several handlers, invoking the
        /// multicast delegate runs them all and yields the last one's return value.
        /// </summary>
        private static EditorReference GetActiveViewReference()
        {
            if (_getActiveViewReference == null)
            { return null; }
            else
            { return _getActiveViewReference(); }
        }

        /// <summary>
        /// Any registered entry with the same method, whatever its target, is removed first, so
        /// registering again replaces that callback rather than adding a second copy.
        /// </summary>
        public static void RegisterOnGetActiveViewReference(GetActiveViewReferenceHandler handler)
        {
            if (_getActiveViewReference != null)
            {
                UnregisterOnGetActiveViewReference(handler);
            }
            OnGetActiveViewReference += handler;
        }

        /// <summary>
        /// Remove um método(handle) do evento
        /// </summary>
        /// <param name="handler">Método(handle) a ser removido</param>
        public static void UnregisterOnGetActiveViewReference(GetActiveViewReferenceHandler handler)
        {
            if (_getActiveViewReference != null)
            {
                // Iterates a snapshot of the invocation list, so removals during the loop don't
                // disturb it; matching is by method only, so entries of that method on different
                // instances are all removed.
                Delegate[] list = _getActiveViewReference.GetInvocationList();
                for (int i = 0; i < list.Length; i++)
                {
                    var act = list[i];
                    if (act.Method == handler.Method)
                    { OnGetActiveViewReference -= (GetActiveViewReferenceHandler)act; }
                }
            }
        }

        /// <summary>
        /// Evento a ser disparado quando o processo de compilação/parse fechar
        /// </summary>
        private static MsgHandler _onCompiled;
        /// <summary>
        /// Evento a ser disparado quando o processo de compilação/parse fechar
        /// </summary>
        private static event MsgHandler OnCompiled
        {
            // Same compare-and-swap add and remove loops as the active-view event, here for the
            // compiled callback.
            add
            {
                MsgHandler h2;
                MsgHandler h1 = _onCompiled;
                do
                {
                    h2 = h1;
                    MsgHandler h3 = (MsgHandler)Delegate.Combine(h2, value);
                    h1 = System.Threading.Interlocked.CompareExchange(ref _onCompiled, h3, h2);
                }
                while (h1 != h2);
            }
            remove
            {
                MsgHandler h2;
                MsgHandler h1 = _onCompiled;
                do
                {
                    h2 = h1;
                    MsgHandler h3 = (MsgHandler)Delegate.Remove(h2, value);
                    h1 = System.Threading.Interlocked.CompareExchange(ref _onCompiled, h3, h2);
                }
                while (h1 != h2);
            }
        }
        /// <summary>
        /// Registra um método(handle) que será chamado quando o evento for disparado
        /// </summary>
        /// <param name="handler">Método(handle) a ser registrado como chamado quando o evento for disparado</param>
        public static void RegisterOnCompiled(MsgHandler handler)
        {
            // A handler is added only when none is registered, so while one is present a later
            // registration is ignored rather than added or swapped in.
            if (_onCompiled == null)
            {
                OnCompiled += handler;
            }
        }

        /// <summary>
        /// Remove um método(handle) do evento
        /// </summary>
        /// <param name="handler">Método(handle) a ser removido</param>
        public static void UnregisterOnCompiled(MsgHandler handler)
        {
            if (_onCompiled != null)
            {
                // Unlike the active-view variant, an entry matches only when both its method and
                // its target equal the handler's; each match removes the handler through the
                // event's remove accessor.
                Delegate[] list = _onCompiled.GetInvocationList();
                for (int i = 0; i < list.Length; i++)
                {
                    var act = list[i];
                    if (act.Method == handler.Method &&
                        act.Target == handler.Target)
                    {
                        OnCompiled -= handler;
                    }
                }
            }
        }

        #endregion Events

        #region Methods


        /// <summary>
        /// Text placed before the units: fixed using directives, one per script reference, the
        /// namespaces of the numeric library when that option is on, and finally the opening line
        /// of the namespace that Footer closes. BuildCode counts these lines to compute
        /// _startLines, so any line added here shifts every recorded start.
        /// </summary>
        protected override string Header
        {
            get
            {
                var sb = new StringBuilder();
                sb.AppendLine("using System;");
                sb.AppendLine("using System.Collections;");
                sb.AppendLine("using System.Collections.Generic;");
                sb.AppendLine("using System.Globalization;");
                sb.AppendLine("using System.IO;");
                sb.AppendLine("using System.Linq;");
                sb.AppendLine("using System.Runtime.InteropServices;");
                sb.AppendLine("using System.Security.Cryptography;");
                sb.AppendLine("using System.Text;");
                sb.AppendLine("using System.Text.RegularExpressions;");
                sb.AppendLine("using System.Windows;");
                // Windows Forms is referenced only on Windows (as in the Kernel's LogicalCompiler header).
                if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows))
                {
                    sb.AppendLine("using System.Windows.Forms;");
                }
                sb.AppendLine("using ZentaDex.Libs;");
                // Each reference key is a file path whose file name minus extension becomes the
                // namespace, and a non-empty value makes it an alias: key lib/Foo.Bar.dll with an
                // empty value gives using Foo.Bar; and with value FB gives using FB = Foo.Bar;.
                foreach (var mRef in ProjectSettingsHandler.ScriptReferences)
                {
                    if (string.IsNullOrEmpty(mRef.Value))
                    { sb.AppendLine(string.Format("using {0};", System.IO.Path.GetFileNameWithoutExtension(mRef.Key))); }
                    else
                    { sb.AppendLine(string.Format("using {0} = {1};", mRef.Value, System.IO.Path.GetFileNameWithoutExtension(mRef.Key))); }
                }

                // Only when the option is on and the file exists, the assembly's types are scanned
                // and one using is emitted per distinct namespace, in first-seen order.
                if (ProjectSettingsHandler.UseNumericDll && File.Exists(Paths.DotNumericsPath))
                {
                    List<string> fileNameSpaces = new List<string>();
                    Type[] types = Assembly.LoadFile(Paths.DotNumericsPath).GetTypes();
                    for (int t = 0; t < types.Length; t++)
                    {
                        Type type = types[t];
                        if (!fileNameSpaces.Contains(type.Namespace))
                        {
                            fileNameSpaces.Add(type.Namespace);
                        }
                    }
                    foreach (var nameSpace in fileNameSpaces)
                    {
                        sb.AppendLine(string.Format("using {0};", nameSpace));
                    }
                    fileNameSpaces.Clear();
                }
                // Braces are doubled for string.Format, so the line reads namespace followed by
                // ThisNamespace and a single open brace, which Footer closes.
                sb.AppendLine(string.Format("namespace {0}{{", ThisNamespace));
                return sb.ToString();
            }
        }

        /// <summary>
        /// Closes the namespace opened at the end of Header.
        /// </summary>
        protected override string Footer
        {
            get { return "}"; }
        }

        /// <summary>
        /// Gera o código de uma unica classe 
        /// </summary>
        /// <param name="name">nome da classe/função</param>
        /// <param name="addedCode">Unidade de codigo a gerar</param>
        /// <returns>string com o código gerado</returns>
        public string GetBuildCode(string name, ILogicalUnit addedCode, bool compileOne = false)
        {
            // With compileOne the existing units are set aside in auxList and _units is emptied,
            // so the generated text holds only addedCode; otherwise addedCode is appended after
            // the current units and all are built together. BuildCode gets no error list, so no
            // unit falls back to DefaultCode.
            List<ILogicalUnit> auxList = new List<ILogicalUnit>();
            if (compileOne)
            {
                //1. Gerar uma lista com todas as unidades
                foreach (var item in _units)
                { auxList.Add(item); }
                //2. Limpar a lista de unidades
                _units.Clear();
            }

            //3. Adicionar a unidade a ser compilada
            _units.Add(addedCode);
            //4. Compilar codigo
            string code = BuildCode(name, null);

            // Remove takes out the first occurrence of addedCode, then the set-aside units are put
            // back in their former order, so in the compileOne case _units ends as it began.
            _units.Remove(addedCode);
            if (compileOne)
            {
                //Adicionar as units removidas anteriormente
                foreach (var item in auxList)
                {
                    _units.Add(item);
                }
            }
            //Limpar lista de units
            auxList.Clear();
            return code;
        }

        /// <summary>
        /// Lays out Header, then for each unit a public static class named after its FunctionName
        /// holding its code and a closing brace, then Footer. Units listed in errorUnits get
        /// DefaultCode; the others get ParsedCode, whose getter is where parse errors surface.
        /// Namespace and base file name are reset on every call and _startLines is rebuilt from
        /// scratch.
        /// </summary>
        protected override string BuildCode(string name, List<ILogicalUnit> errorUnits)
        {
            ThisNamespace = "SmartView";
            _baseFilename = "SmartView.FunctionLibrary";
            _startLines.Clear();
            StringBuilder sb = new StringBuilder();
            sb.Append(Header);
            // lineCount tracks how many lines come before the next unit's code; it starts at the
            // header's line count.
            int lineCount = GetLineCount(sb.ToString());
            for (int i = 0; i < _units.Count; i++)
            {
                sb.AppendLine(string.Format("public static class {0}{{", _units[i].FunctionName));
                try
                {
                    if (errorUnits == null || !errorUnits.Contains(_units[i]))
                    {
                        // Records the line on which this unit's code begins, one past the running
                        // count; it is pushed before ParsedCode is read so the catch below can pop
                        // it again.
                        _startLines.Add(lineCount + 1);
                        try
                        {
                            string code = _units[i].ParsedCode;
                            // Counted only after ParsedCode has returned, so a throwing getter
                            // leaves lineCount unchanged.
                            lineCount += GetLineCount(code) + 1;
                            sb.AppendLine(code);
                        }
                        catch (Exception)
                        {
                            // Since lineCount wasn't advanced, it is below the start just pushed,
                            // so the failed unit's entry is dropped before the exception reaches
                            // the outer handlers.
                            if (lineCount < _startLines[_startLines.Count - 1])
                            { _startLines.RemoveAt(_startLines.Count - 1); }
                            throw;
                        }
                    }
                    else
                    {
                        // Units already known to fail are emitted with their DefaultCode, and
                        // nothing is added to _startLines or lineCount for them.
                        sb.AppendLine(_units[i].DefaultCode);
                    }
                }
                catch (ExprException exc)
                {
                    // Expression errors carry a line number: the unit is recorded as an error at
                    // that line, and the editor reference is pointed at this unit and line before
                    // the warning is logged.
                    AddErrorUnit(_units[i], exc.Line, exc.Message, this);

                    // If the active view supplies a FunctionLibraryEditorReference it is updated
                    // in place; otherwise a new one is built from the unit name, the build name
                    // and the line.
                    FunctionLibraryEditorReference reference = GetActiveViewReference() as FunctionLibraryEditorReference;
                    if (reference != null)
                    {
                        reference.m_sSignature = _units[i].FunctionName;
                        reference.m_iLine = exc.Line;
                    }
                    else
                    {
                        reference = new FunctionLibraryEditorReference(_units[i].FunctionName, name, exc.Line, false);
                    }
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, new MessageData(exc, name, reference));
                }
                catch (Exception exc)
                {
                    // Other exceptions have no line, so -1 is used; only this path adds the unit
                    // to errorUnits, so a later BuildCode call given the same list emits
                    // DefaultCode for it.
                    AddErrorUnit(_units[i], -1, exc.Message, this);

                    FunctionLibraryEditorReference reference = GetActiveViewReference() as FunctionLibraryEditorReference;
                    if (reference != null)
                        reference.m_sSignature = _units[i].FunctionName;
                    else
                        reference = new FunctionLibraryEditorReference(_units[i].FunctionName, name, -1, false);

                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, new MessageData(StringTable.BuildCode_Exception, exc, name, reference));
                    if (errorUnits != null)
                    {
                        errorUnits.Add(_units[i]);
                    }
                }
                // The class is closed even when its unit failed, which keeps the generated braces
                // balanced.
                sb.AppendLine("}");
            }
            sb.AppendLine(Footer);
            // Subscribers are notified after every build, whether or not units failed, with this
            // compiler as the argument.
            if (_onCompiled != null)
            {
                _onCompiled(this);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Compiles the whole build text and, if emission succeeds, reads the method signatures
        /// back by reflection; on failure the list is empty. The build name is _name, or Tmp when
        /// that is null.
        /// </summary>
        public List<string> ParseMethods()
        {
            List<string> retorno = new List<string>();
            // GetTempFileName creates an empty .tmp file; only its path is reused, with the
            // extension changed to dll.
            string sTempFilename = System.IO.Path.ChangeExtension(new FileInfo(System.IO.Path.GetTempFileName()).FullName, "dll");
            var sCode = BuildCode(_name == null ? "Tmp" : _name, null);
            EmitResult emitResult = default;
            // Emitting into memory and writing the bytes to the temporary file both happen while
            // holding the shared locker.
            lock (locker)
            {
                using MemoryStream ms = new MemoryStream();
                emitResult = GenerateCode(sCode).Emit(ms);
                FileStream fs = System.IO.File.OpenWrite(sTempFilename);
                ms.WriteTo(fs);
                fs.Flush();
                fs.Close();
            }
            if (emitResult != null && emitResult.Success)//1 : Valida geração da DLL
            {
                // Loading from a byte array rather than the path means the loaded assembly isn't
                // tied to the temporary file.
                Assembly asm = Assembly.Load(System.IO.File.ReadAllBytes(sTempFilename));
                retorno = ParseMethods(asm);
            }

            return retorno;
        }

        /// <summary>
        /// Text-only alternative that needs no compilation: every unit's SourceCode is concatenated
        /// without separators and FindSignatures extracts the declarations, throwing on any
        /// leftover line that isn't one.
        /// </summary>
        public List<string> ParseMethodsText()
        {
            List<string> retorno = new List<string>();
            string sCode = "";
            for (int i = 0; i < _units.Count; i++)
            {
                string code = _units[i].SourceCode;
                sCode += code;
            }
            retorno = FindSignatures(sCode);

            return retorno;
        }

        /// <summary>
        /// Lists public methods of exported types, keeping only those defined in the assembly's
        /// manifest module; inherited methods such as ToString from Object live in another module
        /// and are filtered out by that check.
        /// </summary>
        public List<string> ParseMethods(Assembly oAssembly)
        {
            List<string> retorno = new List<string>();
            Type[] types = oAssembly.GetExportedTypes();

            foreach (Type cr in types)
            {
                MethodInfo[] methinfo = cr.GetMethods();
                MemberInfo[] propinfo = cr.GetMembers();

                foreach (MethodInfo mi in methinfo)
                {
                    if (mi.Module.Name.CompareTo(oAssembly.ManifestModule.Name) == 0)
                    {
                        // MethodInfo.ToString gives a form such as Int32 Sum(Int32, Int32), and
                        // the replacements below turn CLR names into C# keywords, giving int
                        // Sum(int, int) here. They are plain substring replacements applied in
                        // this order, so any name containing one of these words changes as well.
                        string strMethod = mi.ToString();
                        strMethod = strMethod.Replace("Byte", "byte");
                        strMethod = strMethod.Replace("SByte", "sbyte");
                        strMethod = strMethod.Replace("Int32", "int");
                        strMethod = strMethod.Replace("UInt32", "uint");
                        strMethod = strMethod.Replace("Int16", "short");
                        strMethod = strMethod.Replace("UInt16", "ushort");
                        strMethod = strMethod.Replace("Int64", "long");
                        strMethod = strMethod.Replace("UInt64", "ulong");
                        strMethod = strMethod.Replace("Single", "float");
                        strMethod = strMethod.Replace("Double", "double");
                        strMethod = strMethod.Replace("Char", "char");
                        strMethod = strMethod.Replace("Boolean", "bool");
                        strMethod = strMethod.Replace("Object", "object");
                        strMethod = strMethod.Replace("String", "string");
                        strMethod = strMethod.Replace("Decimal", "decimal");
                        retorno.Add(strMethod);
                    }
                }
                methinfo = null;
            }

            return retorno;
        }

        /// <summary>
        /// Função auxiliar para ler uma string de código e gerar as declarações das funções
        /// do código dinâmico, sem os seus corpos.
        /// </summary>
        /// <param name="sCode">Código</param>
        /// <param name="addLog">Adicionar o erro ao Log</param>
        /// <returns></returns>
        public string FunctionDefinitions(string sCode, bool addLog = false)
        {
            // Works in two passes: first it joins parameter lists spread over several lines so
            // each declaration sits on one line, then it cuts out every top-level brace block,
            // leaving declarations, attributes and /// lines. For example int Add(int a,\r\nint b)
            // { return a + b; } becomes int Add(int a, int b) with a trailing space.
            string sRetorno = "";
            int iOpen = 0;
            int init = 0;
            int end = 0;
            int offset = 0;

            // Collapses one level of doubled spaces and drops a space before a line break; line
            // breaks are expected as \r\n throughout.
            sCode = sCode.Replace("  ", " ");
            sCode = sCode.Replace(" \r\n", "\r\n");
            List<TextToEscape> textList = new List<TextToEscape>();
            // String literals are swapped out by CleanQuotes, with the originals kept in textList,
            // so parentheses inside them don't affect the checks and joining below;
            // NormalizeQuotes puts them back afterwards.
            if (sCode.Contains("\""))
            {
                sCode = LogicalHelper.CleanQuotes(sCode, ref textList);
            }

            // Unequal counts of ( and ), or no ( at all, return an empty string, logging which of
            // the two cases it was when addLog is set.
            if (sCode.Split('(').Length != sCode.Split(')').Length || !sCode.Contains('('))
            {
                if (addLog)
                {
                    if (sCode.Contains("("))
                    { Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, StringTable.UserFunction_Error_OpenCloseParenthesis); }
                    else
                    { Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, StringTable.UserFunction_Error_NoOpenParenthesis); }
                }
                return sRetorno;
            }

            /*Junta em uma única linha os parâmetros declarados em várias linhas*/
            while (offset >= 0 && offset < sCode.Length)
            {
                // A // comment is skipped up to the next \r\n; when none follows, IndexOf returns
                // -1 and the loop condition ends the pass.
                if (offset + 1 < sCode.Length && sCode[offset] == '/' && sCode[offset + 1] == '/')
                {
                    offset = sCode.IndexOf("\r\n", offset);
                    continue;
                }
                if (sCode[offset] == '(')
                {
                    init = offset;
                    // Scans to the first ) after this (, without tracking nesting; running off the
                    // end returns the empty result.
                    do
                    {
                        offset++;
                        if (offset >= sCode.Length)
                        { return sRetorno; }
                    } while (sCode[offset] != ')');

                    end = offset;
                    if (end + 1 < sCode.Length)
                    {
                        // A ) followed by ; or ) marks a call or statement rather than a
                        // declaration, so it is left as it is; a following ] extends the span to
                        // cover an attribute such as a DllImport.
                        if (sCode[end + 1] == ';' || sCode[end + 1] == ')')
                        {
                            offset++;
                            continue;
                        }
                        if (sCode[end + 1] == ']')
                        { end++; }
                    }
                    // The span's line breaks become spaces and it is written back in place; offset
                    // goes back to init and the increment below moves past the (.
                    string sParams = sCode.Substring(init, end - init + 1);
                    sParams = sParams.Replace("\r\n", " ");
                    sCode = sCode.Remove(init, end - init + 1);
                    sCode = sCode.Insert(init, sParams);
                    offset = init;
                }
                offset++;
            }

            sCode = LogicalHelper.NormalizeQuotes(sCode, textList);
            offset = 0;
            // With unequal brace counts, or no brace at all, the text is returned with only its
            // parameters joined.
            if (sCode.Split('{').Length != sCode.Split('}').Length || !sCode.Contains('{'))
            {
                return sCode;
            }

            /*Remove o corpo das funções, mantendo apenas as declarações*/
            while (sCode.IndexOf('{') >= 0)
            {
                // iOpen counts the nesting depth, and init marks where the outermost block opened.
                char c = sCode[offset];
                if (c == '{')
                {
                    iOpen++;
                    if (iOpen == 1)
                    { init = offset; }
                }
                if (c == '}')
                {
                    iOpen--;
                    // More closing than opening braces at this point returns the text as it
                    // stands.
                    if (iOpen < 0)
                    { return sCode; }
                    // When depth drops back to zero the whole block, braces included, is removed
                    // and the scan restarts: init is reset to 0, offset becomes -1 and the
                    // increment below brings it to 0.
                    if (iOpen == 0)
                    {
                        end = offset;
                        if (init != end)
                        {
                            sCode = sCode.Remove(init, end - init + 1);
                            init = 0;
                            end = 0;
                            offset = init - 1;
                        }
                    }
                }
                offset++;
                // Wrapping to 0 at the end keeps the scan going while any { remains.
                if (offset >= sCode.Length)
                { offset = 0; }
            }

            return sCode;
        }

        public List<string> FindSignatures(string code, bool addLog = false)
        {
            // Drops tabs and splits the declarations into trimmed non-empty lines; each must have
            // ( after its first character and ) after that, and must start with public static or
            // [DllImport. Any other line, a /// summary line included, throws
            // UserFunctionParseException with public and static removed from it. Unbalanced
            // parentheses make FunctionDefinitions return an empty string, giving an empty list
            // rather than an exception.
            string dlgCode = FunctionDefinitions(code, addLog).Replace("\t", "");
            string[] functions = dlgCode.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            List<string> signature = new List<string>();
            foreach (var item in functions)
            {
                if (item.IndexOf('(') > 0 && item.IndexOf(')') > item.IndexOf('('))
                {
                    if (item.StartsWith("public static ")
                        || (item.StartsWith("[DllImport")))
                    {
                        signature.Add(item);
                        continue;
                    }
                   
                }

                var errorItem = item.Replace("public", "").Replace("static", "").Trim();
                throw new UserFunctionParseException(string.Format(ConfigSuite.Internationalization.StringTable.UserFunctionError_InvalidStringPosition,errorItem), errorItem, _isLast:false);
            }
            return signature;
        }

        public Dictionary<string, string> FindSummary(string sCode)
        {
            // Maps each declaration line that starts with public static and has ( before ) to the
            // /// lines gathered since the previous declaration, each kept with its /// and ended
            // by \r\n; other lines are ignored. Dictionary.Add throws when the same declaration
            // line appears twice.
            sCode = FunctionDefinitions(sCode);
            string header = "";
            string summary = "";
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Splitting on \r and then removing \n handles \r\n line ends.
            string[] lines = sCode.Split('\r');
            int co = lines.Length;
            for (int i = 0; i < co; i++)
            {
                lines[i] = lines[i].Replace("\n", "");
                lines[i] = lines[i].Trim();
                if (lines[i].Length > 0)
                {
                    if ((lines[i].IndexOf('(') > 0 && lines[i].IndexOf(')') > lines[i].IndexOf('('))
                        && lines[i].StartsWith("public static "))
                    {
                        header = lines[i];
                        dic.Add(header, summary);
                        header = "";
                        summary = "";
                    }
                    else
                    {
                        if (lines[i].StartsWith("///"))
                        {
                            summary += lines[i] + "\r\n";
                        }
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// Rewrites free-standing user code as members of a static class: each function gets public
        /// static, extern imports become public static extern after their attributes, and each
        /// top-level statement ending in ; goes into sGlobalVariables with public static in front,
        /// skipping exact duplicates. Comments and #region lines outside function bodies are
        /// removed, while those inside bodies and /// summaries survive by being swapped for marker
        /// words first. Any other text left over raises UserFunctionParseException.
        /// </summary>
        public static string FixToPublicStatic(string sCode, ref List<string> sGlobalVariables)
        {
            List<string> lstFunctions = null;
            List<string> lstDllImports = null;
            List<TextToEscape> textList = new List<TextToEscape>();
            try
            {
                lstFunctions = new List<string>();
                // A null list from the caller is replaced with a new one, which the ref parameter
                // hands back.
                if (sGlobalVariables == null)
                { sGlobalVariables = new List<string>(); }
                lstDllImports = new List<string>();

                // Example: int counter;\r\nint Add(int a, int b) { return a + b; } returns public
                // static int Add(int a, int b) { return a + b; } plus \r\n, and adds public static
                // int counter; to sGlobalVariables.
                int iOpen = 0;
                int ini = 0;
                int f = 0;
                int offset = 0;
                int ind, len;
                string sTemp;
                string sReturn = "";

                // Collapses repeated spaces until none remain, then deletes every occurrence of
                // the four modifier words anywhere in the text, so all members can be given public
                // static uniformly later.
                while (sCode.IndexOf("  ") >= 0)
                { sCode = sCode.Replace("  ", " "); }
                sCode = sCode.Replace("private", "");
                sCode = sCode.Replace("protected", "");
                sCode = sCode.Replace("public", "");
                sCode = sCode.Replace("static", "");

                /*PROTEGENDO OS SUMÁRIOS*/
                while (sCode.Contains("///"))
                {
                    // Each pass turns the /// on the first summary line into a marker word, so the
                    // loop ends once no /// remains and the // removal below doesn't take
                    // summaries for comments.
                    ind = sCode.IndexOf("///");
                    if (sCode.Substring(ind).Contains("\r\n"))
                    {
                        len = sCode.Substring(ind).IndexOf("\r\n");
                        sTemp = sCode.Substring(ind, len);
                        sTemp = sTemp.Replace("///", " RenrivanSummary ");
                        sCode = sCode.Remove(ind, len);
                        sCode = sCode.Insert(ind, sTemp);
                    }
                    else
                    {
                        sCode = sCode.Replace("///", " RenrivanSummary ");
                    }
                }

                /*PROTEGENDO O CORPO DAS FUNÇÕES*/
                while (sCode.Contains("{"))
                {
                    // Takes the first { and the first }; when the { comes first, the span between
                    // them has its comment openers, region directives and braces replaced by
                    // markers, so comment removal leaves body text alone and this loop moves on. A
                    // } found before any { is itself turned into a marker.
                    ini = sCode.IndexOf("{");
                    f = sCode.IndexOf("}");
                    if (f == -1)
                    { break; }

                    if (ini <= f)
                    {
                        sTemp = sCode.Substring(ini, f - ini + 1);
                        if (sTemp.Contains("//"))
                        { sTemp = sTemp.Replace("//", " RenrivanBarra "); }
                        if (sTemp.Contains("/*"))
                        { sTemp = sTemp.Replace("/*", " RenrivanBarraLinha "); }
                        if (sTemp.Contains("*/"))
                        { sTemp = sTemp.Replace("*/", " RenrivanBarraLinhaEnd "); }
                        if (sTemp.Contains("#region"))
                        { sTemp = sTemp.Replace("#region", " Phiregion "); }
                        if (sTemp.Contains("#endregion"))
                        { sTemp = sTemp.Replace("#endregion", " Phiendregion "); }
                        sTemp = sTemp.Replace("{", " RenrivanChaveOpen ");
                        sTemp = sTemp.Replace("}", " RenrivanChaveEnd ");
                        sCode = sCode.Remove(ini, f - ini + 1);
                        sCode = sCode.Insert(ini, sTemp);
                    }
                    else
                    {
                        sCode = sCode.Remove(f, 1);
                        sCode = sCode.Insert(f, " RenrivanChaveEnd ");
                    }
                }

                /*REMOCAO DE COMENTARIOS*/
                while (sCode.Contains("//"))
                {
                    // Outside bodies, a // comment is removed together with its line break, or to
                    // the end of the text when no break follows.
                    ind = sCode.IndexOf("//");
                    len = sCode.Substring(ind).IndexOf("\r\n");
                    if (len > -1)
                    { sCode = sCode.Remove(ind, len + "\r\n".Length); }
                    else
                    { sCode = sCode.Remove(ind); }
                }
                while (sCode.Contains("/*"))
                {
                    ind = sCode.IndexOf("/*");
                    len = sCode.Substring(ind).IndexOf("*/");
                    sCode = sCode.Remove(ind, len + "*/".Length);
                }
                while (sCode.Contains("#region"))
                {
                    // #region lines are removed up to, but not including, their line break.
                    ind = sCode.IndexOf("#region");
                    len = sCode.Substring(ind).IndexOf("\r\n");
                    sCode = sCode.Remove(ind, len);
                }
                while (sCode.Contains("#endregion"))
                {
                    ind = sCode.IndexOf("#endregion");
                    len = sCode.Substring(ind).IndexOf("\r\n");
                    if (len > -1)
                    { sCode = sCode.Remove(ind, len); }
                    else
                    { sCode = sCode.Remove(ind); }
                }

                // Each marker carries a space on both sides and is replaced together with those
                // spaces, so the text inserted around a body comes back exactly as it was.
                sCode = sCode.Replace(" RenrivanChaveOpen ", "{");
                sCode = sCode.Replace(" RenrivanChaveEnd ", "}");
                sCode = sCode.Replace(" RenrivanBarra ", "//");
                sCode = sCode.Replace(" RenrivanBarraLinha ", "/*");
                sCode = sCode.Replace(" RenrivanBarraLinhaEnd ", "*/");
                sCode = sCode.Replace(" Phiregion ", "#region");
                sCode = sCode.Replace(" Phiendregion ", "#endregion");
                sCode = sCode.Replace(" RenrivanSummary ", "///");

                // Without any ( there is no declaration to rewrite, and the text is returned with
                // only comments removed.
                if (!sCode.Contains('('))
                { return sCode; }

                if (sCode.Contains("\""))
                { sCode = LogicalHelper.CleanQuotes(sCode, ref textList); }

                // With unequal parenthesis counts the literals are restored and the text is
                // returned without further rewriting.
                if (sCode.Split('(').Length != sCode.Split(')').Length)
                { return LogicalHelper.NormalizeQuotes(sCode, textList); }

                /*JUNTANDO OS PARÂMETROS EM UMA ÚNICA LINHA*/
                offset = 0;
                // Same parameter-joining pass as in FunctionDefinitions: a span from ( to the next
                // ) loses its line breaks unless followed by ; or ), and a following ] is
                // included.
                while (offset < sCode.Length)
                {
                    if (sCode[offset] == '(')
                    {
                        ini = offset;
                        while (sCode[offset] != ')')
                        {
                            offset++;
                            if (offset >= sCode.Length)
                            { return sCode; }
                        }

                        f = offset;
                        if (f + 1 < sCode.Length)
                        {
                            if (sCode[f + 1] == ';' || sCode[f + 1] == ')')
                            {
                                offset++;
                                continue;
                            }
                            if (sCode[f + 1] == ']')
                            { f++; }
                        }
                        sTemp = sCode.Substring(ini, f - ini + 1);
                        sTemp = sTemp.Replace("\r\n", " ");
                        sCode = sCode.Remove(ini, f - ini + 1);
                        sCode = sCode.Insert(ini, sTemp);
                        offset = ini;
                    }
                    offset++;
                }
                sCode = LogicalHelper.NormalizeQuotes(sCode, textList);

                /*SEPARANDO OS DLLIMPORTS*/
                while (sCode.Contains("[DllImport("))
                {
                    // Each import is cut from [DllImport( through the first ; after it, which
                    // takes in the extern declaration that follows the attribute.
                    ini = sCode.IndexOf("[DllImport(");
                    f = sCode.IndexOf(";", ini);
                    if (f == -1)
                    { break; }
                    lstDllImports.Add(sCode.Substring(ini, f + 1 - ini));
                    sCode = sCode.Remove(ini, f + 1 - ini);
                }

                /*SEPARANDO AS FUNÇÕES E AS VARIÁVEIS GLOBAIS*/
                offset = 0;
                ini = 0;
                f = 0;
                // Splits the rest at depth zero: a ; ends a global variable statement and a }
                // closing a block ends a function, each cut from the front of the text before the
                // scan restarts at 0. The loop runs only while some { remains.
                if (sCode.Contains('{'))
                {
                    // Unequal brace counts return the text as it stands here.
                    if (sCode.Split('{').Length != sCode.Split('}').Length)
                    { return sCode; }

                    while (sCode.IndexOf('{') >= 0)
                    {
                        char c = sCode[offset];
                        if (c == ';' && iOpen == 0)
                        {
                            sTemp = sCode.Substring(ini, offset + 1 - ini);
                            sCode = sCode.Remove(0, offset + 1);
                            ini = 0;
                            f = 0;
                            offset = 0;
                            // Line breaks are removed from a global before public static is
                            // prepended, so int counter; becomes public static int counter;.
                            sTemp = "public static " + sTemp.Replace("\r\n", "").Replace("\r", "").Replace("\n", "");
                            if (!sGlobalVariables.Contains(sTemp))
                            { sGlobalVariables.Add(sTemp); }
                        }
                        if (c == '{')
                        {
                            iOpen++;
                        }
                        if (c == '}')
                        {
                            iOpen--;
                            if (iOpen < 0)
                            { break; }
                            if (iOpen == 0)
                            {
                                f = offset;
                                if (ini != f)
                                {
                                    lstFunctions.Add(sCode.Substring(ini, f + 1 - ini));
                                    sCode = sCode.Remove(0, f + 1);
                                    ini = 0;
                                    f = 0;
                                    offset = ini - 1;
                                }
                            }
                        }
                        offset++;
                        if (offset >= sCode.Length)
                        { offset = 0; }
                    }
                }

                /*VALIDANDO O CÓDIGO REMANESCENTE*/
                string[] lines = sCode.Split('\r');
                // Anything non-blank still in sCode lies outside every recognised function, import
                // or global and is rejected, reporting the first such line.
                for (int i = 0; i < lines.Length; i++)
                {
                    if (!string.IsNullOrEmpty(lines[i].Trim()))
                    {
                        throw new UserFunctionParseException(string.Format(StringTable.UserFunctionError_InvalidStringPosition, lines[i].Trim()), lines[i].Trim(), true);
                    }
                }

                /*GERANDO OS DLLIMPORTS*/
                foreach (string sDllImport in lstDllImports)
                {
                    // Each import is handled line by line after splitting on \r.
                    List<string> dllLines = sDllImport.Split('\r').ToList();
                    for (int i = 0; i < dllLines.Count; i++)
                    {
                        sTemp = dllLines[i];
                        // The attribute line must hold a quoted string, as counted by CleanQuotes,
                        // and end with ], otherwise UserFunctionParseException is thrown; the line
                        // itself is appended as read.
                        if (sTemp.ToUpper().StartsWith("[DLLIMPORT"))
                        {
                            textList = new List<TextToEscape>();
                            LogicalHelper.CleanQuotes(sTemp, ref textList);
                            if (textList.Count == 0 || !sTemp.EndsWith("]"))
                            {
                                throw new UserFunctionParseException(string.Format(StringTable.UserFunctionError_DllImportSintaxError, sTemp), sTemp, _isLast:true);
                            }
                            LogicalHelper.NormalizeQuotes(sTemp, textList);
                            sReturn = string.Concat(sReturn, sTemp, "\r\n");
                        }
                        else
                        {
                            // Other import lines lose leading line breaks, spaces and tabs, and
                            // extern becomes public static extern, since the modifiers were
                            // stripped earlier.
                            while (sTemp.IndexOf("\r\n") == 0 || sTemp.IndexOf("\n") == 0 ||
                                   sTemp.IndexOf(" ") == 0 || sTemp.IndexOf("\t") == 0)
                            {
                                if (sTemp.IndexOf("\r\n") == 0)
                                { sTemp = sTemp.Remove(0, 2); }
                                else
                                { sTemp = sTemp.Remove(0, 1); }
                            }
                            sTemp = sTemp.TrimStart(' ');
                            sTemp = sTemp.TrimEnd(' ');
                            sTemp = sTemp.TrimStart('\r');
                            sTemp = sTemp.TrimEnd('\r');
                            sTemp = sTemp.TrimStart('\n');
                            sTemp = sTemp.TrimEnd('\n');
                            sReturn = string.Concat(sReturn, string.Format("{0}\r\n", sTemp.Replace("extern", "public static extern")));
                        }
                    }
                }

                /*GERANDO AS FUNÇÕES*/
                foreach (string sFunction in lstFunctions)
                {
                    // Each function is trimmed of surrounding whitespace; without a leading ///
                    // summary it is emitted as public static followed by its text and \r\n.
                    sTemp = sFunction;
                    while (sTemp.IndexOf("\r\n") == 0 || sTemp.IndexOf("\n") == 0 ||
                           sTemp.IndexOf(" ") == 0 || sTemp.IndexOf("\t") == 0)
                    {
                        if (sTemp.IndexOf("\r\n") == 0)
                        { sTemp = sTemp.Remove(0, 2); }
                        else
                        { sTemp = sTemp.Remove(0, 1); }
                    }
                    sTemp = sTemp.TrimStart(' ');
                    sTemp = sTemp.TrimEnd(' ');
                    sTemp = sTemp.TrimStart('\r');
                    sTemp = sTemp.TrimEnd('\r');
                    sTemp = sTemp.TrimStart('\n');
                    sTemp = sTemp.TrimEnd('\n');

                    if (!sTemp.StartsWith("///"))
                    {
                        sReturn = string.Concat(sReturn, string.Format("public static {0}\r\n", sTemp));
                    }
                    else
                    {
                        // With a summary the function is rebuilt line by line: the first non-///
                        // line with ( before ) gets public static, every non-empty line starts on
                        // a new \r\n line, and blank lines are dropped.
                        string[] functionLines = sTemp.Split('\r');
                        string sSummary = "";
                        bool bHeader = true;
                        for (int i = 0; i < functionLines.Length; i++)
                        {
                            functionLines[i] = functionLines[i].Replace("\n", "");
                            functionLines[i] = functionLines[i].TrimStart(' ');
                            functionLines[i] = functionLines[i].TrimEnd(' ');
                            if (functionLines[i].Length > 0)
                            {
                                if (bHeader && functionLines[i].IndexOf('(') > 0 &&
                                    functionLines[i].IndexOf(')') > functionLines[i].IndexOf('(') &&
                                    !functionLines[i].StartsWith("///"))
                                {
                                    functionLines[i] = functionLines[i].Insert(0, "\r\npublic static ");
                                    bHeader = false;
                                }
                                else
                                {
                                    functionLines[i] = functionLines[i].Insert(0, "\r\n");
                                }
                            }
                            sSummary = string.Concat(sSummary, functionLines[i]);
                        }
                        sReturn = string.Concat(sReturn, sSummary);
                    }
                }

                // When nothing was extracted, the processed text is returned instead of the empty
                // result; otherwise imports come before functions, and globals appear only in
                // sGlobalVariables.
                if (lstFunctions.Count == 0 && lstDllImports.Count == 0)
                { return sCode; }

                return sReturn;
            }
            finally
            {
                // The helper lists are cleared whether the method returns or throws;
                // sGlobalVariables keeps any globals added before an exception.
                if (lstDllImports != null)
                {
                    lstDllImports.Clear();
                    lstDllImports = null;
                }
                if (lstFunctions != null)
                {
                    lstFunctions.Clear();
                    lstFunctions = null;
                }
            }
        }
        #endregion Methods
    }
}
