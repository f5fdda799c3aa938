/*
 * Creates, deletes and edits history documents through one shared HistEditor, then tells
 * subscribers about each saved change through static delegate fields. Each editing method resolves
 * the document by name with GetHistoryDocument, which searches the HistoryDocs listing. It then
 * sets a value on DefaultItem and copies the same value onto every item, saves, and invokes the
 * matching delegate. The Register methods first remove any handler with the same method, and do
 * nothing while LogicalCompiler.ValidatingApplication is set. Most public methods catch
 * exceptions, log them through RuntimeLogger and return false or an empty list instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Tag;

namespace HistoryEditor.Utils;

public partial class HistoryUtil
{
	/// <summary>
	/// Signatures of the notifications raised by the editing methods below, each invoked only after
	/// the matching change has been made to the document.
	/// </summary>
	public delegate void UpdateHistoryRuntime(string docName);
	/// <summary>
	/// add is true when AppendTags adds items and false when RemoveTags or Delete takes them away;
	/// tags holds the affected names.
	/// </summary>
	public delegate void UpdateTagsHistory(string docName, bool add, List<string> tags);
	public delegate void UpdateHistTagsDeadband(Dictionary<string, double> tags);
	public delegate void UpdateHistType(List<string> tags, bool isProperty, string connDatabase);
	public delegate void UpdateHistSettings(List<string> tags, bool neverDelete, int daysToKeep);
	/// <summary>
	/// sum is true from AddSaveMode and false from RemoveSaveMode; tipo is the save-mode number (0,
	/// 1 or any other value for trigger), and param is passed as "" on removal.
	/// </summary>
	public delegate void UpdateSaveMode(string docName, bool sum, int tipo, string param);
	/// <summary>
	/// type is the table layout, 0 or 1, as checked by ChangeTableType; tableName and storeQuality
	/// are the document's values after the change.
	/// </summary>
	public delegate void UpdateTableType(string docName, int type, string tableName, bool storeQuality);

	/// <summary>
	/// These are public fields, so code elsewhere can assign or invoke them directly without going
	/// through the Register methods and their duplicate check.
	/// </summary>
	public static UpdateHistoryRuntime UpdateHistoryRuntimeEvent;

	public static UpdateTagsHistory UpdateTagsHistoryEvent;

	public static UpdateHistTagsDeadband UpdateTagsDeadbandEvent;

	public static UpdateHistType UpdateHistTypeEvent;

	public static UpdateHistSettings UpdateHistSettingsEvent;

	public static UpdateSaveMode UpdateSaveModeEvent;

	public static UpdateTableType UpdateTableTypeEvent;

	/// <summary>
	/// Shared editor that supplies the file extension, the list of document names and
	/// CreateDocument; every lookup and every new document in this class goes through it.
	/// </summary>
	private static readonly HistEditor _histEditor = new HistEditor();

	/// <summary>
	/// Adds handler so that it is registered only once: any entry whose Method equals
	/// handler.Method is removed first. Only the method is compared, not the target object, so
	/// registering the same method on a second instance replaces the first instance's registration.
	/// </summary>
	public static void RegisterUpdateHistoryRuntimeEvent(UpdateHistoryRuntime handler)
	{
		if (!LogicalCompiler.ValidatingApplication)
		{
			// A null list has nothing to remove, so the handler is added directly.
			if (UpdateHistoryRuntimeEvent == null)
			{
				UpdateHistoryRuntimeEvent += handler;
			}
			else
			{
				UnregisterUpdateHistoryRuntimeEvent(handler);
				UpdateHistoryRuntimeEvent += handler;
			}
		}
	}

	/// <summary>
	/// Removes every entry whose Method equals handler.Method, whatever instance it is bound to; a
	/// null list means nothing is registered and nothing is done.
	/// </summary>
	public static void UnregisterUpdateHistoryRuntimeEvent(UpdateHistoryRuntime handler)
	{
		if (UpdateHistoryRuntimeEvent == null)
		{
			return;
		}
		// GetInvocationList returns a separate array and -= builds a new delegate, so removing
		// entries while looping over the array does not disturb the loop.
		Delegate[] invocationList = UpdateHistoryRuntimeEvent.GetInvocationList();
		for (int i = 0; i < invocationList.Length; i++)
		{
			Delegate @delegate = invocationList[i];
			if (@delegate.Method == handler.Method)
			{
				UpdateHistoryRuntimeEvent -= (UpdateHistoryRuntime)@delegate;
			}
		}
	}

	/// <summary>
	/// Same register-once pattern as above, with an early return in place of the else branch.
	/// </summary>
	public static void RegisterUpdateTagsHistoryEvent(UpdateTagsHistory handler)
	{
		if (!LogicalCompiler.ValidatingApplication)
		{
			if (UpdateTagsHistoryEvent == null)
			{
				UpdateTagsHistoryEvent += handler;
				return;
			}
			UnregisterUpdateTagsHistoryEvent(handler);
			UpdateTagsHistoryEvent += handler;
		}
	}

	public static void UnregisterUpdateTagsHistoryEvent(UpdateTagsHistory handler)
	{
		if (UpdateTagsHistoryEvent == null)
		{
			return;
		}
		Delegate[] invocationList = UpdateTagsHistoryEvent.GetInvocationList();
		for (int i = 0; i < invocationList.Length; i++)
		{
			Delegate @delegate = invocationList[i];
			if (@delegate.Method == handler.Method)
			{
				UpdateTagsHistoryEvent -= (UpdateTagsHistory)@delegate;
			}
		}
	}

	/// <summary>
	/// Handlers registered here are called by UpdateTagsDeadband with the whole dictionary it was
	/// given, including keys that matched no item.
	/// </summary>
	public static void RegisterUpdateTagsDeadbandEvent(UpdateHistTagsDeadband handler)
	{
		if (!LogicalCompiler.ValidatingApplication)
		{
			if (UpdateTagsDeadbandEvent == null)
			{
				UpdateTagsDeadbandEvent += handler;
			}
			else
			{
				UnregisterUpdateTagsDeadbandEvent(handler);
				UpdateTagsDeadbandEvent += handler;
			}
		}
	}

	public static void UnregisterUpdateTagsDeadbandEvent(UpdateHistTagsDeadband handler)
	{
		if (UpdateTagsDeadbandEvent == null)
		{
			return;
		}
		Delegate[] invocationList = UpdateTagsDeadbandEvent.GetInvocationList();
		for (int i = 0; i < invocationList.Length; i++)
		{
			Delegate @delegate = invocationList[i];
			if (@delegate.Method == handler.Method)
			{
				UpdateTagsDeadbandEvent -= (UpdateHistTagsDeadband)@delegate;
			}
		}
	}

	/// <summary>
	/// Handlers registered here receive ChangeType's list of every item's tag name, which is empty
	/// when the document has no items.
	/// </summary>
	public static void RegisterUpdateHistTypeEvent(UpdateHistType handler)
	{
		if (!LogicalCompiler.ValidatingApplication)
		{
			if (UpdateHistTypeEvent == null)
			{
				UpdateHistTypeEvent += handler;
			}
			else
			{
				UnregisterUpdateHistTypeEvent(handler);
				UpdateHistTypeEvent += handler;
			}
		}
	}

	public static void UnregisterUpdateHistTypeEvent(UpdateHistType handler)
	{
		if (UpdateHistTypeEvent == null)
		{
			return;
		}
		Delegate[] invocationList = UpdateHistTypeEvent.GetInvocationList();
		for (int i = 0; i < invocationList.Length; i++)
		{
			Delegate @delegate = invocationList[i];
			if (@delegate.Method == handler.Method)
			{
				UpdateHistTypeEvent -= (UpdateHistType)@delegate;
			}
		}
	}

	/// <summary>
	/// Handlers registered here are called by ChangeSettings only when a retention value actually
	/// changed.
	/// </summary>
	public static void RegisterUpdateHistSettingsEvent(UpdateHistSettings handler)
	{
		if (!LogicalCompiler.ValidatingApplication)
		{
			if (UpdateHistSettingsEvent == null)
			{
				UpdateHistSettingsEvent += handler;
			}
			else
			{
				UnregisterUpdateHistSettingsEvent(handler);
				UpdateHistSettingsEvent += handler;
			}
		}
	}

	public static void UnregisterUpdateHistSettingsEvent(UpdateHistSettings handler)
	{
		if (UpdateHistSettingsEvent == null)
		{
			return;
		}
		Delegate[] invocationList = UpdateHistSettingsEvent.GetInvocationList();
		for (int i = 0; i < invocationList.Length; i++)
		{
			Delegate @delegate = invocationList[i];
			if (@delegate.Method == handler.Method)
			{
				UpdateHistSettingsEvent -= (UpdateHistSettings)@delegate;
			}
		}
	}

	/// <summary>
	/// Handlers registered here are called by both AddSaveMode and RemoveSaveMode, and they tell
	/// the two apart by the sum flag.
	/// </summary>
	public static void RegisterUpdateSaveModeEvent(UpdateSaveMode handler)
	{
		if (!LogicalCompiler.ValidatingApplication)
		{
			if (UpdateSaveModeEvent == null)
			{
				UpdateSaveModeEvent += handler;
			}
			else
			{
				UnregisterUpdateSaveModeEvent(handler);
				UpdateSaveModeEvent += handler;
			}
		}
	}

	public static void UnregisterUpdateSaveModeEvent(UpdateSaveMode handler)
	{
		if (UpdateSaveModeEvent == null)
		{
			return;
		}
		Delegate[] invocationList = UpdateSaveModeEvent.GetInvocationList();
		for (int i = 0; i < invocationList.Length; i++)
		{
			Delegate @delegate = invocationList[i];
			if (@delegate.Method == handler.Method)
			{
				UpdateSaveModeEvent -= (UpdateSaveMode)@delegate;
			}
		}
	}

	/// <summary>
	/// Handlers registered here are called by ChangeTableType after the old tables are dropped and
	/// the document is saved.
	/// </summary>
	public static void RegisterUpdateTableTypeEvent(UpdateTableType handler)
	{
		if (!LogicalCompiler.ValidatingApplication)
		{
			if (UpdateTableTypeEvent == null)
			{
				UpdateTableTypeEvent += handler;
			}
			else
			{
				UnregisterUpdateTableTypeEvent(handler);
				UpdateTableTypeEvent += handler;
			}
		}
	}

	public static void UnregisterUpdateTableTypeEvent(UpdateTableType handler)
	{
		if (UpdateTableTypeEvent == null)
		{
			return;
		}
		Delegate[] invocationList = UpdateTableTypeEvent.GetInvocationList();
		for (int i = 0; i < invocationList.Length; i++)
		{
			Delegate @delegate = invocationList[i];
			if (@delegate.Method == handler.Method)
			{
				UpdateTableTypeEvent -= (UpdateTableType)@delegate;
			}
		}
	}

	/// <summary>
	/// Checks a relative document name segment by segment. It splits on the platform separator if
	/// that character is present, otherwise on '/'. Each piece must pass VerifyName, so a trailing
	/// separator fails, and so does a leading or doubled one, because that leaves an empty piece.
	/// Example: "Area/Line1" gives ["Area","Line1"] and passes, while "Area//Line1" gives an empty
	/// middle piece and fails. A null name throws on Contains, and Create's catch turns that into
	/// false.
	/// </summary>
	private static bool VerifyString(object value)
	{
		string text = (string)value;
		// Where the platform separator is '/', this branch handles '/' and the next branch is
		// never reached.
		if (text.Contains(Path.DirectorySeparatorChar))
		{
			if (text.EndsWith(Path.DirectorySeparatorChar))
			{
				return false;
			}
			string[] array = text.Split(Path.DirectorySeparatorChar);
			for (int i = 0; i < array.Length; i++)
			{
				if (!VerifyName(array[i]))
				{
					return false;
				}
			}
		}
		else if (text.Contains('/'))
		{
			if (text.EndsWith('/'))
			{
				return false;
			}
			string[] array = text.Split('/');
			for (int i = 0; i < array.Length; i++)
			{
				if (!VerifyName(array[i]))
				{
					return false;
				}
			}
		}
		else if (!VerifyName(text))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Rejects null or empty text and any text containing a character from
	/// Constants.InvalidFolderChars.
	/// </summary>
	private static bool VerifyName(object value)
	{
		string text = (string)value;
		if (string.IsNullOrEmpty(text))
		{
			return false;
		}
		return !text.Any((char c) => Constants.InvalidFolderChars.Contains(c));
	}

	/// <summary>
	/// Validates in this order: name, connection item, tag names, then that no document of that
	/// name exists. It then builds and saves a new document under Paths.HistoryPath. A null
	/// connectionItem or tags list throws inside the try and gives false. Unlike AppendTags, tags
	/// are not checked against the runtime tag table or other documents, and a repeated name
	/// becomes a second item.
	/// </summary>
	public static bool Create(string historyName, string connectionItem, List<string> tags)
	{
		try
		{
			if (!VerifyString(historyName))
			{
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_Create_Error, "history name"));
				return false;
			}
			if (connectionItem.Any((char c) => Constants.InvalidFolderChars.Contains(c)))
			{
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_Create_Error, "connection item"));
				return false;
			}
			// Brackets and dots are stripped before each character is checked with
			// TagManager.IsValidTagChar, so "Motor[2].Speed" is checked as "Motor2Speed". Empty
			// entries pass here and are skipped later.
			if (tags.Any((string c) => c.Replace("[", "").Replace("]", "").Replace(".", "").Any((char ch) => !TagManager.IsValidTagChar(ch))))
			{
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_Create_Error, "tag name"));
				return false;
			}
			// A bare name such as "Plant" matches a document with that last segment in any folder,
			// because GetHistoryDocument compares last segments too.
			HistoryDocument historyDocument = GetHistoryDocument(historyName);
			if (historyDocument != null)
			{
				string text = string.Format(StringTable.SVHIstory_Create_DocumentExits, historyName);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, text);
				return false;
			}
			historyDocument = new HistoryDocument();
			historyDocument.Editor = _histEditor;
			historyDocument.Path = Path.Combine(Paths.HistoryPath, historyName);
			// This extension test is case-sensitive, unlike the one in GetHistoryDocument, so a
			// name ending in the extension with different letter case gets a second extension
			// appended.
			if (!historyDocument.Path.EndsWith("." + _histEditor.Extention))
			{
				historyDocument.Path = historyDocument.Path + "." + _histEditor.Extention;
			}
			historyDocument.DefaultItem = new HistoryItem();
			if (!string.IsNullOrEmpty(connectionItem))
			{
				// HistoryType 1 with a connection marks database storage; an empty connectionItem
				// leaves the new DefaultItem's type as constructed, which GetHistoryHeader reports
				// as "Proprietary" when it is 0.
				historyDocument.DefaultItem.HistoryType = 1;
				historyDocument.DefaultItem.DatabaseConnection = connectionItem;
			}
			if (tags.Count > 0)
			{
				// Items is cleared only when tags were given, so the document ends up holding
				// exactly the non-empty names passed in; with an empty list it keeps whatever the
				// constructor put there.
				historyDocument.Items.Clear();
				foreach (string tag in tags)
				{
					if (!string.IsNullOrEmpty(tag))
					{
						HistoryItem historyItem = new HistoryItem(historyDocument);
						historyItem.TagName = tag;
						historyDocument.Items.Add(historyItem);
					}
				}
			}
			// Only the last path segment is passed to SaveAs and to the runtime event, so
			// "Area/Plant" is reported as "Plant".
			historyName = Path.GetFileName(historyName);
			historyDocument.SaveAs(historyName);
			HistoryUtil.UpdateHistoryRuntimeEvent?.Invoke(historyName);
			RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.History, string.Format(StringTable.SVHistory_Create_Debug, historyName));
			return true;
		}
		catch (Exception ex)
		{
			RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_Exception, "SVHistory.Create", ex.Message));
			return false;
		}
	}

	/// <summary>
	/// Returns an empty list for an empty name or an unknown tag. Otherwise the first entry is the
	/// document's FullNameDocument, and the second is the deadband of the first item whose Tag
	/// equals tagName ignoring case. Matching uses item.Tag, not TagName. There is no try here, so
	/// an exception from the lookup reaches the caller.
	/// </summary>
	public static List<string> GetHistoryInfo(string tagName)
	{
		List<string> list = new List<string>();
		if (!string.IsNullOrEmpty(tagName))
		{
			HistoryDocument historyDocumentOfTag = GetHistoryDocumentOfTag(tagName);
			if (historyDocumentOfTag != null)
			{
				list.Add(historyDocumentOfTag.FullNameDocument);
				foreach (HistoryItem item in historyDocumentOfTag.Items)
				{
					if (item.Tag != null && item.Tag.ToUpper() == tagName.ToUpper())
					{
						list.Add(item.TagChangeDeadBand.ToString());
						break;
					}
				}
			}
		}
		return list;
	}

	/// <summary>
	/// Looks up the document and notifies subscribers that all of its tags are removed, then
	/// deletes the file. A file that is already missing still gives true. Because subscribers are
	/// notified before File.Delete, a failing delete leaves them notified while the catch returns
	/// false.
	/// </summary>
	public static bool Delete(string historyName)
	{
		try
		{
			if (string.IsNullOrEmpty(historyName))
			{
				string text = string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.Delete");
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, text);
				return false;
			}
			HistoryDocument historyDocument = GetHistoryDocument(historyName);
			if (historyDocument == null)
			{
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_DocumentNotFound, "SVHistory.Delete", historyName));
				return false;
			}
			List<string> list = new List<string>();
			foreach (HistoryItem item in historyDocument.Items)
			{
				list.Add(item.TagName);
			}
			HistoryUtil.UpdateTagsHistoryEvent?.Invoke(historyName, false, list);
			if (File.Exists(historyDocument.Path))
			{
				File.Delete(historyDocument.Path);
			}
			RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.History, string.Format(StringTable.SVHistory_Delete_Debug, historyName));
			return true;
		}
		catch (Exception ex)
		{
			RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_Exception, "SVHistory.Delete", ex.Message));
			return false;
		}
	}

	/// <summary>
	/// Adds runtime tags to an existing document and saves it only if at least one was added. A
	/// list holding only "" is rejected, and other empty entries are skipped. A tag is dropped if
	/// any other document already holds it, if the target already holds it (ignoring case), or if
	/// the runtime has no such tag or only a dummy one. Returns false when nothing was added, even
	/// for valid input.
	/// </summary>
	public static bool AppendTags(string historyName, List<string> tags)
	{
		try
		{
			if (tags == null || tags.Count == 0 || string.IsNullOrEmpty(historyName))
			{
				string text = string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.AppendTags");
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, text);
				return false;
			}
			if (tags.Count == 1 && tags.First() == "")
			{
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.AppendTags"));
				return false;
			}
			HistoryDocument historyDocument = GetHistoryDocument(historyName);
			if (historyDocument == null)
			{
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_DocumentNotFound, "SVHistory.AppendTags", historyName));
				return false;
			}
			List<string> list = new List<string>();
			// The target document itself is skipped; a tag already in it is reported below.
			foreach (string historyDoc in HistoryDocs)
			{
				HistoryDocument historyDocument2 = GetHistoryDocument(historyDoc);
				if (historyDocument2 == null || historyDocument2.Path == historyDocument.Path)
				{
					continue;
				}
				foreach (string item in tags)
				{
					if (!string.IsNullOrEmpty(item) && historyDocument2.Items.FirstOrDefault((HistoryItem h) => h.TagName.ToUpper() == item.ToUpper()) != null)
					{
						RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_AppendTags_AlreadyConfiguredAnotherDoc, item, historyName, historyDoc));
						list.Add(item);
					}
				}
			}
			// Except also removes repeats, so ["A","B","A"] with "B" configured in another
			// document becomes ["A"].
			tags = tags.Except(list).ToList();
			bool changed = false;
			List<string> addedTags = new List<string>();
			foreach (string tag in tags)
			{
				if (string.IsNullOrEmpty(tag))
				{
					continue;
				}
				// Case-insensitive, so after "pump" is inserted a later "PUMP" in the same call is
				// reported as already configured.
				HistoryItem historyItem = historyDocument.Items.FirstOrDefault((HistoryItem h) => h.TagName.ToUpper() == tag.ToUpper());
				if (historyItem != null)
				{
					RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_AppendTags_AlreadyConfigured, tag, historyName));
					continue;
				}
				ITypeString runtimeTagFromTagName = TagManager.GetRuntimeTagFromTagName(tag);
				// The tag must exist in the runtime tag table and must not be a dummy tag.
				if (runtimeTagFromTagName == null || TagManager.IsDummyTag(runtimeTagFromTagName))
				{
					RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_AppendTags_TagNotExist, tag, historyName));
					continue;
				}
				historyItem = new HistoryItem(historyDocument);
				historyItem.TagName = tag;
				// The new item goes before the last existing item, not after it: with items [X,Y]
				// the index is 1, giving [X,new,Y]; an empty list takes it at 0.
				int index = ((historyDocument.Items.Count > 0) ? (historyDocument.Items.Count - 1) : 0);
				historyDocument.Items.Insert(index, historyItem);
				addedTags.Add(tag);
				changed = true;
				RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.History, string.Format(StringTable.SVHistory_AppendTags_Debug, tag, historyName));
			}
			if (changed)
			{
				// The document is saved before subscribers are told, and only the names actually
				// inserted are passed on.
				historyDocument.Save();
				HistoryUtil.UpdateTagsHistoryEvent?.Invoke(historyName, true, addedTags);
				return true;
			}
			return false;
		}
		catch (Exception ex)
		{
			RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_Exception, "SVHistory.AppendTags", ex.Message));
			return false;
		}
	}

	/// <summary>
	/// Removes, for each non-empty name, the first item whose TagName matches it ignoring case. A
	/// name listed twice finds nothing the second time and is logged as not configured. Returns
	/// true only when at least one item was removed.
	/// </summary>
	public static bool RemoveTags(string historyName, List<string> tags)
	{
		try
		{
			if (tags == null || tags.Count == 0 || string.IsNullOrEmpty(historyName))
			{
				string text = string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.RemoveTags");
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, text);
				return false;
			}
			HistoryDocument historyDocument = GetHistoryDocument(historyName);
			if (historyDocument == null)
			{
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_DocumentNotFound, "SVHistory.RemoveTags", historyName));
				return false;
			}
			List<string> list = new List<string>();
			foreach (string tag in tags)
			{
				if (!string.IsNullOrEmpty(tag))
				{
					HistoryItem historyItem = historyDocument.Items.FirstOrDefault((HistoryItem t) => t.TagName.ToUpper() == tag.ToUpper());
					if (historyItem != null)
					{
						historyDocument.Items.Remove(historyItem);
						// The name is recorded as the caller spelled it, not as stored in the
						// item, and that spelling is what subscribers receive.
						list.Add(tag);
						RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.History, string.Format(StringTable.SVHistory_RemoveTags_Debug, tag, historyName));
						continue;
					}
					RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_RemoveTags_NotConfigured, tag, historyName));
				}
			}
			if (list.Count > 0)
			{
				// Here subscribers are notified before Save, the reverse of AppendTags, so a
				// failing save leaves them notified while the catch returns false.
				HistoryUtil.UpdateTagsHistoryEvent?.Invoke(historyName, false, list);
				historyDocument.Save();
				return true;
			}
			return false;
		}
		catch (Exception ex)
		{
			RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_Exception, "SVHistory.RemoveTags", ex.Message));
			return false;
		}
	}

	/// <summary>
	/// Sets TagChangeDeadBand on every item whose TagName is a key in tags. The key match is
	/// case-sensitive, unlike the other tag lookups here. Example: items "Temp" and "Flow" with
	/// keys {"temp":0.5,"Flow":1} update only "Flow". A missing or empty document name returns
	/// false without raising the event; a null dictionary throws and is caught.
	/// </summary>
	public static bool UpdateTagsDeadband(string historyName, Dictionary<string, double> tags)
	{
		try
		{
			HistoryDocument historyDocument = GetHistoryDocument(historyName);
			bool changed = false;
			if (historyDocument != null && historyDocument.Items != null)
			{
				List<string> list = tags.Keys.ToList();
				foreach (HistoryItem item in historyDocument.Items)
				{
					if (list.Contains(item.TagName))
					{
						item.TagChangeDeadBand = tags[item.TagName];
						changed = true;
					}
				}
				if (changed)
				{
					historyDocument.Save();
				}
				// Raised whenever the document was found, even when no key matched and nothing was
				// saved.
				HistoryUtil.UpdateTagsDeadbandEvent?.Invoke(tags);
			}
			return changed;
		}
		catch (Exception ex)
		{
			string text = string.Format(StringTable.SVHistory_Exception, "SVHistory.UpdateTagsDeadband", ex.Message);
			RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, text);
			return false;
		}
	}

	/// <summary>
	/// Switches the document between type 0 (isProperty) and type 1 with the given connection, and
	/// copies the choice onto every item. Returns true whenever the document was found, whether or
	/// not anything changed. Saving and the event happen only on a real change. Switching to type 0
	/// leaves the stored DatabaseConnection values in place.
	/// </summary>
	public static bool ChangeType(string historyName, bool isProperty, string connectionItem)
	{
		bool result = false;
		try
		{
			if (string.IsNullOrEmpty(historyName))
			{
				string text = string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.ChangeType");
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, text);
				return false;
			}
			HistoryDocument historyDocument = GetHistoryDocument(historyName);
			if (historyDocument == null)
			{
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_DocumentNotFound, "SVHistory.CjangeType", historyName));
				return false;
			}
			if (historyDocument.DefaultItem == null)
			{
				historyDocument.DefaultItem = new HistoryItem();
			}
			List<string> list = new List<string>();
			if (isProperty)
			{
				if (historyDocument.DefaultItem.HistoryType != 0)
				{
					historyDocument.DefaultItem.HistoryType = 0;
					foreach (HistoryItem item in historyDocument.Items)
					{
						item.HistoryType = historyDocument.DefaultItem.HistoryType;
						list.Add(item.TagName);
					}
					result = true;
				}
			}
			else if (historyDocument.DefaultItem.HistoryType != 1 || historyDocument.DefaultItem.DatabaseConnection != connectionItem)
			{
				historyDocument.DefaultItem.HistoryType = 1;
				historyDocument.DefaultItem.DatabaseConnection = connectionItem;
				foreach (HistoryItem item in historyDocument.Items)
				{
					item.HistoryType = historyDocument.DefaultItem.HistoryType;
					item.DatabaseConnection = historyDocument.DefaultItem.DatabaseConnection;
					list.Add(item.TagName);
				}
				result = true;
			}
			if (result)
			{
				historyDocument.Save();
				HistoryUtil.UpdateHistTypeEvent?.Invoke(list, isProperty, connectionItem);
			}
			return true;
		}
		catch (Exception ex)
		{
			RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_Exception, "SVHistory.ChangeType", ex.Message));
			return false;
		}
	}

	/// <summary>
	/// Sets retention. When neverDelete is true only the flag is set and DaysToKeep is kept. When
	/// it is false the flag is cleared and daysToKeep is written, with no range check here.
	/// Example: a document with the flag off and 30 days, called with (false, 30), is not saved and
	/// still returns true.
	/// </summary>
	public static bool ChangeSettings(string historyName, bool neverDelete, int daysToKeep)
	{
		bool result = false;
		try
		{
			if (string.IsNullOrEmpty(historyName))
			{
				string text = string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.ChangeSettings");
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, text);
				return false;
			}
			HistoryDocument historyDocument = GetHistoryDocument(historyName);
			if (historyDocument == null)
			{
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_DocumentNotFound, "SVHistory.ChangeSettings", historyName));
				return false;
			}
			if (historyDocument.DefaultItem == null)
			{
				historyDocument.DefaultItem = new HistoryItem();
			}
			List<string> list = new List<string>();
			if (neverDelete)
			{
				if (!historyDocument.DefaultItem.NeverDeleteHistory)
				{
					historyDocument.DefaultItem.NeverDeleteHistory = neverDelete;
					foreach (HistoryItem item in historyDocument.Items)
					{
						item.NeverDeleteHistory = historyDocument.DefaultItem.NeverDeleteHistory;
						list.Add(item.TagName);
					}
					result = true;
				}
			}
			else if (historyDocument.DefaultItem.NeverDeleteHistory || historyDocument.DefaultItem.DaysToKeep != daysToKeep)
			{
				historyDocument.DefaultItem.NeverDeleteHistory = neverDelete;
				historyDocument.DefaultItem.DaysToKeep = daysToKeep;
				foreach (HistoryItem item in historyDocument.Items)
				{
					item.NeverDeleteHistory = historyDocument.DefaultItem.NeverDeleteHistory;
					item.DaysToKeep = historyDocument.DefaultItem.DaysToKeep;
					list.Add(item.TagName);
				}
				result = true;
			}
			if (result)
			{
				historyDocument.Save();
				HistoryUtil.UpdateHistSettingsEvent?.Invoke(list, neverDelete, daysToKeep);
			}
			return true;
		}
		catch (Exception ex)
		{
			RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_Exception, "SVHistory.ChangeSettings", ex.Message));
			return false;
		}
	}

	/// <summary>
	/// Enables a save mode on the document and every item without clearing the other modes. Type 0
	/// is on-tag-change; type 1 is time frequency; any other type is a trigger. Returns true only
	/// when something changed and was saved, and false for a mode already set the same way.
	/// </summary>
	public static bool AddSaveMode(string historyName, int type, string param)
	{
		bool result = false;
		try
		{
			if (string.IsNullOrEmpty(historyName))
			{
				string text = string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.AddSaveMode");
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, text);
				return false;
			}
			HistoryDocument historyDocument = GetHistoryDocument(historyName);
			if (historyDocument == null)
			{
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_DocumentNotFound, "SVHistory.AddSaveMode", historyName));
				return false;
			}
			if (historyDocument.DefaultItem == null)
			{
				historyDocument.DefaultItem = new HistoryItem();
			}
			if (type == 0)
			{
				if (!historyDocument.DefaultItem.IsOnTagChanged)
				{
					historyDocument.DefaultItem.IsOnTagChanged = true;
					foreach (HistoryItem item in historyDocument.Items)
					{
						item.IsOnTagChanged = true;
					}
					result = true;
				}
			}
			else if (type == 1)
			{
				if (!historyDocument.DefaultItem.IsTimeFrequency || historyDocument.DefaultItem.TimeFrequency != param)
				{
					// param must be text int.TryParse accepts (a sign is allowed, so "0" and "-5"
					// pass) or the name of an existing, non-dummy ITag. This check runs only when
					// the mode or value is about to change.
					if (!int.TryParse(param, out var _))
					{
						ITypeString runtimeTagFromTagName = TagManager.GetRuntimeTagFromTagName(param);
						if (runtimeTagFromTagName == null || TagManager.IsDummyTag(runtimeTagFromTagName))
						{
							string parameterError = string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.AddSaveMode");
							string tagError = string.Format(StringTable.SVHistory_Error_TagNotFound, param);
							RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, parameterError + ". " + tagError);
							return false;
						}
						if (!(runtimeTagFromTagName is ITag))
						{
							string parameterError = string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.AddSaveMode");
							string tagError = string.Format(StringTable.SVHistory_Error_ITagNotFound, param);
							RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, parameterError + ". " + tagError);
							return false;
						}
					}
					historyDocument.DefaultItem.IsTimeFrequency = true;
					historyDocument.DefaultItem.TimeFrequency = param;
					foreach (HistoryItem item in historyDocument.Items)
					{
						item.IsTimeFrequency = true;
						item.TimeFrequency = param;
					}
					result = true;
				}
			}
			else
			{
				// The trigger tag is checked on every call, even when it matches the current
				// setting, so an unchanged but no longer valid tag still gives false.
				ITypeString runtimeTagFromTagName = TagManager.GetRuntimeTagFromTagName(param);
				if (runtimeTagFromTagName == null || TagManager.IsDummyTag(runtimeTagFromTagName))
				{
					string parameterError = string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.AddSaveMode");
					string tagError = string.Format(StringTable.SVHistory_Error_TagNotFound, param);
					RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, parameterError + ". " + tagError);
					return false;
				}
				if (!(runtimeTagFromTagName is ITag))
				{
					string parameterError = string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.AddSaveMode");
					string tagError = string.Format(StringTable.SVHistory_Error_ITagNotFound, param);
					RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, parameterError + ". " + tagError);
					return false;
				}
				if (!historyDocument.DefaultItem.IsTrigger || historyDocument.DefaultItem.SaveTrigger != param)
				{
					historyDocument.DefaultItem.IsTrigger = true;
					// The trigger is stored both at document level and on DefaultItem;
					// GetHistoryHeader reports the document-level one.
					historyDocument.Trigger = param;
					historyDocument.DefaultItem.SaveTrigger = param;
					foreach (HistoryItem item in historyDocument.Items)
					{
						item.IsTrigger = true;
						item.SaveTrigger = param;
					}
					result = true;
				}
			}
			if (result)
			{
				historyDocument.Save();
				HistoryUtil.UpdateSaveModeEvent?.Invoke(historyName, true, type, param);
				return true;
			}
			return false;
		}
		catch (Exception ex)
		{
			RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_Exception, "SVHistory.AddSaveMode", ex.Message));
			return false;
		}
	}

	/// <summary>
	/// Clears one save-mode flag on DefaultItem and every item; any type other than 0 or 1 means
	/// trigger. TimeFrequency, SaveTrigger and the document's Trigger keep their values. Returns
	/// true whenever the document was found, even if the flag was already off.
	/// </summary>
	public static bool RemoveSaveMode(string historyName, int type)
	{
		bool result = false;
		try
		{
			if (string.IsNullOrEmpty(historyName))
			{
				string text = string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.RemoveSaveMode");
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, text);
				return false;
			}
			HistoryDocument historyDocument = GetHistoryDocument(historyName);
			if (historyDocument == null)
			{
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_DocumentNotFound, "SVHistory.RemoveSaveMode", historyName));
				return false;
			}
			if (historyDocument.DefaultItem == null)
			{
				historyDocument.DefaultItem = new HistoryItem();
			}
			if (type == 0)
			{
				if (historyDocument.DefaultItem.IsOnTagChanged)
				{
					historyDocument.DefaultItem.IsOnTagChanged = false;
					foreach (HistoryItem item in historyDocument.Items)
					{
						item.IsOnTagChanged = false;
					}
					result = true;
				}
			}
			else if (type == 1)
			{
				if (historyDocument.DefaultItem.IsTimeFrequency)
				{
					historyDocument.DefaultItem.IsTimeFrequency = false;
					foreach (HistoryItem item in historyDocument.Items)
					{
						item.IsTimeFrequency = false;
					}
					result = true;
				}
			}
			else if (historyDocument.DefaultItem.IsTrigger)
			{
				historyDocument.DefaultItem.IsTrigger = false;
				foreach (HistoryItem item in historyDocument.Items)
				{
					item.IsTrigger = false;
				}
				result = true;
			}
			if (result)
			{
				historyDocument.Save();
				HistoryUtil.UpdateSaveModeEvent?.Invoke(historyName, false, type, "");
			}
			return true;
		}
		catch (Exception ex)
		{
			RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_Exception, "SVHistory.RemoveSaveMode", ex.Message));
			return false;
		}
	}

	/// <summary>
	/// Asks the editor for the list on every access; nothing is cached in this class, so each loop
	/// over it sees the current set of documents.
	/// </summary>
	public static IList<string> HistoryDocs => _histEditor.GetAllDocuments();

	/// <summary>
	/// Loads documents in HistoryDocs order and returns the first one with an item whose Tag equals
	/// tagName ignoring case. Entries that CreateDocument does not turn into a HistoryDocument are
	/// skipped. When the tag is in no document, every document is loaded before null is returned.
	/// </summary>
	public static HistoryDocument GetHistoryDocumentOfTag(string tagName)
	{
		if (tagName == null)
		{
			return null;
		}
		foreach (string historyDoc in HistoryDocs)
		{
			if (!(_histEditor.CreateDocument(historyDoc) is HistoryDocument historyDocument))
			{
				continue;
			}
			foreach (HistoryItem item in historyDocument.Items)
			{
				if (item.Tag != null && item.Tag.ToUpper() == tagName.ToUpper())
				{
					return historyDocument;
				}
			}
		}
		return null;
	}

	public static HistoryDocument GetHistoryDocument(string historyFile)
	{
		if (string.IsNullOrEmpty(historyFile))
		{
			return null;
		}
		// The editor extension, when present, is cut off before matching, so "Hist.v2.ext" is
		// looked up as "Hist.v2". The name matches either the last path segment or the whole path,
		// with backslashes treated as '/', ignoring case under the current culture. The first match
		// in HistoryDocs wins, so equal names in different folders resolve to the earliest listed
		// one.
		if (historyFile.EndsWith("." + _histEditor.Extention, StringComparison.CurrentCultureIgnoreCase))
		{
			historyFile = historyFile.Substring(0, historyFile.Length - _histEditor.Extention.Length - 1);
		}
		foreach (string historyDoc in HistoryDocs)
		{
			string current = historyDoc.Replace("\\", "/");
			if (current.Contains("/"))
			{
				current = current.Split('/')[current.Split('/').Length - 1];
			}
			// Both sides of the full-path test have backslashes turned into '/', so "Area\Plant"
			// and "Area/Plant" find the same entry.
			if (current.Equals(historyFile, StringComparison.CurrentCultureIgnoreCase) || historyDoc.Replace("\\", "/").Equals(historyFile.Replace("\\", "/"), StringComparison.CurrentCultureIgnoreCase))
			{
				return _histEditor.CreateDocument(historyDoc) as HistoryDocument;
			}
		}
		return null;
	}

	/// <summary>
	/// Returns each item's TagName in document order. A bad name, a missing document and an
	/// exception all give an empty list, which callers cannot tell apart from a document with no
	/// items.
	/// </summary>
	public static List<string> GetHistoryTagsList(string historyName)
	{
		try
		{
			if (string.IsNullOrEmpty(historyName))
			{
				string text = string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.GetHistoryTagsList");
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, text);
				return new List<string>();
			}
			HistoryDocument historyDocument = GetHistoryDocument(historyName);
			if (historyDocument == null)
			{
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_DocumentNotFound, "SVHistory.GetHistoryTagsList", historyName));
				return new List<string>();
			}
			List<string> list = new List<string>();
			foreach (HistoryItem item in historyDocument.Items)
			{
				list.Add(item.TagName);
			}
			return list;
		}
		catch (Exception ex)
		{
			RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_Exception, "SVHistory.GetHistoryTagsList", ex.Message));
			return new List<string>();
		}
	}

	/// <summary>
	/// Returns 15 strings in a fixed order: 0 Enable, 1 on-change flag, 2 time flag, 3
	/// TimeFrequency, 4 trigger flag, 5 document Trigger, 6 never-delete, 7 DaysToKeep, 8 storage
	/// label, 9 connection, 10 table layout, 11 table name, 12 store quality, 13 TsFormatTypeIndex,
	/// 14 TsFormatIndex. A null DefaultItem, Trigger or TimeFrequency throws on ToString, and the
	/// catch returns an empty list.
	/// </summary>
	public static List<string> GetHistoryHeader(string historyName)
	{
		try
		{
			if (string.IsNullOrEmpty(historyName))
			{
				string text = string.Format(StringTable.SVHistory_InvalidParameter, "SVHistory.GetHistoryHeader");
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, text);
				return new List<string>();
			}
			HistoryDocument historyDocument = GetHistoryDocument(historyName);
			if (historyDocument == null)
			{
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_DocumentNotFound, "SVHistory.GetHistoryHeader", historyName));
				return new List<string>();
			}
			List<string> list = new List<string>
			{
				historyDocument.Enable,
				historyDocument.DefaultItem.IsOnTagChanged.ToString(),
				historyDocument.DefaultItem.IsTimeFrequency.ToString(),
				historyDocument.DefaultItem.TimeFrequency.ToString(),
				historyDocument.DefaultItem.IsTrigger.ToString(),
				historyDocument.Trigger.ToString(),
				historyDocument.DefaultItem.NeverDeleteHistory.ToString(),
				historyDocument.DefaultItem.DaysToKeep.ToString()
			};
			if (historyDocument.DefaultItem.HistoryType == 0)
			{
				// Type 0 keeps the length at 15 by filling entries 9 to 12 with "".
				list.Add("Proprietary");
				list.Add("");
				list.Add("");
				list.Add("");
				list.Add("");
			}
			else
			{
				list.Add("Database");
				list.Add(historyDocument.DefaultItem.DatabaseConnection.ToString());
				// Any TableType other than 0 is labelled "SingleTable", but a name and quality are
				// given only for exactly 1; a value of 2 would show the label with two "" entries.
				list.Add((historyDocument.TableType == 0) ? "OneTablePerTag" : "SingleTable");
				if (historyDocument.TableType == 1)
				{
					list.Add(historyDocument.TableName);
					list.Add(historyDocument.StoreQuality.ToString());
				}
				else
				{
					list.Add("");
					list.Add("");
				}
			}
			list.Add(historyDocument.DefaultItem.TsFormatTypeIndex.ToString());
			list.Add(historyDocument.DefaultItem.TsFormatIndex.ToString());
			return list;
		}
		catch (Exception ex)
		{
			RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_Exception, "SVHistory.GetHistoryHeader", ex.Message));
			return new List<string>();
		}
	}

	/// <summary>
	/// Changes the table layout of a database document (HistoryType not 0). Layout 0 is one table
	/// per tag, 1 is a single table. tableName and storeQuality apply only when the resulting
	/// layout is 1, and null leaves the stored values as they are. On any change the tables are
	/// dropped before the document is saved, so a failing drop leaves the file unchanged and
	/// returns false.
	/// </summary>
	public static bool ChangeTableType(string docName, int type, string tableName = null, bool? storeQuality = null)
	{
		HistoryDocument historyDocument;
		try
		{
			if (string.IsNullOrEmpty(docName))
			{
				string text = string.Format(StringTable.SVHistory_InvalidParameter1, "docName", "SVHistory.ChangeTableType");
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, text);
				return false;
			}
			historyDocument = GetHistoryDocument(docName);
			if (historyDocument == null)
			{
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_DocumentNotFound, "SVHistory.ChangeTableType", docName));
				return false;
			}
			if (type != 0 && type != 1)
			{
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_InvalidParameter1, "tableType", "SVHistory.ChangeTableType"));
				return false;
			}
			if (historyDocument.DefaultItem == null || historyDocument.DefaultItem.HistoryType == 0)
			{
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.ChangeTableType_Proprietary_Error, docName));
				return false;
			}
			bool changed = false;
			if (historyDocument.TableType != type)
			{
				historyDocument.TableType = type;
				changed = true;
			}
			if (historyDocument.TableType == 1)
			{
				if (tableName != null && historyDocument.TableName != tableName)
				{
					historyDocument.TableName = tableName;
					changed = true;
				}
				if (storeQuality.HasValue && historyDocument.StoreQuality != storeQuality)
				{
					historyDocument.StoreQuality = storeQuality.Value;
					changed = true;
				}
			}
			if (changed)
			{
				// The drop follows the new type only. Under type 1, a change of just the name or
				// quality still drops the per-tag tables, not the previous single table.
				if (historyDocument.TableType == 1)
				{
					DropTableNames(historyDocument);
				}
				else
				{
					DropTableName(historyDocument);
				}
				historyDocument.Save();
				// The event carries the document's TableName and StoreQuality after the change,
				// not the optional arguments, which may have been null.
				HistoryUtil.UpdateTableTypeEvent?.Invoke(docName, type, historyDocument.TableName, historyDocument.StoreQuality);
			}
			return true;
		}
		catch (Exception ex)
		{
			RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, string.Format(StringTable.SVHistory_Exception, "SVHistory.ChangeTableType", ex.Message));
			return false;
		}
	}

	/// <summary>
	/// Drops one table per item on the document's default connection. Each name is "hist_" + tag +
	/// "_" + the suffix for that item's own connection, and a tag that fails ValidateTableName is
	/// converted by TagNameToTableName first. Example: a valid tag "Pump1" gives "hist_Pump1_"
	/// followed by the suffix. The manager is closed in finally, and a failing drop still reaches
	/// ChangeTableType's catch.
	/// </summary>
	private static void DropTableNames(object document)
	{
		if (document == null || ((HistoryDocument)document).DefaultItem == null || string.IsNullOrEmpty(((HistoryDocument)document).DefaultItem.DatabaseConnection))
		{
			return;
		}
		DatabaseManager databaseManager = new DatabaseManager(((HistoryDocument)document).DefaultItem.DatabaseConnection);
		try
		{
			foreach (HistoryItem item in ((HistoryDocument)document).Items)
			{
				string text = item.Tag;
				if (string.IsNullOrEmpty(text))
				{
					continue;
				}
				if (!DatabaseManager.ValidateTableName(text))
				{
					text = DatabaseManager.TagNameToTableName(text);
				}
				string tableName = "hist_" + text + "_" + databaseManager.GetSuffix(item.DatabaseConnection);
				databaseManager.DropTable(tableName);
			}
		}
		finally
		{
			databaseManager.Close();
		}
	}

	/// <summary>
	/// Drops the single table named in TableName, doing nothing when the connection or the name is
	/// empty. TableName is written only for type 1, so after a switch from 1 to 0 it still holds
	/// the old name dropped here. The manager is closed in finally.
	/// </summary>
	private static void DropTableName(object document)
	{
		if (document != null && ((HistoryDocument)document).DefaultItem != null && !string.IsNullOrEmpty(((HistoryDocument)document).DefaultItem.DatabaseConnection) && !string.IsNullOrEmpty(((HistoryDocument)document).TableName))
		{
			DatabaseManager databaseManager = new DatabaseManager(((HistoryDocument)document).DefaultItem.DatabaseConnection);
			try
			{
				databaseManager.DropTable(((HistoryDocument)document).TableName);
			}
			finally
			{
				databaseManager.Close();
			}
		}
	}
}
