#region Using Directives

using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Odbc;

using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.Emit;

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Kernel.Messages;

using ConfigSuite.ProjectSettings;

using Kernel.Tag;
using Kernel.Helpers;

using SmartView;

using ServiceCommonTypes.Tags;

using LanguageEditor;

using System.Text.Json;
using Kernel;

#endregion

namespace Kernel.Logic
{
	/// <summary>
	/// LogicalCompiler ---------------------------------------------------------------------------
	/// </summary>
	public class LogicalCompiler : ILogicalCompiler, IDisposable
	{
		/// <summary>
		/// OnCompiled delegate
		/// </summary>
		public delegate void MsgHandler( LogicalCompiler oLogicalCompiler );
		
		/// <summary>
		/// OnCompiled event - client can register for event using the 
		/// <see cref="RegisterOnCompiled(MsgHandler)"/> function
		/// </summary>
		private static event MsgHandler OnCompiled;

		/// <summary>
		/// Register for OnCompiled event.
		/// </summary>
		/// <param name="handler">An event handler for the OnCompiled event</param>
		public static void RegisterOnCompiled( MsgHandler handler )
		{
			// only subscribe it once
			if( OnCompiled != null )
			{
				// Removes any earlier copy of the same handler, so repeated registration leaves
				// exactly one subscription.
				UnregisterOnCompiled( handler );
			}
			OnCompiled += new MsgHandler(handler);
		}

		/// <summary>
		/// Remove the registered event.
		/// </summary>
		/// <param name="handler">The event handler to remove</param>
		public static void UnregisterOnCompiled( MsgHandler handler )
		{
			if( OnCompiled != null )
			{
				Delegate[] sassyList = OnCompiled.GetInvocationList();

				for( int i = 0; i < sassyList.Length; i++ )
				{
					Delegate del = sassyList[i];

					// Matching is by both method and target, so one handler on different instances
					// can stay subscribed.
					if( del.Method == handler.Method && 
						del.Target == handler.Target )
					{
						OnCompiled -= new MsgHandler( handler );
					}
				} // for each
			} // if OnCompiled != null
		} // Unregister function

		#region Fields

		#region Dictionaries
		/// <summary> A dictionary that contains the list of variables and objects</summary>
		public Dictionary<string, System.Type> _objects = new Dictionary<string, System.Type>();
		/// <summary> A dictionary that contains the list of variables and functions</summary>
		public Dictionary<string, System.Type> Objects
		{ 
			get
			{
				return _objects;
			}
			set
			{
				_objects = value;
			}
		}

		/// <summary>
		/// A dictionary that contains the type that has a list of var and methods names that 
		/// don't conflict with var names.
		/// </summary>
		public Dictionary<System.Type, List<string>> _propAndMethods = new Dictionary<System.Type, List<string>>();

		/// <summary>
		/// A dictionary that contains the type that has a list of var and methods names that 
		/// don't conflict with var names.
		/// </summary>
		public Dictionary<System.Type, List<string>> PropAndMethods 
		{
			get
			{
				return _propAndMethods;
			}
			set
			{
				_propAndMethods = value; 
			}
		}
		#endregion

		#region Additional stuff
		/// <summary> The Header for the script </summary>
		protected virtual string Header
		{
			get
			{
				StringBuilder sb = new StringBuilder();

				sb.AppendLine( "using System;" );
				sb.AppendLine( "using System.Text;" );
				
				sb.AppendLine( "using System.IO;" );
				sb.AppendLine("using System.Data.SqlClient;");
				sb.AppendLine("using System.Data.Odbc;");

				sb.AppendLine("using Kernel;");

				sb.AppendLine( "using Kernel.Tag;" );

				sb.AppendLine("using Kernel.Logic;");

				sb.AppendLine("using ZentaDex.Libs;");

				sb.AppendLine("using System.Collections.Generic;");
				
				sb.AppendLine("using ServiceCommonTypes.Tags;");
				
				sb.AppendLine("using System.Linq;");
				
				sb.AppendLine("using LanguageEditor;");

				if( RuntimeInformation.IsOSPlatform( OSPlatform.Windows ) )
				{
					sb.AppendLine( "using System.Windows.Forms;" );
				}

				// Each script reference imports the namespace named after its file. A non-empty
				// value makes it an alias instead.
				foreach (KeyValuePair<string, string> script in ProjectSettingsHandler.ScriptReferences)
				{
					if (string.IsNullOrEmpty(script.Value))
					{
						sb.AppendLine(string.Format("using {0};", System.IO.Path.GetFileNameWithoutExtension(script.Key)));
					}
					else
					{
						sb.AppendLine(string.Format("using {0} = {1};", script.Value, System.IO.Path.GetFileNameWithoutExtension(script.Key)));
					}
				}

				// The SmartView namespace is imported only when its user-function library is in
				// the imports list.
				if (ImportList.Contains(System.IO.Path.Combine(Kernel.Helpers.Paths.FunctionLibraryPath, "SmartView.CustomLogic.UserFunction.dll")))
				{
					sb.AppendLine("using SmartView;");
				}

				for( int i = 0; i < AdditionalHeaders.Length; i++ )
				{
					sb.AppendLine( "using " + AdditionalHeaders[ i ] + ";" );
				}

				if (ProjectSettingsHandler.UseNumericDll && File.Exists(Paths.DotNumericsPath))
				{
					// Loads the numerics assembly to collect each distinct namespace for a using
					// line.
					Type[] dLocalTypes = Assembly.LoadFile(Paths.DotNumericsPath).GetTypes();
					List<string> NS = new List<string>();
					for (int i = 0; i < dLocalTypes.Length; i++)
					{
						if (!NS.Contains(dLocalTypes[i].Namespace))
						{
							NS.Add(dLocalTypes[i].Namespace);
						}
					}

					foreach (string ns in NS)
					{
						sb.AppendLine(string.Format("using {0};", ns));
					}
				}

				// Opens the namespace, which Footer closes. Compile's stub insertion relies on
				// this final brace pair.
				sb.AppendLine(string.Format("namespace {0}{{", ThisNamespace));

				return sb.ToString();
			}
		}

		/// <summary> Sets or returns any additional headers that need to be used.</summary>
		protected string[] m_vAdditionalHeaders = new string[0];
		
		/// <summary> Sets or returns any additional headers that need to be used.</summary>
		public string[] AdditionalHeaders
		{
			set
			{
				m_vAdditionalHeaders = value;
			}
			get
			{
				return m_vAdditionalHeaders;
			}
		} // function AdditionalHeaders

		/// <summary> Sets or returns the interface or interfaces that the class needs to implement</summary>
		protected string[] m_vInterfaces = new string[0];

		/// <summary> Sets or returns the interface or interfaces that the class needs to implement</summary>
		public string[] Interfaces
		{
			set
			{
				m_vInterfaces = value;
			}
			get
			{
				return m_vInterfaces;
			}
		} // function Interfaces

		/// <summary> Sets or returns the GraphicsPlot, TraceView that the class belongs to</summary>
		public object Pane		
		{ 
			set
			{
				_pane = value;
			}
			get
			{
				return _pane;
			}
		} // function Pane
		private object _pane = null;

		/// <summary>
		/// Sets or returns the graphics unit object.
		/// </summary>
		public object UIObject
		{
			set
			{
				_uiObject = value;
			}
			get
			{
				return _uiObject;
			}
		} // function UIObject
		private object _uiObject = null;

		/// <summary> The Footer for the script </summary>
		protected virtual string Footer
		{
			get
			{
				return "}";
			}
		}

		/// <summary> Sets or returns the screen tags that the SmartView uses </summary>
		public Dictionary<string, string> ScreenTagsDic
		{
			set
			{
				_screenTagsDic = value;
			}
			get
			{
				return _screenTagsDic;
			}
		} // function ScreenTagsDic
		private Dictionary<string, string> _screenTagsDic = new Dictionary<string, string>();
		#endregion

		#region Generation Stuff Including Dlls
		#region Assembly Cache stuff
		/// <summary>
		/// loaded Assemblies (including dependencies).
		/// </summary>
		private static Dictionary<string, Assembly> _assemblyCache = new Dictionary<string, Assembly>();
		#endregion

		/// <summary> list of lines each function starts on (for errors)</summary>
		protected List<int> _startLines = new List<int>();

		/// <summary> list of functions (logical units) that make up the script</summary>
		protected List<ILogicalUnit> _units = new List<ILogicalUnit>();

		/// <summary> logical unit name </summary>
		protected string _name;

		/// <summary> location to generate the script file </summary>
		protected string _path = Paths.ProjectPath;

		/// <summary> The type of editor being used</summary>
		protected string _editorType = "";

        /// <summary> Flags if a dll file is generated </summary>
        protected bool _generateDll = false;

        /// <summary> the source code base filename </summary>
        protected string _baseFilename;

		/// <summary> flag that states if errors should be logged in the message log</summary>
		protected bool _canLogErrors = true;

		// used for services
		protected static string locker = "LogicalCompilerLocker";

		/// <summary> Returns the base filename for the compiled script.</summary>
		protected string BaseFileName
		{
			get
			{
				if ( string.IsNullOrEmpty(_baseFilename) )
				{
					// The file name is always recomputed from the current _name, so a renamed
					// script changes the output file.
					_baseFilename = "SmartView.CustomLogic." + _name;
				}
				if ( _baseFilename != "SmartView.CustomLogic." + _name )
				{
					_baseFilename = "SmartView.CustomLogic." + _name;
				}
				return _baseFilename ;
			}
		}

		/// <summary> Returns the compiled script's full path name without extension.</summary>
		private string CompilerFilePath
		{
			get
			{
				return _path + BaseFileName;
			}
		}

		/// <summary> Returns the compiled script's full path name.</summary>
		public string CompilerFile
		{
			get
			{
				return CompilerFilePath + ".dll" ;
			}
		}

		/// <summary> Returns the compiled script's file name.</summary>
		public string DllFilename
		{
			get
			{
				return BaseFileName + ".dll";
			}
		}

		/// <summary> Flags if a dll should be generated after compling the script (for debugging purposes</summary>
		public bool GenerateDll
		{
			set
			{
				_generateDll = value;
			}
			get
			{
				if( _generateDll == false )
				{
					return false;
				}

				// While the application is being validated, a dll is written only when the
				// application is also being compiled.
				if( ValidatingApplication == true )
				{
					return CompilingApplication;
				}

				return true;
			}
		}
		
		/// <summary> Flags that the function is validating the application </summary>
		private static bool _validatingApplication = false;
		
		/// <summary> Flags that the function is validating the application </summary>
		public static bool ValidatingApplication
		{
			get
			{
				return LogicalCompiler._validatingApplication;
			}
			set
			{
				LogicalCompiler._validatingApplication = value;
			}
		}

		/// <summary> Flags that the function is compiling the application </summary>
		private static bool _compilingApplication = false;

		/// <summary> Flags that the function is compiling the application </summary>
		public static bool CompilingApplication
		{
			get
			{
				return LogicalCompiler._compilingApplication;
			}
			set
			{
				LogicalCompiler._compilingApplication = value;
			}
		}

		/// <summary>
		/// A flag that allows the control to log errors
		/// </summary>
		public bool CanLogErrors
		{
			get
			{
				return _canLogErrors;
			}
			set
			{
				_canLogErrors = value;
			}
		}

		/// <summary> Returns the name of the script</summary>
		public string Name
		{
			get
			{
				if ( _name != null )
				{
					return _name;
				}
				return "";
			}
			set
			{
				// Spaces and dashes are not valid in the generated class name, so both are
				// replaced with a marker string. A null value throws.
				_name = value.Replace(" ", "___COMPILER___").Replace("-", "___COMPILER___");
			}
		}

		/// <summary> Returns the path where the compiled script is stored.</summary>
		public string Path
		{
			set
			{
				if ( !String.IsNullOrEmpty( value ) )
				{
					// Ensures a trailing separator, because CompilerFilePath concatenates the path
					// and the file name directly.
					if ( !value.EndsWith( System.IO.Path.DirectorySeparatorChar ) )
					{
						_path = value + System.IO.Path.DirectorySeparatorChar;
					}
					else
					{
						_path = value;
					}
				}
				else
				{
					_path = value;
				}
			}
			get
			{
				return _path;
			}
		}

		/// <summary> Returns the type of editor the script belongs to.</summary>
		public string EditorType
		{
			set
			{
				_editorType = value;
			}
			get
			{
				return _editorType;
			}
		}

		/// <summary> Returns the list of additional imports</summary>
		public List<string> ImportList
		{
			get
			{
				return _imps;
			}
		}

		/// <summary> Returns the list of functions in the script </summary>
		public List<ILogicalUnit> Units
		{
			get
			{
				return _units;
			}
		}
		#endregion

		#region OnDemandServices-Only
		/// <summary>
		/// Parses the source code, adding the sender to every service call
		/// </summary>
		/// <param name="sourceCode">The source code to parse</param>
		/// <returns>The source code with the services signatures added</returns>
		protected string ParseServiceLine( string sourceCode )
		{
			IList<string> vList = new List<string>();

			string res = sourceCode;

			string machinePath = Paths.ServicePath;

			GetDocuments( machinePath, vList );

			// With no logical units there is no script body to patch, so the source is returned
			// unchanged.
			if( Units.Count <= 0 )
			{
				return res;
			}

			// parse service code
			for( int k = 0; k < vList.Count; k++ )
			{
				// Only exact, argument-less calls such as "Name();" are rewritten. Calls with
				// spaces or arguments keep their original form.
				string serviceCall = String.Format( "{0}();", vList[ k ] );
				string senderCall = String.Format( "{0}(sender);", vList[ k ] );

				// find each occurance of the service (ignore skipped services)
				int i = res.IndexOf( serviceCall );
				while( i > -1 )
				{
					// a match that is only the tail of a longer name is not a service call
					if( i > 0 && ( char.IsLetterOrDigit( res[ i - 1 ] ) || res[ i - 1 ] == '_' ) )
					{
						i = res.IndexOf( serviceCall, i + 1 );
						continue;
					}

					// get the beginning of the line
					int startLine = i - 1;
					// Walks back from the character before the call to the previous newline, to
					// read the line prefix. A call on the very first line with no preceding
					// newline walks below index zero and throws.
					while( res[ startLine ] != '\n' )
					{
						startLine--;
					}

					// Takes everything from the line start up to the end of the call text, so the
					// line prefix can be checked below. Only the call text itself is replaced.
					string temp = res.Substring( startLine + 1, 
						i + serviceCall.Length - 1 - startLine );

					int callPos = i;

					// next occurance
					i = res.IndexOf( serviceCall, i + serviceCall.Length - 1 );

					// check for "PHI" at beginning of line
					if( temp.Trim().StartsWith( "PHI" ) )
						continue;

					// setup the service signature
					res = res.Remove( callPos, serviceCall.Length );
					// Only the call text is replaced, so the rest of the line is kept. Line
					// numbers are not changed.
					res = res.Insert( callPos, senderCall );

					// Resumes the search after the inserted text, so the call that was just
					// rewritten is not matched again.
					i = res.IndexOf( serviceCall, callPos + senderCall.Length - 1 );
				}
			}

			return res;
		}
		#endregion OnDemandServices-Only

		/// <summary>
		/// Generates code from a source code string
		/// </summary>
		/// <param name="sourceCode">the code to compile</param>
		/// <returns>The compilation</returns>
		public CSharpCompilation GenerateCode(String sourceCode)
		{
			List<String> sourceCodes = new List<String>(){ sourceCode };
			return this.GenerateCode(sourceCodes);
		}

		/// <summary>
		/// Generates code from a list of source code strings
		/// </summary>
		/// <param name="sourceCodes">the code to compile</param>
		/// <returns>The compilation</returns>
		public CSharpCompilation GenerateCode( List<String> sourceCodes ) 
		{ 
			CSharpParseOptions CSPO = CSharpParseOptions.Default.WithLanguageVersion(LanguageVersion.Latest);
			List<SyntaxTree> sourceTrees = new List<SyntaxTree>();

			foreach (string sourceCode in sourceCodes)
				sourceTrees.Add(SyntaxFactory.ParseSyntaxTree(sourceCode, CSPO));
			
			MetadataReference[] references;

			// Locks the imports list so it cannot be changed while its count and entries are
			// copied into the references array.
			lock( _imps )
			{
				// Slot zero is reserved for the core library, and slot i+1 holds import i.
				references = new MetadataReference[_imps.Count + 1];

				if( RuntimeInformation.IsOSPlatform( OSPlatform.Windows ) )
				{
					// On Windows the runtime location is searched with backslashes. TryGetDll
					// falls back to the newest version folder next to it.
					references[ 0 ] = MetadataReference.CreateFromFile( TryGetDll( typeof( object ).Assembly.Location.Replace( "/", @"\" ).Substring( 0, typeof( object ).Assembly.Location.LastIndexOf( @"\" )  ), 
																		   System.IO.Path.GetFileName( typeof( object ).Assembly.Location ) ) , 
																		   documentation: default! );
				}
				else
				{
					// On other platforms the directory is cut at the last forward slash.
					references[ 0 ] = MetadataReference.CreateFromFile( TryGetDll( typeof( object ).Assembly.Location.Substring( 0, typeof( object ).Assembly.Location.LastIndexOf( "/" )  ), 
																		   System.IO.Path.GetFileName( typeof( object ).Assembly.Location ) ) , 
																		   documentation: default! );
				}
				for( int i = 0; i < _imps.Count; i++ )
				{
					// On Linux, imports whose name contains "wpfhelpers" are replaced by the core
					// library reference, so the array keeps its size.
					if( RuntimeInformation.IsOSPlatform( OSPlatform.Linux ) && _imps[ i ].Contains( "wpfhelpers", StringComparison.OrdinalIgnoreCase ) )
					{
						references[ i  + 1 ] = MetadataReference.CreateFromFile( typeof( object ).Assembly.Location , documentation: default! );
					}
					else
					{
						references[ i  + 1 ] = MetadataReference.CreateFromFile( _imps[ i ] , documentation: default! );
					}	
				} // for i
			}

			// The assembly name falls back to a fixed name when BaseFileName is empty. In practice
			// BaseFileName always has its prefix, so it is never empty.
			string DllFilename1 = string.IsNullOrEmpty(BaseFileName) ? "QuamelinSmartview.dll" : BaseFileName + ".dll";
			var options = new CSharpCompilationOptions(
				outputKind: OutputKind.DynamicallyLinkedLibrary,
				optimizationLevel: OptimizationLevel.Release,
				assemblyIdentityComparer: DesktopAssemblyIdentityComparer.Default
			);
			return CSharpCompilation.Create(
                        DllFilename1,
                        sourceTrees,
                        references,
                        options
                        );

		} // GenerateCode

		/// <summary>
		/// Tries to find the library dll specified in the directory given
		/// </summary>
		/// <param name="directory">Directory that supposedly holds the library</param>
		/// <param name="dll">Dll name</param>
		/// <returns>A full path of the dll on disk</returns>
		public string TryGetDll( string directory, string dll )
		{
			string path = System.IO.Path.Combine( directory, dll );
			if( File.Exists( path ) )
				return path;

			// Reached only when the direct path does not exist. The parent is found by the last
			// backslash of the original directory, so a path that uses only forward slashes gives
			// an index of -1 and Substring throws.
			var replacedPath = directory.Replace("/", @"\");
			var indexOfEndOfPrevDirectory = directory.LastIndexOf(@"\");
			var parentDirName = replacedPath.Substring(0, indexOfEndOfPrevDirectory);
			var dirs = Directory.GetDirectories( parentDirName ).ToArray().Select(s => s.Substring(s.LastIndexOf(@"\") + 1));
			List<Version> versions = new List<Version>();
			foreach( string s in dirs )
				if( Regex.IsMatch( s, "^[0-9.-]+$") )
					versions.Add( new Version( s ) );

			versions.Sort();
			// Sorts newest first, so the highest version that contains the dll wins.
			versions.Reverse();
			foreach( Version v in versions )
			{
				if( File.Exists( System.IO.Path.Combine( parentDirName + @"\" + v.ToString(), dll ) ) )
				{
					path = System.IO.Path.Combine( parentDirName + @"\" + v.ToString(), dll );
					break;
				}
			}

			// If no candidate is found, the original path that does not exist is returned.
			return path;
		} // TryGetDll

		/// <summary>
		/// Compiles the selected script logic  -----------------------------------------
		/// </summary>
		/// <returns>bool - true if the compilation was successful</returns>
		public virtual bool Compile( bool addServicesSignatures = true )
		{
			try
			{
				this._errors.Clear();
				// Generate empty script for verification step
				string sourceCode = BuildCode( _name != null ? _name : "Tmp", null );

				if( addServicesSignatures ) 
				{
					// get all services
					IList<string> vList = new List<string>();

					// find the location for the default script
					int iDefaultScriptLoc = sourceCode.LastIndexOf( "}" );
					iDefaultScriptLoc = sourceCode.Substring( 0, iDefaultScriptLoc ).LastIndexOf( "}" );

					// determine machine path
					string machinePath = Paths.ServicePath;

					GetDocuments( machinePath, vList );

					// create a default empty service for every service that is not this script
					string serviceCode = "";
					if( Units.Count > 0 )
					{
						for( int i = 0; i < vList.Count; i++ )
						{
							// No stub is generated for the script's own name or its first unit's
							// function. Otherwise the stub would duplicate the real method and
							// fail to compile.
							if ( ( ( LogicalUnit ) Units[ 0 ] ).FunctionName.ToUpper().CompareTo( vList[ i ].ToUpper() ) == 0 ||
								Name.ToUpper().CompareTo( vList[ i ].ToUpper() ) == 0 )
							{
								continue;
							}

							// Every other service gets an empty method that takes a sender, so the
							// rewritten "Name(sender);" calls made by ParseServiceLine can
							// resolve.
							serviceCode += "public void " + vList[ i ] +"(ILogicalUnit sender) {return;}\n\n";
						} // for i
					}
					// Rebuilds the class and namespace closings that were cut off above. The text
					// after the class brace, including the Footer, is replaced by this fixed tail.
					sourceCode = sourceCode.Substring( 0, iDefaultScriptLoc ) + serviceCode + "}\r\n}\n";
				}

				// add the sender to the service calls
				sourceCode = ParseServiceLine( sourceCode );

				if( sourceCode != null )
				{
					// Turns script-style uppercase boolean returns into C# literals. Only these
					// exact statement forms are replaced.
					sourceCode = sourceCode.Replace( "return TRUE;", "return true;" );
					sourceCode = sourceCode.Replace( "return FALSE;", "return false;" );
				}

				// Extra sources come first and the built script is always last. The rebuild step
				// below relies on this order when it replaces the final entry.
				List<string> sourceCodes = new List<string>( AdditionalSourceCode );
				sourceCodes.Add( sourceCode );

				// 
				// Compile Script
				//
				EmitResult emitResult = null;
				bool gotLock = false; // to lock in case service code change while recompiling

				try
				{
					// The static lock serializes compilation across instances, so service stubs
					// cannot change while a compile is running.
					Monitor.Enter( locker, ref gotLock );

					using( MemoryStream ms = new MemoryStream() )
					{
						CSharpCompilation results = GenerateCode( sourceCodes );

						// Emit the compilation to the memory stream
						emitResult = results.Emit( ms );

						// The assembly is written to disk only when GenerateDll allows it and the
						// target directory exists. Emitting still happens in memory either way.
						if( GenerateDll == true && Directory.Exists( Path ) == true )
						{
							// Create truncates an existing file, so no bytes from the old
							// assembly remain at the end.
							FileStream stream = File.Create( CompilerFile );
							ms.WriteTo( stream );
							stream.Flush();
							stream.Close();
						}
					}
				} 
				finally
				{
					if( gotLock )
					{
						System.Threading.Monitor.Exit( locker );
					} // if gotLock 
				} // finally

				if( emitResult != null )
				{
					if( emitResult.Success == true )
					{
						// report unreachable code
						foreach( Diagnostic warning in emitResult.Diagnostics.Where( d => d.Severity == DiagnosticSeverity.Warning ) )
						{
							// CS0162 is the unreachable-code warning. On a successful emit, only
							// this warning is reported, and it is always attributed to the first
							// unit.
							if( warning.Id == "CS0162" )
							{
								int line = GetLine( warning );
								int character = GetLineCharacter( warning );

								Logger.Log( ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning,
									new MessageData( ConfigSuite.Internationalization.StringTable.LogicalCompiler_UnreachableCodeDetected,
										( ( LogicalUnit ) Units[ 0 ] ).FunctionName,
										new ScriptEditorReference( ( ( LogicalUnit ) Units[ 0 ] ).FunctionName, line - GetUnitErrorLine( line ), character ) ) );
							}
						}

						return true;
					}

					// collect the errors and the logical units that caused them
					List<ILogicalUnit> errorLogic = new List<ILogicalUnit>();

					// Both real errors and warnings that were promoted to errors are collected.
					foreach( Diagnostic error in emitResult.Diagnostics.Where( d => d.IsWarningAsError || d.Severity == DiagnosticSeverity.Error ) )
					{
						int line = GetLine( error );

						AddError( line, error.GetMessage(), this );

						// Each unit that failed is recorded once, so the rebuild can replace it
						// with its DefaultCode.
						ILogicalUnit unit = FindUnitByLine( line );

						if( !errorLogic.Contains( unit ) )
						{
							errorLogic.Add( unit );
						}
					}

					// rebuild the script without the problematic logical units
					gotLock = false;

					try
					{
						Monitor.Enter( locker, ref gotLock );

						if( sourceCodes.Count > 0 )
						{
							// Swaps the last source, which is the script itself, for a rebuilt
							// version that leaves out the failing units.
							sourceCodes.RemoveAt( sourceCodes.Count - 1 );
							sourceCode = BuildCode( _name, errorLogic );
							sourceCodes.Add( sourceCode );
						}
					}
					finally
					{
						if( gotLock )
						{
							System.Threading.Monitor.Exit( locker );
						}
					}

					LogErrors();
				}

				// reset error lists
				if( _errorList != null )
				{
					_errorList.Clear();
					_errorList = null;
				}

				if( matches != null )
				{
					matches.Clear();
					matches = null;
				}
			} 
			catch( Exception er )
			{
				Logger.Log(
					ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, er );
			}

			// Reached on emit failure and on any exception, so the caller only sees true when the
			// emit succeeded.
			return false;
		} // Compile

		/// <summary>
		/// Compiles any template scripts for any non-function logical units
		/// </summary>
		/// <param name="units">the list of units to compile</param>
		/// <returns>true if compiled successfully</returns>
		public virtual bool CompileTemplate( List<ILogicalUnit> units )
		{
			return true;
		}

		/// <summary>
		/// Gets the source line of a compilation error
		/// </summary>
		/// <param name="diagnostic">Diagnostics object</param>
		/// <returns>the source line of the error</returns>
		public int GetLine( Diagnostic diagnostic )
		{
			if ( diagnostic != null && diagnostic.Location != null )
			{
				var location = diagnostic.Location.GetLineSpan();
				var pos = location.StartLinePosition;
				return pos.Line + 1;

			} // if diagnostic
			return -1;
		} // function GetLine

		/// <summary>
		/// Gets the character location of a compilation error
		/// </summary>
		/// <param name="diagnostic">Diagnostics object</param>
		/// <returns>the character location of the error</returns>
		public int GetLineCharacter( Diagnostic diagnostic )
		{
			if ( diagnostic != null && diagnostic.Location != null )
			{
				var location = diagnostic.Location.GetLineSpan();
				var pos = location.StartLinePosition;
				return pos.Character;

			} // if diagnostic
			return -1;
		} // function GetLineCharacter

		/// <summary>
		/// Gets the source for all libraries (for dynamic script building)
		/// </summary>
		/// <param name="path">Path to the library</param>
		/// <param name="docs">List of windows that hold the sources</param>
		protected virtual void GetDocuments( string path, IList<string> docs )
		{
			string[] dirs = Paths.GetDirectories( path );
			if ( dirs != null )
			{
				for( int i = 0; i < dirs.Length; i++ )
				{
						GetDocuments( dirs[ i ], docs );
				}
			}

			// get all libraries
			foreach( string file in Paths.GetFiles( path, "*.script" ) )
			{
				docs.Add( Paths.GetNameFromPath( file ) );
			}
		} // function GetDocuments

		/// <summary>
		/// Attempts to set the compiled script file to the function object.
		/// </summary>
		/// <param name="oUnit">The Script File to set.</param>	
		/// <returns> True if set was successful, else false.</returns>
		public bool SetUnitCompiledObject( ILogicalUnit oUnit )
		{
			// set the reference to the leaf function
			if ( _compiledObject != null )
			{
				oUnit.CompiledObject = _compiledObject;
			}
			else
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Removes a compiled script from the cache.
		/// </summary>
		/// <param name="assemblyPath">The assembly path to remove.</param>	
		public static void RemoveAssemblyFromCache( string assemblyPath )
		{
			if( _assemblyCache == null )
			{
				return;
			}

			lock( _assemblyCache )
			{
				// Removing the key once is enough, but the loop also stops when the key is absent.
				while( _assemblyCache.ContainsKey( assemblyPath ) )
				{
					_assemblyCache.Remove( assemblyPath );
				}
			} // lock
		} // function RemoveAssemblyFromCache

		/// <summary>
		/// Resets cached compiled scripts.
		/// </summary>
		public static void ResetCacheAssemblies()
		{
			if( _assemblyCache == null )
			{
				_assemblyCache = new Dictionary<string, Assembly>();
				return;
			}

			lock( _assemblyCache )
			{
				_assemblyCache.Clear();
			}
		} // function ResetCacheAssemblies

		/// <summary>
		/// Unload script.
		/// </summary>
		public void Unload()
		{
			try
			{
				if( _compiledObject != null )
				{
					// The compiled object is disposed through reflection, so no interface is
					// required. Exceptions are ignored.
					MethodInfo disposeFunc = _compiledObject.GetType().GetMethod( "Dispose" );

					if( disposeFunc != null )
					{
						disposeFunc.Invoke( _compiledObject, null);
					}
				}

				if( ( _units != null ) )
				{  
					try
					{  
						foreach( ILogicalUnit logicalUnit in _units )
						{
							logicalUnit.CompiledObject = null;
						}
					}
					catch
					{
					}
				}
			} 
			catch
			{
			}
		} // function Unload

		/// <summary>
		/// The internal compiled class
		/// </summary>
		private object _compiledObject = null;

		/// <summary> A list of errors (if a compiler failed due to an error) </summary>
		protected List<ICompilationError> _errors = new List<ICompilationError>();

		/// <summary>
		/// Gets all errors associated with the compiler logic.
		/// </summary>
		public IList<ICompilationError> Errors
		{
			get
			{
				return _errors;
			}
		}

		/// <summary>
		/// All errors that occurred during the compilation
		/// </summary>
		protected List<ICompilationError> _allErrors = new List<ICompilationError>();

		/// <summary>
		/// Gets all errors associated with the compiler logic.
		/// </summary>
		public IList<ICompilationError> AllErrors
		{
			get
			{
				return _allErrors;
			}
		}

		/// <summary>
		/// Compilation error
		/// </summary>
		public class CompilationError : ICompilationError, IDisposable
		{
			/// <summary> The logical unit that caused the error</summary>
			private ILogicalUnit _unit = null;

			/// <summary> The line the error was found on</summary>
			private int _line = 0;

			/// <summary> The error description</summary>
			private string _error = "";

			/// <summary> The LE that generated the exception (optional) </summary>
			private ILogicalCompiler _compiler = null;

			/// <summary> Flags if the error has been displayed to the user (yet) </summary>
			private bool _errorLogged = false;

			// local variable for checking dispose was already called.
			private bool _disposed = false;

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="unit">The logic logical unit that caused the error</param>
			/// <param name="line">The line the error occured on</param>
			/// <param name="error">The description of the error</param>
			/// <param name="compiler">The logical compiler the error belongs to (optional - can be null)</param>
			public CompilationError( ILogicalUnit unit, int line, string error, ILogicalCompiler compiler )
			{
				_unit = unit;
				_line = line;
				_error = error;
				_compiler = compiler;
			} // Constructor

			/// <summary>
			/// Returns the logic logical unit that caused the error
			/// </summary>
			public ILogicalUnit Unit		
			{ 
				get
				{
					return _unit;
				}
			} // function Unit

			/// <summary>
			/// Gets the line the error was found on
			/// </summary>
			public int Line
			{ 
				get
				{
					return _line;
				}
			} // function Line

			/// <summary>
			/// Gets the description of the error
			/// </summary>
			public string Error	
			{ 
				get
				{
					return _error;
				}
			} // function Error

			/// <summary>
			/// Gets the LE that generated the error (optional)
			/// </summary>
			public ILogicalCompiler Compiler	
			{ 
				get
				{
					return _compiler;
				}
			} // function Compiler

			/// <summary>
			/// Flags if the error has been displayed to the user (yet)
			/// </summary>
			public bool ErrorLogged	
			{ 
				get
				{
					return _errorLogged;
				}
				set
				{
					_errorLogged = value;
				}
			} // function ErrorLogged

			/// <summary>
			/// Dispose function
			/// </summary>
			public void Dispose()
			{
				// call the virtual dispose function
				Dispose( true );

				// Take object off finalization queue and prevent finalization code executing twice
				GC.SuppressFinalize( this );
			} // function Dispose

			/// <summary> Protected Implementation of Dispose pattern. </summary>
			protected virtual void Dispose( bool disposing )
			{
				if( _disposed == true )
				{
					return; 
				}

				if( disposing )
				{
					// dispose any used references
					_unit = null;

					// clear strings
					_error = null;

					_compiler = null;
				}
				
				// set dispose flag
				_disposed = true;
			} // function Dispose
		} // class CompilationError

		/// <summary>
		/// Adds an error to display to the user
		/// </summary>
		/// <param name="line">The line the error was found on</param>
		/// <param name="error">The description of the error</param>
		/// <param name="compiler">The logical compiler the error belongs to</param>
		protected virtual void AddError( int line, string error, ILogicalCompiler compiler )
		{
			ILogicalUnit unit = FindUnitByLine( line );

			// Errors outside every unit, such as those in the header or stubs, are logged at once
			// with line -1.
			if( unit == null )
			{
				// display error
				MessageData er = new MessageData( error, Name != null ? Name : "" );
				Logger.Log( ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, er );

				AddErrorUnit( null, -1, error, compiler );
				return;
			}
					
			AddErrorUnit( unit, line - GetUnitErrorLine( line ), error, compiler );
		} // function AddError
		
		/// <summary>
		/// Adds an error to display to the user, and show where in the editor it
		/// occurred.
		/// </summary>
		/// <param name="unit">The logic logical unit that caused the error</param>
		/// <param name="line">The line the error occured on</param>
		/// <param name="error">The description of the error</param>
		/// <param name="compiler">The logical compiler the error belongs to (optional - can be null)</param>
		protected void AddErrorUnit( ILogicalUnit unit, int line, string error, ILogicalCompiler compiler )
		{
			string unitError = error;
			int unitLine = line;

			ICompilationError comp = new CompilationError( unit, unitLine, unitError, compiler );
			// Duplicates with the same unit, message and line go into _errors only once.
			// _allErrors keeps every occurrence.
			bool exists = _errors.Exists( e => e.Unit == unit && e.Error.Equals( unitError ) && 
				e.Line == unitLine );

			if( exists == false )
			{
				// only add error one time
				_errors.Add( comp );
			}

			this._allErrors.Add( comp );
		} // function AddErrorUnit

		/// <summary>
		/// Translates an error description to a more user friendly description
		/// </summary>
		/// <param name="err">Internal error description</param>
		/// <param name="e">The error to translate</param>
		/// <param name="match">several matches to pick from</param>
		/// <returns>User understandable error description</returns>
		/// <remarks>The translation is done from internal format to users format</remarks>
		protected string TranslateError( List<string> err, ICompilationError e, List<string[]> match )
		{
			// try to find translation
			try 
			{
				// The translation key is indexed by the error's position in _errors, so both lists
				// must stay in step. Any failure falls back to the raw message.
				string str = ConfigSuite.Internationalization.StringTable.
					ResourceManager.GetString( "CompilerE_" + err[ this._errors.IndexOf( e ) ], 
						ConfigSuite.Internationalization.StringTable.Culture );

				if( str == null )
					return "";
				// A single empty argument set means the translated text has no placeholders.
				if ( matches.Count == 1 && matches[0].Length == 0)
				{ 	// no parameters to add!
					return str;
				}
				str = String.Format( str, match[ _errors.IndexOf( e ) ] );
				return str;
			}
			catch( Exception )
			{
			}

			// translation not found, just return default
			return e.Error;
		} // function TranslateError

		/// <summary>
		/// Logs errors
		/// </summary>
		protected virtual void LogErrors()
		{
			// errors are not logged while validating the application
			if ( ValidatingApplication == true )
			{
				return;
			}

			// Only log error if type is enabled
			if ( _canLogErrors == false )
			{
				return;
			}

			int line = 0;

			foreach( ICompilationError error in _errors )
			{
				line = error.Line;

				MessageData data;

				if( error.Unit == null ) // no unit, so report error.
				{
					Logger.Log( ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, 
						new MessageData( error.Error, _name, new ScriptEditorReference( line ) ) );

					error.ErrorLogged = true;

					continue;
				}

				// At runtime, errors are logged with a combined script and function name and are
				// not sent to an editor.
				if( ConfigSuite.RuntimeConfiguration.Program.IsRuntime == true )
				{
					string unitName = error.Compiler.Name == "" ? error.Unit.FunctionName : 
						error.Compiler.Name + "_" + error.Unit.FunctionName;

					data = new MessageData( String.Format(
						ConfigSuite.Internationalization.
						StringTable.Runtime_CompileErrors,
						error.Error, unitName ), unitName, new RuntimeReference()
							{
								Source = RuntimeSource.Graphics
							});

					Logger.Log( ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, data );

					error.ErrorLogged = true;

					continue;
				}

				string sz = TranslateError( _errorList, error, matches );

				switch( error.Compiler.EditorType )
				{
					case "Trigger":
					{
						string message = ConfigSuite.Internationalization.
							StringTable.GeneralValidation_Error;

						data = new MessageData( String.Format( 
							message, 
							String.IsNullOrEmpty( sz ) ? error.Error : sz, 
							error.Compiler.Name == "" ? error.Unit.FunctionName : error.Compiler.Name, 
							error.Unit.FunctionName
							),
							error.Compiler.Name == "" ? error.Unit.FunctionName : error.Compiler.Name,
							(string)null, Path, new EventsEditorReference( (string)null, error.Unit.Id));

						break;
					}
					case "Service":
					{
						string[] sss = error.Unit.SourceCode.Split( '\n' );

						// Service scripts are shifted up one line, and the column range covers the
						// whole line in the source.
						if( line > 1 )
						{
							line = line - 1;
						}

						int lineIndex = line == 0 ? 0 : line - 1;

						int d = 0;

						if( sss.Length > 1 && lineIndex >= 0 && sss.Length > lineIndex )
						{
							d = sss[ lineIndex ].Length - 1;
						}

						string ss;

						if( string.IsNullOrEmpty( sz ) )
						{
							ss = error.Error;
						}
						else
						{
							ss = sz;
						}

						data = new MessageData(
							ss, 
							error.Compiler.Name == "" || error.Compiler.Name == "ClassScriptBox" ? error.Unit.FunctionName : error.Compiler.Name, 
							line.ToString(),
							Path,
							new ScriptEditorReference( 
							error.Unit.FunctionName, 
							line, 
							0, 
							d
							) );

						break;
					}
					case "Tunneling":
					{

						string ss;

						if( string.IsNullOrEmpty( sz ) )
						{
							ss = error.Error;
						}
						else
						{
							ss = sz;
						}

						data = new MessageData( 
							ss, 
							error.Compiler.Name == "" ? error.Unit.FunctionName : error.Compiler.Name,
							(string)null,
							Path,
							new TunnelingEditorReference( 
							error.Unit.FunctionName, line ) );

						break;
					}
					default:
					{
						string szErrorMessage;

						if( string.IsNullOrEmpty( sz ) )
						{
							szErrorMessage = error.Error;
						}
						else
						{
							szErrorMessage = sz;
						}

						data = new MessageData(
							szErrorMessage, 
							error.Compiler.Name == "" ? error.Unit.FunctionName : error.Compiler.Name,
							(string)null, Path, 
							new ScriptEditorReference( line ) );

						break;
					}
				} // switch

				Logger.Log( ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, data );

				error.ErrorLogged = true;
			} // foreach
		} // function LogErrors

		/// <summary>
		/// Logs the warnings of all logical units
		/// </summary>
		protected void LogWarnings()
		{
			if( ValidatingApplication == true || _canLogErrors == false || _units == null )
			{
				return;
			}

			foreach( ILogicalUnit unit in _units )
			{
				LogicalUnit logicalUnit = unit as LogicalUnit;

				if( logicalUnit == null || 
					logicalUnit.UnitWarnings == null ||
					logicalUnit.UnitWarnings.Count <= 0 )
				{
					continue;
				}

				foreach( ExpressionWarning warning in logicalUnit.UnitWarnings )
				{
					Logger.Log( ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning,
								new MessageData( warning.Message, logicalUnit.FunctionName, new ScriptEditorReference( warning.Line ) ) );
				}
			}
		} // function LogWarnings

		/// <summary> A list of errors (if a compiler failed due to an error) </summary>
		protected List<string>	_errorList = new List<string>();

		/// <summary>
		/// A list of message values that corrispond to the error messages associated 
		/// with the compiling logic script.
		/// </summary>
		protected	List<string[]> matches = new List<string[]>();

		/// <summary> A list of imported assemblies </summary>
		protected List<String> _imps = new List<String>();

		/// <summary> This namespace </summary>
		protected string ThisNamespace = "SmartView.CustomLogic";

		/// <summary>
		/// Additional source code to add to the base source code
		/// </summary>
		private IList<string> _additionalSourceCode = new List<string>();

		/// <summary>
		/// Additional source code to add to the base source code
		/// </summary>
		public IList<string> AdditionalSourceCode
		{
			get
			{
				return _additionalSourceCode;
			}
		}
		#endregion

		#region Extended functions
		/// <summary>
		/// Compiles the selected script logic
		/// </summary>
		/// <param name="name">The name of the logical unit</param>
		/// <param name="errorUnits">List of all already processed and problematic logical units</param>
		/// <returns>The script file</returns>
		protected string BuildCodeEx( string name, List<ILogicalUnit> errorUnits ) 
		{
			if( _startLines == null || Interfaces == null || _units == null )
			{
				return "";
			}
			// Start lines are rebuilt on every build. FindUnitByLine and GetUnitErrorLine match
			// them by index against _units.
			_startLines.Clear();

			StringBuilder brf6 = new StringBuilder();

			brf6.Append( Header );

			string q9Y = string.Format( "public partial class {0}", name);
			int lineCount;
			// inherits interface if it exists
			for( int i = 0; i < Interfaces.Length; i++ )
			{
				if( i == 0 )
				{
					q9Y += " : " + Interfaces[ i ];
				}
				else
				{
					q9Y += ", " + Interfaces[ i ];
				}
			} // for i
			q9Y += "{";
			brf6.AppendLine(q9Y);
			// Counts the lines in the header and class declaration. The first unit starts on the
			// line after them.
			lineCount = GetLineCount(brf6.ToString());

			for( int i = 0; i < Units.Count; i++ )
			{
				// go through each function and add it to the string
				if ( Units[ i ] != null)
				{
					try
					{
						if ( errorUnits == null || !errorUnits.Contains( _units[ i ] ) )
						{
							// Added only for units that are compiled. Units replaced by
							// DefaultCode add no entry, so the start-line index then no longer
							// matches _units for later units.
							_startLines.Add(lineCount); 
							// logical units have protected access modifiers, so we need to
							// assign them to the script
							try
							{
								_units[ i ].ScreenTagsDic = this.ScreenTagsDic;
								_units[ i ].UnitObjects = Objects;

								List<string> min = new List<string>();

								if ( _units[ i ].uPropAndMethods == null)
								{ 
									_units[ i ].uPropAndMethods = 
										new Dictionary<System.Type, List<string>>();
								}

								foreach( KeyValuePair<System.Type, List<string>> kvp in 
									PropAndMethods )
								{
									foreach( string s in kvp.Value )
									{
										if( !min.Contains( s ) )
										{
											min.Add( s );
										}
									}
									if( !_units[ i ].uPropAndMethods.ContainsKey( kvp.Key ) )
									{
										// Every type shares the same combined list of names, built
										// from all types seen so far.
										_units[ i ].uPropAndMethods.Add( kvp.Key, min );
									}
								}
						
								
								// cache line number
								Units[ i ].Line = lineCount;
								string parsedCode = Units[ i ].ParsedCode;
								// Each unit's line span advances the running count. Line numbers
								// are 1-based, matching GetLine, so they can be compared with
								// diagnostics.
								lineCount += GetLineCount(parsedCode);
								brf6.AppendLine(parsedCode);
							}
							catch( Exception _u )
							{
								_units[ i ].ErrorMessage = _u.Message;
								// Drops the start line just added for this unit when it is out of
								// order. The exception is then rethrown to the handlers below.
								if(lineCount < _startLines[_startLines.Count - 1]) 
								{
									_startLines.RemoveAt(_startLines.Count - 1);
								}
								
								throw;
							}
						}
						else
						{
							// A unit that failed earlier is replaced by its default code, so the
							// rest of the script still compiles.
							brf6.AppendLine(_units[ i ].DefaultCode);
						}
					}
					catch(System.Threading.ThreadAbortException er) // The thread is aborting anyway.
					{
						throw;
					}
					catch(Kernel.Exceptions.ExprException er) // Not a critical error.
					{ 
						// Expression errors are reported relative to the unit using its cached
						// Line. The other handlers use the line carried by the exception.
						AddErrorUnit( _units[ i ], _units[ i ].Line - 
							_units[ i ].FunctionHeader.Split( '\n' ).Length, er.Message, this );

						if ( errorUnits != null)
						{
							errorUnits.Add( _units[ i ] );
						}
					}
					catch(KernelException er) // Not a critical error.
					{ 
						AddErrorUnit( _units[ i ], er.GetLine() - 
							( _units[ i ].FunctionHeader.Split( '\n' ).Length - 1 ), er.Message, this );

						if ( errorUnits != null)
						{
							errorUnits.Add( _units[ i ] );
						}
					}
					catch(ParserException er) // Not a critical error.
					{ 
						AddErrorUnit( _units[ i ], er.GetLine() - 
							( _units[ i ].FunctionHeader.Split( '\n' ).Length - 1 ), er.Message, this );

						if ( errorUnits != null)
						{
							errorUnits.Add( _units[ i ] );
						}
					}
					catch(ScannerException er) // Not a critical error.
					{ 
						AddErrorUnit( _units[ i ], er.GetLine() - 
							( _units[ i ].FunctionHeader.Split( '\n' ).Length - 1 ), er.Message, this );

						if ( errorUnits != null)
						{
							errorUnits.Add( _units[ i ] );
						}
					}
					catch( EvaluatorException er ) // Not a critical error.
					{ 
						AddErrorUnit( _units[ i ], er.GetLine() - 
							( _units[ i ].FunctionHeader.Split( '\n' ).Length - 1 ), er.Message, this );

						if ( errorUnits != null)
						{
							errorUnits.Add( _units[ i ] );
						}
					}
					catch(Exception er)
					{
						if( errorUnits != null )
						{
							Logger.Log( ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, 
								new MessageData(
								ConfigSuite.Internationalization.StringTable.BuildCode_Exception, 
								er, name ) );
							errorUnits.Add( _units[ i ] );
						}
						else
						{
							ICompilationError comp = new CompilationError( 
								_units[ i ], -1, er.Message, this );
							_errors.Add( comp );
						}
					}
				}
			}
			// Closes the class. The Footer then closes the namespace.
			brf6.AppendLine("}");
			brf6.AppendLine(Footer);

			// Subscribers are notified on every build, including the temporary and rebuilt builds
			// made during Compile.
			if ( OnCompiled != null )
			{
				OnCompiled( this );
			}

			return brf6.ToString();
		} // function BuildCodeEx

		/// <summary> Returns the full class name of the script </summary>
		private string FullClassName
		{
			get
			{
				return string.Format("{0}.{1}", ThisNamespace, _name);
			}
		} // function FullClassName

		/// <summary>
		/// Compiles the selected script logic
		/// </summary>
		/// <param name="name">The name of the logical unit</param>
		/// <param name="errorUnits">List of all already processed and problematic logical units</param>
		/// <returns>The script file</returns>
		protected virtual string BuildCode( string name, List<ILogicalUnit> errorUnits ) 
		{
			try
			{
				return BuildCodeEx( name, errorUnits );
			} // try
			catch( Exception er )
			{
				string error = String.Format( ConfigSuite.Internationalization.StringTable.
					AssemblyLoadError, CompilerFile, er.Message );

				RuntimeLogger.Log( ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error,
									RuntimeSource.System, error );
			}

			// An empty source is returned after a build failure. The caller still goes on to
			// compile it.
			return "";
		} // function BuildCode
		#endregion Extended functions

		#region Logic Resource Accessors

		#region Additional helper functions
		/// <summary>
		/// Counts the lines up to the given line that contain "UpdateRegisteredEvents"
		/// </summary>
		/// <param name="line">The last line to check</param>
		/// <param name="parsedCode">The code to search</param>
		/// <returns>The number of lines found</returns>
		protected int GetUpdateRegisteredEventsCount( int line, string parsedCode )
		{
			int c = 0;
			string[] lines = parsedCode.Split( '\n' );

			for( int i = 0; i < lines.Length; i++ )
			{
				// The check includes the given index itself, so lines 0 through the given line are
				// counted.
				if ( i > line )
				{
					break;
				}

				if ( lines[ i ].Contains( "UpdateRegisteredEvents" ) )
				{
					c++;
				}
			} // for each

			return c;
		} // function GetUpdateRegisteredEventsCount

		/// <summary>
		/// Find the first line in the script that the error occured on (by script line).
		/// </summary>
		/// <param name="line">line in script number</param>
		/// <returns>first line the error occurs in</returns>
		protected int GetUnitErrorLine( int line ) 
		{
			if( _startLines == null )
			{
				return 0;
			}

			// Scans backwards for the last unit starting at or before the line. A line before the
			// first unit returns 0.
			for(int index = _startLines.Count - 1; index >= 0;index--) 
			{
				if( _startLines[ index ] <= line ) 
				{
					return _startLines[index];
				}
			} // for index

			return 0;
		} // function GetUnitErrorLine

		/// <summary>
		/// Find the Logic Unit by line number.
		/// </summary>
		/// <param name="line">The line number to look for.</param>
		/// <returns>First Logic Unit based on line number in script.</returns>
		protected ILogicalUnit FindUnitByLine( int line ) 
		{
			if( _startLines == null )
			{
				return null;
			}

			// Uses the same backwards search as GetUnitErrorLine and maps the start line's index
			// into _units. Lines before the first unit give null.
			for(int index = _startLines.Count - 1;index >= 0; index--) 
			{
				if( _startLines[ index ] <= line ) 
				{
					return _units[ index ];
				}
			} // for index

			return null;
		} // function FindUnitByLine

		/// <summary>
		/// Returns the number of lines a string contains
		/// </summary>
		/// <param name="s">Search string</param>
		/// <returns>Number of lines</returns>
		protected int GetLineCount(string s)
		{
			// A string with no newline counts as one line, and a trailing newline adds one more.
			return s.Split( '\n' ).Length;
		} // function GetLineCount
		#endregion

		#endregion Logic Resource Accessors
		
		#region IDisposes

		/// <summary>
		/// The event backer
		/// </summary>
		private ClassLoadDelegate _classLoadHandler;
		
		/// <summary>
		/// raised when a class gets loaded
		/// </summary>
		public event ClassLoadDelegate ClassLoadEvent 
		{
			add
			{
				ClassLoadDelegate x, tmp;
				// Lock-free add: retries until no other thread has swapped the delegate between
				// the read and the write.
				do
				{
					tmp = this._classLoadHandler;
					x = (ClassLoadDelegate) Delegate.Combine( tmp, value );
				} while ( Interlocked.CompareExchange( ref this._classLoadHandler, x, tmp) != tmp );
			} // add
			remove
			{
				ClassLoadDelegate x, tmp;
				do
				{
					tmp = this._classLoadHandler;
					x = (ClassLoadDelegate) Delegate.Remove( tmp, value );
				} while ( Interlocked.CompareExchange( ref this._classLoadHandler, x, tmp) != tmp );
			} // remove
		} // event ClassLoadEvent

		/// <summary>
		/// because the event is added to the event handler, the function
		/// wont get disposed after the screen is closed
		/// </summary>
		/// <param name="handler">The delegate function to b registered</param>
		public void RegisterOnClassLoadEvent( ClassLoadDelegate handler )
		{
			// Removes any existing copy first, so the handler is subscribed only once.
			if( this._classLoadHandler == null )
			{
				ClassLoadEvent += new ClassLoadDelegate( handler );
				return;
			}
			UnregisterOnClassLoadEvent( handler );
			ClassLoadEvent += new ClassLoadDelegate( handler );
		} // function RegisterOnClassLoadEvent

		/// <summary>
		/// unregister class load event
		/// </summary>
		/// <param name="handler">The delegate function to be removed</param>
		public void UnregisterOnClassLoadEvent( ClassLoadDelegate handler )
		{
			if( this._classLoadHandler != null )
			{
				Delegate[] sassyList = this._classLoadHandler.GetInvocationList();

				for( int i = 0; i < sassyList.Length; i++ )
				{
					Delegate del = sassyList[ i ];

					// Here only the method is compared, so handlers of the same method on other
					// targets are removed as well.
					if( del.Method == handler.Method)
					{
						ClassLoadEvent -= (ClassLoadDelegate) del;
					}
				} // for
			} // if _classLoadHandler != null
		} // function UnregisterOnClassLoadEvent

		/// <summary>
		/// The clear function
		/// </summary>
		public void Clear()
		{
			// Afterwards _units, _errors, _startLines and other fields are null, so most members
			// throw until new ones are assigned.
			_units.Clear();
			_units = null;

			_imps.Clear();

			_errors.Clear();
			_errors = null;

			// clear additional headers
			m_vAdditionalHeaders = null;

			// clear additional source code
			_additionalSourceCode.Clear();
			_additionalSourceCode = null;

			// clear screen tags
			_screenTagsDic.Clear();
			_screenTagsDic = null;

			_startLines.Clear();
			_startLines = null;

			// clear additional interfaces
			m_vInterfaces = null;
		} // function Clear

		/// <summary>
		/// The dispose function
		/// </summary>
		public void Dispose() 
		{
			Dispose(true);
			// Take object off finalization queue and prevent finalization code from executing twice
			GC.SuppressFinalize(this);
		} // function Dispose

		/// <summary>
		/// Flags if a Dispose was previously called
		/// </summary>
			private bool _disposed = false;
		
		/// <summary>
		/// The dispose function
		/// </summary>
		/// <param name="disposing">tells the function if we are disposing or deconstructing</param>
		protected virtual void Dispose(  bool disposing )
		{
			// don't dispose multiple times
			if( _disposed ) 
				return; 

			if( disposing )
			{
				// dispose of allocated objects here
				if( _units != null )
				{
					// Units and errors are disposed before the references to them are cleared.
					for( int i = 0; i < _units.Count; i++ )
					{
							_units[ i ].Dispose();
							_units[ i ] = null;
					} // for each
					_units.Clear();
					_units = null;
				}

				if( _startLines != null )
				{
					_startLines.Clear();
					_startLines = null;
				}

				if ( m_vAdditionalHeaders != null )
				{   
					for( int i = 0; i < m_vAdditionalHeaders.Length; i++ )
					{
						m_vAdditionalHeaders[ i ] = null;		
					} // for each

					m_vAdditionalHeaders = null;
				} // end if

				if ( m_vInterfaces != null )
				{   
					for( int i = 0; i < m_vInterfaces.Length; i++ )
					{
						m_vInterfaces[ i ] = null;		
					} // for each

					m_vInterfaces = null;
				} // end if

				if( _errors != null )
				{
					for( int i = 0; i < _errors.Count; i++ )
					{
							_errors[ i ].Dispose();
							_errors[ i ] = null;
					} // for each
					_errors.Clear();
					_errors = null;
				}

				if( _allErrors != null )
				{
					for( int i = 0; i < _allErrors.Count; i++ )
					{
							_allErrors[ i ].Dispose();
							_allErrors[ i ] = null;
					} // for each
					_allErrors.Clear();
					_allErrors = null;
				}

				// dispose any additional source code
				if( _additionalSourceCode != null )
				{
					for( int i = 0; i < _additionalSourceCode.Count; i++ )
					{
							_additionalSourceCode[ i ] = null;
					} // for each
					_additionalSourceCode.Clear();
					_additionalSourceCode = null;
				}

				if( _pane != null )
				{
					// The pane and UI object are disposed only when they implement IDisposable.
					IDisposable disposable = _pane as IDisposable;

					if( disposable != null ) 
					{
						disposable.Dispose();
						disposable = null;
					}
					_pane = null;
				}

				if( _uiObject != null )
				{
					IDisposable disposable = _uiObject as IDisposable;

					if( disposable != null ) 
					{
						disposable.Dispose();
						disposable = null;
					}
					_uiObject = null;
				}

				_name = null;
				_baseFilename = null;
				_path = null;
			}
			// note that disposing has been done.
			_disposed = true;
		} // function Dispose
		#endregion
	} // class LogicalCompiler
} // file
