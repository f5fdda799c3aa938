/*
 * Builds the user function library: it turns each group of same-named library documents into a
 * logical unit, checks every method with an in-memory Roslyn emit, collects compiler and region
 * messages in one static list, and then has a LogicalLibraryCompiler write the DLL.
 * CheckAndCompile decides whether a build is needed by comparing document names with the type
 * names in the existing DLL. It stores the chosen document's hash in docHashCode and calls
 * CompileAll, which refuses any other document. CompileAll runs Compile and then Validate for
 * every group, so units that emit cleanly are added to the compiler before its final Compile.
 * ParseUserFunctionCall loads the units while holding a named mutex, then rewrites calls of the
 * form Unit.Method(args) into LogicalHelper.ProcessUserMethod calls after checking the argument
 * count. Emits in Compile and Validate lock on the shared locker field, and a message is added
 * only when MessagesListContains finds no equal one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

using Editors;
using Editors.Controls.Validation;

using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.Emit;

using Kernel.Exceptions;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;

using ConfigSuite.Internationalization;

using Threading;

using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace FunctionLibrary
{
    public partial class FunctionLibraryManager
    {
        #region Progress Bar Methods
        // Evento correspondente ao Delegate de atualização da barra de progresso
        public static event UpdateValidatingProgressBarHandler UpdateValidatingProgressBarEvent;

        /// <summary>
        /// Método utilizado para executar o evento populado, sinalizando o fim da validação.
        /// </summary>
        internal static void RaiseProgressBarEvent()
        {
            // Reports completion with an empty document name, a count of zero and the final flag
            // set to true. Validate raises the same event with the flag false while the work is
            // still running, so subscribers can tell progress updates from the end signal.
            if (UpdateValidatingProgressBarEvent is not null) UpdateValidatingProgressBarEvent?.Invoke("", 0, true);
        }

        #endregion

        internal static Dictionary<int, AwaitContinuation> CompiledFunctions = new Dictionary<int, AwaitContinuation>();

        #region LogMessages

        /// <summary>
        /// Hash code of the one document that CompileAll will accept. CheckAndCompile sets it to
        /// the chosen document's GetHashCode() just before the call and puts it back to 0 right
        /// after. Any caller of CompileAll must do the same, or CompileAll returns false without
        /// compiling.
        /// </summary>
        public static int docHashCode = 0;

        /// <summary>
        /// Message store shared by Compile, Validate and CompileAll. Entries are appended only
        /// after MessagesListContains reports no equal entry. CompileAll flushes the list to the
        /// Logger and clears it unless the application is being validated; in that case the
        /// messages stay here for the caller to read.
        /// </summary>
        private static List<MessageData> _LogMessages = new List<MessageData>();

        /// <summary>
        /// Both emit blocks, in Compile and in Validate, lock on this static field. As a result,
        /// only one Roslyn emit from this class runs at a time, whichever method or thread starts
        /// it.
        /// </summary>
        protected static string locker = "";

        /// <summary>
        /// Instância estática de uma lista de mensagens e logs gerados pelo compilador.
        /// </summary>
        public static List<MessageData> LogMessages
        {
            get
            {
                // Recreates the list if it was ever set to null, so the getter never hands out
                // null. CompileAll applies the same guard to the backing field before it starts
                // adding messages.
                if (_LogMessages is null)
                {
                    _LogMessages = new List<MessageData>();
                }
                return _LogMessages;
            }
        }

        #endregion

        #region MessagesList

        /// <summary>
        /// Invólucro do método List.Contains() para o tipo MessageData. Intenta-se comparar cada MessageData contido na lista à
        /// instância de um MessageData obj.
        /// </summary>
        /// <param name="obj">Instância de MessageData a ser verificada.</param>
        /// <returns>
        /// Retorna true caso essa instância já tenha sido contida na lista, do contrário, retorna false.
        /// </returns>
        private static bool MessagesListContains(object obj)
        {
            // Walks the backing field directly rather than the LogMessages getter. Two messages
            // count as equal when MessageData.CompareTo returns 0, not when they are the same
            // reference, so a message rebuilt with the same content is treated as a duplicate.
            var messageEnumerator = _LogMessages.GetEnumerator();
            try
            {
                while (messageEnumerator.MoveNext()) if (messageEnumerator.Current.CompareTo(obj) == 0) return true;
            }

            finally
            {
                // The enumerator is disposed in the finally block, so it is released even when the
                // loop returns true from the middle of the list.
                messageEnumerator.Dispose();
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Método que recupera os módulos da biblioteca de funções e, caso algum deles não esteja presente na DLL gerada
        /// (ou a DLL ainda não exista), solicita a compilação da biblioteca.
        /// </summary>
        public static void CheckAndCompile()
        {
            FunctionLibraryEditor editor = new FunctionLibraryEditor();

            // Documents are grouped by Name, so each group key is a module name. These keys are
            // compared with the type names found in the built DLL.
            IList<IGrouping<string, IDocument>> allDocs = editor.LoadAllDocuments().ToList().GroupBy(doc => doc.Name, doc => doc).ToList();

            // The DLL has a fixed file name under Paths.FunctionLibraryPath. The same folder is
            // later given to the compiler as its output path in CompileAll.
            string item = System.IO.Path.Combine(Paths.FunctionLibraryPath, "SmartView.CustomLogic.UserFunction.dll");

            List<string> lsFuncName = null;

            // When the DLL exists, a build is started only if some module name is missing from its
            // type names. When it does not exist, any document at all starts a build.
            if (File.Exists(item))
            {
                lsFuncName = AssemblyHelper.GetAssemblyTypesName(item);

                for (int k = 0; k < allDocs.Count; k++)
                {
                    IGrouping<string, IDocument> oGroupDoc = allDocs[k];
                    // A group whose key appears among the DLL's type names is already built and is
                    // skipped. Example: types {A, B} and groups A, B, C means only C reaches the
                    // compile step below.
                    if (lsFuncName.Contains(oGroupDoc.Key)) continue;

                    FunctionLibraryDocument currentDoc = (FunctionLibraryDocument)oGroupDoc.First();
                    // A first document already marked HasError does not start a build, but the
                    // loop still stops at the break below.
                    if (currentDoc is not null && !currentDoc.HasError)
                    {
                        // Arms the hash gate in CompileAll for exactly this document. It is reset
                        // to 0 afterwards so that later calls with other documents are refused.
                        docHashCode = currentDoc.GetHashCode();

                        // CompileAll rebuilds every group, not only the missing one, which is why
                        // a single call is enough.
                        CompileAll(ref currentDoc, editor);

                        docHashCode = 0;
                    }
                    // The loop always stops at the first missing group, whether or not it was
                    // compiled, so CheckAndCompile starts at most one build per call.
                    break;
                }

                lsFuncName.Clear();
                lsFuncName = null;
            }
            else if (allDocs.Count > 0)
            {
                // With no DLL on disk, the first document of the first group starts the build.
                // Unlike the branch above, there is no HasError check here.
                IGrouping<string, IDocument> oGroupDocument = allDocs.First();

                if (oGroupDocument is not null)
                {
                    FunctionLibraryDocument currentDocument = (FunctionLibraryDocument)oGroupDocument.First();

                    if (currentDocument is not null)
                    {
                        docHashCode = currentDocument.GetHashCode();

                        CompileAll(ref currentDocument, editor);

                        docHashCode = 0;
                    }
                }
            }

            if (allDocs is null)
            {
                return;
            }

            allDocs.Clear();
            allDocs = null;
        }

        /// <summary>
        /// Método que valida e compila todos os módulos presentes na biblioteca a partir do módulo corrente e, por fim, gera a DLL correspondente.
        /// </summary>
        /// <param name="currentDocument">Referência ao módulo corrente que precisa ser compilado.</param>
        /// <param name="editor">Instância corrente do Editor da Biblioteca de Funções Lógicas.</param>
        /// <returns>
        /// Retorna o resultado da geração da DLL, ou false caso o módulo corrente não seja o módulo sinalizado para compilação.
        /// </returns>
        public static bool CompileAll(ref FunctionLibraryDocument currentDocument, FunctionLibraryEditor editor)
        {
            #region Variables

            IList<IGrouping<string, IDocument>> allDocs;

            IList<IGrouping<string, IDocument>> pendingDocs;

            LogicalLibraryCompiler lp;

            #endregion

            // A null editor or document gives false before anything is logged or compiled.
            if (editor is null || currentDocument is null) return false;

            // Hash gate: only the document whose hash was stored in docHashCode is compiled.
            // Example: CheckAndCompile stores h = doc.GetHashCode(), so a call with that doc
            // passes, while a call with any other document returns false.
            if (currentDocument.GetHashCode() != docHashCode) return false;

            // The start message is logged at Info level only outside application validation. The
            // same condition controls the error flush at the end of this method.
            if (!LogicalCompiler.ValidatingApplication) Logger.Log(MessageSeverity.Info, new MessageData(StringTable.ValidatingProgressBar_Start, "User Functions", currentDocument.GetEditorReference()));

            #region SettingsForCompile
            // A fresh compiler is used for each build. Validate adds each unit that emits cleanly
            // to lp.Units, so the final lp.Compile sees every unit that passed.
            lp = (LogicalLibraryCompiler)new LogicalLibraryFactory().CreateLogicalLibraryCompiler();
            #endregion

            #region Set Docs
            IList<IDocument> allDocuments = editor.LoadAllDocuments();

            // Two separate grouped lists are built from the same documents in the same order.
            // allDocs is iterated, while pendingDocs is shortened from the front so that it always
            // holds the groups that come after the current one.
            allDocs = allDocuments.ToList().GroupBy(doc => doc.Name, doc => doc).ToList();
            pendingDocs = allDocuments.ToList().GroupBy(doc => doc.Name, doc => doc).ToList();
            #endregion

            if (_LogMessages is null)
            {
                _LogMessages = new List<MessageData>();
            }

            foreach (IGrouping<string, IDocument> oGroupDoc in allDocs)
            {
                if (pendingDocs.Count > 0)
                {
                    // Removing index 0 once per iteration keeps pendingDocs aligned with the loop.
                    // Example with groups A, B, C: while A runs, pendingDocs is [B, C] and
                    // Validate receives [A, B, C]; while B runs, it is [C] and Validate receives
                    // [B, C].
                    pendingDocs.RemoveAt(0);
                }

                // GenerateDll stays false during the per-group checks and is set to true only
                // before the final lp.Compile call.
                lp.GenerateDll = false;

                // Arguments are evaluated left to right, so Compile builds this group's unit
                // before Validate starts. Validate then emits that unit and recompiles every other
                // group in the list whose first document has a different name.
                Validate(ref currentDocument, oGroupDoc.Key, lp, Compile(ref currentDocument, oGroupDoc, true, lp), true, oGroupDoc.ElementAt(0).Name, new[] { oGroupDoc }.Concat(pendingDocs).ToList());
            }

            if (!LogicalCompiler.ValidatingApplication)
            {
                // Every collected message is logged with Error severity, including the
                // informational "function added" entries that Compile produces.
                foreach (MessageData data in _LogMessages)
                {
                    Logger.Log(MessageSeverity.Error, data);
                }

                // The list is cleared only after it has been flushed. During application
                // validation the messages are kept for the caller instead.
                _LogMessages.Clear();

                allDocs.Clear();
                allDocs = null;
            }

            pendingDocs.Clear();
            pendingDocs = null;

            // The final build writes into the function library folder with GenerateDll enabled.
            // The result of lp.Compile(false) is what this method returns.
            lp.Path = Paths.FunctionLibraryPath;
            lp.GenerateDll = true;

            return lp.Compile(false);
        }

        /// <summary>
        /// Método que usa o compilador para gerar um assembly do tipo MethodInfo para cada método predefinido utilizado.
        /// </summary>
        /// <param name="asm">Copia do Assembly que contém os métodos criados.</param>
        /// <param name="llc">Instância do LogicalLibraryCompiler utilizado para compilar os métodos.</param>
        /// <returns>
        /// Retorna uma lista de todos os métodos criados e suas respectivas assinaturas.
        /// </returns>
        public static List<string> ParseAllFunctions(Assembly oAssembly, LogicalLibraryCompiler llc)
        {
            // Gathers the MethodInfo.ToString() text of the public methods on every exported type.
            // A method is kept only when its module name or module scope name equals the
            // compiler's DLL file name, so methods inherited from System.Object, which live in
            // another module, are left out.
            List<string> lsMethod = new List<string>();

            foreach (Type t in oAssembly.GetExportedTypes())
            {
                MethodInfo[] methods = t.GetMethods();
                t.GetMembers();
                foreach (MethodInfo meth in methods)
                {
                    if (meth.Module.Name.CompareTo(llc.DllFilename) == 0 ||
                        meth.Module.ScopeName.CompareTo(llc.DllFilename) == 0)
                    {
                        lsMethod.Add(meth.ToString());
                    }
                }
            }

            return lsMethod;
        }

        /// <summary>
        /// The parser of user function calls a program registers at its start (the Viewer hands on to
        /// ParseUserFunctionCall).
        /// </summary>
        public static Func<string, string> ParseUserFunctionCallHandler { get; private set; }

        /// <summary>
        /// Stores the handler that is exposed by ParseUserFunctionCallHandler. A later call
        /// replaces the earlier handler.
        /// </summary>
        public static void RegisterParseUserFunctionCall(Func<string, string> handler)
        {
            ParseUserFunctionCallHandler = handler;
        }

        /// <summary>
        /// Método que procura e trata chamadas a métodos que estão presentes na Biblioteca de Funções na expressão passada como parâmetro.
        /// </summary>
        /// <param name="code">Módulo corrente o qual será tratado.</param>
        /// <returns>
        /// Retorna a string que contém a expressão tratada no formato de chamada a um método.
        /// </returns>
        public static string ParseUserFunctionCall(string code)
        {
            // The compiler created here is not emitted from. Its Units list is only used to look
            // up each unit's FunctionName and ParsedCode while the expression is rewritten.
            FunctionLibraryEditor editor = new FunctionLibraryEditor();
            LogicalLibraryFactory oFactory = new LogicalLibraryFactory();
            LogicalLibraryCompiler llc = (LogicalLibraryCompiler)oFactory.CreateLogicalLibraryCompiler();

            #region WaitOrAbortUntilDLLisGeneratedWithoutErrors
            // Splitting on both CR and LF and removing empty entries gives one entry per text
            // line, even for CRLF endings. Each line is scanned on its own, but each rewrite is
            // applied to the whole code string.
            string[] lines = code.Split(Environment.NewLine.ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
            // Marker for line comments. Text from the first "//" on a line is dropped when the
            // unit source is cleaned below.
            string userFunctionCallSign = "//";

            Mutex mutex = null;
            bool createNew;
            List<string> lsMethod = null;

            // Named mutex shared by every holder of the name "FunctionLibraryLocker". When this
            // call creates it with initial ownership, the thread already owns it; otherwise
            // WaitOne blocks until the current owner releases it.
            mutex = new Mutex(true, "FunctionLibraryLocker", out createNew);

            if (createNew == false)
            {
                createNew = mutex.WaitOne();
            }
            #endregion

            try
            {
            #region LoadLibraryUnits
            // Each loaded document is cast to FunctionLibraryDocument by the foreach. A document
            // whose unit cannot be built is dropped by the empty catch below, and it then takes no
            // part in the rewrite.
            foreach (FunctionLibraryDocument currentDoc in editor.LoadAllDocuments())
            {
                try
                {
                    ILogicalUnit currentDocLogicalUnit = oFactory.CreateUnit(currentDoc.Name, true);

                    lsMethod = new List<string>();

                    // FixToPublicStatic returns the converted source and fills lsMethod with
                    // comment lines, just as Compile uses its comments list.
                    string unitCode = LogicalLibraryCompiler.FixToPublicStatic(currentDoc.SourceCode, ref lsMethod);

                    // Walking backwards while prepending restores the original order. Example:
                    // lsMethod [c1, c2] first prepends c2, then c1, which gives "c1\r\nc2\r\n"
                    // followed by the code.
                    for (int commentIdx = lsMethod.Count - 1; commentIdx >= 0; commentIdx--)
                    {
                        unitCode = lsMethod[commentIdx] + "\r\n" + unitCode;
                    }

                    currentDocLogicalUnit.SourceCode = unitCode;

                    llc.Units.Add(currentDocLogicalUnit);
                }
                catch (Exception)
                {
                }
                finally
                {
                    // The list is released in finally, so it is cleared on success and on failure
                    // alike. A fresh list is created for each document.
                    if (lsMethod is not null)
                    {
                        lsMethod.Clear();
                        lsMethod = null;
                    }
                }
            }
            #endregion

            }
            finally
            {
                // The mutex is released and disposed once all units are loaded. The rewrite below
                // runs without holding it.
                mutex.ReleaseMutex();
                mutex.Dispose();
            }

            #region callMethodOnString

            for (int lineIdx = 0; lineIdx < lines.Length; lineIdx++)
            {
                string linhaBody = lines[lineIdx];

                foreach (ILogicalUnit currentLogicalUnit in llc.Units)
                {
                    string functionName = currentLogicalUnit.FunctionName;

                    // The pattern matches the unit name at the start of the line or after a word
                    // boundary, followed by one character that is not a double quote and then a
                    // word boundary. The rewritten text puts the name inside quotes ("Name"), so a
                    // call that has already been replaced no longer matches and the while loop
                    // ends.
                    Regex callRegex = new Regex("(^|\\b)" + functionName + "[^\"]\\b");

                    while (callRegex.IsMatch(linhaBody))
                    {
                        // A match without a directly following "." (for example the name followed
                        // by a space) is not a call, so the scan of this unit on this line stops.
                        if (linhaBody.IndexOf(functionName + ".") < 0) break;
                        #region GET_METHOD_NAME
                        // Worked trace for the line "x = Math.Sum(a, f(b, c))": "Math." starts at
                        // 4, so methodBegin = 9. The next "(" is at 12, so mBegin = 13.
                        // FindClosingParenthesis skips the inner pair and returns mEnd = 23.
                        int methodBegin = linhaBody.IndexOf(".", linhaBody.IndexOf(functionName + ".")) + 1;
                        int mBegin = linhaBody.IndexOf("(", methodBegin) + 1;
                        int mEnd = FindClosingParenthesis(linhaBody, mBegin);

                        if (mEnd < 0)
                        {
                            // A call with no matching ")" aborts the whole rewrite with an
                            // expression error.
                            throw new ExprException(0, StringTable.UserFunction_ErrorParenthesis);
                        }

                        string parameters = linhaBody.Substring(mBegin, mEnd - mBegin);
                        int parameterCount = 0;
                        bool isMethod = false;

                        // Arguments are counted by top-level commas. abc tracks parenthesis depth,
                        // and isMethod is a flag, not a depth, that hides commas between "[" and
                        // "]". Example: "a, f(b, c)" has one comma at depth 0 and so gives 2
                        // arguments.
                        if (mEnd - 1 > mBegin)
                        {
                            parameterCount = 1;
                            int abc = 0;

                            for (int charIdx = mBegin; charIdx < mEnd; charIdx++)
                            {
                                if (linhaBody[charIdx] == '(')
                                {
                                    abc++;
                                }
                                else if (linhaBody[charIdx] == ')')
                                {
                                    abc--;
                                }
                                else if (linhaBody[charIdx] == '[')
                                {
                                    isMethod = true;
                                }
                                else if (linhaBody[charIdx] == ']')
                                {
                                    isMethod = false;
                                }
                                else if (linhaBody[charIdx] == ',' && !isMethod && abc == 0)
                                {
                                    parameterCount++;
                                }
                            }
                        }

                        // Exactly one character between the parentheses counts as one argument.
                        // When the parentheses are empty, mEnd equals mBegin and the count stays
                        // 0.
                        if (mEnd - 1 == mBegin)
                        {
                            parameterCount = 1;
                        }

                        // The method name is the text between the dot and the "(". In the trace
                        // above, Substring(9, 3) gives "Sum". Surrounding spaces are trimmed
                        // further down.
                        string methodName = linhaBody.Substring(methodBegin, mBegin - 1 - methodBegin);
                        #endregion

                        #region handleCommentBlock

                        // The unit's parsed code is rebuilt without comments. The kept pieces are
                        // appended with no separator, so methodBody becomes one continuous string.
                        StringBuilder sourceCodeCommentOff = new StringBuilder();

                        string[] source = currentLogicalUnit.ParsedCode.Split('\n');

                        bool ignore = false;

                        for (int u = 0; u < source.Length; u++)
                        {
                            string sourceLine = source[u];

                            if (ignore)
                            {
                                if (sourceLine.Contains("*/"))
                                {
                                    sourceCodeCommentOff.Append(sourceLine.Substring(sourceLine.IndexOf("*/") + 2, sourceLine.Length - sourceLine.IndexOf("*/") - 2));
                                    ignore = false;
                                }
                            }
                            else if (sourceLine.Contains("///"))
                            {
                                sourceCodeCommentOff.Append(sourceLine.Substring(0, sourceLine.IndexOf("///")));
                            }
                            else if (sourceLine.Contains(userFunctionCallSign))
                            {
                                sourceCodeCommentOff.Append(sourceLine.Substring(0, sourceLine.IndexOf(userFunctionCallSign)));
                            }
                            else if (sourceLine.Contains("/*"))
                            {
                                sourceCodeCommentOff.Append(sourceLine.Substring(0, sourceLine.IndexOf("/*")));
                                ignore = true;

                                if (sourceLine.Contains("*/"))
                                {
                                    ignore = false;
                                }
                            }
                            else
                            {
                                sourceCodeCommentOff.Append(sourceLine);
                            }
                        }
                        #endregion

                        string methodBody = sourceCodeCommentOff.ToString();

                        bool signatureFound = false;
                        bool hasCandidates = false;

                        methodName = methodName.Trim();

                        // The pattern finds the method name followed by optional spaces and "(",
                        // in both declarations and calls inside the unit body.
                        Regex methodCallRegex = new Regex(methodName + "[ ]*\\(");

                        foreach (Match match in methodCallRegex.Matches(methodBody))
                        {
                            hasCandidates = true;

                            int matchEnd = match.Index + match.Length;
                            // Searching from two characters before the match end finds the "("
                            // that ends the match, and adding 1 gives the first index after it.
                            // The first ")" after that point ends the parameter list.
                            int openingParenthesis = methodBody.IndexOf("(", matchEnd - 2) + 1;
                            int closingParenthesis = methodBody.IndexOf(")", openingParenthesis);

                            string signatureParameters = methodBody.Substring(openingParenthesis, closingParenthesis - openingParenthesis);
                            // The declared parameter count is the number of comma-separated parts,
                            // with an empty list counted as 0. Example: "int a, int b" gives 2,
                            // which matches the call traced above.
                            int signatureCount = signatureParameters.Split(',').Length;

                            if (signatureParameters == "")
                            {
                                signatureCount = 0;
                            }

                            // One candidate with the same count is enough. The error below is
                            // raised only when candidates exist and none of them has that count.
                            if (parameterCount == signatureCount)
                            {
                                signatureFound = true;
                            }
                        }

                        if (!signatureFound && hasCandidates)
                        {
                            throw new ExprException(0, string.Format(StringTable.FunctionLibrary_ParametersError, methodName, parameterCount));
                        }

                        // No occurrence at all means the unit does not contain the method, which
                        // is reported with both the method name and the unit name.
                        if (!methodCallRegex.IsMatch(methodBody))
                        {
                            throw new ExprException(0, string.Format(StringTable.FunctionLibrary_MethodError, methodName, functionName));
                        }

                        // The arguments are wrapped in an array literal, with the braces escaped
                        // for string.Format. Example: "new object[2] {a, f(b, c)}". An empty call
                        // gives "new object[0] {}".
                        parameters = string.Format("new object[{0}] {{{1}}}", parameterCount, parameters);

                        // The closing ")" is deliberately left out: the remainder of the line that
                        // is appended after this text starts at mEnd, which is the original ")".
                        // In the trace, this gives ProcessUserMethod("<dll>", "Math", "Sum", new
                        // object[2] {a, f(b, c)}).
                        string newMethodAssignment = string.Format("Kernel.Logic.LogicalHelper.ProcessUserMethod(\"{0}\", \"{1}\", \"{2}\", {3}", llc.DllFilename, functionName, methodName, parameters);

                        // The line is updated so the while loop tests it again. Only this
                        // occurrence of the call is rewritten on the line.
                        linhaBody = linhaBody.Substring(0, linhaBody.IndexOf(functionName + ".")) + newMethodAssignment + linhaBody.Substring(mEnd);

                        // Positions are recomputed on the whole code from its first remaining
                        // "Name." occurrence. Everything from the matching ")" onward is then
                        // kept, so the same replacement lands in the returned text.
                        int codeMethodBegin = code.IndexOf(".", code.IndexOf(functionName + ".")) + 1;
                        int codeParamBegin = code.IndexOf("(", codeMethodBegin) + 1;
                        int codeParamEnd = FindClosingParenthesis(code, codeParamBegin);

                        string parte1 = code.Substring(0, code.IndexOf(functionName + "."));
                        string parte2 = code.Substring(codeParamEnd, code.Length - codeParamEnd);
                        string parte3 = newMethodAssignment;

                        code = parte1 + parte3 + parte2;
                    }
                }
            }

            #endregion

            // Returns the code with every rewritten call. The original string is returned
            // unchanged when no unit name is found.
            return code;
        }

        /// <summary>
        /// Algorítmo desenvolvido para encontrar o fecho do dilemador "(" passado como parâmetro.
        /// </summary>
        /// <param name="text">Expressão que será tratada.</param>
        /// <param name="startIndex">Número Inteiro que representa a posição inicial para realização da varredura pela expressão.</param>
        /// <returns>Retorna a posição atual do fecho de expressão caso exista. Caso contrário, retorna -1.</returns>
        private static int FindClosingParenthesis(string text, int startIndex)
        {
            // Null or empty text gives -1. A startIndex at or past the end also gives -1, because
            // the loop never runs.
            if (string.IsNullOrEmpty(text))
            {
                return -1;
            }

            // Callers pass the index just after an opening "(". depth counts nested pairs, and the
            // first ")" seen at depth 0 is the match. Example: in "a, f(b, c))" the ")" after c
            // only lowers depth, so the final ")" is returned.
            bool inQuotes = false;
            int result = -1;
            int depth = 0;

            for (int i = startIndex; i < text.Length; i++)
            {
                if (text[i] == '"')
                {
                    // Each double quote toggles inQuotes, so parentheses inside string literals
                    // are not counted. The quote characters themselves have no effect on depth.
                    inQuotes = !inQuotes;
                }

                if (inQuotes)
                {
                    continue;
                }

                if (text[i] == '(')
                {
                    depth++;
                }
                else if (text[i] == ')')
                {
                    if (depth == 0)
                    {
                        result = i;
                        break;
                    }
                    depth--;
                }
            }

            return result;
        }

        /// <summary>
        /// Método utilizado para compilar apenas a função corrente, sempre que essa qualificar como um módulo válido.
        /// </summary>
        /// <param name="currentDocument">Parâmetro que representa o módulo no ProjectManager.FunctionLibrary que será buscado e apreciado para compilação.</param>
        /// <param name="oGroupDocument">Grupo do Documento corrente.</param>
        /// <param name="isSaving">Flag que indica se o método passado como parâmetro é o salvador e se será adicionado a library.</param>
        /// <param name="llc">Instância da fábrica utilizada no processo de criação de assemblys que gera cada um dos módulos de biblioteca.</param>
        /// <returns>Um assembly LogicalUnit contendo o documento corrente.</returns>
        public static ILogicalUnit Compile(ref FunctionLibraryDocument currentDocument, IGrouping<string, IDocument> oGroupDocument, bool isSaving, LogicalLibraryCompiler llc)
        {
            // A null document gives a null unit, which Validate reports as a library error.
            if (currentDocument is null) return null;

            LogicalLibraryFactory fctFactory = new LogicalLibraryFactory();

            // A fallback compiler is created when none is given. Only its GetBuildCode,
            // GenerateCode, FindSignatures and GetLine helpers are used in this method.
            if (llc is null) llc = (LogicalLibraryCompiler)fctFactory.CreateLogicalLibraryCompiler();

            // Collects the bodies of the methods whose emit produced no remaining error. This text
            // becomes the source of the returned unit.
            StringBuilder methodContentNoError = new StringBuilder();

            #region MAIN_GROUP_DOCUMENT_COMPILER

            // During application validation, a group whose first document has no error and already
            // has a unit skips recompilation. That cached unit is returned after its FunctionName
            // is set to the document name.
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication &&
                !((FunctionLibraryDocument)oGroupDocument.ToList<IDocument>()[0]).HasError && ((FunctionLibraryDocument)oGroupDocument.ToList<IDocument>()[0]).LogicalUnit is not null)
            {
                // Seteando o nome da classe da função como o nome do documento.
                (oGroupDocument.ToList<IDocument>()[0] as FunctionLibraryDocument).LogicalUnit.FunctionName = (oGroupDocument.ToList<IDocument>()[0] as FunctionLibraryDocument).Name;

                return (oGroupDocument.ToList<IDocument>()[0] as FunctionLibraryDocument).LogicalUnit;
            }
            #endregion

            #region CHECK

            // Makes sure the current document has a unit named after the group key. Its source is
            // replaced at the end of this method when the document belongs to this group.
            if (currentDocument.LogicalUnit is null)
            {
                currentDocument.LogicalUnit = fctFactory.CreateUnit(oGroupDocument.Key, true) as LogicalLibraryUnit;
            }

            // The unit returned to the caller is separate from the document's own unit. Both
            // receive the same error-free source at the end.
            var logicalUnit = fctFactory.CreateUnit(oGroupDocument.Key, true);
            ILogicalUnit methodUnit = null;

            string fileName = "";

            List<string> comments = new List<string>();
            #endregion

            foreach (IDocument doc in oGroupDocument)
            {
                // A document with empty stored source is skipped, unless it is the current
                // document and the current document has source of its own. A skip also clears
                // HasError on the current document.
                if (string.IsNullOrEmpty((doc as FunctionLibraryDocument).SourceCode) &&
                    (!doc.FullNameDocument.Equals(currentDocument.FullNameDocument) || string.IsNullOrEmpty(currentDocument.SourceCode)))
                {
                    currentDocument.HasError = false;
                    continue;
                }

                try
                {
                    fileName = doc.Name;

                    #region SETTINGS

                    string docCode;

                    if (doc.FullNameDocument.Equals(currentDocument.FullNameDocument))
                    {
                        // For the current document the source is read from the currentDocument
                        // instance passed by reference, not from the group entry, and comments are
                        // removed before the region check.
                        docCode = TagsValidationRules.TakeCommentsOut(currentDocument.SourceCode);
                    }
                    else
                    {
                        docCode = TagsValidationRules.TakeCommentsOut((doc as FunctionLibraryDocument).SourceCode);
                    }
                    int regionErrorLine = -1;
                    docCode = docCode.Trim();
                    #endregion

                    // regionErrorLine receives a 0-based line index, and the messages below add 1 for the
                    // editor line.
                    switch (RegionTagsSanityCheck(ref docCode, ref regionErrorLine))
                    {
                        case RegionScanResult.RegionFail:
                            {
                                // A missing #endregion reports the last line of the module and
                                // makes the whole group return null.
                                MessageData regionMessage = new MessageData(StringTable.FunctinLibrary_EndRegionExpected, fileName, new FunctionLibraryEditorReference("", fileName, regionErrorLine + 1));

                                if (!MessagesListContains(regionMessage))
                                {
                                    _LogMessages.Add(regionMessage);
                                }
                                return null;
                            }

                        case RegionScanResult.EndRegionFail:
                            {
                                // An extra #endregion reports the line of the last #endregion, and
                                // the group returns null.
                                MessageData regionMessage = new MessageData(StringTable.FunctinLibrary_EndRegionUnexpected, fileName, new FunctionLibraryEditorReference("", fileName, regionErrorLine + 1));

                                if (!MessagesListContains(regionMessage))
                                {
                                    _LogMessages.Add(regionMessage);
                                }
                                return null;
                            }

                        default:
                            {
                                // The region-free code is converted by FixToPublicStatic, and
                                // comments receives the comment lines, which are later put back in
                                // front of each method and of the final unit source.
                                string publicStaticCode = LogicalLibraryCompiler.FixToPublicStatic(docCode, ref comments);

                                // Signatures are returned in the order they were found. The
                                // slicing below relies on that order.
                                List<string> methodSigns = llc.FindSignatures(publicStaticCode, true);

                                // Code that is not empty but contains no signature makes the group
                                // return null. Empty code goes on, finds no methods and counts as
                                // error-free.
                                if (methodSigns.Count == 0 && !string.IsNullOrEmpty(docCode))
                                {
                                    comments.Clear();
                                    comments = null;

                                    return null;
                                }

                                logicalUnit.SourceCode = publicStaticCode;
                                bool hasMethod = false;


                                // Maps the cleaned header of each method that failed to emit to
                                // its name text. A non-empty map at the end marks the document as
                                // failed.
                                var scriptSuggestion = new Dictionary<string, string>();

                                for (int mSignIdx = 0; mSignIdx < methodSigns.Count; mSignIdx++)
                                {
                                    #region Var

                                    // Stays true until a compiler error survives the filters
                                    // below. True means the method body is kept and a "function
                                    // added" message is logged.
                                    bool errorOnGetmethod = true;

                                    StringBuilder methodBody = new StringBuilder();
                                    StringBuilder preparedMethodAssignation = new StringBuilder();
                                    StringBuilder methodHeaderContent = new StringBuilder();

                                    StringBuilder preBuildCode = new StringBuilder();
                                    StringBuilder scriptInsert = new StringBuilder();

                                    #endregion

                                    // Set when a DllImport signature is followed by its extern
                                    // declaration. That second signature was already included in
                                    // the previous slice, so it is skipped here.
                                    if (hasMethod)
                                    {
                                        hasMethod = false;
                                        continue;
                                    }

                                    // The search runs on publicStaticCode, which is cut after each method. A
                                    // signature must therefore appear after the previous one, or
                                    // the whole group fails with null.
                                    int methodStartIndex = publicStaticCode.IndexOf(methodSigns[mSignIdx]);
                                    if (methodStartIndex == -1)
                                    {
                                        comments.Clear();
                                        comments = null;

                                        return null;
                                    }

                                    int methodFinalIndex = methodStartIndex;

                                    if (mSignIdx < methodSigns.Count - 1)
                                    {
                                        if (methodSigns[mSignIdx].Contains("[DllImport(") && methodSigns[mSignIdx + 1].Contains("public static extern"))
                                        {
                                            hasMethod = true;
                                            if (mSignIdx < methodSigns.Count - 2)
                                            {
                                                // A DllImport slice runs up to the signature two
                                                // places ahead, or to the end of the code. If that
                                                // later signature is not found, IndexOf gives -1 and
                                                // the range check below drops the body.
                                                methodFinalIndex = publicStaticCode.IndexOf(methodSigns[mSignIdx + 2], methodStartIndex + 1);
                                            }
                                            else
                                            {
                                                methodFinalIndex = publicStaticCode.Length;
                                            }
                                        }
                                        else
                                        {
                                            // Brace matching: the scan starts just after the first
                                            // "{" following the signature with depth 1 and stops
                                            // just past the "}" that brings the depth back to 0.
                                            // Example: "void A(){ if(x){y();} }" ends after the
                                            // last "}".
                                            int braceDepth = 1;
                                            methodFinalIndex = publicStaticCode.IndexOf("{", methodStartIndex);
                                            methodFinalIndex++;
                                            while (braceDepth > 0 && methodFinalIndex < publicStaticCode.Length)
                                            {
                                                if (publicStaticCode[methodFinalIndex] == '{')
                                                {
                                                    braceDepth++;
                                                }
                                                else if (publicStaticCode[methodFinalIndex] == '}')
                                                {
                                                    braceDepth--;
                                                }
                                                methodFinalIndex++;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The last signature takes everything left in the cut
                                        // code.
                                        methodFinalIndex = publicStaticCode.Length;
                                    }
                                    if (methodFinalIndex >= methodStartIndex)
                                    {
                                        #region DLL_SETTINGS                                    
                                        // The method text runs from its signature to the computed
                                        // end. A negative end index fails the check above, and the
                                        // method then has no body.
                                        methodBody.Append(publicStaticCode.Substring(methodStartIndex, methodFinalIndex - methodStartIndex));
                                        // publicStaticCode is cut here so that the next IndexOf cannot find
                                        // an earlier copy of a signature.
                                        publicStaticCode = publicStaticCode.Substring(methodFinalIndex);

                                        // Every comment line is placed before each method's
                                        // source, so each method compiles on its own with the same
                                        // header lines.
                                        foreach (string comment in comments)
                                        {
                                            preBuildCode.Append(comment + "\r\n");
                                        }

                                        preBuildCode.Append(methodBody);
                                        #endregion
                                    }


                                    // DllImport and extern signatures are not emitted on their
                                    // own, checked without regard to case. They keep
                                    // errorOnGetmethod true, so their text is appended as valid.
                                    if (!methodSigns[mSignIdx].ToUpper().Contains("DllImport".ToUpper()) && !methodSigns[mSignIdx].ToUpper().Contains("extern".ToUpper()))
                                    {
                                        // Each method gets its own unit and its own emit, so one
                                        // method's errors are reported for that method only.
                                        methodUnit = fctFactory.CreateUnit();
                                        methodUnit.SourceCode = preBuildCode.ToString();


                                        scriptInsert.Insert(0, methodSigns[mSignIdx]);

                                        try
                                        {
                                            // Cuts the display name out of the signature. Example:
                                            // "public static int Sum(int a)" gives the text
                                            // between the space before "Sum" and "(", which is
                                            // "Sum". When the "(" lies before that space, the
                                            // length is not positive and the full signature is
                                            // kept.
                                            string outputName = scriptInsert.ToString();
                                            if (outputName.Contains(" ") && outputName.Contains("("))
                                            {
                                                int indexSplit = outputName.LastIndexOf(" ");
                                                int index = outputName.Substring(0, indexSplit).LastIndexOf(" ");
                                                if (outputName.IndexOf("(") - index - 1 > 0)
                                                {
                                                    scriptInsert = new StringBuilder(outputName.Substring(index + 1, outputName.IndexOf("(") - index - 1));
                                                }
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            /* Apenas se fez necessário para que o sistema não lançasse uma exceção durante o processo de compilação. */
                                        }

                                        // The build code wraps the method in the class that is
                                        // emitted. The same text is later split into lines to map
                                        // diagnostic line numbers back to the document.
                                        preparedMethodAssignation = new StringBuilder(llc.GetBuildCode(doc.Name, methodUnit, true));

                                        EmitResult emitResult;
                                        // The emit goes to a throwaway memory stream; only its
                                        // diagnostics are used. An exception from generation or
                                        // emit skips this signature through continue, so it is
                                        // neither kept nor reported.
                                        lock (locker)
                                        {
                                            using (MemoryStream stream = new MemoryStream())
                                            {
                                                try
                                                {
                                                    emitResult = llc.GenerateCode(preparedMethodAssignation.ToString()).Emit(stream);
                                                }
                                                catch (Exception)
                                                {
                                                    continue;
                                                }
                                            }
                                        }

                                        // Only real errors and warnings treated as errors are
                                        // considered; plain warnings are ignored.
                                        foreach (Diagnostic diagnostic in from diagnostic in emitResult.Diagnostics
                                                                          where diagnostic.IsWarningAsError || diagnostic.Severity == DiagnosticSeverity.Error
                                                                          select diagnostic)
                                        {
                                            int line = llc.GetLine(diagnostic);
                                            
                                            string msg = diagnostic.GetMessage(null);

                                            // CS0103 means a name is unknown in the current
                                            // context. Because each method is compiled alone,
                                            // calls to sibling methods of the same module raise
                                            // it. Example: "The name 'Helper' does not exist..."
                                            // gives keyStr "Helper", and a signature containing "
                                            // Helper(" causes the diagnostic to be ignored.
                                            if (diagnostic.Id == "CS0103")                                                
                                            {

                                                #region STUPID_ERROR_CHECKS
                                                bool inScriptCache = false;

                                                var keyStr = "";

                                                if (msg.Contains('\''))
                                                {

                                                    keyStr = msg.Substring(msg.IndexOf('\'') + 1);
                                                }

                                                if (keyStr.Contains('\'')) keyStr = keyStr.Substring(0, keyStr.IndexOf('\''));

                                                foreach (string methodSign in methodSigns)
                                                {
                                                    if (methodSign.Contains("public static extern ") || methodSign.Contains("public static "))
                                                    {
                                                        if (methodSign.Contains(" " + keyStr + "("))
                                                        {
                                                            inScriptCache = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                                if (inScriptCache) continue;
                                                #endregion

                                            }

                                            // Any diagnostic that gets this far marks the method
                                            // as failed.
                                            errorOnGetmethod = false;

                                            // The generated type name is replaced by the
                                            // document's file name so that the message matches
                                            // what the user sees in the editor.
                                            if (msg.Contains("SmartView." + methodUnit.FunctionName))
                                                msg = msg.Replace("SmartView." + methodUnit.FunctionName, fileName);
                                            string[] dllCode = Regex.Split(preparedMethodAssignation.ToString(), "\r\n|\r|\n");
                                            // Index of the generated class line, or -1 when it is
                                            // not present. The header lookup below is based on it.
                                            int classLineIndex = Array.IndexOf(dllCode, "public static class " + methodUnit.FunctionName + "{");
                                            
                                            string[] splitByLines = Regex.Split((doc as FunctionLibraryDocument).SourceCode, "\r\n|\r|\n");

                                            // The diagnostic line is 1-based, so it must be at
                                            // least 1 and no greater than the number of build
                                            // lines.
                                            if (dllCode.Length > line - 1 && line > 0)
                                            {
                                                string lineMessage = dllCode[line - 1].Trim();

                                                int lineIndex = -1;
                                                int knot = 0;

                                                if (dllCode.Length > classLineIndex + 1)
                                                {
                                                    int min = line - 1;

                                                    {

                                                        for (; !methodSigns.Contains(dllCode[min].Trim(new char[]
                                                        {
                                                                ' ',
                                                                '{'
                                                        })) && min > 0; min--)
                                                            ;

                                                        methodHeaderContent = new StringBuilder(dllCode[min]);
                                                        if (methodHeaderContent.ToString().StartsWith("[DllImport("))
                                                        {
                                                            if (dllCode.Length > classLineIndex + 2)
                                                            {
                                                                methodHeaderContent = new StringBuilder(dllCode[classLineIndex + 2]);
                                                                lineIndex = 0;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            foreach (string trimBase in splitByLines)
                                                            {
                                                                string trimEntry = trimBase;
                                                                for (; trimEntry.IndexOf("  ") >= 0; trimEntry = trimEntry.Replace("  ", " "))
                                                                    ;
                                                                if (TagsValidationRules.TakeCommentsOut(trimEntry).Trim().Equals(lineMessage))
                                                                {
                                                                    lineIndex = knot;
                                                                    break;
                                                                }
                                                                ++knot;
                                                            }
                                                        }

                                                        // The header is shown without the words public and
                                                        // static. The message source names both the document
                                                        // and the method text.
                                                        MessageData message = new MessageData(msg, string.Format(StringTable.UserFunctionError, doc.FullNameDocument, scriptInsert), new FunctionLibraryEditorReference(methodHeaderContent.ToString().Replace("public", "").Replace("static", "").Trim(), doc.FullNameDocument, lineIndex + 1));
                                                        
                                                        if (!MessagesListContains(message))
                                                        {
                                                            _LogMessages.Add(message);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    if (errorOnGetmethod)
                                    {
                                        methodContentNoError.AppendLine(methodBody.ToString());

                                        MessageData item = new MessageData(string.Format(StringTable.UserFunction_FunctionAdded, scriptInsert, doc.FullNameDocument), doc.FullNameDocument, new FunctionLibraryEditorReference(methodHeaderContent.ToString().Replace("public", "").Replace("static", "").Trim(), doc.FullNameDocument, 1));
                                        
                                        if (!MessagesListContains(item))
                                        {
                                            _LogMessages.Add(item);
                                        }
                                    }
                                    else if (!(methodUnit is null))
                                    {
                                        // A failed method is recorded under its cleaned header.
                                        // Any entry keyed by the line right after the class line
                                        // is removed first, and a header that is already present
                                        // is not added twice.
                                        string[] dllCodeNoError = Regex.Split(preparedMethodAssignation.ToString(), "\r\n|\r|\n");
                                        int midPos = Array.IndexOf(dllCodeNoError, "public static class " + methodUnit.FunctionName + "{");
                                        if (dllCodeNoError.Length > midPos + 1)
                                        {
                                            if (scriptSuggestion.ContainsKey(dllCodeNoError[midPos + 1]))
                                            {
                                                scriptSuggestion.Remove(dllCodeNoError[midPos + 1]);
                                            }
                                            string sMethodHeaderContent = methodHeaderContent.ToString().Replace("public", "").Replace("static", "").Trim(); 
                                            if (!scriptSuggestion.ContainsKey(sMethodHeaderContent))
                                            {
                                                scriptSuggestion.Add(sMethodHeaderContent, scriptInsert.ToString());
                                            }
                                        }
                                    }

                                    // Reset so that the null check above never sees the unit of an
                                    // earlier signature.
                                    methodUnit = null;
                                }

                                // Prepending in reverse restores the original comment order ahead
                                // of all kept bodies.
                                for (int res = comments.Count - 1; res >= 0; res--)
                                {
                                    methodContentNoError.Insert(0, comments[res] + "\r\n");
                                }

                                // With no failed methods, HasError is cleared when this document
                                // is the current one (compared by Path), and the next document is
                                // processed.
                                if (scriptSuggestion.Count == 0)
                                {
                                    if (doc.Path.Equals(currentDocument.Path))
                                    {
                                        currentDocument.HasError = false;
                                    }

                                    continue;
                                }

                                foreach (KeyValuePair<string, string> keyValue in scriptSuggestion)
                                {
                                    // One compiler-error message per failed method, with no line
                                    // given (-1). A name text that starts with "public static "
                                    // has its first 14 characters removed before it is formatted.
                                    MessageData item = new MessageData(string.Format(StringTable.FuncLibrary_CompilerError, keyValue.Value.StartsWith("public static ") ? keyValue.Value.Substring("public string ".Length) : keyValue.Value, doc.FullNameDocument), doc.FullNameDocument, new FunctionLibraryEditorReference(keyValue.Key, doc.FullNameDocument, -1));

                                    if (!MessagesListContains(item))
                                    {
                                        _LogMessages.Add(item);
                                    }
                                    if (doc.Path.Equals(currentDocument.Path))
                                    {
                                        // Any failed method marks the current document as failed,
                                        // when this document is the current one.
                                        currentDocument.HasError = true;
                                    }
                                }
                            }
                            break;

                    }
                }

                catch (UserFunctionParseException parseException)
                {
                    // A parse error is reported at the offending word. It clears logicalUnit, so
                    // this call returns null even if later documents in the group succeed.
                    MessageData item = new MessageData(parseException.Message, doc.Name, parseException, new FunctionLibraryEditorReference(parseException.wrongWord, doc.FullNameDocument, -1, parseException.isLast));

                    if (!MessagesListContains(item))
                    {
                        _LogMessages.Add(item);
                    }

                    if (doc.Path.Equals(currentDocument.Path))
                    {
                        currentDocument.HasError = true;
                        // The current document loses its unit, so on the next call Compile
                        // recreates it through the CHECK step.
                        currentDocument.LogicalUnit = null;
                    }
                    logicalUnit = null;
                }
            }

            // The current document's unit is updated only when that document belongs to this
            // group, compared by name without regard to case.
            if (currentDocument.LogicalUnit is not null && currentDocument.Name.ToUpper().Equals(oGroupDocument.Key.ToUpper()))
            {
                currentDocument.LogicalUnit.SourceCode = methodContentNoError.ToString();
            }
            if (!(logicalUnit is null))
            {
                // The returned unit's source is replaced with the comments plus the error-free
                // bodies, which is the code that reaches the DLL.
                logicalUnit.SourceCode = methodContentNoError.ToString();
            }
            comments.Clear();
            comments = null;

            return logicalUnit;
        }

        /// <summary>
        /// Método que valida o código do documento corrente.
        /// </summary>
        /// <param name="_name">Nome da tabela hash que envolve as funções localizadas no módulo.</param>
        /// <param name="llc">Assembly gerado pelo compilador e que está contido no LogicalLibraryCompiler.</param>
        /// <param name="expr">Expressão contida no assembly.</param>
        /// <param name="isSaving">Flag utilizada para determinar se é para que o sistema apenas compile ou utilize esse assembly como uma referencia para recompilar os demais módulos da biblioteca.</param>
        /// <param name="docName">Nome do documento corrente.</param>
        /// <param name="allDocs">Lista contendo todos os documentos da biblioteca de funções.</param>
        /// <returns>Retorna true caso tenha compilado ou false caso contrário.</returns>
        public static bool Validate(ref FunctionLibraryDocument currentDocument, string _name, LogicalLibraryCompiler llc, ILogicalUnit expr, bool isSaving, string docName, IList<IGrouping<string, IDocument>> allDocs)
        {
            // Raises the progress event once for each element of the current document, passing the
            // element count as the total. This happens only outside application validation and
            // only when a handler is subscribed.
            if (!Kernel.Logic.LogicalCompiler.ValidatingApplication && UpdateValidatingProgressBarEvent is not null)
                for (int p = 0; p < currentDocument.FunctionLibraryElements.Count; p++) UpdateValidatingProgressBarEvent(docName, currentDocument.FunctionLibraryElements.Count, false);

            // A null unit means Compile rejected the group. An Error message is added and the
            // current document is marked failed, with a placeholder text used when the document is
            // null.
            if (expr is null)
            {
                MessageData data = new MessageData(string.Format(StringTable.FunctionLibrary_Error, (currentDocument is null) ? StringTable.FunctionLibrary_Error_NullDocument : currentDocument.FullNameDocument), (currentDocument is null) ? StringTable.FunctionLibrary_Error_NullDocument : currentDocument.FullNameDocument);

                data.m_Severity = MessageSeverity.Error;

                if (!MessagesListContains(data)) _LogMessages.Add(data);

                if (currentDocument is not null) currentDocument.HasError = true;

                return false;
            }

            // The build code for the unit under test is produced before the other groups are
            // compiled, and that string is the one emitted below. "Tmp" replaces a null name.
            var buildCode = llc.GetBuildCode((_name is null) ? "Tmp" : _name, expr, false);

            foreach (IGrouping<string, IDocument> group in allDocs)
            {
                // Every other group is recompiled and passed to GetBuildCode with the flag true;
                // the returned text is not used here. HasError is saved and restored because
                // Compile can change it for the current document.
                if (group.ElementAt(0) is FunctionLibraryDocument doc && doc.Name != docName)
                {
                    bool existsError = currentDocument.HasError;

                    var groupUnit = Compile(ref currentDocument, group, isSaving, llc);
                    
                    currentDocument.HasError = existsError;

                    if (!(groupUnit is null))
                    {
                        llc.GetBuildCode(doc.Name, groupUnit, true);
                    }
                }
            }

            EmitResult result;
            // The emit is serialized through locker. Any exception returns false without adding a
            // message.
            lock (locker)
            {
                try
                {
                    using (MemoryStream stream = new MemoryStream())
                    {
                        result = llc.GenerateCode(buildCode).Emit(stream);
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }

            if (result.Success)
            {
                // Only units that emit cleanly are kept in llc.Units, and only when isSaving is
                // set, which CompileAll always does. These are the units its final Compile writes
                // into the DLL.
                if (isSaving) llc.Units.Add(expr);

                return true;
            }

            MessageData message = null;

            foreach (Diagnostic diagnostic in from diagnostic in result.Diagnostics
                                              where diagnostic.IsWarningAsError || diagnostic.Severity == DiagnosticSeverity.Error
                                              select diagnostic)
            {
                int offset = llc.GetLine(diagnostic);

                // Diagnostics are always mapped to the document named docName. The current
                // document's instance is used in its place when their full names match.
                IGrouping<string, IDocument> oDoc = allDocs.FirstOrDefault(group => group.Key == docName);

                if (oDoc is null) continue;

                FunctionLibraryDocument funcLibDoc = oDoc.FirstOrDefault() as FunctionLibraryDocument;

                if (funcLibDoc.FullName.Equals(currentDocument.FullName)) funcLibDoc = currentDocument;

                if (funcLibDoc is null) continue;

                string sMsg = diagnostic.GetMessage(null);

                string[] docLibrarySplit = Regex.Split(funcLibDoc.SourceCode, "\r\n|\r|\n");

                // Build lines are trimmed so they can be compared with the trimmed, comment-free
                // source lines below.
                string[] dllCodeSplit = Regex.Split(buildCode, "\r\n|\r|\n").Select(item => item.Trim()).ToArray();

                if (!(dllCodeSplit.Length > offset - 1 && offset > 0)) continue;

                string sLineMessage = dllCodeSplit[offset - 1];

                int lineIndex = -1;
                int classLineIndex = 0;

                // The first source line whose comment-free text equals the error line gives a
                // 1-based line number. With no match, the reference keeps -1.
                foreach (string trimBase in docLibrarySplit)
                {
                    if (TagsValidationRules.TakeCommentsOut(trimBase).Trim().Equals(sLineMessage))
                    {
                        lineIndex = classLineIndex + 1;
                        break;
                    }

                    classLineIndex++;
                }

                message = new MessageData(sMsg, funcLibDoc.FullNameDocument, new FunctionLibraryEditorReference("", funcLibDoc.FullNameDocument, lineIndex));

                if (!MessagesListContains(message))
                {
                    _LogMessages.Add(message);
                }
            }

            // A general extern-error message is always added after the per-diagnostic messages,
            // and the document is marked failed.
            message = new MessageData(StringTable.UserFunction_Error_ExternError, currentDocument.FullNameDocument);

            if (!MessagesListContains(message))
            {
                _LogMessages.Add(message);
            }

            currentDocument.HasError = true;

            return false;
        }

        /// <summary>
        /// Método que identifica se o módulo enviado possui as regiões de código obrigatórias.
        /// Caso as regiões estejam balanceadas, remove as linhas de região e as linhas vazias do código.
        /// </summary>
        /// <param name="code">Código do módulo a ser inspecionado (passado como referência).</param>
        /// <param name="warnIndex">Número de índcice da linha de código no qual ocorreu um problema (passado como referência).</param>
        /// <returns>Retorna o resultado como RegionScanResult.RegionFail caso falhe por falta de #endregion, RegionScanResult.EndRegionFail caso falhe por excesso de #endregion e RegionScanResult.Right caso passe pelo teste.</returns>
        private static RegionScanResult RegionTagsSanityCheck(ref string code, ref int warnIndex)
        {
            List<string> lines = Enumerable.ToList(code.Split('\n'));

            // "#endregion" does not contain "#region", so the two counts are independent. Only the
            // totals are compared: two of each pass whatever their order.
            int regionCount = CountStringOccurrences(code, "#region");
            int endRegionCount = CountStringOccurrences(code, "#endregion");

            if (regionCount.Equals(endRegionCount))
            {
                StringBuilder cleanCode = new StringBuilder();

                // On success each line is trimmed, carriage returns are removed, and region lines
                // and blank lines are dropped. The ref code is replaced by this cleaned text; on
                // failure it is left unchanged.
                foreach (string line in lines)
                {
                    string trimmedLine = line.Trim();

                    if (trimmedLine.Contains("#region") || trimmedLine.Contains("#endregion")) continue;

                    if (!string.IsNullOrEmpty(trimmedLine.Replace("\r", "").Trim()))
                    {
                        cleanCode.AppendLine(trimmedLine.Replace("\r", ""));
                    }
                }

                code = cleanCode.ToString();

                return RegionScanResult.Right;
            }

            if (regionCount > endRegionCount)
            {
                // Too many #region tags point to the last line (0-based). The caller adds 1 for
                // the editor.
                warnIndex = lines.Count - 1;

                return RegionScanResult.RegionFail;
            }

            // Too many #endregion tags point to the last line containing one. IndexOf returns the
            // first line with that same text.
            warnIndex = lines.IndexOf(lines.LastOrDefault(item => item.Contains("#endregion")));

            return RegionScanResult.EndRegionFail;
        }

        /// <summary>
        /// Método que ajuda como um validador de string, contando quantas vezes a string passada como pattern se repete em text.
        /// </summary>
        /// <param name="text">Texto dado.</param>
        /// <param name="pattern">String de teste.</param>
        /// <returns>Retorna a contagem de ocorrências caso possua. Caso contrário, retorna 0.</returns>
        public static int CountStringOccurrences(string text, string pattern)
        {
            // Null or empty input on either side gives 0.
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(pattern))
                return 0;

            int count = 0;
            int i = 0;
            // Matches are counted without overlap, because the search resumes after each match.
            // Example: "aaaa" with "aa" gives 2.
            while ((i = text.IndexOf(pattern, i)) != -1)
            {
                i += pattern.Length; count++;
            }

            return count;
        }
    }
}
