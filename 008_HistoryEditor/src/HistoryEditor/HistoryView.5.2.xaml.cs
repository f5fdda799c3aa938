/*
 * Saves, checks, adds and exports the history items shown in the editor view. CanSave and
 * CanSaveAs decide whether saving may go ahead. When a rule fails they show a warning box, log a
 * warning against this document and return false. They return true when the item list is null or
 * empty. New rows come from InsertHistory, which copies the document's default item, marks the
 * document dirty and records an undo step, or from AddHistoryItem, which only appends the item and
 * hooks its change handlers. ExportHistory writes the document's items, not the view's list, to a
 * CSV file the user picks.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.IO;

using WPFHelpers;
using WPFHelpers.Controls;
using WPFHelpers.Dialogs;

using Memento;

using Microsoft.Win32;

using ConfigSuite;
using ConfigSuite.Internationalization;

using Editors;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.IO;
using WPFHelpers.Extensions;

namespace HistoryEditor
{
	/// <summary>
	/// Interaction logic for HistoryView.xaml
	/// </summary>
	public partial class HistoryView : ScrollViewer
	{
		#region Save & Load

		#region Save && SaveAs

		/// <summary>
		/// Checks if history file can be overwritten
		/// </summary>
		/// <returns></returns>
		public bool CanSaveAs()
		{
			// Any item at all blocks Save As. The user sees the same-name warning and a warning is
			// logged for this document.
			if (historyItems != null && historyItems.Count > 0)
			{
				CustomMessageBox.Show(StringTable.Hist_Error_SameName, StringTable.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
				Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, new MessageData(StringTable.HistoryView_SaveAs_Error, Document.FullNameDocument, Document.GetEditorReference()));
				return false;
			}
			return true;
		}

		/// <summary>
		/// Checks if history file can be saved
		/// </summary>
		/// <returns></returns>
		public bool CanSave()
		{
			if (historyItems != null)
			{
				if (historyItems.Count > 0)
				{
					// The checks run in a fixed order and the first that fails decides the
					// message: duplicate table document first, then ReadLockState, then shared
					// tags.
					if (HasDuplicateTableDocument())
					{
						CustomMessageBox.Show(StringTable.HistoryView_DuplicatedTableName, StringTable.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
						Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, new MessageData(StringTable.HistoryView_DuplicatedTableName, Document.FullNameDocument, Document.GetEditorReference()));
						return false;
					}

					// Duplicated tag names
					else if (ReadLockState())
					{
						CustomMessageBox.Show(StringTable.HistoryView_DuplicatedTags, StringTable.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
						Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, new MessageData(StringTable.HistoryView_DuplicatedTags, Document.FullNameDocument, Document.GetEditorReference()));
						return false;
					}
					else if (HasSharedTags())
					{
						CustomMessageBox.Show(StringTable.Hist_Error_SameName, StringTable.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
						Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, new MessageData(StringTable.Hist_Error_SameName, Document.FullNameDocument, Document.GetEditorReference()));
						return false;
					}
				}
			}
			// Also reached when historyItems is null, so a view with no list can always be saved.
			return true;
		}
		#endregion



		/// <summary>
		/// Adds a new HistoryItem filled with the document's default settings
		/// </summary>
		private void InsertHistory()
		{
			// Creates the list lazily so an empty view can take its first row. The add below goes
			// through the HistoryItems property.
			if (historyItems == null)
			{
				historyItems = new ObservableCollection<HistoryItem>();
			}
			HistoryItem historyItem = new HistoryItem();
			historyItem.IsNew = true;
			historyItem.NeverDeleteHistory = Document.DefaultItem.NeverDeleteHistory;
			// SaveToDisk is forced on rather than copied from the default item. Every other
			// setting here mirrors Document.DefaultItem.
			historyItem.SaveToDisk = true;
			historyItem.DaysToKeep = Document.DefaultItem.DaysToKeep;
			historyItem.IsOnTagChanged = Document.DefaultItem.IsOnTagChanged;
			historyItem.IsTimeFrequency = Document.DefaultItem.IsTimeFrequency;
			historyItem.IsTrigger = Document.DefaultItem.IsTrigger;
			historyItem.SaveTrigger = Document.DefaultItem.SaveTrigger;
			historyItem.TimeFrequency = Document.DefaultItem.TimeFrequency;
			historyItem.HistoryType = Document.DefaultItem.HistoryType;
			historyItem.DatabaseConnection = Document.DefaultItem.DatabaseConnection;
			HistoryItems.Add(historyItem);
			Document.IsDirty = true;
			// Records the insert on sCokdah8upe, keyed by the grid's position in controlList. The
			// change handlers are hooked only after this step.
			sCokdah8upe.Do(new HistoryMementos.HistoryItemMemento(controlList.IndexOf(dgHistoryItems), historyItem));
			historyItem.RegisterOnPropertyChanged(new PropertyChangedEventHandler(OnItemPropertyChanged));
			historyItem.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnHistoryPropertyChanging));
		}

		/// <summary>
		/// Adds a HistoryItem to the view and registers its handlers
		/// </summary>
		/// <param name="historyItem"></param>
		/// <param name="isNew"></param>
		private void AddHistoryItem(HistoryItem historyItem, bool isNew)
		{
			// Unlike InsertHistory, this neither marks the document dirty nor records an undo
			// step, and it expects historyItems to exist already.
			historyItems.Add(historyItem);
			historyItem.IsNew = isNew;
			historyItem.RegisterOnPropertyChanged(new PropertyChangedEventHandler(OnItemPropertyChanged));
			historyItem.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnHistoryPropertyChanging));
		}

		/// <summary>
		/// Exports HistoryView to .csv
		/// </summary>
		private void ExportHistory()
		{
			#region Select file

			bool? showDialog;

			try
			{

				SaveFileDialog dlg = new SaveFileDialog();
				dlg.Filter = string.Format("{0}|*.csv", new object[] { StringTable.ImportExport_BrowseFilter });
				dlg.InitialDirectory = Paths.HistoryPath;
				showDialog = dlg.ShowDialog();
				// A null or false result, as when the dialog is cancelled, writes nothing.
				if (showDialog == true)
				{
					string separator = ProjectSettings.ProjectSettingsHandler.ExportSeparator;
					// FileMode.Create truncates an existing file of the same name before writing.
					using (StreamWriter outputFile = new StreamWriter(new FileStream(dlg.FileName, FileMode.Create, FileAccess.Write)))
					{
						// Write version
						outputFile.WriteLine($"Quamelin Smartview version{separator}{ConfigSuite.Configuration.Version.PhiSuiteVersion}");

						// Write column names
						outputFile.WriteLine(
							$"TagName{separator}" +
							$"NeverDeleteHistory{separator}" +
							$"SaveToDisk{separator}" +
							$"DaysToKeep{separator}" +
							$"IsOnTagChanged{separator}" +
							$"IsTimeFrequency{separator}" +
							$"IsTrigger{separator}" +
							$"TagChangeDeadBand{separator}" +
							$"SaveTrigger{separator}" +
							$"TimeFrequency{separator}" +
							$"EnableSave{separator}" +
							$"Type{separator}" +
							$"Connection Item{separator}" +
							$"Timespan Formatted Type{separator}" +
							$"Timespan Format{separator}" +
							$"Table Type{separator}" +
							$"Table Name{separator}" +
							$"Store Quality"
						);

						// Write history items
						foreach (HistoryItem historyItem in document.Items)
						{
							// Values follow the header order. SaveTrigger, EnableSave, Table Type,
							// Table Name and Store Quality come from the document rather than the
							// item, so they repeat unchanged on every row.
							outputFile.WriteLine($"{historyItem.TagName}{separator}" +
								$"{historyItem.NeverDeleteHistory}{separator}" +
								$"{historyItem.SaveToDisk}{separator}" +
								$"{historyItem.DaysToKeep}{separator}" +
								$"{historyItem.IsOnTagChanged}{separator}" +
								$"{historyItem.IsTimeFrequency}{separator}" +
								$"{historyItem.IsTrigger}{separator}" +
								$"{historyItem.TagChangeDeadBand}{separator}" +
								$"{document.Trigger}{separator}" +
								$"{historyItem.TimeFrequency}{separator}" +
								$"{document.Enable}{separator}" +
								$"{historyItem.HistoryType}{separator}" +
								$"{historyItem.DatabaseConnection}{separator}" +
								$"{historyItem.TsFormatTypeIndex}{separator}" +
								$"{historyItem.TsFormatIndex}{separator}" +
								$"{document.TableType}{separator}" +
								$"{document.TableName}{separator}" +
								$"{document.StoreQuality}"
							);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure, whether from the dialog, opening the file or writing, is logged as
				// a warning carrying the exception and is not rethrown to the caller.
				MessageData e = new MessageData(string.Format(StringTable.Export_Message, ex.Message), Document.Name, ex);
				Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, e);
			}
			#endregion
		}
		#endregion

		#region ComboBox methods

		/// <summary>
		/// Remove directory path
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		private static string Data2String(object data)
		{
			// data must be a string: another type throws on the cast and null throws on Contains.
			// Example: "a/b/c" returns "c", while "dir/" returns an empty string because Split
			// keeps the trailing empty part.
			if (((string)data).Contains(@"/"))
			{
				return ((string)data).Split(@"/").Last();
			}
			// Text with no slash comes back unchanged, for example "abc" stays "abc".
			return (string)data;
		}
		#endregion
	}
}
