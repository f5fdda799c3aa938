/*
 * Imports history items from a user-chosen CSV file into the current document. The first row must
 * carry a version the configuration accepts, and the second row is skipped. The third row sets the
 * document's default item and table settings. The fourth and fifth rows are ignored, and every
 * later 16-field row becomes a tag item. New tags are added, and existing tags are replaced only
 * if the user agreed to overwrite. Each resulting insertion is then replayed through the undo
 * history inside one compound step, so a single undo reverses the whole import, while the
 * importing flag holds back control updates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Kernel.Helpers;
using Kernel.Messages;
using ConfigSuite.ProjectSettings;
using System.Windows.Controls.Primitives;
using ConfigSuite.Internationalization;
using Memento;
using WPFHelpers.Controls;
using WPFHelpers.Dialogs;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace HistoryEditor
{
	/// <summary>
	/// Interaction logic for HistoryView.xaml
	/// </summary>
	public partial class HistoryView
	{
		private void ImportHistory()
		{
			// ReSharper disable PossibleNullReferenceException
			#region Variables
			Microsoft.Win32.FileDialog dialog;
			StreamReader reader = null;
			string sError;
			string line;
			bool bOverwrite;
			Dictionary<string, List<object>> htControlsAdded;
			int nLine;
			StringLine sLine;
			HistoryItem itemAtDelete;				// History item that already holds the imported tag
			HistoryItem newItem;
			string sTable;
			string sQuality;
			string sExpression;
			string sTableType;
			MessageData data;
			#endregion

			try
			{
				string separator = ProjectSettingsHandler.ExportSeparator;

				#region Browse File Dialogue
				// Browse to file
				dialog = new Microsoft.Win32.OpenFileDialog { Filter = string.Format(StringTable.ImportExport_BrowseFilter + "|*.csv"),
					InitialDirectory = Paths.HistoryPath };

				// Cancelling returns before the undo step is opened and before TryCommitItem runs;
				// the finally block still runs, but the reader is null.
				if (dialog.ShowDialog() != true)
					return;
				#endregion

				undoRedoHistory.BeginCompoundDo();
				reader = new StreamReader(new FileStream(dialog.FileName, FileMode.Open, FileAccess.Read));
				sError = "";

				// Block user control updating while importing
				importing = true;
				bOverwrite = CustomMessageBox.Show(StringTable.HistView_ImportExport_OkImportMessage, "History", MessageBoxButton.YesNo) == MessageBoxResult.Yes;

				// A trailing row with an empty tag name is dropped so imported items are not
				// placed after it.
				if (HistoryItems.Count > 0 && string.IsNullOrEmpty(HistoryItems[HistoryItems.Count - 1].TagName))
				{
					HistoryItems.RemoveAt(HistoryItems.Count - 1);
				}

				// History item controls must be added to history list as well
				htControlsAdded = new Dictionary<string, List<object>>();

				line = reader.ReadLine();
				nLine = 0;
				// Reading stops at the first empty line or at end of file, so rows after a blank
				// line are never imported.
				while (!string.IsNullOrEmpty(line))
				{
					if (nLine == 0)
					{
						// Version number in first line
						var sLineParsed = new StringLine(line, separator[0]);
						if (new ConfigSuite.Configuration.Version().CanImportFile(sLineParsed.GetElement(1)))
						{
							line = reader.ReadLine();
						}
						else
						{
							// Clearing the line ends the loop; no items are added, so the failure
							// branch below logs the import failure with this version message
							// appended.
							line = null;
							sError = ". " + StringTable.ImportFailed_Version;
						}
					}
					else if (nLine == 1)
					{
						line = reader.ReadLine();
					}
					else
					{
						sLine = new StringLine(line, separator[0]);
						// Rows without exactly 16 fields are skipped silently, but the next line
						// is still read.
						if (sLine.Count == 16)
						{
							try
							{
								if (nLine == 2)
								{
									Document.DefaultItem = ParseHistoryItem(sLine, Document);
									document.Trigger = Document.DefaultItem.SaveTrigger;

									sExpression = sLine.GetElement(8);
									sTableType = sLine.GetElement(13);
									sTable = sLine.GetElement(14);
									sQuality = sLine.GetElement(15);

									EnableControl.BCExpression = string.IsNullOrEmpty(sExpression) ? "TRUE" : sExpression;
									// For example, "3" gives 3, while "" or "abc" gives 0.
									document.TableType = string.IsNullOrEmpty(sTableType) ? 0 : int.TryParse(sTableType, out int nTableType) ? nTableType : 0;
									document.TableName = sTable;
									// Only text that bool.TryParse accepts as true, such as
									// "True", enables quality storage; anything else gives false.
									document.StoreQuality = bool.TryParse(sQuality, out bool bQuality) ? bQuality : false;
								}
								else if (nLine != 3 && nLine != 4)
								{
									newItem = CreateTagItem(sLine, Document);
									if (newItem != null)
									{
										itemAtDelete = historyItems.FirstOrDefault(x => x.Tag == newItem.Tag);
										if (itemAtDelete == null)
										{
											AttachHistoryItem(newItem, true);
											// Each entry stores the grid's index in _controlArray
											// and the item, which InsertItemCommand later uses.
											htControlsAdded.Add(newItem.Tag, new List<object> { _controlArray.IndexOf(dgHistoryItems), newItem });
										}
										else if (bOverwrite)
										{
											historyItems.Remove(itemAtDelete);
											AttachHistoryItem(newItem, true);

											// User adds the same control multiple times, remove previous
											if (htControlsAdded.ContainsKey(newItem.Tag))
											{
												htControlsAdded.Remove(newItem.Tag);
											}
											htControlsAdded.Add(newItem.Tag,
												new List<object> { _controlArray.IndexOf(dgHistoryItems), newItem });
										}
									}
								}
							}
							catch (Exception lineException)
							{
								// A failing row is logged with its zero-based row index, and the
								// import continues with the next row.
								Logger.Log(MessageSeverity.Error, new MessageData(string.Format(StringTable.Import_LineErrorMessage, nLine, lineException.Message), Document.Name, lineException));
							}
						}

						line = reader.ReadLine();
					}

					nLine++;
				}

				if (htControlsAdded.Count > 0)
				{
					foreach (KeyValuePair<string, List<object>> kvPair in htControlsAdded)
					{
						var myList = kvPair.Value;
						undoRedoHistory.Do(new InsertItemCommand((int)myList[0], (HistoryItem)myList[1]));
					}

					Document.IsDirty = true;
					data = new MessageData(StringTable.Import_FinishMessage, Document.Name);
					Logger.Log(MessageSeverity.Info, data);
				}
				else
				{
					// The file name is taken after the last backslash.
					string sFileName = dialog.FileName.Split('\\').Last();
					data = new MessageData(string.Format(StringTable.History_ImportFail, sFileName) + sError, Document.Name, null, Document.Path);
					Logger.Log(MessageSeverity.Error, data);
				}

				// Update history item controls
				Document.UpdateItems(false);
				undoRedoHistory.EndCompoundDo();

				// Enable user control updating after import
				importing = false;
			}
			catch (Exception ex)
			{
				importing = false;
				data = new MessageData(string.Format(StringTable.Import_ErrorMessage, ex.Message), Document.Name, ex);
				Logger.Log(MessageSeverity.Error, data);
				// The compound step is closed only if it was opened, because the exception may
				// come before BeginCompoundDo.
				if (undoRedoHistory.IsCompoundindDo)
				{
					undoRedoHistory.EndCompoundDo();
				}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
			}

			// Runs after both a successful and a failed import.
			TryCommitItem(null);
		}
	}
}
