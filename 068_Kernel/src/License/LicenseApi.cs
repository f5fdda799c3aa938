/*
 * Tracks the application's licensing state by exchanging short semicolon-separated text requests
 * with an external license runtime and caching the answers in static fields. Every query goes
 * through SendMessage, which is serialized by one lock. On Windows it calls a native library on a
 * worker thread with timed retries; on Linux it runs a runtime executable through a shared control
 * file. CheckLicense takes one of two paths. The ticket-file path runs trial, block and activation
 * queries against a ticket folder; the dongle path compares a dongle signature with a stored
 * field. It then sets LicenseStatus and raises CheckLicenseFinalizeEvent. Product, DonglePath,
 * Fields and IsHardkey are lazily filled caches; setting IsHardkey or calling ResetCache clears
 * them so the next read asks the runtime again.
 */
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Security;
using Kernel.Helpers;
using Kernel.Messages;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Kernel.License
{
	/// <summary>
	/// Every member is static, so the status, caches and selected product below are shared by the
	/// whole process and seen by every caller.
	/// </summary>
	public class LicenseApi
	{
		/// <summary>
		/// Result of the latest CheckLicense run; only Trial, FirstTrial, Activated and Dongle let
		/// the execute check further down return true.
		/// </summary>
		public enum Status
		{
			None,
			Trial,
			/// <summary>
			/// Set either when the runtime reports no remaining trial time, or when field 10 of the
			/// request reply is "-11".
			/// </summary>
			TrialExpired,
			/// <summary>
			/// Used instead of Trial when the trial belongs to the alternate ticket product that
			/// SelectProduct can choose.
			/// </summary>
			FirstTrial,
			Activated,
			/// <summary>
			/// Set when field 10 of the request reply is "-25".
			/// </summary>
			Blocked,
			Dongle,
			/// <summary>
			/// A dongle folder was found, but its signature does not match the DongleSignature
			/// field stored in the ticket.
			/// </summary>
			DongleWithoutLicense
		}

		/// <summary>
		/// Handler type for the notification raised at the end of CheckLicense.
		/// </summary>
		public delegate void CheckLicenseFinalize();

        /// <summary>
        /// Raised only when CheckLicense finishes without an exception, on the thread that ran the
        /// check; for CheckLicenseAsync that is a pool thread.
        /// </summary>
        public static event CheckLicenseFinalize CheckLicenseFinalizeEvent = null;

		/// <summary>
		/// Starts as None in the static constructor and is written only by the Check methods below.
		/// </summary>
		public static LicenseApi.Status LicenseStatus;

        /// <summary>
        /// Written only by CheckTrial as the current time plus the remaining seconds, and reset to
        /// null when no trial answer is found.
        /// </summary>
        public static DateTime? ExpirationDate;

        /// <summary>
        /// When non-empty, GetRequestMessage prefixes every request with "AC=&lt;code&gt;$";
        /// ReadLicenseActivationCode fills it from the ticket fields.
        /// </summary>
        public static string ActivationCode;

        /// <summary>
        /// Marker that the runtime can return instead of a dongle folder; CheckDongle matches it by
        /// Contains, SelectProduct by equality.
        /// </summary>
        public const string DongleNotFound = "DongleNotFound";

        /// <summary>
        /// Field key matched case-sensitively by ReadLicenseActivationCode.
        /// </summary>
        public const string ActivationCodeString = "ActivationCode";

		/// <summary>
		/// Base name of the main ticket file (this name plus ".Ticket") and the value Product falls
		/// back to.
		/// </summary>
		public const string ProductName = "QuamelinSmartViewLicense";

        /// <summary>
        /// Backing value of Location; "Shared" is a marker meaning the folder must be asked from
        /// the runtime through GetSharedLocation.
        /// </summary>
        private static string Location_field;

        public static bool IsTrial;

        public static string ExpirationCode;

        /// <summary>
        /// Set to true after CheckLicense completes; CheckLicenseWaiting clears it before starting
        /// a new check.
        /// </summary>
        private static bool LicenseChecked;

		/// <summary>
		/// Three-state cache: null until IsHardkey first reads the configuration.
		/// </summary>
		private static bool? HardKeyDongle;

		/// <summary>
		/// Cleared by the IsHardkey setter so that the next Product read selects the product again.
		/// </summary>
		private static bool ProductSelected;

		/// <summary>
		/// True while SelectProduct runs; GetRequestMessage then returns "" without contacting the
		/// runtime.
		/// </summary>
		private static bool SelectingProduct;

        /// <summary>
        /// Serializes appends to the diagnostic log file across threads.
        /// </summary>
        private static readonly object LogLock;

        /// <summary>
        /// Cached answer of IsSelectLicense; null until it is first computed.
        /// </summary>
        private static bool? testMode;

        private static string _diagnosticLogPath;

        private static string product;

		/// <summary>
		/// Both values are filled together from one DongleFolderSignature reply and cleared
		/// together by ResetCache.
		/// </summary>
		private static string donglePath, dongleSignature;

		/// <summary>
		/// Cache of ticket fields keyed by field name; an empty dictionary counts as "not loaded".
		/// </summary>
		private static Dictionary<string, string> fields_;

        /// <summary>
        /// Allows only one exchange with the license runtime at a time; it is held for the whole
        /// retry loop of a request.
        /// </summary>
        private static readonly object SendLock;

		/// <summary>
		/// Product whose ticket every request names; reading it before a selection is made, or
		/// while it is empty, runs SelectProduct first.
		/// </summary>
		public static string Product
		{
            get
            {
                // The static constructor sets product to "", so the first read always triggers
                // selection.
                if (!ProductSelected || string.IsNullOrEmpty(product))
                {
                    SelectProduct();
                }
                return product;
            }
            set
			{
				product = value;
			}
		}

		public static string DonglePath
		{
			get
			{
				// The runtime answers "folder;signature". For example, "D;S" gives path "D" and
				// signature "S". Any other shape, including "" after a failed request, leaves
				// donglePath null, so the next read asks again.
				string[] array;
				if (donglePath == null)
				{
					array = GetDongleFolderSignature().Split(';');
					if (array.Length == 2)
					{
						donglePath = array[0];
						dongleSignature = array[1];
					}
				}
				return donglePath;
			}
		}

        /// <summary>
        /// Parses the FieldReadAll reply into name/value pairs. Records are separated by "|" and
        /// hold four ";" parts, of which part 0 is the name and part 2 the value. For example,
        /// "Tags;a;500;b|Clients;a;3;b" gives Tags=500 and Clients=3.
        /// </summary>
        public static Dictionary<string, string> Fields
        {
            get
            {
                // The cache is reused only when non-empty, so a ticket with no fields is read from
                // the runtime on every access.
                if (fields_ == null || fields_.Count == 0)
                {
                    fields_ = new Dictionary<string, string>();
                    string text = FieldReadAll();
                    if (text != null)
                    {
                        foreach (string text2 in text.Split(new string[] { "|" }, StringSplitOptions.None))
                        {
                            string[] array = text2.Split(new string[] { ";" }, StringSplitOptions.None);
                            // Records without exactly four parts are skipped; a repeated name
                            // overwrites the earlier value.
                            if (array.Length == 4)
                            {
                                string text3 = array[0];
                                string text4 = array[2];
                                if (!fields_.ContainsKey(text3))
                                    fields_.Add(text3, text4);
                                else
                                    fields_[text3] = text4;
                            }
                        }
                    }
                }
                return fields_;
            }
        }

		public static string Location
        {
            get
            {
                // A null or empty assignment falls back to the "Shared" marker.
                if (string.IsNullOrEmpty(Location_field))
                {
                    Location_field = "Shared";
                }
                return Location_field;
            }
            set
            {
                Location_field = value;
            }
        }

		/// <summary>
		/// Picks the product whose ticket is used. The main ticket wins when it exists. Otherwise
		/// the alternate ticket is tried by running a full CheckLicense under it, and is kept only
		/// if that yields a usable status; every other outcome falls back to ProductName.
		/// </summary>
		public static void SelectProduct()
		{
            // While this flag is set, nested GetRequestMessage calls return "" at once; the
            // finally block clears it even if a lookup throws.
            SelectingProduct = true;
            try
            {
                // Marked done up front, so later Product reads with a non-empty product skip
                // selection even if this run fails.
                ProductSelected = true;
                string path2 = "";
                string text = null;
                bool flag2 = false;

                // In ticket-file mode, both tickets are looked for in the shared folder. A ticket
                // found only in the install folder is moved into the shared folder. flag2 records
                // whether either ticket is now present.
                if (!IsHardkey)
                {
                    string sharedLocation = GetSharedLocation();
                    path2 = Path.Combine(sharedLocation, ProductName + ".Ticket");
                    if (File.Exists(path2))
                    {
                        flag2 = true;
                    }
                    else
                    {
                        string text3 = Kernel.Helpers.Paths.AppendInstallPath(ProductName + ".Ticket");
                        if (File.Exists(text3))
                        {
                            File.Move(text3, path2);
                            flag2 = true;
                        }
                    }
                    text = Path.Combine(sharedLocation, "QUAMELINSmartView.Ticket");
                    if (File.Exists(text))
                    {
                        flag2 = true;
                    }
                    else
                    {
                        string text2 = Kernel.Helpers.Paths.AppendInstallPath("QUAMELINSmartView.Ticket");
                        if (File.Exists(text2))
                        {
                            File.Move(text2, text);
                            flag2 = true;
                        }
                    }
                }
                else
                {
                    // In dongle mode, any found dongle folder counts as a ticket location without
                    // checking files; FormPath builds the main ticket path under it.
                    string dongle = DonglePath;
                    if (!string.IsNullOrEmpty(dongle) && dongle != LicenseApi.DongleNotFound)
                    {
                        path2 = Kernel.Helpers.Paths.FormPath(DonglePath, ProductName + ".Ticket");
                        flag2 = true;
                    }
                }

                // No ticket location at all: default to the main product.
                if (!flag2)
                {
                    Product = ProductName;
                    return;
                }
                // An existing main ticket takes precedence over the alternate one.
                if (File.Exists(path2))
                {
                    Product = ProductName;
                    return;
                }
                if (IsHardkey)
                {
                    // In dongle mode the alternate ticket is looked for in the dongle folder
                    // rather than the shared folder.
                    text = Kernel.Helpers.Paths.FormPath(DonglePath, "QUAMELINSmartView.Ticket");
                }
                if (!string.IsNullOrEmpty(text) && File.Exists(text))
                {
                    // Product is assigned before CheckLicense so that the check queries the
                    // alternate ticket, and SelectingProduct is cleared so its trial and block
                    // queries actually reach the runtime.
                    Product = "QUAMELINSmartView";
                    SelectingProduct = false;
                    CheckLicense();
                    // Blocked, None and DongleWithoutLicense are not in this list, so those
                    // results fall through to the main product.
                    if (LicenseStatus == LicenseApi.Status.Activated || LicenseStatus == LicenseApi.Status.Dongle || LicenseStatus == LicenseApi.Status.Trial || LicenseStatus == LicenseApi.Status.TrialExpired || LicenseStatus == LicenseApi.Status.FirstTrial)
                    {
                        return;
                    }
                }
                Product = ProductName;
            }
            finally
            {
                SelectingProduct = false;
            }
        }

        /// <summary>
        /// Hard-key (dongle) mode holds only when the configuration value "LicenseType" is exactly
        /// "Hardkey"; a missing or other value means ticket-file mode.
        /// </summary>
        public static bool IsHardkey
        {
            get
            {
                if (HardKeyDongle == null)
                {
                    HardKeyDongle = new bool?(Config.GetConfigurationValue("LicenseType") == "Hardkey");
                }
                return HardKeyDongle.Value;
            }
            set
            {
                // Caches are cleared before the new mode is stored, so no ticket fields or dongle
                // folder from the old mode survive; the flag cleared at the end makes the next
                // Product read select again.
                ResetCache();
                HardKeyDongle = new bool?(value);
                string configurationValue = "Softkey";
                if (value)
                    configurationValue = "Hardkey";
                Config.SetConfigurationValue("LicenseType", configurationValue);
                ProductSelected = false;
            }
        }

		/// <summary>
		/// fields_ is emptied rather than set to null; the Fields getter treats both the same and
		/// reloads on next access. Clearing donglePath forces DonglePath to query the runtime
		/// again.
		/// </summary>
		public static void ResetCache()
		{
            if (fields_ != null)
				fields_.Clear();
			donglePath = null;
            dongleSignature = null;
		}

        /// <summary>
        /// Win32 call used to point the process's standard output (-11) and standard error (-12)
        /// handles at another handle.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern int SetStdHandle(int device, IntPtr handle);

        /// <summary>
        /// Native license runtime entry point. The code passes the request in the buffer with its
        /// length, and treats the return value as the length of the reply left at the start of the
        /// buffer.
        /// </summary>
        [DllImport("QuickLicenseRuntime64.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int QuickLicenseRTXW(StringBuilder p0, int p1);

        /// <summary>
        /// Decides whether diagnostics are written: true when the process is named LicenseRegister
        /// (any case) or QUAMELIN_LICENSE_DIAG is set. The result is cached, so a later change to
        /// the variable has no effect.
        /// </summary>
        private static bool IsSelectLicense()
        {
            bool isSelectLicense;
            string diagnosticValue;
            string normalizedValue;
            bool diagnosticsEnabled;
            if (testMode.HasValue)
            {
                return testMode.Value;
            }
            try
            {
                isSelectLicense = string.Equals(Process.GetCurrentProcess().ProcessName, "LicenseRegister", StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                isSelectLicense = false;
            }
            diagnosticValue = Environment.GetEnvironmentVariable("QUAMELIN_LICENSE_DIAG");
            if (string.IsNullOrWhiteSpace(diagnosticValue))
            {
                diagnosticsEnabled = false;
            }
            else
            {
                normalizedValue = diagnosticValue.Trim();
                // The value is trimmed and matched without case, so " Yes " enables diagnostics,
                // while "2" or "enabled" does not.
                diagnosticsEnabled = (string.Equals(normalizedValue, "1", StringComparison.OrdinalIgnoreCase) || string.Equals(normalizedValue, "true", StringComparison.OrdinalIgnoreCase) || string.Equals(normalizedValue, "yes", StringComparison.OrdinalIgnoreCase) || string.Equals(normalizedValue, "on", StringComparison.OrdinalIgnoreCase));
            }
            testMode = new bool?(isSelectLicense || diagnosticsEnabled);
            return testMode.Value;
        }

        /// <summary>
        /// The path is computed once and cached: a file in the application base directory, or a
        /// temp-folder file if building that path throws.
        /// </summary>
        private static string GetDiagnosticLogPath()
        {
            string diagnosticLogPath;
            if (!string.IsNullOrEmpty(_diagnosticLogPath))
            {
                diagnosticLogPath = _diagnosticLogPath;
            }
            else
            {
                try
                {
                    _diagnosticLogPath = Path.Combine(AppContext.BaseDirectory, "LicenseRegister_diag.log");
                }
                catch
                {
                    _diagnosticLogPath = Path.Combine(Path.GetTempPath(), "LicenseApi_diag.log");
                }
                diagnosticLogPath = _diagnosticLogPath;
            }
            return diagnosticLogPath;
        }

        /// <summary>
        /// Prepares a request for the log. The dongle key token is masked first, then the result is
        /// cut to 160 characters plus "...". For example, a 200-character payload becomes 163
        /// characters, and null or "" becomes "&lt;empty&gt;".
        /// </summary>
        private static string SanitizePayload(string payload)
        {
            string sanitizedPayload;
            if (string.IsNullOrEmpty(payload))
            {
                sanitizedPayload = "<empty>";
            }
            else
            {
                sanitizedPayload = payload.Replace("DONGLE_KEY_PLACEHOLDER", "*****");
                if (sanitizedPayload.Length > 160)
                {
                    sanitizedPayload = sanitizedPayload.Substring(0, 160) + "...";
                }
            }
            return sanitizedPayload;
        }

        /// <summary>
        /// Does nothing unless IsSelectLicense is true. Monitor.Enter with the ref flag makes the
        /// finally release the lock only if it was taken, and file errors are swallowed so logging
        /// never breaks a license query.
        /// </summary>
        private static void WriteDiagnostic(string message)
        {
            object lockObject;
            bool lockAcquired;
            string output;
            if (!IsSelectLicense())
            {
                return;
            }
            lockObject = LogLock;
            lockAcquired = false;
            try
            {
                Monitor.Enter(lockObject, ref lockAcquired);
                try
                {
                    // Produces lines such as "[14:03:07.125] [LicenseApi] message".
                    output = string.Concat(new string[]
                    {
                        "[",
                        DateTime.Now.ToString("HH:mm:ss.fff"),
                        "] [LicenseApi] ",
                        message,
                        Environment.NewLine
                    });
                    File.AppendAllText(GetDiagnosticLogPath(), output);
                }
                catch
                {
                    // Silently ignore diagnostic logging failures.
                }
            }
            finally
            {
                if (lockAcquired)
                {
                    Monitor.Exit(lockObject);
                }
            }
        }

        /// <summary>
        /// Single entry for every runtime request; it returns the reply text or null on any
        /// failure, which callers turn into "" or false.
        /// </summary>
        public static string SendMessage(string message)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                return SendMessageLinux(message);
            }
            return SendMessageWindows(message);
        }

        /// <summary>
        /// Sends one request to the native runtime, retrying with longer waits, and returns the
        /// reply cut to the length the runtime reports, or null.
        /// </summary>
        private static string SendMessageWindows(string message)
        {
            try
            {
                int nSize;
                StringBuilder buffer;
                string request;
                Stopwatch totalWatch = Stopwatch.StartNew();
                WriteDiagnostic($"SendMessageWindows: start. Message='{SanitizePayload(message)}'. IsHardkey={IsHardkey}.");
                // Eight tries with growing waits: 3×20 s + 3×40 s + 2×60 s gives at most 300 s
                // before giving up.
                int[] timeouts = new int[] { 20000, 20000, 20000, 40000, 40000, 40000, 60000, 60000 };
                int bufferLength = 4096;
                buffer = new StringBuilder();
                request = message;
                // nSize keeps the real request length while the text is padded with spaces to 4096
                // characters. For example, a 30-character request gets 4066 spaces and the native
                // call is told 30, leaving room in the buffer for the reply.
                nSize = request.Length;
                for (int i = nSize; i < bufferLength; i++)
                {
                    request += " ";
                }
                if (IsHardkey)
                {
                    // In dongle mode, the request is copied to the dump file with the key token
                    // masked.
                    SendToDump(message.Replace("DONGLE_KEY_PLACEHOLDER", "*****"));
                }

                lock (SendLock)
                {
                    bool completed = false;
                    for (int attempt = 0; attempt < timeouts.Length; attempt++)
                    {
                        int tryNumber = attempt + 1;
                        Stopwatch attemptWatch = Stopwatch.StartNew();
                        WriteDiagnostic($"SendMessageWindows: try {tryNumber}/{timeouts.Length} started. Timeout={timeouts[attempt]}ms.");
                        // Each try runs the native call on a fresh thread so the caller can wait
                        // with a timeout. A thread that times out is not stopped, but IsBackground
                        // keeps it from holding the process open.
                        Thread thread = new Thread(() =>
                        {
                            using (AnonymousPipeServerStream pipe = new AnonymousPipeServerStream())
                            using (StreamWriter writer = new StreamWriter(pipe))
                            {
                                writer.AutoFlush = true;
                                IntPtr handle = pipe.SafePipeHandle.DangerousGetHandle();
                                // For the duration of the call, console writers and the Win32
                                // output and error handles point at an anonymous pipe, so text the
                                // native code prints goes into the pipe instead of the console.
                                Console.SetOut(writer);
                                Console.SetError(writer);
                                SetStdHandle(-11, handle);
                                SetStdHandle(-12, handle);
                                // The lambda writes the returned length into the captured nSize,
                                // which the outer method reads after Join.
                                nSize = QuickLicenseRTXW(buffer.Append(request), nSize);
                            }
                        });
                        thread.IsBackground = true;
                        thread.Start();
                        // Join returns false when the wait runs out, and the loop moves on to the
                        // next, longer timeout.
                        if (thread.Join(timeouts[attempt]))
                        {
                            attemptWatch.Stop();
                            completed = true;
                            WriteDiagnostic($"SendMessageWindows: try {tryNumber}/{timeouts.Length} completed in {attemptWatch.ElapsedMilliseconds}ms. ThreadState={thread.ThreadState}. nSize={nSize}.");
                            break;
                        }
                        attemptWatch.Stop();
                        WriteDiagnostic($"SendMessageWindows: try {tryNumber}/{timeouts.Length} timed out after {attemptWatch.ElapsedMilliseconds}ms. ThreadState={thread.ThreadState}.");
                    }

                    // Once every try has timed out, the failure is logged to the runtime log and
                    // the dump file and null is returned.
                    if (!completed)
                    {
                        totalWatch.Stop();
                        WriteDiagnostic($"SendMessageWindows: all tries timed out. Total elapsed={totalWatch.ElapsedMilliseconds}ms.");
                        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.System, StringTable.LicenseApi_NoResponse_Error);
                        SendToDump("SendMessage(Exception): " + StringTable.LicenseApi_NoResponse_Error);
                        return null;
                    }
                }

                request = buffer.ToString();
                // The reported length must be shorter than the buffer. For example, with a
                // 4096-character buffer and nSize 12, the reply is the first 12 characters; an
                // nSize at or beyond the buffer length gives null.
                if (request.Length <= nSize)
                {
                    totalWatch.Stop();
                    WriteDiagnostic($"SendMessageWindows: completed with empty or invalid response buffer. Total elapsed={totalWatch.ElapsedMilliseconds}ms. BufferLength={request.Length}, nSize={nSize}.");
                    return null;
                }
                string response = request.Substring(0, nSize);
                totalWatch.Stop();
                WriteDiagnostic($"SendMessageWindows: success. Total elapsed={totalWatch.ElapsedMilliseconds}ms. ResponseLength={response.Length}.");
                if (IsHardkey)
                {
                    SendToDump("Res:\n\t" + response);
                }
                return response;
            }
            catch (Exception ex)
            {
                WriteDiagnostic("SendMessageWindows: exception " + ex.GetType().Name + ": " + ex.Message);
                SendToDump("SendMessage(Exception): " + ex.Message);
            }
            return null;
        }

        /// <summary>
        /// On Linux, the runtime executable in the install folder exchanges text through
        /// /var/ticket/Control.data, used as both input and output. The request is written with a
        /// "REQUEST:" prefix and the reply is read back with "RESPONSE:" removed.
        /// </summary>
        private static string SendMessageLinux(string message)
        {
            try
            {
                if (IsHardkey)
                {
                    SendToDump(message.Replace("DONGLE_KEY_PLACEHOLDER", "*****"));
                }
                lock (SendLock)
                {
                    int attempts = 0;
                    while (true)
                    {
                        // A missing runtime executable ends the request at once with no retry.
                        string runtimePath = Kernel.Helpers.Paths.InstallPath + "/QuickLicenseRT";
                        if (!File.Exists(runtimePath))
                        {
                            RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.System, StringTable.LicenseApi_NoResponse_Error);
                            SendToDump("SendMessage(Exception): " + StringTable.LicenseApi_NoResponse_Error);
                            return null;
                        }
                        // The executable permission is set again before every start.
                        Kernel.Helpers.LinuxHelper.SetFileExecutablePermission(runtimePath);
                        Process process = new Process();
                        process.StartInfo.FileName = runtimePath;
                        process.StartInfo.UseShellExecute = false;
                        process.StartInfo.CreateNoWindow = true;
                        // Without the /var/ticket folder, the runtime is run once with no
                        // arguments and waited on without a limit, and the request returns null.
                        if (!Directory.Exists("/var/ticket"))
                        {
                            process.Start();
                            process.WaitForExit();
                            return null;
                        }
                        string controlFile = "/var/ticket/Control.data";
                        if (!File.Exists(controlFile))
                        {
                            File.Create(controlFile).Dispose();
                        }
                        string arguments = "-input \"" + controlFile + "\" -output \"" + controlFile + "\"";
                        process.StartInfo.Arguments = arguments;
                        File.WriteAllText(controlFile, "REQUEST:" + message);
                        // A failed start or a run longer than 10 s is logged and returns null
                        // without a retry.
                        if (!process.Start() || !process.WaitForExit(10000))
                        {
                            RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.System, StringTable.LicenseApi_NoResponse_Error);
                            SendToDump("SendMessage(Exception): " + StringTable.LicenseApi_NoResponse_Error);
                            return null;
                        }
                        // Non-empty file content counts as the reply; Replace removes every
                        // "RESPONSE:" occurrence, not only a leading one.
                        string response = File.ReadAllText(controlFile);
                        if (!string.IsNullOrEmpty(response))
                        {
                            return response.Replace("RESPONSE:", "");
                        }
                        // An empty file triggers another run; attempts counts from 0 to 5, so
                        // there are at most six runs.
                        if (attempts == 5)
                        {
                            RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.System, StringTable.LicenseApi_NoResponse_Error);
                            SendToDump("SendMessage(Exception): " + StringTable.LicenseApi_NoResponse_Error);
                            return null;
                        }
                        attempts++;
                    }
                }
            }
            catch (Exception ex)
            {
                SendToDump("SendMessage(Exception): " + ex.Message);
                // The console message uses ANSI escape codes to print in bold red.
                Console.WriteLine("\n\u001B[1;31mThe License validation failed due to an error: " + ex.Message + ". Please contact support for further information.\u001B[0m\n");
            }
            return null;
        }

		/// <summary>
		/// Puts every cache in its "not loaded" state, so the first reads of Product, IsHardkey,
		/// DonglePath and Fields query configuration or the runtime.
		/// </summary>
		static LicenseApi()
		{
            testMode = null;
            _diagnosticLogPath = null;
            LogLock = new object();
            LicenseStatus = LicenseApi.Status.None;
            LicenseChecked = false;
            product = "";
            ActivationCode = string.Empty;
            ExpirationCode = "";
            ProductSelected = false;
            SelectingProduct = false;
            fields_ = null;
            HardKeyDongle = null;
            SendLock = new object();
            Location_field = "Shared";
        }

        /// <summary>
        /// TrialExpired, Blocked, None and DongleWithoutLicense all return false.
        /// </summary>
        public static bool CanExecuteQuamelinSmartView()
        {
            return LicenseStatus == LicenseApi.Status.Trial || LicenseStatus == LicenseApi.Status.FirstTrial || LicenseStatus == LicenseApi.Status.Activated || LicenseStatus == LicenseApi.Status.Dongle;
        }

		/// <summary>
		/// Refreshes LicenseStatus. In ticket-file mode the order is: no ticket means None;
		/// otherwise a trial answer wins, then a block answer, then an activation query. If all of
		/// them fail, the status keeps its previous value. Dongle mode only runs CheckDongle.
		/// </summary>
		public static void CheckLicense()
		{
			try
			{
                if (!IsHardkey)
                {
                    // Location is reset to the marker because FieldReadAll in dongle mode may have
                    // set it to the dongle folder.
                    Location = "Shared";
                    if (CheckLicenseExists())
                    {
                        // CheckTrial returns false after a reactivation failure too, so the block
                        // and ticket checks still run and can replace TrialExpired with Blocked or
                        // Activated.
                        if (!CheckTrial())
                        {
                            if (!CheckBlocked())
                            {
                                CheckTicket();
                            }
                        }
                    }
                    else
                    {
                        LicenseStatus = LicenseApi.Status.None;
                    }
                }
                else
                {
                    CheckDongle();
                }

                // An exception inside the checks is swallowed before this point, so LicenseChecked
                // stays unchanged and the event is not raised.
                LicenseChecked = true;
                if (CheckLicenseFinalizeEvent != null)
                    CheckLicenseFinalizeEvent();
			}
			catch
			{
			}
		}

        /// <summary>
        /// Resolves the marker through the runtime on each call. If that lookup returns "",
        /// Path.Combine yields just the file name, which is then looked up relative to the current
        /// directory.
        /// </summary>
        public static bool CheckLicenseExists()
        {
            string text = Location;
            if (Location == "Shared")
            {
                text = GetSharedLocation();
            }
            return File.Exists(Path.Combine(text, Product + ".Ticket"));
        }

		/// <summary>
		/// async void, so callers cannot await it or see its exceptions; CheckLicenseFinalizeEvent
		/// is the only completion signal.
		/// </summary>
		public static async void CheckLicenseAsync()
        {
            await Task.Run(delegate
            {
                CheckLicenseWaiting();
            });
        }

		/// <summary>
		/// Waits at most 60 s for the check. After a timeout it returns while the check keeps
		/// running on the pool thread.
		/// </summary>
		public static void CheckLicenseWaiting()
        {
            LicenseChecked = false;
            if (!LicenseChecked)
            {
                Task.Run(delegate
                {
                    CheckLicense();
                }).Wait(60000);
            }
        }

		/// <summary>
		/// A reply of null or "0" returns false and leaves LicenseStatus untouched; any other reply
		/// marks the license Activated.
		/// </summary>
		public static bool CheckTicket()
		{
			string request = SendMessage("GetActivationCode;" + Location + ";" + Product + ";570923");
			if (request == null || request == "0")
			{
				return false;
			}
			LicenseStatus = LicenseApi.Status.Activated;
			return true;
		}

        /// <summary>
        /// A null DonglePath (the folder query failed) returns false without touching the status. A
        /// folder containing the not-found marker also returns false. Any other folder first sets
        /// DongleWithoutLicense and upgrades to Dongle only when the signature equals the ticket's
        /// DongleSignature field exactly.
        /// </summary>
        public static bool CheckDongle()
        {
            if (DonglePath != null)
            {
                if (DonglePath.Contains(DongleNotFound))
                {
                    return false;
                }
                LicenseStatus = LicenseApi.Status.DongleWithoutLicense;
                if (string.IsNullOrEmpty(dongleSignature))
                {
                    // The signature is fetched separately only when the folder reply did not
                    // already supply one.
                    dongleSignature = GetDongleSignature();
                }
                string value;
                if (ReadFields().TryGetValue("DongleSignature", out value) && dongleSignature == value)
                {
                    LicenseStatus = LicenseApi.Status.Dongle;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the remaining trial time in seconds. For example, 3600 gives Trial (or FirstTrial
        /// for the alternate product) with ExpirationDate one hour ahead, while -60 gives
        /// TrialExpired with a date one minute in the past.
        /// </summary>
        public static bool CheckTrial()
        {
            // Only the exchange with the runtime happens here; the reply is not used.
            GetRequestMessage();
            string text = SendMessage("TimeRemainingGet;" + Location + ";" + Product + ";570923");
            // A null reply, "999999999" or a non-integer reply counts as no trial and clears
            // ExpirationDate.
            if (text != null && text != "999999999")
            {
                int num;
                if (int.TryParse(text, out num))
                {
                    if (num <= 0)
                    {
                        LicenseApi.LicenseStatus = LicenseApi.Status.TrialExpired;
                        LicenseApi.ExpirationDate = new DateTime?(DateTime.Now.AddSeconds((double)num));
                        return true;
                    }
                    // Positive time combined with the "-11" code: the helper sets TrialExpired,
                    // and false lets CheckLicense go on to the block and ticket checks.
                    if (CheckReactivationFailed())
                    {
                        LicenseApi.ExpirationDate = new DateTime?();
                        return false;
                    }
                    LicenseStatus = LicenseApi.Status.Trial;
                    // FirstTrial marks a trial running under the alternate ticket product.
                    if (Product == "QUAMELINSmartView")
                    {
                        LicenseStatus = LicenseApi.Status.FirstTrial;
                    }
                    LicenseApi.ExpirationDate = new DateTime?(DateTime.Now.AddSeconds((double)num));
                    return true;
                }
            }
            LicenseApi.ExpirationDate = new DateTime?();
            return false;
        }

        /// <summary>
        /// Splits the request reply on ";" and needs at least 12 parts. Field 10 equal to "-25"
        /// means Blocked and "-11" means TrialExpired. An empty reply, as returned during product
        /// selection, gives a single part and false.
        /// </summary>
        public static bool CheckBlocked()
        {
            string[] array = GetRequestMessage().Split(new string[] { ";" }, StringSplitOptions.None);
            if (array.Length > 11 && array[10] == "-25")
            {
                LicenseApi.LicenseStatus = LicenseApi.Status.Blocked;
                return true;
            }
            if (array.Length > 11 && array[10] == "-11")
            {
                LicenseApi.LicenseStatus = LicenseApi.Status.TrialExpired;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same test as the "-11" branch of CheckBlocked, but it sends its own request.
        /// </summary>
        public static bool CheckReactivationFailed()
        {
            string[] array = GetRequestMessage().Split(new string[] { ";" }, StringSplitOptions.None);
            if (array.Length > 11 && array[10] == "-11")
            {
                LicenseApi.LicenseStatus = LicenseApi.Status.TrialExpired;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns "" when the runtime gives no reply.
        /// </summary>
        public static string GetDongleSignature()
        {
            string text = SendMessage("DongleSignature;DONGLE_KEY_PLACEHOLDER");
            if (text != null)
            {
                return text;
            }
            return "";
        }

        public static string GetDongleTicketFolder()
        {
            string text = SendMessage("DongleTicketFolder;DONGLE_KEY_PLACEHOLDER");
            if (text != null)
            {
                string text2 = text;
                return text2;
            }
            return "";
        }

        /// <summary>
        /// The reply is the "folder;signature" pair that DonglePath splits.
        /// </summary>
        public static string GetDongleFolderSignature()
        {
            string text = SendMessage("DongleFolderSignature;DONGLE_KEY_PLACEHOLDER");
            if (text != null)
            {
                string text2 = text;
                return text2;
            }
            return "";
        }

        /// <summary>
        /// Returns "" when the runtime gives no reply.
        /// </summary>
        public static string GetRequestNumber()
        {
            string request = SendMessage("RequestNumber;");
            if (request == null)
            {
                return "";
            }
            return request;
        }

        /// <summary>
        /// Builds "AC=&lt;code&gt;$&lt;location&gt;;&lt;product&gt;;4.0;570923;;", where the AC
        /// part appears only when ActivationCode is set. For example, code K, location Shared and
        /// product P give "AC=K$Shared;P;4.0;570923;;". The Location value is sent as it stands, so
        /// the "Shared" marker is not resolved here.
        /// </summary>
        public static string GetRequestMessage()
        {
            if (SelectingProduct)
            {
                return "";
            }
            string arg = "";
            if (!string.IsNullOrEmpty(ActivationCode))
            {
                arg = "AC=" + ActivationCode + "$";
            }
            string request = SendMessage(string.Concat(new string[] { arg, Location, ";", Product, ";4.0;570923;;" }));
            if (request == null)
            {
                return "";
            }

            return request;
        }

        /// <summary>
        /// Sends the given code in the GetRequestMessage format and discards the reply. It does not
        /// store the code, and LicenseStatus changes only when CheckLicense runs again.
        /// </summary>
        public static void Activate(string X)
        {
            SendMessage(string.Concat(new string[] { "AC=", X, "$", Location, ";", Product, ";4.0;570923;;" }));
        }

        /// <summary>
        /// The last field is the literal text "BlockCode"; a failed request returns "".
        /// </summary>
        public static string Block()
        {
            string text = SendMessage(string.Concat(new string[] { "LicenseBlock;", Location, ";", Product, ";570923;BlockCode" }));
            if (text == null)
            {
                return "";
            }
            return text;
        }

        /// <summary>
        /// An empty or null code sends nothing and returns "".
        /// </summary>
        public static string UnBlock(string UnBlockCode)
        {
            if (!string.IsNullOrEmpty(UnBlockCode))
            {
                string text = SendMessage(string.Concat(new string[] { "LicenseUnBlock;", Location, ";", Product, ";570923;", UnBlockCode }));
                if (text != null)
                {
                    return text;
                }
            }
            return "";
        }

        /// <summary>
        /// Not cached: every call is a runtime round trip, and a failure gives "".
        /// </summary>
        public static string GetSharedLocation()
        {
            string request = SendMessage("SharedTicketFolder");
            if (request != null)
            {
                return request;
            }
            return "";
        }

        /// <summary>
        /// The parameter hides the static ExpirationCode field, which is left unchanged. The reply
        /// is compared in upper case, so "success" and "Success" both count.
        /// </summary>
        public static bool ApplyExpirationCode(string ExpirationCode)
        {
            string text = SendMessage(string.Concat(new string[] { "ExpirationCode;", Location, ";", Product, ";570923;", ExpirationCode }));
            return text != null && text.ToUpper() == "SUCCESS";
        }

        /// <summary>
        /// Copies known ticket fields into ProjectInfo.LicenseInfo. Keys are matched
        /// case-insensitively and unknown keys are ignored.
        /// </summary>
        public static void FillLicenseInformations()
        {
            foreach (KeyValuePair<string, string> keyValuePair in ReadFields())
            {
                string text = keyValuePair.Key.ToUpper();
                if (text == "TAGS")
                {
                    int num;
                    if (int.TryParse(keyValuePair.Value, out num))
                    {
                        ProjectInfo.LicenseInfo.NumberOfTags = num;
                    }
                    else
                    {
                        // A Tags value that is not an integer falls back to 150 tags.
                        ProjectInfo.LicenseInfo.NumberOfTags = 150;
                    }
                }
                else if (text == "CLIENTS")
                {
                    int num3;
                    if (!int.TryParse(keyValuePair.Value, out num3))
                    {
                        // A Clients value that is not an integer falls back to one viewer.
                        ProjectInfo.LicenseInfo.NumberOfViewers = 1;
                    }
                    else
                    {
                        ProjectInfo.LicenseInfo.NumberOfViewers = num3;
                    }
                }
                else if (text == "TYPE")
                {
                    ProjectInfo.LicenseInfo.LicenseType = keyValuePair.Value;
                }
                else if (text == "SERIALNUMBER")
                {
                    ProjectInfo.LicenseInfo.LicenseSerialNumber = keyValuePair.Value;
                }
                else if (text == "EDUCATIONAL")
                {
                    bool educational;
                    // bool.TryParse accepts only "true"/"false" in any case, so "1" or "yes"
                    // becomes false.
                    if (!bool.TryParse(keyValuePair.Value, out educational))
                    {
                        educational = false;
                    }
                    ProjectInfo.LicenseInfo.Educational = educational;
                }
                else if (text == "VERSION")
                {
                    ProjectInfo.LicenseInfo.LicenseVersion = keyValuePair.Value;
                }
            }
        }

        /// <summary>
        /// Runs product selection unconditionally, then takes the ActivationCode field if present;
        /// when it is absent, ActivationCode keeps its previous value.
        /// </summary>
        public static void ReadLicenseActivationCode()
        {
            LicenseApi.SelectProduct();
            foreach (KeyValuePair<string, string> keyValuePair in LicenseApi.ReadFields())
            {
                if (keyValuePair.Key == LicenseApi.ActivationCodeString)
                {
                    LicenseApi.ActivationCode = keyValuePair.Value;
                    return;
                }
            }
        }

        /// <summary>
        /// Returns the cached dictionary itself, so changes made by a caller change the cache.
        /// </summary>
        public static Dictionary<string, string> ReadFields()
        {
            return LicenseApi.Fields;
        }

        /// <summary>
        /// Returns the raw field text for the current product. It returns "" when the folder is
        /// unknown or the ticket file is absent, and null if the request fails. In dongle mode it
        /// also sets Location to the dongle folder, so later requests carry that path.
        /// </summary>
        public static string FieldReadAll()
        {
            string text;
            if (IsHardkey)
            {
                text = DonglePath;
                Location = text;
            }
            else
            {
                if (Location == "Shared")
                {
                    text = GetSharedLocation();
                }
                else
                {
                    text = Location;
                }
            }
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }
            if (File.Exists(Path.Combine(text, Product + ".Ticket")))
            {
                return SendMessage(string.Concat(new string[] { "FieldReadAll;", Location, ";", Product, ";570923" }));
            }
            return "";
        }

        /// <summary>
        /// Puts filler after each character: a random character's code preceded by that code's
        /// digit count. For example, 'x' with filler 'a' (code 97, floor(log10(97)+1) = 2) gives
        /// "x297". The whole string is then passed through Crypt.
        /// </summary>
        public static string Encrypt(string value)
        {
            string text = string.Empty;
            for (int i = 0; i < value.Length; i++)
            {
                int letter = GetLetter();
                double num = Math.Floor(Math.Log10((double)letter) + 1.0);
                text = string.Concat(new string[]
                {
                    text,
                    value[i].ToString(),
                    num.ToString(),
                    letter.ToString()
                });
            }
            text = new Crypt().Encrypt(text);
            return text;
        }

        /// <summary>
        /// Reverses Encrypt after Crypt decryption. For "x297", it takes 'x' at index 0, reads the
        /// count '2' at index 1, jumps to index 3, then steps to index 4, where the next original
        /// character sits.
        /// </summary>
        public static string Decrypt(string value)
        {
            string text = new Crypt().Decrypt(value);
            string text2 = string.Empty;
            int num = 0;
            while (num < text.Length)
            {
                text2 += text[num].ToString();
                num++;
                double num2;
                if (double.TryParse(text[num].ToString(), out num2))
                {
                    num += (int)num2;
                }
                num++;
            }
            return text2;
        }

        /// <summary>
        /// Picks one character of the literal set uniformly. Their codes lie between 33 and 122, so
        /// the digit count Encrypt writes is always 2 or 3.
        /// </summary>
        public static char GetLetter()
        {
            string text = "$%#@!*abcdefghijklmnopqrstuvwxyz1234567890?;:ABCDEFGHIJKLMNOPQRSTUVWXYZ^&";
            int index = new Random().Next(0, text.Length);
            return text.ToCharArray()[index];
        }

        /// <summary>
        /// Wraps the text in a MessageData tagged "License" and hands it to the logger's dump file.
        /// </summary>
        public static void SendToDump(string message)
        {
            Logger.AddExceptionToDumpFile(new MessageData(message, "License"));
        }

        /// <summary>
        /// On Windows, queries WMI for USB disk drives and returns a description of the first drive
        /// whose properties can all be read, also copying it to the dump file; on other systems it
        /// returns "".
        /// </summary>
        public static string GetPenDriveInfo()
        {
            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                return "";
            }
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive WHERE InterfaceType='USB'");
            foreach (var o in searcher.Get())
            {
                var drive = (ManagementObject)o;
                try
                {
                    // The serial number comes from the Win32_PhysicalMedia instance keyed by the
                    // drive's DeviceID.
                    var build = new ManagementObject($"Win32_PhysicalMedia.Tag='" + drive["DeviceID"] + "'");
                    string diskCaption = drive["Caption"].ToString();
                    string diskDescription = drive["Description"].ToString();
                    string diskDeviceID = drive["DeviceID"].ToString();
                    string diskManufacturer = drive["Manufacturer"].ToString();
                    string diskName = drive["Name"].ToString();
                    string diskPNPDeviceID = drive["PNPDeviceID"].ToString();
                    string diskSerialNumber = build["SerialNumber"].ToString();
                    string info =
                        $"Usb Info:\n\tVendor: {diskCaption}\n\tDescription: {diskDescription}" +
                        $"\n\tDeviceID: {diskDeviceID}\n\tManufacturer: {diskManufacturer}" +
                        $"\n\tName: {diskName}\n\tPNPDeviceID: {diskPNPDeviceID}" +
                        $"\n\tSerialNumber: {diskSerialNumber}";
                    SendToDump(info);
                    return info;
                }
                catch { }
            }

            return "";
        }

        public static bool CheckLicenseVersion()
        {
            return CheckLicenseVersion(ProjectInfo.LicenseInfo.LicenseVersion);
        }

        /// <summary>
        /// Compares the licensed version with the running version by major and minor only. For
        /// example, licensed 5.1 against running 4.3 gives true, and 4.2 against 4.3 gives false.
        /// </summary>
        public static bool CheckLicenseVersion(string version)
        {
            string licenseVersion = version;
            // The "4.0.X.Y" wildcard passes outright during Trial or FirstTrial; otherwise it is
            // compared as 4.0.0.0.
            if (licenseVersion == "4.0.X.Y")
            {
                if (LicenseStatus == LicenseApi.Status.Trial)
                {
                    return true;
                }

                if (LicenseStatus == LicenseApi.Status.FirstTrial)
                {
                    return true;
                }

                licenseVersion = "4.0.0.0";
            }

            // System.Version throws on text it cannot parse, for example a single number without a
            // minor part.
            System.Version license = new System.Version(licenseVersion);
            System.Version current = new System.Version(ConfigSuite.Configuration.Version.treatBetaVersion(ConfigSuite.Configuration.Version.PhiSuiteVersion));

            if (license.Major > current.Major)
            {
                return true;
            }

            // A lower licensed major version fails regardless of minor; build and revision are
            // never compared.
            if (license.Major != current.Major)
            {
                return false;
            }

            return license.Minor >= current.Minor;
        }
    }
}
