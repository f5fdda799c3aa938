/*
 * Holds one history configuration: a list of per-tag history items, a DefaultItem whose settings
 * are copied onto every item, an Enable expression, a trigger and table settings, all serialized
 * through DataContract. Save and Save(list) first call UpdateItems to push DefaultItem onto the
 * items. Save(list) and SaveAs(list) then migrate stored history for items whose HistoryType
 * differs from HistoryTypeSaved, moving a per-tag database table into daily .HF files or the
 * reverse. At run time LoadSaveExpression fixes the Enable result as a constant or subscribes a
 * compiled expression, and EvaluateSaveTrigger reads that result. GetTagReferences and Validate
 * scan Enable, Trigger and item tags for tag names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.Runtime.Serialization;
using Kernel.Messages;
using Editors;
using Controls = WPFHelpers.Controls;
using Kernel.Logic;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Exceptions;
using System.Collections;
using System.ComponentModel;
using Kernel.History;
using Kernel.Tag.PropertyFilters;
using ConfigSuite.Internationalization;
using Kernel.Tag;
using WPFHelpers;
using Kernel.DataBaseHelper;
using Kernel.Definitions;
using ProtoBuf;
using System.Threading;
using System.Text.RegularExpressions;
using WPFHelpers.Dialogs;

namespace HistoryEditor
{
	#region Document 

	[KnownType(typeof(LogicalExpr))]
	[DataContract(Name = "HistoryDocument", Namespace = "HistoryEditor")]
	public partial class HistoryDocument : AbstractDocument, IReferencedObject
	{
		#region Member Variables

		[DataMember(Name = "Items")]
		private List<HistoryItem> m_items = new List<HistoryItem>();

		/// <summary>
		/// Source text of the Enable expression; the literal TRUE or FALSE in any case is treated
		/// as a constant by LoadSaveExpression, and anything else is compiled.
		/// </summary>
		[DataMember(Name = "Enable")]
		private string m_enable = "TRUE";

		[DataMember(Name = "EnableLogic")]
		private ILogicalExpr m_enableExpr;
		
		/// <summary>
		/// Id of the expression created in HandleEnableLogic, kept so it is serialized with the
		/// document.
		/// </summary>
		[DataMember(Name = "EnableID")]
		private string m_enableId;

		[DataMember(Name = "Trigger")]
		private string m_trigger = "";

		[DataMember(Name = "DefaultItem")]
		private HistoryItem m_defaultItem;

		[DataMember(Name = "TableType")]
		private int m_tableType = 0;

		[DataMember(Name = "TableName")]
		private string m_tableName = null;

		[DataMember(Name = "StoreQuality")]
		private bool m_storeQuality = false;

		/// <summary>
		/// Snapshot of TableType taken at the last UpdateItems call or at deserialization;
		/// UpdateItems compares against it to detect a TableType change since then.
		/// </summary>
		private int m_tableTypeCopy = 0;

		/// <summary>
		/// Set by UpdateItems when the table structure changes; while true, migrateHistories does
		/// nothing.
		/// </summary>
		private bool updateItems = false;

		/// <summary>
		/// Shared by every instance to create expressions and compilers.
		/// </summary>
		private static LogicalFactory logicalFactory = new LogicalFactory();

		private bool m_disposed;

		#endregion // Member Variables

		#region Public Members

		public event FillView FillViewEvent;

		/// <summary>
		/// Any handler with the same Method is removed first, so repeated registration leaves one
		/// subscription. Nothing is registered while LogicalCompiler.ValidatingApplication is set.
		/// </summary>
		public void RegisterFillViewEvent(FillView handler)
		{
			if (LogicalCompiler.ValidatingApplication)
				return;
			if (FillViewEvent != null)
				UnregisterFillViewEvent(handler);
			FillViewEvent += handler;
		}

		public void UnregisterFillViewEvent(FillView handler)
		{
			if (FillViewEvent == null)
				return;
			// Handlers are matched on Method only, so delegates of the same method on other target
			// objects are removed too.
			Delegate[] handlers = FillViewEvent.GetInvocationList();
			for (int i = 0; i < handlers.Length; i++)
			{
				if (handlers[i].Method == handler.Method)
					FillViewEvent -= (FillView)handlers[i];
			}
		}

		public List<HistoryItem> Items
		{
			get { return m_items; }
		}
		public string Enable
		{
			get { return m_enable ?? ""; }
			set
			{
				if (m_enable != value)
				{
					SetChanging("Enable");
					m_enable = value;
					HandleEnableLogic();
					SetChanged("Enable");
				}
			}
		}

		public string Trigger
		{
			get { return m_trigger ?? ""; }
			set
			{
				if (m_trigger != value)
				{
					SetChanging("Trigger");
					m_trigger = value;
					SetChanged("Trigger");
				}
			}
		}
		public HistoryItem DefaultItem
		{
			get { return m_defaultItem; }
			set
			{
				if (m_defaultItem != value)
				{
					SetChanging("DefaultItem");
					m_defaultItem = value;
					SetChanged("DefaultItem");
				}
			}
		}

		public int TableType
		{
			get
			{
				return m_tableType;
			}
			set
			{
				if (m_tableType != value)
				{
					SetChanging("TableType");
					m_tableType = value;
					SetChanged("TableType");
				}
			}
		}

		public string TableName
		{
			// With no explicit name, the name is built as "hist_" + Name + "_" +
			// Paths.ProjectFile.
			get
			{
				if (m_tableName != null)
					return m_tableName;
				else return "hist_" + Name + "_" + Paths.ProjectFile;
			}
			set
			{
				//P1-2670 Risk of breaking migration
				if (m_tableName != value)
				{
					// Change notifications fire only when a non-empty name is replaced, so the
					// first assignment (null to "X") does not mark the document changed.
					bool hadTableName = !string.IsNullOrEmpty(m_tableName);
					if (hadTableName)
						SetChanging("TableName");
					m_tableName = value;
					if (hadTableName)
						SetChanged("TableName");
				}
			}
		}

		public bool StoreQuality
		{
			get { return m_storeQuality; }
			set
			{
				if (m_storeQuality != value)
				{
					SetChanging("StoreQuality");
					m_storeQuality = value;
					SetChanged("StoreQuality");
				}
			}
		}

		[Browsable(false)]
		public Dictionary<string, int> SingleTableColumnsOrder { get; set; }

		/// <summary>
		/// Creates the expression lazily and keeps its Id in m_enableId. A value that parses as a
		/// bool is lowercased, so "TRUE" becomes the source "true"; other text is used as written.
		/// </summary>
		private void HandleEnableLogic()
		{
			bool bValue;
			if (m_enableExpr == null)
			{
				m_enableExpr = logicalFactory.CreateExpr();
				m_enableId = m_enableExpr.Id;
			}
			if (bool.TryParse(Enable, out bValue))
			{
				m_enableExpr.SourceCode = Enable.ToLower(); //P1-2334
			}
			else
			{
				m_enableExpr.SourceCode = Enable;
			}
		}

		public ILogicalExpr EnableLogic
		{
			get { return m_enableExpr; }
		}

		/// <summary>
		/// UpdateItems(false) runs before migration so each item's HistoryType already holds
		/// DefaultItem's type while HistoryTypeSaved still holds the old one. BuildDll then
		/// compiles Enable, and Save calls UpdateItems(true) again before writing.
		/// </summary>
		public void Save(IList<HistoryItem> list)
		{
			m_items.Clear();
			foreach (HistoryItem item in list)
				m_items.Add(item);
			UpdateItems(false);
			if (m_tableName == null)
				m_tableName = Name;

			migrateHistories();
			BuildDll();
			Save();
		}

		/// <summary>
		/// Unlike Save(list), this neither calls UpdateItems nor compiles before migrating and
		/// saving.
		/// </summary>
		public void SaveAs(IList<HistoryItem> list)
		{
			m_items.Clear();
			foreach (HistoryItem item in list)
				m_items.Add(item);
			if (m_tableName == null)
				m_tableName = Name;

			migrateHistories();
			SaveAs();
		}
		#region DataTable Historics

		//justa a function to check parameters or others for the migrations
		private void migrateHistories()
		{
			// Nothing is migrated at run time, for a document that has no file yet, or when no
			// tagged item has a HistoryType different from its HistoryTypeSaved.
			if (updateItems) return;
			if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime) return;
			if (!this.HasFile) return;
			if (m_items == null) return;
			if (m_items.FirstOrDefault(n => !string.IsNullOrEmpty(n.Tag) && n.HistoryType != n.HistoryTypeSaved) == null)
				return;
			ProgressBarPopup.Start(StringTable.MigrateHistories_Started, 0, 0, true);
			System.Threading.Thread.Sleep(1000);
			// i + 1 is passed so the progress text counts from 1, e.g. "(2/5)" for the second of
			// five items.
			for (int i = 0; i < m_items.Count; i++)
			{
				var item = m_items[i];
				migrateHistoryItem(item, i + 1, m_items.Count);
			}
			ProgressBarPopup.Close();
		}

		private void migrateHistoryItem(HistoryItem item, int i, int p)
		{
			string message = StringTable.MigrateHistories_Started_Tag + item.Tag + " (" + i + "/" + p + ")";
			ProgressBarPopup.UpdateDescription(message);
			// A true result makes the old storage be removed without copying, false makes it be
			// copied first, and null does nothing. In every case HistoryTypeSaved is updated, so
			// the item is not processed again.
			bool? oldHistories = item.CheckOldHistories();
			if (oldHistories.HasValue)
			{
				if (oldHistories.Value)
				{
					// Type 0 drops the tag's database table and type 1 deletes its .HF files.
					if (item.HistoryType == 0)
						dropOldTable(item);
					else if (item.HistoryType == 1)
						deleteHistoryFiles(item);
				}
				else if (item.HistoryType == 0)
				{
					if (string.IsNullOrEmpty(item.DatabaseConnection))
					{
						Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.ERROR, new MessageData(StringTable.History_Migrate_NoConnection, this.Name));
					}
					else
					{
						try
						{
							// The table is dropped only if copying it into .HF files did not
							// throw.
							saveNew(item);
							dropOldTable(item);
						}
						catch (Exception ex)
						{
							Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, new MessageData(message, FullNameDocument, ex, GetEditorReference()));
						}
					}
				}
				else if (item.HistoryType == 1)
				{
					if (string.IsNullOrEmpty(item.DatabaseConnection))
					{
						Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.ERROR, new MessageData(StringTable.History_Migrate_NoConnection, this.Name));
					}
					else
					{
						// Rows from the files are written to the database before the files are
						// deleted.
						rewriteOldHistory(item, message);
						deleteHistoryFiles(item);
					}
				}
			}
			item.HistoryTypeSaved = item.HistoryType;
		}

		/// <summary>
		/// Deletes every file in the project History folder whose name ends in ".HF"
		/// (case-sensitive) and whose name up to the last '_' is the tag, or for a vector one of
		/// its elements ("TAG[0]") (case-insensitive).
		/// </summary>
		private void deleteHistoryFiles(HistoryItem item)
		{
			string[] filesList = Directory.GetFiles(Paths.AppendProjectPath("History"));
			for (int i = 0; i < filesList.Length; i++)
			{
				var filename = filesList[i];
				var info = Path.GetFileName(filename);
				// Math.Max guards names without '_': LastIndexOf returns -1, so the stem is empty.
				// For "TANK[3]_A.HF" the stem is "TANK[3]", which matches the tag TANK through the
				// "TANK[" prefix test.
				string stem = info.Substring(0, Math.Max(info.LastIndexOf('_'), 0)).ToUpper();
				if (info.EndsWith(".HF") && (stem == item.Tag.ToUpper() || stem.StartsWith(item.Tag.ToUpper() + "[")))
					File.Delete(filename);
			}
		}

		private void dropOldTable(HistoryItem item)
		{
			DatabaseManager db = new DatabaseManager(item.DatabaseConnection);
			string s = item.Tag;
			// Tags that are not valid table names are converted, so the name matches the one used
			// when the table was written.
			if (!DatabaseManager.ValidateTableName(s))
			{
				s = DatabaseManager.TagNameToTableName(s);
			}

			string table = "hist_" + s + "_" + db.GetSuffix(item.DatabaseConnection);
			db.DropTable(table);
			db.Close();
		}

		/// <summary>
		/// Copies a tag's table into daily .HF files. It starts at the date of the first row with
		/// the time cut off, reads each day from 00:00:00 to 23:59:59, skips empty days, and
		/// continues until it passes the current time, so today is included. If there is no first
		/// date (default), nothing is written. The connection is closed in every case.
		/// </summary>
		private void saveNew(HistoryItem item)
		{
			DatabaseManager db = new DatabaseManager(item.DatabaseConnection);
			try
			{
			string s = item.Tag;
			if (!DatabaseManager.ValidateTableName(s))
			{
				s = DatabaseManager.TagNameToTableName(s);
			}
			string table = "hist_" + s + "_" + db.GetSuffix(item.DatabaseConnection);

			Mutex mutex = null;
			FileStream fs = null;
			DateTime migrateStartDate = db.GetFirstHistoricDate(table).Date;
			if (migrateStartDate != default(DateTime))
			{
				string path = Paths.AppendProjectPath("History");
				while (migrateStartDate < DateTime.Now)
				{
					var daylyData = db.GetHistoryEngItem(table, migrateStartDate, migrateStartDate.AddDays(1).AddSeconds(-1), false);
					if (daylyData.Count == 0)
					{
						migrateStartDate = migrateStartDate.AddDays(1);
						continue;
					}

					// One file per tag and day, named "<TAG>_yyyyMMdd.HF" in the project History
					// folder.
					string filename = string.Format("{0}_{1:yyyyMMdd}.{2}", item.Tag.ToUpper(), migrateStartDate, "HF");
					string hfFileName = Paths.FormPath(path, filename);
					try
					{
						//P1-1931 lock file opening for other threads when running a migration
						mutex = new Mutex(true, hfFileName.ToUpper().Replace(Path.DirectorySeparatorChar.ToString(), "_"), out bool isCreate);
						if (!isCreate)
							mutex.WaitOne();

						fs = new FileStream(hfFileName, FileMode.Append, FileAccess.Write);
						foreach (var dataItem in daylyData)
						{
							// Records are appended length-prefixed (Base128) so several can be
							// read back one after another from the same stream.
							ProtoBuf.Serializer.SerializeWithLengthPrefix(fs, dataItem, ProtoBuf.PrefixStyle.Base128);
						}
					}
					finally
					{
						if (fs != null)
						{
							fs.Close();
							fs.Dispose();
							fs = null;
						}
						if (mutex != null)
						{
							mutex.ReleaseMutex();
							mutex.Dispose();
							mutex = null;
						}
					}

					migrateStartDate = migrateStartDate.AddDays(1);
				}
			}
			}
			finally
			{
				db.Close();
			}
		}
		#endregion // DataTable Historics

		#region SingleTable Historics

		#endregion // SingleTable Historics

		#region DataTable/SingleTable Historics

		/// <summary>
		/// Computes the DeleteOldHistory answer and sets updateItems, then copies DefaultItem's
		/// settings onto every item. An item is affected only if it is not new, its saved type
		/// differs from DefaultItem's type, and an old file exists for it.
		/// </summary>
		public void UpdateItems(bool updateIsNew)
		{
			bool? value = null;
			bool existsoldHistory = false;
			foreach (HistoryItem item in m_items)
			{
				if (item.HistoryTypeSaved != DefaultItem.HistoryType && !item.IsNew && item.existsOldFile())
					existsoldHistory = true;
			}

			// A TableType change under HistoryType 1 means a new structure: the user is warned and
			// migration is blocked.
			if (DefaultItem.HistoryType == 1 && TableType != m_tableTypeCopy)
			{
				if (!ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
				{
					CustomMessageBox.Show(StringTable.HistoryView_ChangingHistoryType_NewStructure, "", MessageBoxButton.OK, MessageBoxImage.Warning);
				}
				updateItems = true;
			}
			else if (existsoldHistory)
			{
				if ((DefaultItem.HistoryType == 1 && TableType == 1) || (DefaultItem.HistoryType == 0 && m_tableTypeCopy == 1))
				{
					if (!ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
					{
						CustomMessageBox.Show(StringTable.HistoryView_ChangingHistoryType_NewStructure, "", MessageBoxButton.OK, MessageBoxImage.Warning);
					}
					updateItems = true;
				}
				else
				{
					// In the editor, Yes stores false and No stores true. At run time true is
					// stored without asking, and any other answer leaves null.
					updateItems = false;
					if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
					{
						value = true;
					}
					else
					{
						MessageBoxResult opt = CustomMessageBox.Show(StringTable.History_ChangeType_Question, StringTable.History_ChangeType_Title, MessageBoxButton.YesNo, MessageBoxImage.Question);
						if (opt == MessageBoxResult.Yes)
						{
							value = false;
						}
						else if (opt == MessageBoxResult.No)
						{
							value = true;
						}
					}
				}
			}

			// update trimed copy.
			m_tableTypeCopy = TableType;

			if (DefaultItem == null)
				return;

			foreach (HistoryItem item in m_items)
			{
				item.NeverDeleteHistory = DefaultItem.NeverDeleteHistory;
				item.CheckTablesOnStart = DefaultItem.CheckTablesOnStart;
				item.SaveToDisk = DefaultItem.SaveToDisk;
				item.DaysToKeep = DefaultItem.DaysToKeep;
				item.IsOnTagChanged = DefaultItem.IsOnTagChanged;
				item.IsTimeFrequency = DefaultItem.IsTimeFrequency;
				item.IsTrigger = DefaultItem.IsTrigger;
				item.SaveTrigger = DefaultItem.SaveTrigger;
				item.TimeFrequency = DefaultItem.TimeFrequency;
				// Only items that match the old-history condition get the answer; other items keep
				// their previous DeleteOldHistory.
				if (item.HistoryTypeSaved != DefaultItem.HistoryType && !item.IsNew && item.existsOldFile())
					item.DeleteOldHistory = value;
				item.HistoryType = DefaultItem.HistoryType;
				item.DatabaseConnection = DefaultItem.DatabaseConnection;
				item.SaveTsFormatted = DefaultItem.SaveTsFormatted;
				item.TsFormatTypeIndex = DefaultItem.TsFormatTypeIndex;
				item.TsFormatIndex = DefaultItem.TsFormatIndex;
				item.VisibilityDB = DefaultItem.VisibilityDB;
				item.VisibilityTF = DefaultItem.VisibilityTF;
				// Save passes true, so after a save no item counts as new for the old-history
				// check.
				if (updateIsNew)
					item.IsNew = false;
			}
		}

		/// <summary>
		/// Replaces the items without updating, migrating, compiling or saving.
		/// </summary>
		public void SetItems(IList<HistoryItem> list)
		{
			m_items.Clear();
			foreach (HistoryItem item in list)
				m_items.Add(item);
		}

		public void CreateAndSave()
		{
			HasFile = true;
			Save();
		}

		public override void Save()
		{
			// Every save applies DefaultItem's settings first, so items on disk never differ from
			// it.
			UpdateItems(true); //FAT-842

			base.Save();
		}

		/// <summary>
		/// Enable is searched only when it contains '@'. A non-empty Trigger is always searched,
		/// with '@' added when it has none. On replace, each occurrence of searchEntry in Enable
		/// becomes the new name; the whole Trigger becomes the new name, keeping a leading '@' only
		/// if the old text had one.
		/// </summary>
		public override List<MessageData> GetTagReferences(string searchEntry, bool isCaseSensitive, bool isMatchWholeWord, bool replace, string newName)
		{
			List<MessageData> list = new List<MessageData>();
			bool bDoSomething = false;

			int index = 0;

			// list.Count is recorded before each search so that any growth shows matches in that
			// field only.
			if (Enable.Contains('@'))
			{
				index = list.Count;
				SearchTags(searchEntry, Enable, list, GetEditorReference("Enable"), isCaseSensitive, isMatchWholeWord, -1, -1, -1, -1, -1, -1, -1);
				if (replace && list.Count > index)
				{
					bDoSomething = true;
					// In whole-word mode the lookarounds reject matches joined to word characters.
					// "$" in newName is doubled so the regex replacement inserts it literally.
					Enable = Regex.Replace(Enable, isMatchWholeWord ? @"(?<!\w)" + Regex.Escape(searchEntry) + @"(?!\w)" : Regex.Escape(searchEntry), newName.Replace("$", "$$"), isCaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
				}
			}

			index = list.Count;
			if (!string.IsNullOrEmpty(Trigger))
			{
				SearchTags(searchEntry, Trigger.Contains('@') ? Trigger : "@" + Trigger, list, GetEditorReference("Trigger"), isCaseSensitive, isMatchWholeWord, -1, -1, -1, -1, -1, -1, -1);
				if (replace && list.Count > index)
				{
					bDoSomething = true;
					Trigger = Trigger.StartsWith('@'.ToString()) ? "@" + newName : newName;
				}
			}

			foreach (HistoryItem item in Items)
			{
				index = list.Count;
				SearchTags(searchEntry, item.TagName, list, GetEditorReference(), isCaseSensitive, isMatchWholeWord, -1, -1, -1, -1, -1, -1, -1);
				if (list.Count > index)
				{
					if (replace)
					{
						bDoSomething = true;
						item.TagName = newName;
					}
					((HistoryEditorReference)list[list.Count - 1].m_Reference).Line = Items.IndexOf(item);
				}
			}

			if (bDoSomething)
			{
				// The save and view refresh run through the current thread's dispatcher, once,
				// after all fields are processed.
				Dispatcher.CurrentDispatcher.Invoke(
					new Action(() =>
					{
						Save();
						if (FillViewEvent != null)
							FillViewEvent(this);
					}));
			}

			return list;
		}

		/// <summary>
		/// After loading, an empty Enable is reset to "TRUE". The snapshot is also aligned with the
		/// loaded TableType, so the first UpdateItems does not see a change.
		/// </summary>
		[OnDeserialized]
		void CheckEmptyEnable(StreamingContext debug)
		{
			if (string.IsNullOrEmpty(m_enable))
			{
				m_enable = "TRUE";
			}
			m_tableTypeCopy = m_tableType;
		}
		public string EnableID
		{
			get { return m_enableId; }
		}
		#endregion // DataTable/SingleTable Historics

		#region IReferencedObject

		public override EditorReference GetEditorReference()
		{
			return new HistoryEditorReference(Name);
		}

		/// <summary>
		/// Produces a reference labelled "&lt;Name&gt; - &lt;info&gt;" that also carries info as
		/// the field name.
		/// </summary>
		public EditorReference GetEditorReference(string info)
		{
			return new HistoryEditorReference(Name + " - " + info, info);
		}
		#endregion // IReferencedObject

		#region TreeNode Overrides

		/// <summary>
		/// Items with an empty tag are left out of the logical tree.
		/// </summary>
		public override IList<object> getLogicalObjects()
		{
			List<object> logicalObjects = new List<object>();
			if (Items != null)
				foreach (HistoryItem item in Items)
					if (!string.IsNullOrEmpty(item.Tag))
						logicalObjects.Add(item);
			return logicalObjects;
		}

		public override string getLogicalObjectDescription(object logicalObject)
		{
			HistoryItem item = logicalObject as HistoryItem;
			if (item != null)
				return item.Tag;
			return logicalObject.ToString();
		}

		public override Uri getLogicalObjectIconUri(object logicalObject)
		{
			return Res.GetBmpPackedImageUri("/Icons/History.ico", "HistoryEditor");
		}

		#endregion
		
		#region Public Compiler Commands
		/// <summary>
		/// TRUE or FALSE in any case becomes a fixed result, and the expression is dropped. Any
		/// other text compiles or loads the expression through BuildDll(true) and subscribes it to
		/// the engine, so it is re-evaluated there.
		/// </summary>
		public void LoadSaveExpression(IEngine eng)
		{
			string expr = m_enable.ToUpper();
			if (expr == "TRUE")
			{
				m_IsSaveTriggered = true;
				m_enableExpr = null;
				return;
			}
			if (expr == "FALSE")
			{
				m_IsSaveTriggered = false;
				m_enableExpr = null;
				return;
			}
			m_IsSaveTriggered = null;
			BuildDll(true);
			m_enableExpr.Subscribe(eng, this, 0, true);
		}

		public void UnloadSaveExpression(IEngine eng)
		{
			if (m_enableExpr != null)
				m_enableExpr.Subscribe(eng, this, 0, false);
		}

		/// <summary>
		/// Fixed Enable result for TRUE/FALSE; null when the compiled expression decides.
		/// </summary>
		bool? m_IsSaveTriggered;

		/// <summary>
		/// Order matters: no constant and no expression gives false, a constant wins next, and
		/// otherwise the expression's last result is used. If the expression has not run yet, it is
		/// executed once here. Any failure of that run is logged as a warning and returns false.
		/// </summary>
		public bool EvaluateSaveTrigger()
		{
			try
			{
				if (!m_IsSaveTriggered.HasValue && m_enableExpr == null)
					return false;
				if (m_IsSaveTriggered.HasValue)
					return m_IsSaveTriggered.Value;
				return m_enableExpr.LastResultBool;
			}
			catch (ExprNotExecutedExpection)
			{
				try
				{
					m_enableExpr.Execute(null);
					return m_enableExpr.LastResultBool;
				}
				catch (Exception e)
				{
					Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.WARNING, new MessageData(StringTable.History_EnableExpr_Error, FullNameDocument, e, GetEditorReference()));
					return false;
				}
			}
		}

		ILogicalCompiler m_compiler;

		/// <summary>
		/// Unloads the compiler built by the last BuildDll call; does nothing if none was built.
		/// </summary>
		public void ClearExpression()
		{
			if (m_compiler != null)
				m_compiler.Unload();
		}

		/// <summary>
		/// Re-runs the Enable expression only while it is subscribed, i.e. after
		/// LoadSaveExpression.
		/// </summary>
		public void EnableChanged()
		{
			if (m_enableExpr != null && m_enableExpr.IsSubscribed)
				m_enableExpr.Execute<bool>(null);
		}
		#endregion // Commend Compiler Commands

		#region Compiled Code

		/// <summary>
		/// Compiles a separate copy of Enable without generating a DLL, so m_enableExpr and
		/// m_compiler are untouched. Tag scans and compilation each add one message per error and
		/// make the result false.
		/// </summary>
		public override bool Validate(ref List<MessageData> errors, bool detailedValition)
		{
			bool res = base.Validate(ref errors, detailedValition);
			TagEnumerator e = null;
			Paths.ReturnCompiledGroupName(FullName, Editor.DocDirectory);
			var compiler = new LogicalFactory().CreateCompiler(true);
			compiler.GenerateDll = false;

			bool isbool;
			ILogicalExpr enableExpr = logicalFactory.CreateExpr();
			if (bool.TryParse(Enable, out isbool))
				enableExpr.SourceCode = this.Enable.ToLower();
			else
				enableExpr.SourceCode = this.Enable;
			compiler.Units.Add(enableExpr);

			if (!bool.TryParse(Enable, out isbool))
			{
				// Every '@' is removed and one is put in front, so "@A" and "A" are scanned the
				// same way. Error code key 0 means no error.
				e = new TagEnumerator("@" + this.Enable.Replace("@", ""), null);
				while (e.MoveNext())
				{
					if (e.Current == null)
						continue;
					var errorCode = e.Current.ErrorCode;
					if (errorCode.Key == 0)
						continue;
					errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, string.Format("{0} - {1}", errorCode.Key, errorCode.Value), "Enable", "Enable"), FullNameDocument, GetEditorReference()));
					res = false;
				}
				e.Dispose();
				e = null;
			}

			foreach (HistoryItem item in m_items)
			{
				if (string.IsNullOrEmpty(item.Tag))
					continue;
				// Item tags are scanned with GeneralTagEnumerator, and each error is reported with
				// the item's 1-based position and a reference to its row.
				e = new GeneralTagEnumerator("@" + item.Tag.Replace("@", ""), null);
				while (e.MoveNext())
				{
					if (e.Current == null)
						continue;
					var errorCode = e.Current.ErrorCode;
					if (errorCode.Key == 0)
						continue;
					HistoryEditorReference reference = (HistoryEditorReference)GetEditorReference();
					reference.Line = Items.IndexOf(item);
					errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, string.Format("{0} - {1}", errorCode.Key, errorCode.Value), string.Format("Item {0}", m_items.IndexOf(item) + 1), "Tag"), FullNameDocument, reference));
					res = false;
				}
				e.Dispose();
				e = null;
			}

			if (!compiler.Compile(true))
			{
				foreach (ICompilationError error in compiler.Errors)
				{
					errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, error.Error, "Compiler", "Code"),
						FullNameDocument, error.Line.ToString()));
				}
				res = false;
			}
			((IDisposable)compiler).Dispose();
			return res;
		}

		/// <summary>
		/// Always rebuilds m_compiler from the current Enable text. At run time, if the compiled
		/// library for this document already exists in Folder, it is loaded instead of compiled.
		/// </summary>
		public override bool BuildDll(bool isRuntime = false)
		{
			m_compiler = logicalFactory.CreateCompiler(true);
			m_compiler.GenerateDll = true;
			HandleEnableLogic();
			m_compiler.Units.Add(m_enableExpr);
			m_compiler.Name = Name;
			m_compiler.Path = Folder;
			if (isRuntime && File.Exists(Path.Combine(Folder, "SmartView.CustomLogic." + Name) + ".dll"))
			{
				return m_compiler.Load();
			}
			return m_compiler.Compile(false);
		}

		/// <summary>
		/// True only when DefaultItem exists with HistoryType 1 and TableType is 1.
		/// </summary>
		public bool IsSingleTable
		{
			get
			{
				if (DefaultItem != null && DefaultItem.HistoryType == 1) return TableType == 1;
				return false;
			}
		}


		#endregion // Compiled Code

		#region IDisposable Members

		/// <summary>
		/// Runs once. When disposing it releases the compiler, the expression and every item before
		/// the base cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (m_disposed) return;
			if (disposing)
			{
				m_enable = null;
				m_enableId = null;
				m_IsSaveTriggered = null;
				m_tableName = null;

				if (m_compiler != null)
				{
					((IDisposable)m_compiler).Dispose();
					m_compiler = null;
				}

				if (m_enableExpr != null)
				{
					((IDisposable)m_enableExpr).Dispose();
					m_enableExpr = null;
				}

				if (m_items != null)
				{
					for (int i = 0; i < m_items.Count; i++)
					{
						m_items[i].Dispose();
						m_items[i] = null;
					}
					m_items.Clear();
					m_items = null;
				}
			}
			base.Dispose(disposing);
			m_disposed = true;
		}
		#endregion // IDisposable Members

		#endregion // Public Members
	}

	#endregion // Document
}
