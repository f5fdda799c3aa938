/*
 * Turns history documents into database rows and prepares the tables they are written to.
 * WriteDocumentItems asks BuildDatabaseItems for a column list and passes it to WriteSingleTable;
 * the list holds a UTC tick timestamp, an optional formatted timestamp, and a value column plus an
 * optional quality column for each tag stored for the document in DocumentTags.
 * CheckOneTablePerTag connects to the document's database and makes sure every table named by
 * GetDatabaseTables exists and has the formatted timestamp column when one is configured.
 * GetDatabaseTables and GetProprietaryFiles both start from the names that GetAllTagsNames
 * collects. The constructors set up the shared lookups, queues, counters and the two timestamp
 * patterns.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using Editors;
using HistoryEditor;
using Kernel;
using Kernel.DataBaseHelper;
using Kernel.History;
using DatabaseManager = Kernel.DataBaseHelper.DatabaseManager;
using HistoryItem = HistoryEditor.HistoryItem;
using Kernel.Tag;

namespace HistoryEngine;

public partial class HistoryManager
{
	private void WriteDocumentItems (HistoryDocument document){
		// Both a null document and a missing default item write nothing.
		if (document == null || document.DefaultItem == null)
		{
			return;
		}
		this.WriteSingleTable(document, this.BuildDatabaseItems(document));
	}
	private List<DataBaseItems> BuildDatabaseItems (HistoryDocument document){
		HistoryItem defaultItem = document.DefaultItem;
		if (defaultItem == null)
		{
			return null;
		}
		List<DataBaseItems> items = new List<DataBaseItems>();
		DateTime now = DateTime.Now;
		// The stored timestamp is the UTC tick count, which counts 100-nanosecond intervals since
		// 0001-01-01.
		DataBaseItems tsItem = new DataBaseItems("ts", now.ToUniversalTime().Ticks, "DECIMAL", DbType.Decimal, false, false);
		items.Add(tsItem);
		// A TsFormatTypeIndex of 0 adds no formatted column, 1 formats UTC time, and any other
		// value formats local time.
		if (defaultItem.TsFormatTypeIndex != 0)
		{
			// TsFormatIndex picks a pattern from TimestampFormats, which holds two entries, so only 0
			// and 1 are valid here; any other value throws IndexOutOfRangeException.
			string format = this.TimestampFormats[defaultItem.TsFormatIndex];
			// Rebuilding the DateTime from ticks leaves its Kind as Unspecified, so only the clock
			// value matters to the pattern.
			DateTime value = (defaultItem.TsFormatTypeIndex == 1) ? new DateTime(now.ToUniversalTime().Ticks) : new DateTime(now.Ticks);
			string formattedTime = value.ToString(format, CultureInfo.InvariantCulture);
			DataBaseItems formattedItem = new DataBaseItems("tsFormatted", formattedTime, "VARCHAR", DbType.String, false, false);
			items.Add(formattedItem);
		}
		List<ITag> source;
		// With no tags registered for the document, only the timestamp columns are returned.
		if (!this.DocumentTags.TryGetValue(document, out source))
		{
			return items;
		}
		foreach (ITag itag in source)
		{
			string columnPrefix = itag.Name.ValueString;
			// The segment after the first slash is used, not the last: "Folder/Pump1/Speed" splits
			// into ["Folder","Pump1","Speed"] and gives "Pump1".
			if (columnPrefix.Split('/', StringSplitOptions.None).Length > 1)
			{
				columnPrefix = (columnPrefix.Split('/', StringSplitOptions.None))[1];
			}
			columnPrefix = DatabaseManager.TagNameToTableName(columnPrefix);
			// Every value is stored as text, and booleans are written as "1" or "0".
			string valueText = (itag as ITagBool != null) ? (itag.Value.ValueBool ? 1 : 0).ToString() : itag.Value.ValueString;
			DataBaseItems valueItem = new DataBaseItems(columnPrefix + "_Value", valueText, "VARCHAR", DbType.String, false, false);
			items.Add(valueItem);
			// Quality columns are added only when the document stores quality, so each tag
			// contributes one or two columns.
			if (document.StoreQuality)
			{
				int valueInt = itag.Quality.ValueInt;
				DataBaseItems qualityItem = new DataBaseItems(columnPrefix + "_Quality", valueInt, "INTEGER", DbType.Int32, false, false);
				items.Add(qualityItem);
			}
		}
		return items;
	}

	public HistoryDocument GetSingleTableDocument (string tagName){
		HistoryDocument c;
		if (string.IsNullOrEmpty(tagName))
		{
			return null;
		}
		// DocumentsByName ignores case, so "Line1" and "LINE1" find the same document.
		if (this.DocumentsByName.TryGetValue(tagName, out c))
		{
			return c;
		}
		return null;
	}

	public bool IsSingleTable (string tagName){
		if (string.IsNullOrEmpty(tagName))
		{
			return false;
		}
		if (this.DocumentsByName == null)
		{
			return false;
		}
		return this.DocumentsByName.ContainsKey(tagName);
	}
	/// <summary>
	/// The argument is cast to string, so a non-string throws InvalidCastException and null throws
	/// when Contains is called.
	/// </summary>
	private static string GetTableNameFromTag (object tagName){
		string text = (string)tagName;
		if (text.Contains('/'))
		{
			text = text.Split('/', StringSplitOptions.None)[1];
		}
		return DatabaseManager.TagNameToTableName(text);
	}

	public bool CheckOneTablePerTag (HistoryDocument doc){
		if (doc == null)
		{
			return false;
		}
		HistoryItem historyItem = doc.DefaultItem;
		if (historyItem == null || historyItem.DatabaseConnection == null)
		{
			return false;
		}
		DatabaseManager db = this.GetDatabaseManager(historyItem.DatabaseConnection);
		// The check fails without touching any table when no manager is found or the connection
		// attempt fails.
		if (db == null || !db.TryConnect(10))
		{
			return false;
		}
		List<DataBaseItems> items = db.GetDefaultDataBaseItems(doc.DefaultItem.TsFormatTypeIndex != 0);
		bool result = true;
		foreach (string t in this.GetDatabaseTables(doc))
		{
			// Short-circuit evaluation means CreateTable runs only for a table that does not exist
			// yet.
			bool tableReady = db.CheckTableExists(t) || db.CreateTable(t, items);
			if (tableReady && doc.DefaultItem.TsFormatTypeIndex != 0)
			{
				// The column lookup ignores case, so an existing "TSFORMATTED" column counts as
				// present.
				Dictionary<string, string> columnsName = new Dictionary<string, string>(db.GetColumnsName(t), StringComparer.InvariantCultureIgnoreCase);
				if (!columnsName.ContainsKey("tsFormatted"))
				{
					// The length depends on the provider: Oracle and ODBC MySQL get VARCHAR(1000),
					// SQL Server gets VARCHAR(MAX), and any other provider gets plain VARCHAR.
					string columnType = "VARCHAR";
					if (db.IsOracle || db.IsOdbcMySql())
					{
						columnType += "(1000)";
					}
					else if (db.IsSqlClient)
					{
						columnType += "(MAX)";
					}
					// A new column counts as created only when CreateColumn returns -1, and one
					// failure makes the overall result false while later tables are still checked.
					result &= db.CreateColumn(t, "tsformatted", columnType) == -1;
				}
			}
			result &= tableReady;
		}
		return result;
	}

	public List<string> GetAllTagsNames (HistoryDocument historyDocument){
		List<string> list = new List<string>();
		foreach (HistoryItem historyItem in historyDocument.Items)
		{
			if (string.IsNullOrWhiteSpace(historyItem.Tag))
			{
				continue;
			}
			ITypeString runtimeTagFromTagName = TagManager.GetRuntimeTagFromTagName(historyItem.Tag);
			// Items whose tag cannot be resolved, or resolves to a dummy tag, are skipped.
			if (runtimeTagFromTagName == null || TagManager.IsDummyTag(runtimeTagFromTagName))
			{
				continue;
			}
			// A vector adds one table name per element, derived from each element's atomic name,
			// while a plain tag adds the item's Tag string unchanged.
			if (runtimeTagFromTagName is AbstractVector)
			{
				foreach (AbstractTypeString abstractTypeString in ((AbstractVector)runtimeTagFromTagName).GetTags())
				{
					ITag itag = abstractTypeString as ITag;
					if (itag != null)
					{
						string item = HistoryManager.GetTableNameFromTag(itag.AtomicName);
						list.Add(item);
					}
				}
			}
			else if (runtimeTagFromTagName is ITag)
			{
				list.Add(historyItem.Tag);
			}
		}
		return list;
	}
	public List<string> GetDatabaseTables (HistoryDocument historyDocument){
		HistoryManager.HistoryKeyBuilder keyBuilder = new HistoryManager.HistoryKeyBuilder();
		// Without a connection, or for a single-table document, the result is just the document's
		// table name; a null DefaultItem throws here.
		if (historyDocument.DefaultItem.DatabaseConnection == null || historyDocument.IsSingleTable)
		{
			return new List<string>
			{
				historyDocument.TableName
			};
		}
		DatabaseManager databaseManager = this.GetDatabaseManager(historyDocument.DefaultItem.DatabaseConnection);
		// The suffix stays null when no database manager is found for the connection.
		keyBuilder.Suffix = databaseManager?.GetSuffix();
		return this.GetAllTagsNames(historyDocument).Select(new Func<string, string>(keyBuilder.BuildHistoryKey)).ToList<string>();
	}

	public DatabaseManager TryGetDocumentDatabaseManager (HistoryDocument historyDocument){
		return this.GetDatabaseManager(historyDocument.DefaultItem.DatabaseConnection);
	}

	public List<string> GetProprietaryFiles (HistoryDocument historyDocument){
		// The path delegate is created on first use and cached in a static field for later calls.
		return this.GetAllTagsNames(historyDocument).Select(HistoryManager.HistoryCallbacks.ToHistoryFilePath ?? (HistoryManager.HistoryCallbacks.ToHistoryFilePath = new Func<string, string>(HistoryManager.HistoryCallbacks.Shared.GetHistoryFilePath))).ToList<string>();
	}

	public HistoryManager (){
		this.HistoryItems = new Dictionary<string, HistoryItem>();
		this.DocumentTags = new ConcurrentDictionary<HistoryDocument, List<ITag>>();
		// Document names are matched without regard to case.
		this.DocumentsByName = new ConcurrentDictionary<string, HistoryDocument>(StringComparer.OrdinalIgnoreCase);
		this.DatabaseManagers = new ConcurrentDictionary<string, DatabaseManager>();
		this.m_timedHistoryItems = new Dictionary<string, HistoryItem>();
		this.OpenDocuments = new List<HistoryDocument>();
		this.HistoryFolderPath = Kernel.Helpers.Paths.HistoryPath;
		this.PendingEngItems = new Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>>();
		this.ReadyEngItems = new Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>>();
		this.EngItemsByDocument = new Dictionary<string, Dictionary<string, List<HistoryEngItem>>>();
		// Index 0 is a 24-hour pattern and index 1 a 12-hour pattern with an AM/PM designator, so
		// 14:05 prints as "02:05:00.000 PM" under the second.
		this.TimestampFormats = new string[]
		{
			"yyyy-MM-dd HH:mm:ss.fff",
			"yyyy-MM-dd hh:mm:ss.fff tt"
		};
	}
	static HistoryManager ()
	{
		HistoryManager.ActiveDocuments = new List<HistoryDocument>();
		HistoryManager.Timestamps = new List<DateTime>();
		HistoryManager.ActiveWorkers = 0;
		HistoryManager.ProcessedCount = 0;
		HistoryManager.PendingEngItemQueue = new ConcurrentQueue<KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>>>();
		HistoryManager.PendingDatabaseWrites = new ConcurrentQueue<ValueTuple<HistoryDocument, List<DataBaseItems>>>();
		HistoryManager.FlushCount = 0;
	}
	private void RunCleanupPass (){
		this.FlushDatabaseQueue();
	}
	private void RunFlushPass (){
		this.FlushItemQueue();
	}

	/// <summary>
	/// The static delegate fields are filled lazily with methods of the Shared instance, so each
	/// wrapper is created once.
	/// </summary>
	[Serializable]
	private sealed class HistoryCallbacks
	{
		public static readonly HistoryManager.HistoryCallbacks Shared = new HistoryManager.HistoryCallbacks();
		public static Func<HistoryEngItem, long> TimestampSelector;
		public static Predicate<string> IsRedundancyFile;
		public static Func<HistoryItem, bool> HasTagName2;
		public static Func<AbstractTypeString, bool> IsNonDummyTag;
		public static Func<AbstractTypeString, ITag> AsTag;
		public static Func<string, bool> IsValueOrQualityColumn2;
		public static Func<string, string> ToHistoryFilePath;

		internal long GetTimestamp (HistoryEngItem item){
			return item.Timestamp;
		}
		internal bool IsRedundancyFile2 (string s){
			return s.EndsWith(".HF_redundancy");
		}
		internal bool HasTagName (HistoryItem item){
			return !string.IsNullOrEmpty(item.TagName);
		}
		internal bool IsUsableTag (AbstractTypeString tag){
			if (TagManager.IsDummyTag((ITypeString)tag))
			{
				return false;
			}
			return tag is ITag;
		}
		internal ITag AsTag2 (AbstractTypeString tag){
			return tag as ITag;
		}
		/// <summary>
		/// Matching ignores case, so "Speed_VALUE" and "speed_quality" both qualify.
		/// </summary>
		internal bool IsValueOrQualityColumn (string column){
			if (column.ToLower().EndsWith("_value"))
			{
				return true;
			}
			return column.ToLower().EndsWith("_quality");
		}
		/// <summary>
		/// The file name is the upper-cased tag name plus ".HF", so "pump1" becomes "PUMP1.HF"
		/// inside the project's history files folder.
		/// </summary>
		internal string GetHistoryFilePath (string tagName){
			string folder = Kernel.Helpers.Paths.AppendProjectPath(HistoryManager.HistoryFilesFolder);
			string fileName = tagName.ToUpper() + ".HF";
			return Path.Combine(folder, fileName);
		}
	}

	private sealed class DocumentNameMatcher
	{
		public string DocumentFullName;

		/// <summary>
		/// Unlike DocumentsByName, this comparison is exact and case-sensitive.
		/// </summary>
		internal bool MatchesFullName (HistoryDocument document){
			return document.FullName == this.DocumentFullName;
		}
	}

	private sealed partial class DocumentHolder
	{
		public HistoryDocument Document;
	}
}
