/*
 * Creates logical expressions, units and compilers, and fills each compiler's reference list. The
 * creation methods pass their arguments to a concrete type and return it through an interface.
 * CreateCompilerHelper empties the compiler's ImportList and loads the standard library paths from
 * a snapshot shared by all instances of the class. The snapshot is rebuilt under a lock whenever a
 * fingerprint of the platform, runtime and install directories changes; if it cannot be used, the
 * paths are added directly. The numeric library, the custom user function library and the script
 * references are then appended, each only if not already present.
 */
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime;
using System.Runtime.InteropServices;

namespace Kernel.Logic
{
    public class LogicalFactory : IDisposable
    {
        /// <summary>
        /// Taken only when the cached snapshot is missing or stale; the fast path in
        /// TryAddDllReferencesSnapshot reads DllReferencesCache without it.
        /// </summary>
        private static readonly object DllReferencesLock = new();
        /// <summary>
        /// Once published, a snapshot is only ever replaced as a whole, never changed. A thread
        /// still holding an older reference therefore always sees a Key and a reference array that
        /// belong together.
        /// </summary>
        private static DllReferencesSnapshot DllReferencesCache;
        /// <summary>
        /// Set once by Dispose(bool); no other member of this class reads it.
        /// </summary>
        private bool disposedValue;

        /// <summary>
        /// Creates simple logical expr
        /// </summary>
        /// <returns></returns>
        public ILogicalExpr CreateExpr()
        {
            return new LogicalExpr();
        }
        /// <summary>
        /// Creates Generic logical expression
        /// </summary>
        /// <param name="parentObjectName"></param>
        /// <returns></returns>
        public ILogicalExpr CreateGExpr(string parentObjectName)
        {
            return new GLogicalExpr(parentObjectName);
        }
        /// <summary>
        /// Creates logical expr with service name assigned
        /// </summary>
        /// <param name="serviceName"></param>
        /// <returns></returns>
        public ILogicalExpr CreateExpr(string serviceName, bool isGuid = true)
        {
            // When isGuid is true the one-argument constructor is used; otherwise false is passed
            // on explicitly.
            if (isGuid)
                return new LogicalExpr(serviceName);
            return new LogicalExpr(serviceName, isGuid);
        }
        /// <summary>
        /// Creates simple logical unit
        /// </summary>
        /// <returns></returns>
        public virtual ILogicalUnit CreateUnit()
        {
            return new LogicalUnit();
        }
        /// <summary>
        /// Creates a generic logical unit
        /// </summary>
        /// <param name="parentObjectName"></param>
        /// <returns></returns>
        public virtual ILogicalUnit CreateGUnit(string parentObjectName)
        {
            return new GLogicalUnit(parentObjectName);
        }
        public ILogicalUnit CreateRbsUnit(string logicName, bool isGuid)
        {
            return new RbsLogicalUnit(logicName, isGuid);
        }
        /// <summary>
        /// Creates a simple logical unit with service name assigned
        /// </summary>
        /// <param name="serviceName"></param>
        /// <returns></returns>
        public virtual ILogicalUnit CreateUnit(string serviceName, bool isGuid = true)
        {
            // Same branching as CreateExpr: the flag reaches the constructor only when it is
            // false.
            if (isGuid)
                return new LogicalUnit(serviceName);
            return new LogicalUnit(serviceName, isGuid);
        }
        /// <summary>
        /// Creates a generic logical unit with service name assigned
        /// </summary>
        /// <param name="serviceName"></param>
        /// <param name="isGuid"></param>
        /// <returns></returns>
        public virtual ILogicalUnit CreateGUnit(string parentObjectName, string serviceName, bool isGuid = true)
        {
            // The flag reaches the GLogicalUnit constructor only when it is false.
            if (isGuid)
            {
                return new GLogicalUnit(parentObjectName, serviceName);
            }
            return new GLogicalUnit(parentObjectName, serviceName, isGuid);
        }
        /// <summary>
        /// Creates a unit without function header
        /// </summary>
        /// <returns></returns>
        public ILogicalUnit CreateUnitWithoutFunctionHeader()
        {
            return new Raw.RawLogicalUnit();
        }
        /// <summary>
        /// Creates a unit with service id but without function header 
        /// </summary>
        /// <param name="serviceName"></param>
        /// <returns></returns>
        public ILogicalUnit CreateUnitWithoutFunctionHeader(string serviceName)
        {
            return new Raw.RawLogicalUnit(serviceName);
        }
        /// <summary>
        /// Creates a logical compiler
        /// </summary>
        /// <returns></returns>
        public ILogicalCompiler CreateCompiler(bool generateDll = true)
        {
            // GenerateDll is set before the helper runs, so the reference list is built for an
            // already configured compiler.
            ILogicalCompiler lc = new LogicalCompiler
            {
                GenerateDll = generateDll
            };
            return CreateCompilerHelper(lc);
        }

        /// <summary>
        /// Creates a logical compiler
        /// </summary>
        /// <returns></returns>
        public ILogicalCompiler CreateCompilerScript(bool generateDll = true)
        {
            ILogicalCompiler lc = new LogicalCompilerScript
            {
                GenerateDll = generateDll
            };
            return CreateCompilerHelper(lc);
        }

        /// <summary>
        /// Helper method for creating the logical compiler
        /// </summary>
        /// <param name="lc"></param>
        /// <returns></returns>
        public virtual ILogicalCompiler CreateCompilerHelper(ILogicalCompiler lc)
        {
            // Locking on the list itself makes concurrent calls on the same compiler clear and
            // refill it one after another instead of interleaving.
            lock (lc.ImportList)
            {
                // Clearing first makes repeated calls on the same compiler rebuild the list rather
                // than append a second copy.
                lc.ImportList.Clear();

                // A false result (no snapshot, or any exception while building one) falls back to
                // writing the standard set straight into ImportList, so the standard references
                // are present either way.
                if (!TryAddDllReferencesSnapshot(lc))
                {
                    InsertStandardLibraries(lc);
                }

                if (ProjectSettingsHandler.UseNumericDll)
                {
                    // Checked with Contains so a path already in the standard set is not added
                    // twice.
                    if (!lc.ImportList.Contains(Paths.DotNumericsPath))
                    {
                        lc.ImportList.Add(Paths.DotNumericsPath);
                    }
                }

                // A remote viewer takes the user function library from its own folder.
                string path = ConfigSuite.RuntimeConfiguration.Program.IsRemoteViewer ? Paths.RemoteFunctionLibraryPath : Paths.FunctionLibraryPath;
                string customLibraryDll = Path.Combine(path, "SmartView.CustomLogic.UserFunction.dll");
                // The custom library is referenced only if the file exists at that moment.
                if (Paths.Exists(customLibraryDll) && !lc.ImportList.Contains(customLibraryDll))
                {
                    lc.ImportList.Add(customLibraryDll);
                }

                // The keys of ScriptReferences are used as reference entries; any already in the
                // list are skipped.
                foreach (string name in ProjectSettingsHandler.ScriptReferences.Keys)
                {
                    if (lc.ImportList.Contains(name))
                    {
                        continue;
                    }
                    lc.ImportList.Add(name);
                }
            }

            return lc;
        }

        /// <summary>
        /// Double-checked caching: a lock-free read serves the common case, and the lock is taken
        /// only to build a snapshot for a new fingerprint.
        /// </summary>
        private static bool TryAddDllReferencesSnapshot(ILogicalCompiler c)
        {
            try
            {
                // Computed on every call, even on a cache hit, so a changed runtime or install
                // directory is detected the next time a compiler is created.
                string fingerprint = BuildDllReferencesFingerprint();
                DllReferencesSnapshot cache = DllReferencesCache;

                // Unlocked check; a stale or missing snapshot sends the caller into the locked
                // rebuild.
                if (ReferenceEquals(cache, null) || !string.Equals(cache.Key, fingerprint, StringComparison.Ordinal))
                {
                    lock (DllReferencesLock)
                    {
                        // Re-read under the lock because another thread may have stored a matching
                        // snapshot while this one waited.
                        cache = DllReferencesCache;
                        if (ReferenceEquals(cache, null) || !string.Equals(cache.Key, fingerprint, StringComparison.Ordinal))
                        {
                            List<string> libs = new();
                            // The list is built into a separate List with this compiler's
                            // TryGetDll. Later compilers with the same fingerprint reuse the
                            // result without resolving the files again.
                            InsertStandardLibraries(c, libs);
                            DllReferencesSnapshot snapshot = new()
                            {
                                Key = fingerprint,
                                LcStandardReferences = libs.ToArray()
                            };
                            cache = snapshot;
                            // Stored only after Key and references are both set, so unlocked
                            // readers never see a half-built snapshot.
                            DllReferencesCache = snapshot;
                        }
                    }
                }

                if (ReferenceEquals(cache, null) || cache.LcStandardReferences == null)
                {
                    return false;
                }

                // Appends the cached entries to the compiler's own list; the array itself stays
                // shared in the snapshot.
                c.ImportList.AddRange(cache.LcStandardReferences);
                return true;
            }
            catch
            {
                // Any exception, including one from building the fingerprint, becomes false so the
                // caller falls back to InsertStandardLibraries.
                return false;
            }
        }

        private static void InsertStandardLibraries(ILogicalCompiler c)
        {
            // Fallback path: writes the standard set directly into the compiler's ImportList.
            InsertStandardLibraries(c, c.ImportList);
        }

        /// <summary>
        /// Adds a fixed, ordered set of references. Framework assemblies are resolved by TryGetDll
        /// in the directory of the assembly holding GCSettings, and application assemblies by
        /// Paths.AppendInstallPath.
        /// </summary>
        private static void InsertStandardLibraries(ILogicalCompiler c, IList<string> includeList)
        {
            string fwDir = Path.GetDirectoryName(typeof(GCSettings).GetTypeInfo().Assembly.Location);
            includeList.Add(c.TryGetDll(fwDir, "System.dll"));
            includeList.Add(c.TryGetDll(fwDir, "System.Net.NameResolution.dll"));
            includeList.Add(c.TryGetDll(fwDir, "System.Runtime.dll"));
            includeList.Add(c.TryGetDll(fwDir, "mscorlib.dll"));
            includeList.Add(c.TryGetDll(fwDir, "System.Core.dll"));
            includeList.Add(Paths.AppendInstallPath("Npgsql.dll"));
            includeList.Add(c.TryGetDll(fwDir, "System.Data.dll"));
            includeList.Add(c.TryGetDll(fwDir, "System.Data.Common.dll"));
            includeList.Add(Paths.AppendInstallPath("ServiceCommonTypes.dll"));
            includeList.Add(c.TryGetDll(fwDir, "System.Diagnostics.Process.dll"));
            includeList.Add(c.TryGetDll(fwDir, "System.ComponentModel.Primitives.dll"));
            includeList.Add(c.TryGetDll(fwDir, "System.Collections.dll"));
            includeList.Add(c.TryGetDll(fwDir, "System.Linq.dll"));
            includeList.Add(c.TryGetDll(fwDir, "System.IO.FileSystem.dll"));
            includeList.Add(c.TryGetDll(fwDir, "System.Net.Primitives.dll"));
            includeList.Add(c.TryGetDll(fwDir, "System.Net.NameResolution.dll"));
            includeList.Add(c.TryGetDll(fwDir, "System.Net.Sockets.dll"));
            includeList.Add(Paths.AppendInstallPath("Kernel.dll"));
            includeList.Add(Paths.AppendInstallPath("SVFunctionLibrary.dll"));
            includeList.Add(Paths.AppendInstallPath("ConfigSuite.dll"));
            includeList.Add(Paths.AppendInstallPath("WPFHelpers.dll"));

            // Windows adds System.Windows.Forms and LanguageEditor.dll, Linux adds
            // LanguageEditorLnx.dll, and any other platform adds neither.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                string windowsDir = GetWindowsBaseDirectory();
                includeList.Add(c.TryGetDll(windowsDir, "System.Windows.Forms.dll"));
                includeList.Add(Paths.AppendInstallPath("LanguageEditor.dll"));
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                includeList.Add(Paths.AppendInstallPath("LanguageEditorLnx.dll"));
            }

            // Added last on every platform, after the platform-specific entries.
            includeList.Add(Paths.AppendInstallPath("System.Data.SqlClient.dll"));
        }

        /// <summary>
        /// The key joins the platform with the normalized directories and the framework
        /// description, for example "linux|runtime=R|dll=D|wpf=|install=I|framework=F". A change in
        /// any part invalidates the cached snapshot.
        /// </summary>
        private static string BuildDllReferencesFingerprint()
        {
            string runtimeDir = RuntimeEnvironment.GetRuntimeDirectory();
            string dllDir = Path.GetDirectoryName(typeof(GCSettings).GetTypeInfo().Assembly.Location);
            // Stays empty off Windows, so the key ends up with "|wpf=" and nothing after it.
            string wpfDir = string.Empty;

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                wpfDir = GetWindowsBaseDirectory();
            }

            return GetPlatformKey() +
                "|runtime=" + NormalizeDllReferencesDirectory(runtimeDir) +
                "|dll=" + NormalizeDllReferencesDirectory(dllDir) +
                "|wpf=" + NormalizeDllReferencesDirectory(wpfDir) +
                "|install=" + NormalizeDllReferencesDirectory(Paths.InstallPath) +
                "|framework=" + RuntimeInformation.FrameworkDescription;
        }

        /// <summary>
        /// Returns a short fixed name for Windows, Linux and OSX, and the full OS description on
        /// any other platform, so such platforms still produce a distinct key.
        /// </summary>
        private static string GetPlatformKey()
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                return "windows";
            }

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                return "linux";
            }

            if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                return "osx";
            }

            return RuntimeInformation.OSDescription;
        }

        /// <summary>
        /// Makes equivalent paths produce the same key: "dir/sub/" and "dir/sub" both become the
        /// full path without a trailing separator. Null or whitespace gives an empty string.
        /// </summary>
        private static string NormalizeDllReferencesDirectory(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return string.Empty;
            }

            try
            {
                return Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            }
            catch
            {
                // If GetFullPath throws, the raw path with its trailing separators trimmed is
                // used, so the fingerprint can still be built.
                return path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            }
        }

        private static string GetWindowsBaseDirectory()
        {
            // If the System.Windows.Forms type cannot be resolved, the directory of the assembly
            // defining object is used instead.
            return Path.GetDirectoryName((Type.GetType("System.Windows.Forms.Control, System.Windows.Forms") ?? typeof(object)).GetTypeInfo().Assembly.Location);
        }

        /// <summary>
        /// Gets the typeof compiler
        /// </summary>
        public static Type CompilerType => typeof(LogicalCompiler);

        /// <summary>
        /// Creates a logical unit with a string containg function parameters type 
        /// </summary>
        /// <param name="serviceName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>

        public ILogicalUnit CreateUnitWithParameters(string serviceName, string parameters)
        {
            // The parameter string is split on commas, and each piece has spaces and parentheses
            // trimmed and is split on spaces. For "(int a, string b)" this adds "int", "a",
            // "string", "b", so ParametersTypes holds type and name in turn. Pieces with fewer
            // than two words are skipped, for example "()", and words after the second are
            // ignored.
            GLogicalUnitItem unit = new(serviceName);
            foreach(var param in parameters.Split(','))
            {
                string[] parts = param.Trim(' ', '(', ')').Split(' ');
                if (parts.Length < 2)
                {
                    continue;
                }
                unit.ParametersTypes.Add(parts[0]);
                unit.ParametersTypes.Add(parts[1]);
            }

            // Called only once the whole list is filled, so it sees every type and name pair.
            unit.SetParams();
            return unit;
		}

        /// <summary>
        /// Creates a generic logical unit with generic return type
        /// </summary>
        /// <param name="parentObjectName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public ILogicalUnit CreateGUnitWithParameters(string parentObjectName, string parameters)
        {
            // Parses the parameter string the same way as CreateUnitWithParameters, trimming and
            // splitting each piece anew for the check and for each of the two reads.
            GLogicalUnitItem unit = new(parentObjectName);
            foreach (var param in parameters.Split(','))
            {
                if (param.Trim(' ', '(', ')').Split(' ').Length < 2)
                    continue;
                unit.ParametersTypes.Add(param.Trim(' ', '(', ')').Split(' ')[0]);
                unit.ParametersTypes.Add(param.Trim(' ', '(', ')').Split(' ')[1]);
            }

            unit.SetParams();
            return unit;
        }

        /// <summary>
        /// Creates a generic logical unit with generic return type and Guid assigned 
        /// </summary>
        /// <param name="parentObjectName"></param>
        /// <param name="serviceName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public ILogicalUnit CreateGUnitWithParameters(string parentObjectName, string serviceName, string parameters)
        {
            // Same parsing again; only the constructor differs, taking both the parent object name
            // and the service name.
            GLogicalUnitItem unit = new(parentObjectName, serviceName);
            foreach (var param in parameters.Split(','))
            {
                if (param.Trim(' ', '(', ')').Split(' ').Length < 2)
                    continue;
                unit.ParametersTypes.Add(param.Trim(' ', '(', ')').Split(' ')[0]);
                unit.ParametersTypes.Add(param.Trim(' ', '(', ')').Split(' ')[1]);
            }

            unit.SetParams();
            return unit;
        }
       
        /// <summary>
        /// Creates a generic expression
        /// </summary>
        /// <param name="parentObjectName"></param>
        /// <returns></returns>
        public ILogicalExpr CreateGExprItem(string parentObjectName)
        {
            return new GLogicalExprItem(parentObjectName);
        }
		/// <summary>
		/// Creates a generic expression
		/// </summary>
		/// <param name="parentObjectName"></param>
		/// <param name="serviceName"></param>
		/// <returns></returns>
		public ILogicalExpr CreateGExprItem(string parentObjectName, string serviceName)
		{
			return new GLogicalExprItem(parentObjectName, serviceName);
		}


		/// <summary>
		/// Disposes the factory
		/// </summary>
		public void Dispose()
		{
			// Runs the cleanup and tells the garbage collector that no finalizer call is needed
			// for this instance.
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// Guards against repeated calls; after the first one, later calls do nothing.
			if (!disposedValue)
			{
				disposedValue = true;
			}
		}

		/// <summary>
		/// Pairs the fingerprint with the reference paths built for it, so a snapshot is reused
		/// only while the fingerprint still matches.
		/// </summary>
		private sealed class DllReferencesSnapshot
		{
			public string Key { get; set; }
			public string[] LcStandardReferences { get; set; }
		}
	}
}
