/*
 * Holds the events list, the events header and the password hash that make up an events file, and
 * writes them as XML through DataContractSerializer. Save truncates and rewrites the target path,
 * keeping a .bak copy of any previous file so that a failed write can put the old content back.
 * The engineering password stays in memory only; UpdateEPHC stores its MD5 hash in EPHC, which
 * ValidateEPHC later compares against. Dispose releases the header and each event and drops the
 * document reference.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using ConfigSuite.ProjectSettings;
using EventsEditor.EventKernel;
using Kernel;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;

namespace EventsEditor
{
	/// <summary>
	///     Declare the family of types that will be nested at run time,
	///     these types also need to be tagged as [DataMember]
	/// </summary>
	[KnownType(typeof(IEvent))]
	[KnownType(typeof(EventCondition))]
	[KnownType(typeof(EventInterval))]
	[KnownType(typeof(EventTagTrigger))]
	[KnownType(typeof(EventInterval))]
	[KnownType(typeof(EventMonthlyOnCalendar))]
	[KnownType(typeof(EventMonthlyDaysCalendar))]
	[KnownType(typeof(EventWeeklyCalendar))]
	[KnownType(typeof(EventDailyCalendar))]
	[KnownType(typeof(LogicalUnit))]
	[KnownType(typeof(LogicalExpr))]
	[KnownType(typeof(EventCalendar))]
	[KnownType(typeof(EventMonthlyCalendar))]
	[DataContract(Name = "EventsList_Contract", Namespace = "EventsEditor")]
	public class EventsList_Contract : IDisposable
	{
		#region Private Fields

		/// <summary>
		/// The serializer writes this list under the name EventsList; its entries may be any of the
		/// event and logic types declared as known types above, so a new event class must be listed
		/// there to be read back.
		/// </summary>
		[DataMember(Name = "EventsList")] public List<IEvent> _eventsSerialization;
		// Not written to the file: the file keeps only its hash (EPHC).
		private string _engineeringPassword;
		[DataMember(Name = "EPHC")] private string _ephc;
		[DataMember(Name = "EventsHeader")] private EventsHeaderProperties _eventsHeader;

		/// <summary>
		///     Reference to document, required for logging.
		/// </summary>
		private EventsDocument _eveventsDocument;

		/// <summary>
		///     Has the object already been disposed
		/// </summary>
		private bool _isDisposed;

		#endregion

		#region Constructors

		/// <summary>
		/// Only used when a list is built in code; DataContractSerializer skips constructors when
		/// reading a file, which is why the deserialization callback below restores the header.
		/// </summary>
		public EventsList_Contract()
		{
			_eventsSerialization = new List<IEvent>();
			_eventsHeader = new EventsHeaderProperties();
		}
		#endregion

		#region Public Properties

		public EventsDocument Document { get => _eveventsDocument; set => _eveventsDocument = value; }

		#endregion

		#region Public Methods

		public void Save(string path)
		{
			SerializeToFile(path, this);
		}

		#region Static Methods

		private static void SerializeToFile(object filePath, object objectToSerialize)
		{
			XmlDictionaryWriter writer = null;
			FileStream file = null;
			var failed = false;
			Exception error = null;
			string tempPath = null;
			try
			{
				Directory.CreateDirectory(Paths.GetFolderFromPath((string)filePath));
				// The backup sits beside the target, so Events.xml gets Events.xml.bak, and any
				// older backup is replaced first.
				tempPath = $"{filePath}.bak";
				if (File.Exists((string)filePath))
				{
					if (File.Exists(tempPath))
					{
						File.Delete(tempPath);
					}
					File.Copy((string)filePath, tempPath);
				}
				try
				{
					// Emptying the file first matters because FileMode.OpenOrCreate does not
					// truncate, so a shorter document would otherwise leave the tail of the old
					// one behind.
					File.WriteAllText((string)filePath, string.Empty);
					file = new FileStream((string)filePath, FileMode.OpenOrCreate);
					writer = XmlDictionaryWriter.CreateTextWriter(file);
					new DataContractSerializer(objectToSerialize.GetType()).WriteObject(writer, objectToSerialize);
					failed = false;
				}
				catch (ThreadAbortException)
				{
					failed = true;
				}
				catch (Exception ex)
				{
					failed = true;
					error = ex;
				}
				finally
				{
					if (writer != null)
					{
						writer.Close();
						writer = null;
					}
					if (file != null)
					{
						file.Close();
						file = null;
					}
				}
				// On failure the backup is copied back over the partly written file; on success
				// the backup is removed.
				if (failed)
				{
					if (File.Exists(tempPath))
					{
						if (File.Exists((string)filePath))
						{
							File.Delete((string)filePath);
						}
						File.Copy(tempPath, (string)filePath);
					}
				}
				else if (File.Exists(tempPath))
				{
					File.Delete(tempPath);
				}
			}
			catch (Exception ex)
			{
				// Errors from creating the folder, making the backup or restoring it end here and
				// are logged against the owning document rather than thrown; this relies on
				// Document being set.
				Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error,
					new MessageData(ex, ((EventsList_Contract)objectToSerialize).Document.FullNameDocument,
						((EventsList_Contract)objectToSerialize).Document.GetEditorReference()));
			}
			// The old file is back in place; the caller learns that the write failed.
			if (error != null)
				throw error;
		}

		#endregion

		/// <summary>
		/// Gets the hashed string.
		/// </summary>
		/// <param name="MD5Hash">The md5 hash.</param>
		/// <param name="clearText">The clear text.</param>
		/// <returns>The hash as a lowercase hexadecimal string.</returns>
		private static string GetMd5Hash(object MD5Hash, object clearText)
		{
			// The text is encoded as UTF-8 before hashing, and each byte becomes two lowercase hex
			// digits, so a 16-byte MD5 result yields a 32-character string.
			byte[] data = ((HashAlgorithm)MD5Hash).ComputeHash(Encoding.UTF8.GetBytes((string)clearText));
			var sBuilder = new StringBuilder();
			for (var i = 0; i < data.Length; i++)
			{
				sBuilder.Append(data[i].ToString("x2"));
			}
			return sBuilder.ToString();
		}

		/// <summary>
		/// Returns true when no password is set or no hash is stored, so a file without EPHC is
		/// accepted. Otherwise it hashes compare, or the stored password when compare is null, and
		/// matches it against EPHC by exact, case-sensitive comparison; an empty compare is hashed
		/// as the empty string.
		/// </summary>
		public bool ValidateEPHC(string compare = null)
		{
			if (EngineeringPassword is null || EPHC is null || EPHC.Equals(string.Empty)
				    || (string.IsNullOrEmpty(compare) && EPHC == ""))
			{
				return true;
			}

			string hash;
			using (MD5 md5Hash = MD5.Create())
			{
				hash = GetMd5Hash(md5Hash, compare is null ? EngineeringPassword : compare);
			}
			if (hash.Equals(EPHC))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Needs to run after EngineeringPassword changes and before Save, or the file keeps the
		/// hash of the previous password; EngineeringPassword must not be null here.
		/// </summary>
		public void UpdateEPHC()
		{
			string hash;
			using (MD5 md5Hash = MD5.Create())
			{
				hash = GetMd5Hash(md5Hash, EngineeringPassword);
			}
			EPHC = hash;
		}

		#region Public Properties

		public List<IEvent> EventsSerialization { get => _eventsSerialization; }
		public EventsHeaderProperties EventsHeader { get => _eventsHeader; }

		public string EngineeringPassword
		{
			get => _engineeringPassword;
			set
			{
				_engineeringPassword = value;
			}
		}

		public string EPHC
		{
			get => _ephc;
			set
			{
				_ephc = value;
			}
		}

		#endregion

		#region Public Methods - Serialization

		[OnDeserialized]
		private void SetValuesOnDeserialized(StreamingContext context)
		{
			// A file without an EventsHeader element leaves this field null after reading, and
			// Dispose calls into the header, so an empty header is supplied.
			if (_eventsHeader == null)
			{
				_eventsHeader = new EventsHeaderProperties();
			}
		}

		#endregion

		#region IDisposable

		/// <summary>
		///     Release resources allocated by this object.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		///     Clean-up according to the type of event.
		/// </summary>
		/// <param name="disposing">
		///     Disposed from code because we no longer need this instance.(true) or System
		///     destructor (false)
		/// </param>
		protected virtual void Dispose(bool disposing)
		{
			// A second call does nothing, so Dispose may be called more than once.
			if (_isDisposed)
				return;

			if (disposing)
			{
				_eveventsDocument = null;
				_eventsHeader.Dispose();

				// The list can be null after reading a file that lacks EventsList, since no
				// constructor runs then.
				if (_eventsSerialization != null)
				{
					// Each event is disposed through IDisposable and its slot cleared before the
					// list itself is dropped.
					for (var i = 0; i < _eventsSerialization.Count; i++)
					{
						((IDisposable)_eventsSerialization[i]).Dispose();
						_eventsSerialization[i] = null;
					}
					_eventsSerialization.Clear();
					_eventsSerialization = null;
				}
			}

			_isDisposed = true;
		}
		#endregion

		#endregion

	}
}
