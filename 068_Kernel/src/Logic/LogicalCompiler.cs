/*
 * Turns a list of logical units into one C# source text, compiles it in memory with Roslyn, and
 * later loads the resulting assembly and shares one instance of the generated class with every
 * unit. BuildCodeEx wraps each unit's parsed code in the Header, a partial class and the Footer,
 * and records in _startLines the generated line where each unit begins. Compile adds service
 * stubs, rewrites service calls, emits (optionally writing the DLL) and maps each diagnostic's
 * absolute line back to a unit and a unit-relative line through _startLines before logging. Load
 * then creates the class instance, so it needs a compiled DLL at CompilerFile first;
 * SetUnitCompiledObject only works after a successful Load. The validation flags, the assembly
 * cache, the compiled event and the emit lock are static and shared by every instance.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using Kernel.Exceptions;
using Kernel.Helpers;
using System.Linq;
using System;
using System.Reflection;
using System.Threading;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Kernel.Messages;
using Kernel.AppClient;
using ConfigSuite.Internationalization;
using Microsoft.CodeAnalysis.Emit;

using Kernel.Security.Integrity;
using System.Runtime.InteropServices;
namespace Kernel.Logic
{
  public class LogicalCompiler: ILogicalCompiler, IDisposable
  {
    /// <summary>
    /// Filled by the owner of the compiler; BuildCodeEx reads the units in list order and appends
    /// them to the generated class in that same order.
    /// </summary>
    protected List<ILogicalUnit> _units = new System.Collections.Generic.List<ILogicalUnit> (0);
    /// <summary>
    /// Rebuilt on every BuildCodeEx: one entry per unit that contributed its parsed code, holding
    /// the 1-based generated line where that unit starts. FindUnitByLine indexes _units with
    /// positions in this list.
    /// </summary>
    protected List<int> _startLines = new System.Collections.Generic.List<int> (0);
    protected string _name;
    protected string _fullName;
    /// <summary>
    /// Raw flag; the GenerateDll getter also weighs the static validation flags before a file is
    /// written.
    /// </summary>
    protected bool _generateDll = false;
    /// <summary>
    /// Static, so setting either flag changes the behaviour of every compiler instance at once.
    /// </summary>
    private static bool _validatingApplication = false;
    private static bool _compilingApplication = false;
    protected bool _canLogErrors = true;
    protected string _baseFilename;
    protected string _path = Paths.ProjectPath;
    protected string _extension;
    protected string _editorType = "";
    protected string[] m_vAdditionalHeaders = new string[0];
    protected string[] m_vInterfaces = new string[0];
    protected System.Collections.Generic.List<string> _errorList = new List<string>();
    /// <summary>
    /// Handed to each unit as UnitObjects during BuildCodeEx.
    /// </summary>
    public Dictionary<string, Type> _objects = new Dictionary<string, Type>();
    /// <summary>
    /// Merged into each unit's own uPropAndMethods during BuildCodeEx; keys the unit already has
    /// are left alone.
    /// </summary>
    public Dictionary<Type, List<string>> _propAndMethods = new Dictionary<Type, List<string>>();
    /// <summary>
    /// Read by TranslateError for format arguments; Compile sets it to null after logging errors.
    /// </summary>
    protected List<string[]> matches = new List<string[]>();
    private object _pane;
    private object _uiObject;
    protected List<ICompilationError> _errors = new System.Collections.Generic.List<ICompilationError>(0);
    protected List<ICompilationError> _allErrors = new System.Collections.Generic.List<ICompilationError>(0);
    private IList<string> _additionalSourceCode = new List<string> (0);
    /// <summary>
    /// Static lock object, so emit and the rebuild after a failed compile are serialized across all
    /// compiler instances.
    /// </summary>
    protected static string locker = "LogicalCompilerLocker";
    /// <summary>
    /// Static event raised at the end of every BuildCodeEx, including the second build Compile runs
    /// after a failure.
    /// </summary>
    private static event MsgHandler CompiledEvent;
    /// <summary>
    /// Header opens this namespace and GetClassFullName prefixes it, so the type Load looks for
    /// matches the generated one.
    /// </summary>
    protected string ThisNamespace = "SmartView.CustomLogic";
    protected List<string> _imps = new List<string>();
    private Dictionary<string, string> _screenTagsDic = new Dictionary<string, string>();
    private object _compiledObject;
    /// <summary>
    /// Keyed by CompilerFile; shared by all instances, so two compilers with the same output path
    /// get the same loaded assembly.
    /// </summary>
    private static Dictionary<string, Assembly> _cacheAssemblies = new Dictionary<string, Assembly>();
    private bool _disposed;

    public Dictionary<string, Type> Objects
    {
      get {
            return _objects;
          }
      set
      {
         _objects = value;
      }
    }

    public Dictionary<Type, List<string>> PropAndMethods
    {
      get {
            return _propAndMethods;
          }
      set
      {
        _propAndMethods = value;
      }
    }

    public delegate void MsgHandler (LogicalCompiler oLogicalCompiler);

    /// <summary>
    /// Removing first means a handler registered twice still ends up in the invocation list only
    /// once.
    /// </summary>
    public static void RegisterOnCompiled(MsgHandler handler) {
      if (CompiledEvent != null) {
        UnregisterOnCompiled(handler);
      }
      CompiledEvent += handler;
    }

    /// <summary>
    /// A match needs the same method and the same target object; each matching entry found in the
    /// snapshot triggers one removal.
    /// </summary>
    public static void UnregisterOnCompiled(MsgHandler handler) {
      if (CompiledEvent != null) {
        Delegate[] invocationList = CompiledEvent.GetInvocationList();
        for (int index = 0; index < invocationList.Length; index++) {
          Delegate invocation = invocationList[index];
          if (invocation.Method == handler.Method && invocation.Target == handler.Target) {
            CompiledEvent -= handler;
          }
        }
      }
    }


    /// <summary>
    /// Builds the using directives and opens the namespace; the opening brace is closed by Footer.
    /// Rebuilt on every access, so changes to imports, script references or settings apply to the
    /// next build.
    /// </summary>
    protected virtual string Header
    {
      get
      {
        StringBuilder ostrHeader = new StringBuilder();

        ostrHeader.AppendLine("using System;");
        ostrHeader.AppendLine("using System.Text;");
        ostrHeader.AppendLine("using System.IO;");
        ostrHeader.AppendLine("using System.Data.SqlClient;");
        ostrHeader.AppendLine("using System.Data.Odbc;");
        ostrHeader.AppendLine("using Kernel;");
        ostrHeader.AppendLine("using Kernel.Tag;");
        ostrHeader.AppendLine("using Kernel.Logic;");
        ostrHeader.AppendLine("using ZentaDex.Libs;");
        ostrHeader.AppendLine("using System.Collections.Generic;");
        ostrHeader.AppendLine("using ServiceCommonTypes.Tags;");
        ostrHeader.AppendLine("using System.Linq;");
        ostrHeader.AppendLine("using LanguageEditor;");

        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
          ostrHeader.AppendLine("using System.Windows.Forms;");
        }

        // A script reference with a value becomes an alias: key "libs/Foo.Bar.dll" with value "FB"
        // gives "using FB = Foo.Bar;"; with an empty value it gives "using Foo.Bar;".
        foreach (var importResult in ConfigSuite.ProjectSettings.ProjectSettingsHandler.ScriptReferences)
        {
          if ((!string.IsNullOrEmpty(importResult.Value)))
          {
            ostrHeader.AppendLine(string.Format("using {0} = {1};", importResult.Value, System.IO.Path.GetFileNameWithoutExtension(importResult.Key)));
          }
          else
          {
            ostrHeader.AppendLine(string.Format("using {0};", System.IO.Path.GetFileNameWithoutExtension(importResult.Key)));
          }
        }

        // The extra namespace is imported when the function library DLL is in the import list or,
        // when no DLL is being generated, when the current function library compilation scope
        // carries a reference.
        bool useSmartView = ImportList.Contains(System.IO.Path.Combine(Paths.FunctionLibraryPath, "SmartView.CustomLogic.UserFunction.dll"));
        if (!useSmartView && !GenerateDll)
        {
          FunctionLibraryCompilationScope scope = FunctionLibraryCompilationScope.Current;

          MetadataReference reference = scope != null ? scope.Reference : null;
          useSmartView = reference != null;
        }
        if (useSmartView)
        {
          ostrHeader.AppendLine("using SmartView;");
        }

        for (int index = 0; index < AdditionalHeaders.Length; index++)
        {
          ostrHeader.AppendLine(string.Format("using {0};", AdditionalHeaders[index]));
        }

        // Loads the numerics assembly from disk and adds one using for each distinct namespace
        // among its types, in the order the types are returned.
        if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.UseNumericDll && File.Exists(Paths.DotNumericsPath))
        {
          List<string> numericsNamespaces = new List<string>();
          Type[] imports = Assembly.LoadFile(Paths.DotNumericsPath).GetTypes();
          for (int typePos = 0; typePos < imports.Length; typePos++)
          {
            Type currentType = imports[typePos];
            if (!numericsNamespaces.Contains(currentType.Namespace))
            {
              numericsNamespaces.Add(currentType.Namespace);
            }
          }
          foreach (var t in numericsNamespaces)
          {
            ostrHeader.AppendLine(string.Format("using {0};", t));
          }
        }

        ostrHeader.AppendLine(string.Format("namespace {0}{{", ThisNamespace));
        return ostrHeader.ToString();
      }
    }

    public string[] AdditionalHeaders
    {
      get {
            return m_vAdditionalHeaders;
          }
      set
      {
        m_vAdditionalHeaders = value;
      }
    }
    public string[] Interfaces
    {
      get {
            return m_vInterfaces;
          }
      set
      {
        m_vInterfaces = value;
      }
    }
    public object Pane
    {
      get {
            return _pane;
          }
      set
      {
        _pane = value;
      }
    }
    public object UIObject
    {
      get {
            return _uiObject;
          }
      set
      {
          _uiObject = value;
      }
    }
    protected virtual string Footer
    {
      get
      {
        return "}";
      }
    }

    public Dictionary<string, string> ScreenTagsDic
    {
      get
      {
        return _screenTagsDic;
      }
      set
      {
        _screenTagsDic = value;
      }
    }

    protected int GetUpdateRegisteredEventsCount(int line, string parsedCode)
    {
      int funcCount = 0;
      for (int pos = 0; pos < parsedCode.Split('\n').Length; pos++)
      {
        if (pos > line) break;
        if (parsedCode.Split('\n')[pos].Contains("UpdateRegisteredEvents"))
        {
          funcCount++;
        }
      }
      return funcCount;
    }
    protected int GetUnitErrorLine(int line)
    {
      if (_startLines != null)
      {
        for (int pos = _startLines.Count - 1; pos >= 0; pos--)
        {
          if (_startLines[pos] <= line)
          {
            return _startLines[pos];
          }
        }
      }
      return 0;

    }

    /// <summary>
    /// Same search as GetUnitErrorLine but returns the unit at the found position; null when line
    /// is before the first unit or _startLines has been cleared.
    /// </summary>
    protected ILogicalUnit FindUnitByLine(int line)
    {
      if (_startLines != null)
      {
        for (int pos = _startLines.Count - 1; pos >= 0; pos--)
        {
          if (_startLines[pos] <= line)
          {
            return _units[pos];
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Counts '\n' characters plus one, so text ending in a newline counts one extra empty line;
    /// BuildCodeEx relies on this to get the number of the next line.
    /// </summary>
    protected int GetLineCount(string s)
    {
      return s.Split('\n').Length;
    }



    protected virtual void AddError(int line, string error, ILogicalCompiler compiler)
    {
      ILogicalUnit oUnit = FindUnitByLine(line);
      if (oUnit == null)
      {
        MessageData oMessage = new MessageData(error, Name, FullName, null, (string)null);
        Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, oMessage);
        AddErrorUnit(null, -1, error, compiler);
        return;

      }
      AddErrorUnit(oUnit, line - GetUnitErrorLine(line), error, compiler);
    }

    /// <summary>
    /// _errors skips an entry with the same unit, line and text, while _allErrors keeps every
    /// occurrence; the new error object is built before the check either way.
    /// </summary>
    protected void AddErrorUnit(ILogicalUnit unit, int line, string error, ILogicalCompiler compiler)
    {
      if (_errors == null)
      _errors = new List<ICompilationError>();

      CompilationError oCompilationError = new CompilationError(unit, line, error, compiler);
      if (!_errors.Exists(e => e.Unit == unit && e.Line == line &&
                              e.Error.Equals(error)))
      {
        _errors.Add(oCompilationError);
      }
      _allErrors.Add(oCompilationError);
    }

    /// <summary>
    /// Looks up the resource "CompilerE_" plus the entry of err at the same index as e in _errors.
    /// A missing resource gives "", which the caller replaces with e.Error; any exception, such as
    /// a null list or an index out of range, also falls back to e.Error.
    /// </summary>
    protected string TranslateError(List<string> err, ICompilationError e, List<string[]> match)
    {
      try
      {
        string returnmessage = ConfigSuite.Internationalization.StringTable.ResourceManager.GetString("CompilerE_" + err[_errors.IndexOf(e)], ConfigSuite.Internationalization.StringTable.Culture);
        if (returnmessage == null)
        {
          return "";
        }
        else
        {
          // When the matches field holds one empty array the resource text is used as is;
          // otherwise it is formatted with the match entry at the error's index.
          if (matches.Count == 1 && matches[0].Length == 0)
          {
            return returnmessage;
          }
          else
            return string.Format(returnmessage, match[_errors.IndexOf(e)]);
        }
      }
      catch (Exception)
      { }
      return e.Error;
    }

    /// <summary>
    /// Does nothing while the application is being validated or when logging is turned off;
    /// otherwise logs each deduplicated error once and marks it logged.
    /// </summary>
    protected virtual void LogErrors()
    {
      if (ValidatingApplication || !_canLogErrors)
      {
        return;
      }

      foreach (ICompilationError e in _errors)
      {
        int startLine = e.Line;
        MessageData oMessage;
        if (e.Unit == null)
        {
          oMessage = new MessageData(e.Error, Name, FullName, null, (string)null, new ScriptEditorReference(startLine));
          Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, oMessage);
          e.ErrorLogged = true;
          continue;
        }

        // In the runtime the source name is the unit's function name, prefixed with the compiler
        // name and an underscore when the compiler has a name.
        if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
        {
          string source = e.Compiler.Name == "" ? e.Unit.FunctionName : e.Compiler.Name + "_" + e.Unit.FunctionName;
          oMessage = new MessageData(
            string.Format(StringTable.Runtime_CompileErrors, e.Error, source), source,
            new RuntimeReference() { Source = RuntimeSource.Graphics });
          Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, oMessage);
          e.ErrorLogged = true;
          continue;
        }

        string err = TranslateError(_errorList, e, matches);
        string Compilererror = string.IsNullOrEmpty(err) ? e.Error : err;
        string functionName = e.Compiler.Name == "" ? e.Unit.FunctionName : e.Compiler.Name;
        string documentName = e.Compiler.Name == "" ? null : e.Compiler.FullName;
        string lineText = null;
        string path = Path;
        EditorReference reference = null;

        // The compiler's editor type decides which editor reference the logged message carries;
        // unknown types get a plain script reference to the line.
        if (e.Compiler.EditorType == "Trigger")
        {
          Compilererror = string.Format(StringTable.GeneralValidation_Error, Compilererror, functionName, e.Unit.FunctionName);
          reference = new EventsEditorReference(null, e.Unit.Id);
        }
        else if (e.Compiler.EditorType == "Service")
        {
          if (e.Compiler.Name == "ClassScriptBox")
          {
            functionName = e.Unit.FunctionName;
          }
          documentName = null;
          string projectPath = Paths.ProjectPath;
          string extension = ".script";
          string forward = Paths.FindFileInSubFolder(System.IO.Path.Combine(projectPath, "Service"), functionName + extension);
          if (!string.IsNullOrEmpty(forward))
          {
            if (forward.Contains(projectPath))
            {
              documentName = forward.Replace(projectPath, "").Replace(extension, "");
            }
            else
            {
              documentName = forward.Replace(extension, "");
            }
            path = System.IO.Path.GetDirectoryName(forward);
            if (!path.EndsWith(System.IO.Path.DirectorySeparatorChar))
            {
              path = path + System.IO.Path.DirectorySeparatorChar;
            }
          }

          if (startLine > 1) startLine--;
          lineText = startLine.ToString();
          string[] sourceLines = e.Unit.SourceCode.Split('\n');
          int lineIndex = startLine != 0 ? startLine - 1 : 0;
          int lastColumn = 0;
          if (sourceLines.Length > 1 && sourceLines.Length > lineIndex)
          {
            lastColumn = sourceLines[lineIndex].Length - 1;
          }
          reference = new ScriptEditorReference(e.Unit.FunctionName, startLine, 0, lastColumn);
        }
        else if (e.Compiler.EditorType == "Tunneling")
        {
          reference = new TunnelingEditorReference(e.Unit.FunctionName, startLine);
        }
        else if (e.Compiler.EditorType == "Tags Group")
        {
          reference = new TagsGroupEditorReference(Name);
        }
        else
        {
          reference = new ScriptEditorReference(startLine);
        }

        oMessage = new MessageData(Compilererror, functionName, documentName, lineText, path, reference);
        Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, oMessage);
        e.ErrorLogged = true;
      }
    }
    /// <summary>
    /// Logs warnings only outside validation and when logging is allowed; units that are not
    /// LogicalUnit instances have no warnings to report.
    /// </summary>
    protected void LogWarnings()
    {
      if (!ValidatingApplication)
      {
        if (_canLogErrors)
        {
          if (_units != null)
          foreach (ILogicalUnit o in _units)
          {
            if (o is LogicalUnit && ((LogicalUnit)o).UnitWarnings != null && ((LogicalUnit)o).UnitWarnings.Count > 0)
            {
              foreach (ExpressionWarning w in ((LogicalUnit)o).UnitWarnings)
              {
                MessageData oMessage = new MessageData(w.Message, ((LogicalUnit)o).FunctionName,
                                        new ScriptEditorReference(w.Line));
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning,
                    oMessage);
              }
            }
          }
        }
      }
    }
    /// <summary>
    /// Produces the full source text and refills _startLines. Returns "" when Clear or Dispose has
    /// nulled the collections. With errorUnits null every unit contributes its parsed code; units
    /// listed in errorUnits contribute DefaultCode and get no start line. Build failures of a unit
    /// are recorded as errors and added to errorUnits when a list is given.
    /// </summary>
    protected string BuildCodeEx(string name, List<ILogicalUnit> errorUnits)
    {

      if (_startLines == null || Interfaces == null || _units == null) return "";
      _startLines.Clear();

      StringBuilder oSource = new System.Text.StringBuilder();

      oSource.Append(Header);
      // With interfaces I1 and I2 and name Pump the line is "public partial class Pump : I1, I2{".
      string interfaceHeader = string.Format("public partial class {0}", name);
      for (int i = 0; i < Interfaces.Length; i++)
      {
        if (i == 0)
        {
          interfaceHeader += " : " + Interfaces[i];
        }
        else
        {
          interfaceHeader += ", " + Interfaces[i];
        }
      }
      interfaceHeader += "{";

      oSource.AppendLine(interfaceHeader);

      int lineCounter = GetLineCount(oSource.ToString());


      for (int i = 0; i < _units.Count; i++)
      {
        if (_units[i] != null)
        {
          try
          {
            if (errorUnits == null || !errorUnits.Contains(_units[i]))
            {
              _startLines.Add(lineCounter);
              try
              {
                _units[i].ScreenTagsDic = ScreenTagsDic;
                _units[i].UnitObjects = Objects;
                // One list collects member names of all types, and the same list instance is
                // stored for every type key the unit lacks, so after the loop each added key holds
                // the names of all types.
                List<string> yPropAndMethods = new List<string>();

                if (_units[i].uPropAndMethods is null)
                  _units[i].uPropAndMethods = new Dictionary<Type, List<string>>();

                foreach (KeyValuePair<Type, List<string>> kp in PropAndMethods)
                {
                  foreach (var x in kp.Value)
                  {
                    if (!yPropAndMethods.Contains(x))
                    {
                      yPropAndMethods.Add(x);
                    }
                  }
                  if (!_units[i].uPropAndMethods.ContainsKey(kp.Key))
                  {
                    _units[i].uPropAndMethods.Add(kp.Key, yPropAndMethods);
                  }
                }

                // The unit keeps its absolute start line; the ExprException handler below uses it
                // to place the error.
                _units[i].Line = lineCounter;

                // lineCounter grows by the unit's line count so the next unit's start line stays
                // exact; a 5-line unit starting at 18 moves the next start to 23.
                string strCode = _units[i].ParsedCode;
                lineCounter += GetLineCount(strCode);
                oSource.AppendLine(strCode);
              }
              catch (Exception ex)
              {
                _units[i].ErrorMessage = ex.Message;
                if (lineCounter < _startLines[_startLines.Count - 1])
                {
                  _startLines.RemoveAt(_startLines.Count - 1);
                }
                throw;
              }
              continue;
            }
            oSource.AppendLine(_units[i].DefaultCode);
          }
          catch (ThreadAbortException)
          {
            throw;
          }
          catch (ExprException e)
          {
            AddErrorUnit(_units[i], _units[i].Line - (_units[i].FunctionHeader.Split('\n').Length), e.Message, this);
            if (errorUnits != null) errorUnits.Add(_units[i]);
          }
          catch (IndexException e)
          {
            AddErrorUnit(_units[i], e.Line - (_units[i].FunctionHeader.Split('\n').Length - 1), e.Message, this);
            if (errorUnits != null) errorUnits.Add(_units[i]);
          }
          catch (MemberException e)
          {

            AddErrorUnit(_units[i], e.Line - (_units[i].FunctionHeader.Split('\n').Length - 1), e.Message, this);
            if (errorUnits != null) errorUnits.Add(_units[i]);
          }
          catch (PropertyException e)
          {
            AddErrorUnit(_units[i], e.Line - (_units[i].FunctionHeader.Split('\n').Length - 1), e.Message, this);
            if (errorUnits != null) errorUnits.Add(_units[i]);
          }
          catch (AnalyzerException e)
          {
            AddErrorUnit(_units[i], e.Line - (_units[i].FunctionHeader.Split('\n').Length - 1), e.Message, this);
            if (errorUnits != null) errorUnits.Add(_units[i]);
          }
          catch (Exception e)
          {
            if (errorUnits != null)
            {
              Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error,
                  new MessageData(StringTable.BuildCode_Exception, e, name));
              errorUnits.Add(_units[i]);
            }
            else
            {
              ICompilationError error = new CompilationError(_units[i], (-1), e.Message, this);
              _errors.Add(error);
            }
          }
        }
      }


      // Closes the class; Footer then closes the namespace opened by Header.
      oSource.AppendLine("}");
      oSource.AppendLine(Footer);

      if (CompiledEvent != null)
        CompiledEvent(this);

      return oSource.ToString();
    }

    /// <summary>
    /// Any exception escaping BuildCodeEx is logged with the compiler file name and turned into an
    /// empty source text.
    /// </summary>
    protected virtual string BuildCode(string name, List<ILogicalUnit> errorUnits)
    {
      try
      {
        return BuildCodeEx(name, errorUnits);
      }
      catch (Exception e)
      {
        string err = string.Format(StringTable.AssemblyLoadError, CompilerFile, e.Message);
        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.System, err);
        return "";
      }
    }

    /// <summary>
    /// Must name the class BuildCodeEx generated; Load passes it to CreateInstance, which fails to
    /// find the type when Compile built under the fallback name "Tmp".
    /// </summary>
    private string GetClassFullName()
    {
      return string.Format("{0}.{1}", ThisNamespace, _name);
    }

    /// <summary>
    /// Recomputed whenever _name has changed, so it always equals the fixed prefix followed by the
    /// current name.
    /// </summary>
    protected string BaseFileName
    {
      get
      {
        if (string.IsNullOrEmpty(_baseFilename) ||
            _baseFilename != "SmartView.CustomLogic." + _name)
        {
          _baseFilename = "SmartView.CustomLogic." + _name;
        }
        return _baseFilename;
      }
    }

    /// <summary>
    /// A null path leaves the file name relative to the current directory.
    /// </summary>
    private string GetCompilerFileBase()
    {
      string str;
      if (_path == null)
      {
        str = string.Empty;
      }
      else
      {
        str = _path;
      }

      return System.IO.Path.Combine(str, BaseFileName);
    }

    public string CompilerFile
    {
      get
      {
        return GetCompilerFileBase() + ".dll";
      }
    }
    public string DllFilename
    {
      get
      {
        return BaseFileName + ".dll";
      }
    }
    /// <summary>
    /// During application validation a DLL is written only when the application is also being
    /// compiled.
    /// </summary>
    public bool GenerateDll
    {
      get
      {
        if (!_generateDll)
          return false;

        if (ValidatingApplication)
          return CompilingApplication;

        return true;
      }
      set
      {
        _generateDll = value;
      }
    }

    public static bool ValidatingApplication
    {
      get {
            return _validatingApplication;
          }
      set
      {
        _validatingApplication = value;
      }
    }

    public static bool CompilingApplication
    {
      get {
            return _compilingApplication;
          }
      set
      {
         _compilingApplication = value;
      }
    }

    public bool CanLogErrors
    {
      get {
            return _canLogErrors;
          }
      set
      {
        _canLogErrors = value;
      }
    }

    /// <summary>
    /// Reads return "" for a null name; writes pass through the project folder name sanitizer
    /// first.
    /// </summary>
    public string Name
    {
      get {
            if (_name == null)
              return "";
            return _name;
          }
      set
      {
        _name = ProjectFolderNameDiagnostics.SanitizeCompilerName(value);

      }
    }
    /// <summary>
    /// Both separator kinds are turned into the platform's own: "a/b" on Windows becomes "a\b".
    /// </summary>
    public string FullName
    {
      get {
            return _fullName;
          }
      set
      {
          if (value != null && (value.Contains('\\') || value.Contains('/')))
          {
            char targetSeparator = System.IO.Path.DirectorySeparatorChar;
            if (targetSeparator == '/')
            {
              _fullName = value.Replace('\\', '/');
            }
            else if (targetSeparator == '\\')
            {
              _fullName = value.Replace('/', '\\');
            }
            else
              _fullName = value;
          }
          else
            _fullName = value;
      }
    }
    /// <summary>
    /// A trailing separator is added unless the value is null or empty, so file names can be
    /// appended directly.
    /// </summary>
    public string Path
    {
      get {
            return _path;
          }
      set
      {
          if (!string.IsNullOrEmpty(value) && !value.EndsWith(System.IO.Path.DirectorySeparatorChar))
            _path = value + System.IO.Path.DirectorySeparatorChar;
          else
            _path = value;
      }
    }
    /// <summary>
    /// A leading dot is removed: ".gra" is stored as "gra", the form GenerateCode compares against.
    /// </summary>
    public string Extension
    {
      get {
            return _extension;
          }
      set
      {
        _extension = !string.IsNullOrWhiteSpace(value) && value.StartsWith('.') ? value.Substring(1) : value;
      }
    }
    public string EditorType
    {
      get {
            return _editorType;
          }
      set
      {
        _editorType = value;

      }
    }

    /// <summary>
    /// File paths of assemblies to reference; GenerateCode locks this list while turning it into
    /// metadata references.
    /// </summary>
    public List<string> ImportList
    {
      get {
            return _imps;
          }
    }
    public List<ILogicalUnit> Units
    {
      get {
            return _units;
          }
    }
    /// <summary>
    /// For every service script name, each call "Name();" is rewritten to "Name(sender);"; the
    /// rest of the line is kept. A match that is only the tail of a longer name is not a call.
    /// Lines whose trimmed text starts with "PHI" are skipped.
    /// Nothing is rewritten when there are no units.
    /// </summary>
    protected string ParseServiceLine(string sourceCode)
    {
      // Collects the names of all .script files under the service folder and its subfolders.
      IList<string> lWords = new List<string>();
      string parsedCode = sourceCode;
      string path = Paths.ServicePath;
      GetDocuments(path, lWords);
      if (Units.Count > 0)
      {
        for (int pos = 0; pos < lWords.Count(); pos++)
        {
          // For a service named Reset, "Reset();" is replaced by "Reset(sender);".
          string serviceCall = String.Format("{0}();", lWords[pos]);
          string senderCall = String.Format("{0}(sender);", lWords[pos]);
          int Start = parsedCode.IndexOf(serviceCall);
          while (Start > -1)
          {
            // A letter, digit or underscore just before the match means it belongs to a longer
            // name, such as "MyReset();", so the search moves on.
            if (Start > 0 && (char.IsLetterOrDigit(parsedCode[Start - 1]) || parsedCode[Start - 1] == '_'))
            {
              Start = parsedCode.IndexOf(serviceCall, Start + 1);
              continue;
            }
            int callStart = Start;
            // Walks back to the previous newline so the text of the line up to the call's closing
            // parenthesis can be tested for the "PHI" prefix.
            int lineStart = Start - 1;
            while (parsedCode[lineStart] != '\n')
            {
              lineStart--;
            }
            string whiteSpaces = parsedCode.Substring(lineStart + 1, Start + serviceCall.Length - 1 - lineStart);
            // The next search starts inside the current match; on a rewrite it is replaced by a
            // search that starts after the inserted text.
            Start = parsedCode.IndexOf(serviceCall, Start + serviceCall.Length - 1);
            if (whiteSpaces.Trim().StartsWith("PHI"))
            {
              continue;
            }
            parsedCode = parsedCode.Remove(callStart, serviceCall.Length);
            parsedCode = parsedCode.Insert(callStart, senderCall);
            Start = parsedCode.IndexOf(serviceCall, callStart + senderCall.Length - 1);
          }
        }
      }
      return parsedCode;
    }

    public CSharpCompilation GenerateCode(string sourceCode)
    {

      return GenerateCode(new System.Collections.Generic.List<string> (0) { sourceCode });
    }

    /// <summary>
    /// Parses each source with the latest language version and builds one compilation. Reference 0
    /// is the core library found through TryGetDll; the others come from ImportList in order. On
    /// Linux any import whose path contains "wpfhelpers" is replaced by the core library.
    /// </summary>
    public CSharpCompilation GenerateCode(List<string> sourceCodes)
    {
      CSharpParseOptions options = CSharpParseOptions.Default.WithLanguageVersion(Microsoft.CodeAnalysis.CSharp.LanguageVersion.Latest);
      var syntaxTrees = new List<SyntaxTree>();


      foreach (var sourceCode in sourceCodes)
      {
        syntaxTrees.Add(SyntaxFactory.ParseSyntaxTree(sourceCode, options));
      }
      
      MetadataReference[] references;

      lock (_imps)
      {
        references = new MetadataReference[_imps.Count + 1];

        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
          // On Windows the core library's folder is the part of its location before the last
          // backslash.
          references[0] = MetadataReference.CreateFromFile(
            TryGetDll(typeof(object).Assembly.Location.Replace("/", "\\").Substring(0, typeof(object).Assembly.Location.LastIndexOf("\\")),
                      System.IO.Path.GetFileName(typeof(object).Assembly.Location)));
        }
        else
        {
          references[0] =
              MetadataReference.CreateFromFile(TryGetDll(typeof(object).Assembly.Location.Substring(0, typeof(object).Assembly.Location.LastIndexOf("/")),
                                                         System.IO.Path.GetFileName(typeof(object).Assembly.Location)));
        }

        for (int pos = 0; pos < _imps.Count; pos++)
        {
          if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux) && _imps[pos].Contains("wpfhelpers", StringComparison.OrdinalIgnoreCase))
          {
            references[pos + 1] = MetadataReference.CreateFromFile(typeof(object).Assembly.Location);
          }
          else
          {
            references[pos + 1] = MetadataReference.CreateFromFile(_imps[pos]);
          }
        }
      }

      // Without a base file name the assembly gets a fixed default name.
      string outputName = string.IsNullOrEmpty(BaseFileName) ? "QuamelinSmartview.dll" : BaseFileName + ".dll";


      // For "gra" and "tplt" extensions the options turn concurrent build off; every other
      // extension builds concurrently. Output is always a release-optimized library.
      bool scriptableAutomationEntryPoint =
          string.Equals(Extension, "gra", StringComparison.OrdinalIgnoreCase) ||
          string.Equals(Extension, "tplt", StringComparison.OrdinalIgnoreCase);

      OutputKind scriptableAutomationOutputKind = OutputKind.DynamicallyLinkedLibrary;
      bool reportSuppressedDiagnostics = false;

      CSharpCompilationOptions additionalCSharpOptions = new CSharpCompilationOptions
                                                               (scriptableAutomationOutputKind,
                                                               reportSuppressedDiagnostics,
                                                               null, null, null, null, OptimizationLevel.Release,
                                                               false, false,
                                                               null, null, default(ImmutableArray<byte>), null, Platform.AnyCpu,
                                                               ReportDiagnostic.Default, 4, null, !scriptableAutomationEntryPoint,
                                                               false, null, null, null, DesktopAssemblyIdentityComparer.Default, null, false, MetadataImportOptions.Public, NullableContextOptions.Disable);

      CSharpCompilation instrumentedCode =
         CSharpCompilation.Create(
          outputName,
          syntaxTrees: syntaxTrees,
          references: references,
          options: additionalCSharpOptions);

      // When no DLL is written, the current function library scope applies its reference to the
      // compilation before it is returned.
      if (!GenerateDll && FunctionLibraryCompilationScope.Current is not null)
      {
        return FunctionLibraryCompilationScope.Current.ApplyReference(instrumentedCode);
      }



      return instrumentedCode;

    }
    /// <summary>
    /// Returns true only when emit succeeds. Clears earlier errors, builds the source, appends
    /// service stubs, rewrites service calls and compiles it together with AdditionalSourceCode. On
    /// failure, diagnostics are mapped to units, the source is rebuilt with those units marked as
    /// failing and the errors are logged. Any exception is logged and gives false.
    /// </summary>
    public virtual bool Compile(bool addServicesSignatures = true)
    {
      try
      {
        _errors.Clear();


        string code;
        int pos, lastIndex;
        code = BuildCode((_name == null) ? "Tmp" : _name, null);

        if (addServicesSignatures)
        {
          IList<string> lWords = new List<string>();
          // The last brace closes the namespace, so the one before it closes the class; the stubs
          // are inserted before it and both braces are written again.
          lastIndex = code.LastIndexOf("}");
          lastIndex = code.Substring(0, lastIndex).LastIndexOf("}");
          GetDocuments(Paths.ServicePath, lWords);
          string servicesSignatures = "";
          if (Units.Count > 0)
          {
            for (pos = 0; pos < lWords.Count(); pos++)
            {
              // A service is skipped when its name matches, ignoring case, the first unit's
              // function name or the compiler name.
              if (((LogicalUnit) Units[0]).FunctionName.ToUpper().CompareTo(lWords[pos].ToUpper()) == 0 ||
                  Name.ToUpper().CompareTo(lWords[pos].ToUpper()) == 0)
              {
                continue;
              }
              // Each stub gives a rewritten "Name(sender);" call a method of that signature inside
              // the generated class.
              servicesSignatures = servicesSignatures + "public void " + lWords[pos] + "(ILogicalUnit sender) {return;}\n\n";
            }
          }
          code = code.Substring(0, lastIndex) + servicesSignatures + "}\r\n}\n";
          lWords.Clear();
        }

        code = ParseServiceLine(code);
        if (code != null)
        {
          // Only these exact upper-case return statements are lowered; other uses of TRUE or FALSE
          // are left as written.
          code = code.Replace("return TRUE;", "return true;");
          code = code.Replace("return FALSE;", "return false;");
        }

        // The generated code is placed last; the rebuild after a failure replaces the last entry
        // and relies on this order.
        List<string> sourceCodes = new List<string>(AdditionalSourceCode);
        sourceCodes.Add(code);

        EmitResult result;
        // Emit goes to memory first; the bytes are written to CompilerFile only when a DLL is
        // wanted and the output folder exists, after which the manifest is refreshed for that
        // file.
        lock (locker)
        {
          using (MemoryStream oStream = new System.IO.MemoryStream())
          {
            result = GenerateCode(sourceCodes).Emit(oStream);

            if (GenerateDll && Directory.Exists(Path))
            {
              FileStream oFile = File.Create(CompilerFile);
              oStream.WriteTo(oFile);
              oFile.Flush();
              oFile.Close();

              RefreshManifestAfterCompilerOutput(CompilerFile);
            }
          }
        }

        if (result.Success)
        {
          IEnumerable<Microsoft.CodeAnalysis.Diagnostic> warnings =
            result.Diagnostics.Where(d => d.Severity == DiagnosticSeverity.Warning);

          // Only the unreachable-code warning CS0162 is logged, always under the first unit and at
          // a line relative to that unit's start.
          foreach (Microsoft.CodeAnalysis.Diagnostic warning in warnings)
          {
            if (warning.Id == "CS0162")
            {
              int line = GetLine(warning);
              int lineChar = GetLineCharacter(warning);
              MessageData warningMessage = new MessageData(ConfigSuite.Internationalization.StringTable.LogicalCompiler_UnreachableCodeDetected,
                  ((LogicalUnit) Units[0]).FunctionName,
                  new ScriptEditorReference(((LogicalUnit) Units[0]).FunctionName, line - GetUnitErrorLine(line), lineChar));
              Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, warningMessage);
            }
          }
          return true;
        }

        List<ILogicalUnit> errorUnits = new List<ILogicalUnit>();
        IEnumerable<Microsoft.CodeAnalysis.Diagnostic> failures =
         result.Diagnostics.Where(
             diagnostic => diagnostic.IsWarningAsError ||
                           diagnostic.Severity == DiagnosticSeverity.Error);

        // Each error is stored through AddError, and its unit is collected once; diagnostics
        // outside every unit add a null entry.
        foreach (Microsoft.CodeAnalysis.Diagnostic failure in failures)
        {
          int line = GetLine(failure);
          AddError(line, failure.GetMessage(), this);
          ILogicalUnit unit = FindUnitByLine(line);

          if (!errorUnits.Contains(unit))
          {
            errorUnits.Add(unit);
          }
        }

        // Rebuilds under the shared lock with the failing units marked, which records their build
        // errors and substitutes their default code.
        lock (locker)
        {
          if (sourceCodes.Count > 0)
          {
            sourceCodes.RemoveAt(sourceCodes.Count - 1);
            code = BuildCode(_name, errorUnits);
            sourceCodes.Add(code);
          }
        }

        LogErrors();

        errorUnits.Clear();
        if (_errorList != null)
          _errorList.Clear();
        _errorList = null;
        if (matches != null)
          matches.Clear();
        matches = null;
        sourceCodes.Clear();
      }
      catch (Exception e)
      {
        Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, e);
      }

      return false;
    }
    public virtual bool CompileTemplate(List<ILogicalUnit> units)
    {

      return true;
    }
    /// <summary>
    /// Roslyn line positions are 0-based, so the result is 1-based to match the start lines; -1
    /// when the diagnostic has no location.
    /// </summary>
    public int GetLine(Microsoft.CodeAnalysis.Diagnostic diagnostic)
    {
      if (diagnostic != null && diagnostic.Location != null)
      {
        Microsoft.CodeAnalysis.FileLinePositionSpan lineSpan = diagnostic.Location.GetLineSpan();
        Microsoft.CodeAnalysis.Text.LinePosition linePosition = lineSpan.StartLinePosition;
        return linePosition.Line + 1;
      }
      else
        return -1;
    }
    /// <summary>
    /// The 0-based column of the diagnostic's start, or -1 when it has no location.
    /// </summary>
    public int GetLineCharacter(Microsoft.CodeAnalysis.Diagnostic diagnostic)
    {
      if (diagnostic != null && diagnostic.Location != null)
      {
        Microsoft.CodeAnalysis.FileLinePositionSpan lineSpan = diagnostic.Location.GetLineSpan();
        Microsoft.CodeAnalysis.Text.LinePosition linePosition = lineSpan.StartLinePosition;
        return linePosition.Character;
      }
      else
        return -1;
    }

    /// <summary>
    /// Depth first: files of subfolders are added before the folder's own files; duplicate names
    /// from different folders are all kept.
    /// </summary>
    protected virtual void GetDocuments(string path, IList<string> docs)
    {
      string[] childDirs = Paths.GetDirectories(path);
      if (childDirs != null)
        foreach (string d in childDirs)
        {
          GetDocuments(d, docs);
        }

      foreach (string s in Paths.GetFiles(path, "*.script"))
      {
        docs.Add(Paths.GetNameFromPath(s));
      }
    }
    /// <summary>
    /// Returns false until Load has created the class instance.
    /// </summary>
    public bool SetUnitCompiledObject(ILogicalUnit oUnit)
    {
      if (_compiledObject == null)
        return false;
      oUnit.CompiledObject = _compiledObject;
      return true;
    }

    /// <summary>
    /// A dictionary holds a key at most once, so one pass removes it; the next Load of that path
    /// reads the file again for every compiler.
    /// </summary>
    public static void RemoveAssemblyFromCache(string assemblyPath)
    {
      if (_cacheAssemblies != null)
        lock (_cacheAssemblies)
        {
          while (_cacheAssemblies.ContainsKey(assemblyPath))
            _cacheAssemblies.Remove(assemblyPath);
        }
    }
    public static void ResetCacheAssemblies()
    {
         if (_cacheAssemblies == null)
         _cacheAssemblies = new Dictionary<string, Assembly>();
      else
      {
        lock (_cacheAssemblies)
        {
          while (_cacheAssemblies.Count > 0)
            _cacheAssemblies.Clear();
        }
      }
    }
    /// <summary>
    /// Takes the assembly from the shared cache or reads the bytes of CompilerFile, remotely
    /// through RStream for non-graphics editors or from disk otherwise, and caches it. Then creates
    /// the generated class by full name ignoring case, raises ClassLoadEvent and gives the instance
    /// to every unit. Returns false when either step yields nothing or throws.
    /// </summary>
    public bool Load()
    {
      Dictionary<string, Assembly> oCacheAssemblies = _cacheAssemblies;
      bool fResult = false;
      try
      {
        Assembly assembly = null;

        lock (oCacheAssemblies)
        {
          if (oCacheAssemblies.ContainsKey(CompilerFile))
          {
            assembly = oCacheAssemblies[CompilerFile];
          }
          else
          {
            if (EditorType != "Graphics" && ConfigSuite.RuntimeConfiguration.Program.IsRemote)
            {
              Stream zFile = new RStream(CompilerFile, null, false);
              try
              {
                byte[] rCode = new byte[zFile.Length];
                zFile.Read(rCode, 0, (int)zFile.Length);
                assembly = Assembly.Load(rCode);
              }
              finally
              {
                if (zFile != null)
                  zFile.Dispose();
              }
            }
            else
            {
              assembly = Assembly.Load(File.ReadAllBytes(CompilerFile));
            }

            if (assembly != (Assembly)null)
              oCacheAssemblies.Add(CompilerFile, assembly);
          }
        }

        if (assembly == null)
          return false;

        _compiledObject = assembly.CreateInstance(GetClassFullName(), true);
        if (_compiledObject == null)
          return false;

        if (ClassLoadEvent != null)
          ClassLoadEvent(_compiledObject);

        foreach (LogicalUnit oUnit in _units)
        {
          if (oUnit != null)
          {
            oUnit.CompiledObject = _compiledObject;
          }
        }
        fResult = true;
      }
      catch (Exception ex)
      {
        if (!(ex is ThreadAbortException) && !(ex is ThreadInterruptedException))
        {
          if (ex is BadImageFormatException && ex.Message == "The module was expected to contain an assembly manifest. (Exception from HRESULT: 0x80131018)")
          {
            MessageData oMessage = new MessageData(string.Format(StringTable.Graphics_CouldnotFoundDll, _name), CompilerFile, ex,
                                                    new RuntimeReference() { Source = RuntimeSource.Graphics });
            oMessage.m_Severity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error;
            Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, oMessage);
          }
          else
          {
            string message = string.Format(StringTable.AssemblyLoadError, CompilerFile, ex.Message);
            RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.System, message);
          }
        }
        fResult = false;
      }

      return fResult;
    }
    /// <summary>
    /// Calls a public method named Dispose on the instance through reflection, if it has one, then
    /// clears each unit's reference; all exceptions are swallowed.
    /// </summary>
    public void Unload()
    {
      try
      {
        if (_compiledObject != null)
        {
          MethodInfo dispose = _compiledObject.GetType().GetMethod("Dispose");

          if (dispose != null)
          {
            dispose.Invoke(_compiledObject, null);
          }
        }
        if (_units != null)
        {
          foreach (ILogicalUnit oUnit in _units)
          {
            oUnit.CompiledObject = null;
          }
        }
      }
      catch { }
    }

    public IList<ICompilationError> Errors
    {
      get {
            return _errors;
          }
    }

    public IList<ICompilationError> AllErrors
    {
      get {
            return _allErrors;
          }
    }

    /// <summary>
    /// Returns directory/dll when it exists. Otherwise looks in sibling folders whose names contain
    /// only digits, dots and dashes, tried in descending numeric version order, and returns the
    /// first one holding the file; if none does, the original path is returned.
    /// </summary>
    public string TryGetDll(string directory, string dll)
    {
      string source = System.IO.Path.Combine(directory, dll);
      if (File.Exists(source))
        return source;

      string parentDirectory = directory.Replace("/", "\\").Substring(0, directory.LastIndexOf("\\"));
      string[] dirs = Directory.GetDirectories(parentDirectory).Select(s => s.Substring(s.LastIndexOf("\\") + 1)).ToArray();
      List<Version> oDllVersions = new System.Collections.Generic.List<System.Version> (0);
      foreach (string t in dirs)
      {
        if (Regex.IsMatch(t, "^[0-9.-]+$"))
        {
          oDllVersions.Add(new Version(t));
        }
      }
      oDllVersions.Sort();
      oDllVersions.Reverse();
      foreach (Version version in oDllVersions)
      {
        string candidate = System.IO.Path.Combine(parentDirectory + "\\" + version.ToString(), dll);
        if (File.Exists(candidate))
        {
          return candidate;
        }
      }
      return source;
    }

    #pragma warning disable CA1003
    public event ClassLoadDelegate ClassLoadEvent;
    #pragma warning restore CA1003

    /// <summary>
    /// Removes a handler with the same method first, so registering again does not add a second
    /// call.
    /// </summary>
    public void RegisterOnClassLoadEvent(ClassLoadDelegate handler)
    {
      if (ClassLoadEvent == null)
        ClassLoadEvent += handler;
      else
      {
        UnregisterOnClassLoadEvent(handler);
        ClassLoadEvent += handler;
      }
    }
    /// <summary>
    /// Matches on the method only, so the same method bound to another target object is removed as
    /// well.
    /// </summary>
    public void UnregisterOnClassLoadEvent(ClassLoadDelegate handler)
    {
      if (ClassLoadEvent != null)
      {
        Delegate[] invocationList = ClassLoadEvent.GetInvocationList();
        for (int index = 0; index < invocationList.Length; index++)
        {
          Delegate invocation = invocationList[index];
          if (invocation.Method == handler.Method)
          {
            ClassLoadEvent -= (ClassLoadDelegate) invocation;
          }
        }
      }
    }

    public IList<string> AdditionalSourceCode
    {
      get {
            return _additionalSourceCode;
          }
    }

    /// <summary>
    /// Nulls most collections; after this BuildCodeEx returns "" until new collections are set,
    /// while _allErrors, the import list and the cached assembly stay.
    /// </summary>
    public void Clear()
    {
      if (_units != null)
      {
        _units.Clear();
        _units = null;
      }
      _imps.Clear();
      _errors.Clear();
      _errors = null;
      m_vAdditionalHeaders = null;
      _additionalSourceCode.Clear();
      _additionalSourceCode = null;
      _screenTagsDic.Clear();
      _screenTagsDic = null;
      _startLines.Clear();
      _startLines = null;
      m_vInterfaces = null;
    }
    /// <summary>
    /// The manifest is refreshed only outside the runtime.
    /// </summary>
    protected void RefreshManifestAfterCompilerOutput(string outputFile)
    {
      if (!ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
      {
        ManifestHelper.RefreshManifestAfterFileSave(outputFile, null);
        return;
      }
      return;
    }
    #region IDisposable Members
    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Disposes units and error objects and drops references to the rest; a pane or UI object is
    /// disposed only when it implements IDisposable. _disposed is set even when called without
    /// disposing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {

      // Check to see if Dispose has already been called.
      if (!_disposed)
      {
        // If disposing equals true, dispose all managed resources.
        if (disposing)
        {
          // Dispose managed resources.
          if (_units != null)
          {
            for (int _pos = 0; _pos < _units.Count; _pos++)
            {
              _units[_pos]?.Dispose();
              _units[_pos] = (null);
            }

            _units.Clear();
            _units = null;
          }
          if (_startLines != null)
          {
            _startLines.Clear();
            _startLines = null;
          }
          if (m_vAdditionalHeaders != null)
          {
            for (int _pos = 0; _pos < m_vAdditionalHeaders.Length; _pos++)
            {
              m_vAdditionalHeaders[_pos] = null;
            }
            m_vAdditionalHeaders = null;
          }
          if (m_vInterfaces != null)
          {
            for (int _pos = 0; _pos < m_vInterfaces.Length; _pos++)
            {
              m_vInterfaces[_pos] = null;
            }
            m_vInterfaces = null;
          }
          if (_errors != null)
          {
            for (int _pos = 0; _pos < _errors.Count; _pos++)
            {
              _errors[_pos].Dispose();
              _errors[_pos] = null;
            }
            _errors.Clear();
            _errors = null;
          }
          if (_allErrors != null)
          {
            for (int i = 0; i < _allErrors.Count; i++)
            {
              _allErrors[i].Dispose();
              _allErrors[i] = null;
            }
            _allErrors.Clear();
            _allErrors = null;
          }
          if (_additionalSourceCode != null)
          {
            for (int _pos = 0; _pos < _additionalSourceCode.Count; _pos++)
            {
              _additionalSourceCode[_pos] = null;
            }
            _additionalSourceCode.Clear();
            _additionalSourceCode = null;
          }
          if (_pane != null)
          {
            IDisposable disposablePane = _pane as IDisposable;

            if (disposablePane != null)
              disposablePane.Dispose();
            _pane = null;
          }
          if (_uiObject != null)
          {
            IDisposable disposableUIObject = _uiObject as IDisposable;

            if (disposableUIObject != null)
              disposableUIObject.Dispose();
            _uiObject = null;
          }
          _name = null;
          _baseFilename = null;
          _path = null;
        }

      }
      _disposed = true;
    }
    #endregion

    /// <summary>
    /// One diagnostic tied to a unit (null when no unit contains the line) and a line relative to
    /// that unit's start (-1 when unknown). LogErrors uses its compiler's name, full name and
    /// editor type to build the message.
    /// </summary>
    public class CompilationError: ICompilationError, IDisposable
    {
      private ILogicalUnit _unit;
      private int _line;
      private string _error;
      private ILogicalCompiler _compiler;
      private bool _errorLogged = false;

      private bool _disposed = false;

      public CompilationError(ILogicalUnit unit, int line, string error, ILogicalCompiler compiler)
      {
        _unit = unit;
        _line = line;
        _error = error;
        _compiler = compiler;
      }

      public ILogicalUnit Unit
      {
        get {
              return _unit;
            }
      }
      public int Line
      {
        get {
              return _line;
            }
      }
      public string Error
      {
        get {
              return _error;
            }
      }
      public ILogicalCompiler Compiler
      {
        get {
              return _compiler;
            }
      }
      public bool ErrorLogged
      {
        get {
              return _errorLogged;
            }
        set
        {
          _errorLogged = value;
        }
      }

      #region IDisposable Members

      /// <summary>
      /// Drops the references to the unit, text and compiler; the line and logged flag are kept.
      /// </summary>
      public void Dispose()
      {
        this.Dispose(true);
        GC.SuppressFinalize(this);
      }

      protected virtual void Dispose(bool disposing)
      {
        if (!_disposed)
        {
          if (disposing)
          {
            // Dispose managed resources.
            _unit = null;
            _error = null;
            _compiler = null;
          }

          _disposed = true;
        }
      }
      #endregion
    }
  }
}
