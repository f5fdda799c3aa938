/*
 * Registers the alarm document type with the editor framework and upgrades alarm projects saved by
 * older versions. The constructor hands a document factory and a view factory to AbstractEditor,
 * and the overridden properties supply the icons, the display name, the "alm" extension and the
 * "Alarms" folder. UpgradeVersion calls base.UpgradeVersion and then runs a chain of version-gated
 * steps. These steps merge loose .alr files, rebuild saved columns as strings, and move alarm
 * settings held in tag files into one alarm document per tag file. UpdateConnectionItems and
 * RenameConnectionItem keep each document's database connection name in step with the project
 * settings, saving only the documents they change.
 */
using Editors;
using AlarmsEditor.Util;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Media.Imaging;
using Kernel;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Kernel.DataBaseHelper;
using Kernel.Tag;
using WPFHelpers;
using ConfigSuite.Configuration;
using Kernel.Alarm;
using ConfigSuite.ProjectSettings;
using Version = ConfigSuite.Configuration.Version;

namespace AlarmsEditor
{
	//----------------------------------------------------------------------------------------------------------------
	public class AEditor : AbstractEditor
	{
		public AEditor() : base(new ADocumentFactory(), new Integration.AlarmViewFactory())
		{
		}

		#region Properties

		public override BitmapImage DocumentIcon
		{
			get { return Res.LoadBmpPackedImage(@"\Icons\Alarm.ico", "AlarmsEditor"); }
		}

		public override string Name
		{
			get { return StringTable.AEditor_Name; }
		}

		public override string Extention
		{
			// "alm" is the same extension UpgradeVersion uses when it searches for alarm documents
			// and builds their paths.
			get { return "alm"; }
		}

		public override BitmapImage EditorIcon
		{
			get { return Res.LoadBmpPackedImage(@"\Icons\Alarm.ico", "AlarmsEditor"); }
		}

		public override string DocDirectory
		{
			get { return "Alarms"; }
		}

		public override bool IncludeInLogicalTree
		{
			get { return true; }
		}

		public override bool IncludeDocsInLogicalTree
		{
			get { return true; }
		}

		public override Uri DocumentIconUri
		{
			get { return Res.GetBmpPackedImageUri(@"\Icons\Alarm.ico", "AlarmsEditor"); }
		}

		public override Uri EditorIconUri
		{
			get { return Res.GetBmpPackedImageUri(@"\Icons\Alarm.ico", "AlarmsEditor"); }
		}

		#endregion Properties

		#region Methods

		public override bool CheckVersion()
		{
			// Compares the file version of the running assembly through Version.CompareVersion and
			// returns true only when that comparison is negative.
			return Version.CompareVersion(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion) < 0;
		}

		/// <summary>
		/// Called when the project was upgraded from a previous version. Merges old .alr files, converts saved columns and migrates the alarms defined in the tags into the alarm documents.
		/// </summary>
		public override void UpgradeVersion()
		{
			base.UpgradeVersion();

			if (FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion.Equals("4.0.0.0"))
			{
				try
				{
					#region 4.0.0.1 ALr
					#region Pass 1

					string path = Paths.AppendProjectPath("Alarms");

					// docNames holds the .alm document names upper-cased, so Pass 1 can match .alr
					// file names without regard to case.
					List<string> docNames = new List<string>();
					Dictionary<string, string> destination = new Dictionary<string, string>();
					Paths.GetDocuments(Paths.AlarmsPath, docNames, "*.alm");
					for (int i = 0; i < docNames.Count; i++)
					{
						docNames[i] = docNames[i].ToUpper();
					}

					// Directory.GetFiles without a SearchOption scans only the top level of the
					// Alarms folder, not its subfolders.
					string[] files = Directory.GetFiles(path, "*.alr");
					List<string> sources = new List<string>();
					for (int i = 0; i < files.Length; i++)
					{
						// A file whose upper-cased name starts with an upper-cased .alm name
						// followed by '_' belongs to that document; only the others are merged.
						string filename = files[i].Replace("\\", "/").Split('/').Last().ToUpper();
						if (!docNames.Any(d => filename.StartsWith(d + "_")))
							sources.Add(files[i]);
					}

					#endregion Pass 1

					#region Pass 2

					foreach (string source in sources)
					{
						FileStream sourceStream = null;
						try
						{
							sourceStream = new FileStream(source, FileMode.Open);
							string input = new StreamReader(sourceStream).ReadToEnd();
							// The grouping key is the seventh '|'-separated field of the file,
							// trimmed and upper-cased. A file with fewer than seven fields throws
							// here, and the outer catch logs it, which ends the whole merge.
							var key = input.Split('|')[6].Trim().ToUpper();

							// The first file with a given key starts its entry; a later file with
							// the same key still in the dictionary is joined to it with '\n'.
							if (!destination.ContainsKey(key))
							{
								//Create the destination string
								destination.Add(key, input);
							}
							else
							{
								//Concatenate the contents to the destination string
								destination[key] = destination[key] + '\n' + input;
							}
						}
						finally
						{
							if (sourceStream != null)
								sourceStream.Dispose();
						}

						#region Pass 3

						string fileName = source.Replace("\\", "/").Split('/').Last();
						for (int i = 0; i < destination.Keys.Count; i++)
						{
							string key = destination.Keys.ToArray()[i];
							// The output name is the key plus the part of the current source name
							// after its first '_'.
							string filename = string.Format("{0}_{1}", key, fileName.Substring(fileName.IndexOf('_') + 1));
							FileStream destinationStream = null;
							try
							{
								// FileMode.Append means an output file that already exists, from
								// an earlier source or an earlier run, gets this text added to its
								// end. For example, key "TANK" with source "OLD_Area1.alr" writes
								// to "TANK_Area1.alr". A source name without '_' is kept whole
								// after the key, since IndexOf gives -1 and the substring starts
								// at 0.
								destinationStream = new FileStream(path + "\\" + filename, FileMode.Append);

								StreamWriter writer = new StreamWriter(destinationStream);
								writer.Write(destination[key]);
								writer.Flush();
								// Removing the key after writing keeps text from one source out of
								// the output written for the next one.
								destination.Remove(key);
							}
							finally
							{
								if (destinationStream != null)
									destinationStream.Dispose();
							}
						}

						#endregion Pass 3

						// The source is deleted only after its text has been written; an exception
						// before this point leaves it on disk.
						System.IO.File.Delete(source);
					}

					#endregion Pass 2
					#endregion 4.0.0.1 ALr
				}
				catch (Exception e)
				{
					// The error is logged and not rethrown, so the column conversions and the tag
					// migration below still run.
					RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Alarm, "WriteAlarmItemOnDisk -- ", e);
				}
			}
			if(Version.CompareVersion("4.0.2.100") < 0)
			{
				try
				{
					//Convert 'tagValue' column to 'string'
					IList<IDocument> docs = LoadAllDocuments();
					ADocument doc = null;
					if (docs != null)
					{
						for (int i = 0; i < docs.Count; i++)
						{
							doc = docs[i] as ADocument;
							if (doc == null)
								continue;

							OnUpdateMigratingDocument(doc.FullNameDocument);
							//change the saved 'tagValue' column to string
							AlarmsUtil.CreateStringColumnAlarm(ref doc, "tagValue");
							doc.Save();
						}
					}
				}
				catch (Exception)
				{
					// Rethrowing leaves UpgradeVersion at once, so none of the later steps run
					// after a failure here.
					throw;
				}
			}
			if(Version.CompareVersion("4.0.4.0") < 0)
			{
				try
				{
					IList<IDocument> docs = LoadAllDocuments();
					ADocument doc;
					if (docs != null)
					{
						for (int i = 0; i < docs.Count; i++)
						{
							doc = docs[i] as ADocument;
							if (doc == null)
								continue;

							OnUpdateMigratingDocument(doc.FullNameDocument);
							AlarmsUtil.CreateStringColumnAlarm(ref doc, "commentary");
							doc.Save();
						}
					}
				}
				catch (Exception)
				{
					throw;
				}
			}
			// Any exception here is logged and not rethrown, so a partial migration keeps what
			// was already saved.
			if(Version.CompareVersion("4.0.4.0") < 0)
			{
				try
				{
					#region 4.0.0.100 Migration of the tag alarms into the alarm documents

					IList<IDocument> docs = LoadAllDocuments();
					if (docs != null && docs.Count > 0)
					{
						bool proprietaryFound = false;
						bool databaseFound = false;
						// hashTable maps each upper-cased tag name to the alarm settings gathered
						// for it across all old alarm documents.
						Dictionary<string, AlarmItemConvertion> hashTable = new Dictionary<string, AlarmItemConvertion>();
						List<string> oldConnections = new List<string>();
						List<string> nAlrFiles = new List<string>();
						List<AlarmHistItem> hists = new List<AlarmHistItem>();
						List<string> paths = new List<string>();

						ADocument oldDocAlarm = null;
						for (int i = 0; i < docs.Count; i++)
						{
							oldDocAlarm = docs[i] as ADocument;
							if (oldDocAlarm == null)
								continue;

							OnUpdateMigratingDocument(oldDocAlarm.FullNameDocument);
							foreach (AlarmItem alarmItem in oldDocAlarm.Alarms)
							{
								AlarmItemConvertion alarmItemHold = null;
								// For a repeated tag, the stored entry keeps the connection of the
								// first document it was found in, but takes the item and type of
								// the last one, with Days raised to the larger value. For example,
								// "T1" with Days 5 in document A and Days 2 in document B ends up
								// with B's item carrying Days 5, and with A's connection.
								if (!hashTable.TryGetValue(alarmItem.Tag.ToUpper(), out alarmItemHold))
								{
									alarmItemHold = new AlarmItemConvertion();
									alarmItemHold.DatabaseConnection = oldDocAlarm.DatabaseConnection;
									hashTable.Add(alarmItem.Tag.ToUpper(), alarmItemHold);
								}
								else if (alarmItemHold.AlarmItem.Days > alarmItem.Days)
								{
									//Check for reactivation time
									alarmItem.Days = alarmItemHold.AlarmItem.Days;
								}

								if (oldDocAlarm.AlarmType == 1)
								{
									if (!string.IsNullOrEmpty(oldDocAlarm.DatabaseConnection))
									{
										// The old table name is "alr_", then the document name
										// with '/' and '\' turned into '_', then '_' and the
										// connection's suffix. For example, "Plant/Line1" gives
										// "alr_Plant_Line1_" followed by the suffix.
										string connection = "alr_" + oldDocAlarm.Name.Replace("/", "\\").Replace("\\", "_") + "_" + DatabaseManager.GetSuffixDatabaseConnection(oldDocAlarm.DatabaseConnection);
										if (!oldConnections.Contains(connection))
											oldConnections.Add(connection);
										databaseFound = true;
									}
								}
								else if (oldDocAlarm.AlarmType == 0)
								{
									proprietaryFound = true;
								}

								alarmItemHold.AlarmItem = alarmItem;
								alarmItemHold.AlarmType = oldDocAlarm.AlarmType;
							}

							paths.Add(oldDocAlarm.Path);
							// History items from every old document are pooled here, and the whole
							// pool is later passed to each new document's MigrateFromOldDatabase.
							hists.AddRange(AlarmsUtil.GetAlarmHistItems(oldDocAlarm));
						}

						//search for all the .tg
						string[] tagFiles = Paths.GetFiles(Paths.TagsPath, "*.tg", SearchOption.AllDirectories);
						string systemTagsFile = Paths.FormPath(Paths.TagsPath, "SystemTags.tg");
						List<string> alarmsMigration = new List<string>();

						for (int i = 0; i < tagFiles.Length; i++)
						{
							// SystemTags.tg in the tag folder root is skipped by an exact,
							// case-sensitive string comparison.
							if (string.Equals(tagFiles[i], systemTagsFile))
							{
								continue;
							}

							TagManager tagManager = TagManager.LoadFromFile(tagFiles[i], false);
							if (tagManager == null)
								continue;

							OnUpdateMigratingDocument(tagManager.Name);
							string folder = Paths.AlarmsPath;
							// Each tag file maps to an alarm document of the same name in the
							// Alarms folder. An existing document is reopened; otherwise a new one
							// is created, named, and given its history document.
							string almFile = System.IO.Path.Combine(folder, tagManager.Name) + ".alm";

							ADocument newDocAlarm = null;
							if (File.Exists(almFile))
							{
								newDocAlarm = CreateDocument(almFile) as ADocument;
							}
							else
							{
								newDocAlarm = CreateDocument(folder) as ADocument;
								if (newDocAlarm != null)
								{
									newDocAlarm.Name = tagManager.Name;
									newDocAlarm.CreateHistoryDocument();
								}
							}
							if (newDocAlarm == null)
								continue;

							// Clearing first means the document ends up holding only the alarms
							// rebuilt from this tag file.
							newDocAlarm.Alarms.Clear();

							bool firstAlarm = true;
							foreach (ITag tagLogger in tagManager.FlatTags)
							{
								// Only the part after the last '/' is used as the lookup key, so
								// "Area/Tank1" becomes "Tank1"; a name without '/' is kept whole.
								string originalTag = tagLogger.Name.ValueString.Remove(0, tagLogger.Name.ValueString.LastIndexOf('/') + 1);
								AlarmItemConvertion lAlarm = null;
								if (!hashTable.TryGetValue(originalTag.ToUpper(), out lAlarm))
									continue;

								AlarmItem tempAlarmItem = lAlarm.AlarmItem;
								// The first matched alarm sets the document's type and connection.
								// firstAlarm stays true while that alarm is of type 1 with no
								// connection, so the next match replaces those settings.
								if (firstAlarm)
								{
									newDocAlarm.AlarmType = lAlarm.AlarmType;
									newDocAlarm.DatabaseConnection = lAlarm.DatabaseConnection;
									if (newDocAlarm.AlarmType == 0 || !string.IsNullOrEmpty(lAlarm.DatabaseConnection))
										firstAlarm = false;
								}
								else if (newDocAlarm.AlarmType != lAlarm.AlarmType || newDocAlarm.DatabaseConnection != lAlarm.DatabaseConnection)
								{
									// When a proprietary document meets a type-1 alarm that has a
									// connection, the document switches to that connection, and
									// every alarm already added is logged as proprietary. Any
									// other clash keeps the document's settings and logs only the
									// incoming alarm with its own target. In both cases the alarm
									// is still added.
									if (newDocAlarm.AlarmType == 0 && lAlarm.AlarmType == 1 && !string.IsNullOrEmpty(lAlarm.DatabaseConnection))
									{
										newDocAlarm.AlarmType = lAlarm.AlarmType;
										newDocAlarm.DatabaseConnection = lAlarm.DatabaseConnection;
										foreach (AlarmItem alarm in newDocAlarm.Alarms)
										{
											alarmsMigration.Add(alarm.Tag + " (Proprietary)");
										}
									}
									else
									{
										string target = tempAlarmItem.AlarmType == 0 ? "Proprietary" : "Database - " + tempAlarmItem.DatabaseConnection;
										alarmsMigration.Add(originalTag + " (" + target + ")");
									}
								}

								tempAlarmItem.Tag = originalTag;
								// Fields is reset and rebuilt from the tag's own alarm flags: the
								// limit, deviation, freeze and watchdog flags for numeric tags,
								// and true/false for TagBool. Other tag types end up with no
								// fields.
								tempAlarmItem.Fields = 0;

								ITagNumeric tagNumeric = tagLogger as ITagNumeric;
								if (tagNumeric != null)
								{
									if (tagNumeric.IsLimitAlarmLoLoEnabled)
										tempAlarmItem.Fields |= AlarmFields.LoLo;
									if (tagNumeric.IsLimitAlarmLoEnabled)
										tempAlarmItem.Fields |= AlarmFields.Lo;
									if (tagNumeric.IsLimitAlarmHiEnabled)
										tempAlarmItem.Fields |= AlarmFields.Hi;
									if (tagNumeric.IsLimitAlarmHiHiEnabled)
										tempAlarmItem.Fields |= AlarmFields.HiHi;
									if (tagNumeric.IsDeviationAlarmEnabled)
										tempAlarmItem.Fields |= AlarmFields.Deviation;
									if (tagNumeric.IsFreezeAlarmEnabled)
										tempAlarmItem.Fields |= AlarmFields.Freeze;
									if (tagNumeric.IsWatchDogAlarmEnabled)
										tempAlarmItem.Fields |= AlarmFields.WatchDog;
								}
								else
								{
									TagBool tagBool = tagLogger as TagBool;
									if (tagBool != null)
									{
										if (tagBool.IsBooleanAlarmTrueEnabled)
											tempAlarmItem.Fields |= AlarmFields.True;
										if (tagBool.IsBooleanAlarmFalseEnabled)
											tempAlarmItem.Fields |= AlarmFields.False;
									}
								}
								newDocAlarm.Alarms.Add(tempAlarmItem);
							}

							if (newDocAlarm.AlarmType == 1 && !string.IsNullOrEmpty(newDocAlarm.DatabaseConnection))
							{
								// The new table name follows the same pattern as the old one but
								// uses the full document name; it is recorded here for the
								// migration log.
								string connection = "alr_" + newDocAlarm.FullNameDocument.Replace("/", "\\").Replace("\\", "_") + "_" + DatabaseManager.GetSuffixDatabaseConnection(newDocAlarm.DatabaseConnection);
								if (!nAlrFiles.Contains(connection))
									nAlrFiles.Add(connection);
								newDocAlarm.TryRenameOldTable();
							}

							newDocAlarm.AlarmTypeSaved = newDocAlarm.AlarmType;
							// Dropping the new document's path, ignoring case, keeps the clean-up
							// below from deleting a file that was reused as a migration target.
							paths.RemoveAll(p => p.Equals(newDocAlarm.Path, StringComparison.OrdinalIgnoreCase));
							newDocAlarm.Save();
							newDocAlarm.MigrateFromOldDatabase(hists);
						}

						// Clean-up and the log happen only when some old alarm was of type 0, or
						// of type 1 with a connection; otherwise the old documents stay on disk.
						if (proprietaryFound | databaseFound)
						{
							foreach (string oldFile in paths)
							{
								if (File.Exists(oldFile))
									File.Delete(oldFile);
							}

							//Create log of migration
							using (var log = new StreamWriter(Paths.FormPath(Paths.ProjectPath, "Alarm Migration.txt")))
							{
								// The log file in the project folder lists the old and new table
								// names, a note when proprietary alarms were found, and each alarm
								// whose type or connection clashed with its document.
								log.WriteLine(StringTable.AlarmsMigration_Log1);
								log.WriteLine("");

								log.WriteLine(StringTable.AlarmsMigration_Log2);
								if (databaseFound)
								{
									log.WriteLine(StringTable.AlarmsMigration_Log3);
									foreach (var item in oldConnections)
									{
										log.WriteLine(item);
									}
									log.WriteLine("");

									log.WriteLine(StringTable.AlarmsMigration_Log4);
									foreach (var item in nAlrFiles)
									{
										log.WriteLine(item);
									}
									log.WriteLine("");
								}

								if (proprietaryFound)
								{
									log.WriteLine(StringTable.AlarmsMigration_Log5);
									log.WriteLine("");
								}

								if (alarmsMigration.Count > 0)
								{
									log.WriteLine(StringTable.AlarmsMigration_Log6);
									foreach (var item in alarmsMigration)
									{
										log.WriteLine(item);
									}
									log.WriteLine("");
									log.WriteLine(StringTable.AlarmsMigration_Log7);
								}
							}
						}
					}
					#endregion 4.0.0.100 Migration of the tag alarms into the alarm documents
				}
				catch (Exception e)
				{
					RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Alarm, "UpgradeVersion -- ", e);
				}
			}
		}

		/// <summary>
		/// Clears the connection of each document whose connection name is not a key in the
		/// project's DataBaseConnections and saves only those documents; documents with an empty
		/// connection are left alone. Unlike UpgradeVersion, this method does not check the list
		/// for null, and it casts each entry directly, so an entry that is not an ADocument throws
		/// InvalidCastException.
		/// </summary>
		public void UpdateConnectionItems()
		{
			#region 4.0.0.1035 Some DataBaseConnections could be invalid/deleted during update, so delete them
			IList<IDocument> docs = LoadAllDocuments();
			ADocument doc = null;
			bool found;
			for (int i = 0; i < docs.Count; i++)
			{
				doc = (ADocument)docs[i];
				found = true;
				if (string.IsNullOrEmpty(doc.DatabaseConnection))
				{
					//the document has no DataBaseConnection, so keep it
				}
				else if (!ProjectSettingsHandler.DataBaseConnections.Keys.Contains(doc.DatabaseConnection))
				{
					//the document has a DataBaseConnection, but the document's DataBaseConnection is not in the project settings, so delete it
					found = false;
					doc.DatabaseConnection = "";
				}

				if (!found)
				{
					doc.Save();
				}
			}
			#endregion 4.0.0.1035 Some DataBaseConnections could be invalid/deleted during update, so delete them
		}

		public void RenameConnectionItem(string oldItemName, string newItemName)
		{
			// Nothing changes unless newItemName is already a project connection. When it is, each
			// document whose connection equals oldItemName exactly, case included, is switched to
			// newItemName and saved.
			if (ProjectSettingsHandler.DataBaseConnections.Keys.Contains(newItemName))
			{
				IList<IDocument> docs = LoadAllDocuments();
				ADocument doc = null;
				bool found = false;
				for (int i = 0; i < docs.Count; i++)
				{
					doc = (ADocument)docs[i];
					found = false;
					if (!string.IsNullOrEmpty(doc.DatabaseConnection) && doc.DatabaseConnection.Equals(oldItemName))
					{
						found = true;
						doc.DatabaseConnection = newItemName;
					}

					if (found)
					{
						doc.Save();
					}
				}
			}
		}

		#endregion Methods
	}
	//----------------------------------------------------------------------------------------------------------------
}
