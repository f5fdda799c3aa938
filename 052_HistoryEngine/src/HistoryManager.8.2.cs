/*
 * Keeps two shared caches in step with history documents: DocumentTags maps each loaded document
 * to the runtime tags its items resolve to, and DocumentsByName maps a tag's short name to the
 * first document that claimed it. LoadSingleTable builds a document's tag list once, logs items
 * whose tag cannot be resolved, then registers the short names. UnloadSingleTable finds the cached
 * document by FullName and removes it along with every name entry that points at it. Both methods
 * create missing dictionaries lazily and do nothing for a null document.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Editors;
using HistoryEditor;
using Kernel.Tag;

namespace HistoryEngine
{
    public partial class HistoryManager
    {
        public void LoadSingleTable(HistoryDocument doc)
        {
            if (doc != null)
            {
                List<ITag> tags;
                if (DocumentTags == null)
                    DocumentTags = new ConcurrentDictionary<HistoryDocument, List<ITag>>();

                // A document that is already cached skips resolution and reuses its stored list,
                // so its names are still registered below.
                if (!DocumentTags.TryGetValue(doc, out tags))
                {
                    tags = new List<ITag>();

                    foreach (HistoryItem historyItem in doc.Items)
                    {
                        if (!string.IsNullOrEmpty(historyItem.Tag))
                        {
                            ITypeString tag = TagManager.GetRuntimeTagFromTagName(historyItem.Tag);

                            // A name that cannot be resolved comes back as a dummy tag, which is
                            // logged as an error and adds no tags.
                            if (TagManager.IsDummyTag(tag))
                            {
                                var message = string.Format(ConfigSuite.Internationalization.StringTable.HistoryManager_InvalidTag,
                                    historyItem.Tag, doc.Name);

                                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.UserInterface, message);
                            }
                            else if (tag is ITag)
                            {
                                tags.Add((ITag)tag);
                            }
                            else if (tag is AbstractVector)
                            {
                                // A vector expands into its member tags, and null members are
                                // dropped first.
                                List<ITag> vectorTags = ((AbstractVector)tag)
                                    .GetTags().Where(x => x != null).Select(x => x as ITag).ToList();

                                tags.AddRange(vectorTags);
                            }
                        }
                        else if (!string.IsNullOrEmpty(historyItem.TagName))
                        {
                            // An item with an empty Tag but a non-empty TagName is reported as
                            // invalid under that TagName.
                            var message = string.Format(ConfigSuite.Internationalization.StringTable.HistoryManager_InvalidTag,
                                historyItem.TagName, doc.Name);

                            Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.UserInterface, message);
                        }
                    }

                    // If another entry for this document already exists, TryAdd leaves it in
                    // place.
                    DocumentTags.TryAdd(doc, tags);
                }

                if (DocumentsByName == null) DocumentsByName = new ConcurrentDictionary<string, HistoryDocument>();
                foreach (var tag in tags)
                {
                    // Only the second slash-separated segment is kept, so "Area1/Temp" registers
                    // as "Temp", "a/b/c" as "b", and a name without '/' is used whole.
                    var name = tag.Name.ValueString.Contains('/') ? tag.Name.ValueString.Split('/')[1] : tag.Name.ValueString;
                    // The first document to register a short name keeps it, and later documents
                    // with the same name do not replace it.
                    if (DocumentsByName.ContainsKey(name)) continue;
                    DocumentsByName.TryAdd(name, doc);
                }
            }
        }


        public void UnloadSingleTable(HistoryDocument doc)
        {
            if (doc != null)
            {
                if (DocumentTags != null)
                {
                    // The match is by FullName rather than by reference, so a separately loaded
                    // instance of the same document still unloads the cached one.
                    var key = DocumentTags.Keys.FirstOrDefault(x => x.FullName == doc.FullName);
                    if (key != null)
                    {
                        if (DocumentTags.ContainsKey(key))
                        {
                            List<ITag> t;
                            DocumentTags.TryRemove(key, out t);
                        }

                        if (DocumentsByName != null)
                        {
                            HistoryDocument d;
                            // Name entries are matched by reference to the cached instance, and the
                            // list is copied before any are removed.
                            var keyValue = DocumentsByName.Where(x => x.Value == key).ToList();

                            foreach (var keyValuePair in keyValue)
                                if (DocumentsByName.ContainsKey(keyValuePair.Key))
                                    DocumentsByName.TryRemove(keyValuePair.Key, out d);
                        }
                    }
                }
            }
        }
    }
}
