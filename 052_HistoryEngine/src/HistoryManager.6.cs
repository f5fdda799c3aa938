/*
 * Turns history samples into disk writes, and records which runtime tags belong to each history
 * document. ProcessHistoryWork runs on a background worker. It regroups the samples it receives by
 * a file name built from each key and timestamp, resolves each group's runtime tag, and writes
 * every sample through WriteHistoryItemOnDisk. LoadSingleTable resolves a document's items to
 * runtime tags once, expanding vectors into their member tags, and caches that list in
 * DocumentTags. It then maps each tag name to the first document that claimed it in
 * documentsByName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using HistoryEditor;
using Kernel.Helpers;
using Kernel.History;
using Kernel.Messages;
using Kernel.Tag;
using SVFunctionLibrary;
using System.Collections.Concurrent;
using HistoryItem = Kernel.History.HistoryItem;

namespace HistoryEngine
{
    public partial class HistoryManager
    {
        #region Background Worker

        /// <summary>
        /// This method occurs when the background worker runs. It groups the history items by history file and writes each of them on disk.
        /// </summary>
        /// <param name="sender">The Background Worker.</param>
        /// <param name="e">The event arguments passed.</param>
        private void ProcessHistoryWork(object sender, DoWorkEventArgs e)
        {
            #region Private Fields
            HistoryEditor.HistoryItem historyItem;
            #endregion
            LoadCount++;
            //PRQA S 3053 2
            var writeDictionary = e.Argument as Dictionary<string, List<HistoryItem>>;
            var historyDictionary = new Dictionary<string, List<HistoryItem>>();
            foreach (var item in writeDictionary)
            {
                foreach (var info in item.Value)
                {
                    // Samples are regrouped by file name, so samples under one key can land in
                    // several groups, and groups from different keys merge if their names match.
                    var time = BuildHistoryFileName(item.Key, info.Timestamp);
                    if (!historyDictionary.ContainsKey(time))
                    {
                        historyDictionary.Add(time, new List<HistoryItem>());
                    }
                    historyDictionary[time].Add(info);
                }
            }
            foreach (var item in historyDictionary)
            {
                // The tag name is everything before the last underscore of the file name, so
                // "Pump_A_X" gives "Pump_A"; the key must contain an underscore.
                string tagName = item.Key.Substring(0, item.Key.LastIndexOf('_')); 
                
                ITag tag = null;
                
                tag = TagManager.GetRuntimeTagFromTagName(tagName) as ITag;

                // Groups whose tag cannot be resolved are skipped without logging.
                if (tag == null)
                {
                   continue;
                }

                try
                {
                    foreach (var info in item.Value)
                    {
                        // A fresh HistoryEngItem is built for every sample, with the timestamp
                        // stored as ticks.
                        var singleHistoryItem = new HistoryEngItem(tag);
                        singleHistoryItem.Quality = info.Quality; 
                        singleHistoryItem.Timestamp = info.Timestamp.Ticks;
                        singleHistoryItem.Value = info.Value;

                        // The lookup uses the upper-case tag name; when nothing is found,
                        // historyItem becomes null and is passed on as null.
                        historyItems.TryGetValue(tagName.ToUpper(), out historyItem);
                        WriteHistoryItemOnDisk(historyItem, singleHistoryItem, tagName);
                    }
                }
                catch (Exception ex)
                {
                    // A failure drops the rest of this group's samples, but later groups are still
                    // written.
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, item.Key + ": " + ex.Message);
                    continue;
                }
             
            }
        }

        #endregion

        /// <summary>
        /// This method loads the hash table and dictionary with all the tags in the document.
        /// </summary>
        /// <param name="doc">The document contains the list with the History Items.</param>
        public void LoadSingleTable(HistoryDocument doc)
        {
            if (doc is null)
            {
                return;
            }
            if (DocumentTags is null)
            {
                DocumentTags = new ConcurrentDictionary<HistoryDocument, List<ITag>>();
            }
            // A document that is already cached reuses its tag list, so the item scan runs once
            // per document.
            if (!DocumentTags.TryGetValue(doc, out var tags))
            {
                tags = new List<ITag>();
                foreach (var item in doc.Items)
                {
                    // Items without a Tag are skipped, and are logged only when they carry a
                    // TagName.
                    if (string.IsNullOrEmpty(item.Tag))
                    {
                        if (!string.IsNullOrEmpty(item.TagName))
                        {
                            var logMsg = string.Format(StringTable.HistoryManager_InvalidTag, item.TagName, doc.Name);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.HistoryManager, logMsg);
                        }
                        continue;
                    }

                    var tag = TagManager.GetRuntimeTagFromTagName(item.Tag);
                    if (TagManager.IsDummyTag(tag))
                    {
                        var logMsg = string.Format(StringTable.HistoryManager_InvalidTag, item.Tag, doc.Name);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.HistoryManager, logMsg);
                        continue;
                    }
                    var tempTag = tag as ITag;
                    var list = new List<ITag>() { tempTag };
                    // A runtime tag that is not an ITag is expanded when it is a vector, keeping
                    // only its non-dummy members; otherwise it is skipped.
                    if (tempTag is null)
                    {
                        var v = tag as AbstractVector;
                        if (v is null)
                        {
                            continue;
                        }
                        var typeString = v.GetTags();
                        list = typeString.Where(a => !Kernel.Tag.TagManager.IsDummyTag(a)).Select(a => a as ITag).ToList();
                    }
                    tags.AddRange(list);
                }
                // If another thread cached this document first, its list stays in the cache while
                // this call carries on with its own list.
                DocumentTags.TryAdd(doc, tags);
            }
            if (documentsByName is null)
            {
                documentsByName = new ConcurrentDictionary<string, HistoryDocument>();
            }
            foreach (var tag in tags)
            {
                string tagName; 
                // Only the segment after the first slash is kept, so any text after a second slash
                // is dropped.
                if(tag.Name.ValueString.Contains('/'))
                    {
                        //get Name.Auto from this format 12345/Name.Auto 
                        tagName = tag.Name.ValueString.Split('/')[1];
                    }
                    else
                    {
                        tagName = tag.Name.ValueString;
                    }
                    string key = tagName ;
                    
                    // The first document to register a tag name keeps it, and later documents
                    // sharing that name are ignored.
                    if (documentsByName.ContainsKey(key))
                    {
                        continue;
                    }
                    documentsByName.TryAdd(key, doc);
            }
        }
    }
}
