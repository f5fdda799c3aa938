/*
 * Keeps the recipe documents loaded by the recipe editor and ties each one to tag events, so that
 * a change on its save or load trigger tag runs SVRecipe.Save or SVRecipe.Load for that recipe's
 * name. Starting fills _openDocuments from the editor and subscribes every document. Reloading
 * unsubscribes documents the editor no longer returns and adds and subscribes new ones. Stopping
 * unsubscribes all documents and clears the map. The event objects created on subscribe are kept
 * in _triggers so that unsubscribing can hand the same object back to the tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using ZentaDex.Libs;
using RecipeEditor;
using RecipeEditor.Utils;

namespace RecipeEngine;

public class RecipeEngine : AbstractEngine
{
    /// <summary>
    /// Keyed by the compiled group name that Paths.ReturnCompiledGroupName builds from the
    /// document's full name and its editor's document directory.
    /// </summary>
    private Dictionary<string, RecipeDocument>       _openDocuments;
    /// <summary>
    /// For each document path, the events created while subscribing; WriteSetTriggers finds an
    /// entry again by matching its Tag and Id.
    /// </summary>
    private Dictionary<string, List<ITagEvent>>      _triggers;
    public override string EngineName => "Recipe";

    public RecipeEngine()
    {
        _openDocuments = new Dictionary<string, RecipeDocument>();
        _triggers      = new Dictionary<string, List<ITagEvent>>();
    }

    protected override void Starting()
    {
        RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Recipe,
            string.Format(StringTable.StartingEngine, StringTable.RecipeEditor_Name));
        // RecipeUtil points at this engine while it runs and is set back to null in Stopping.
        RecipeUtil.RecipeEngine = this;
        // SetupTriggers must fill _openDocuments before LoadTriggers, because LoadTriggers
        // subscribes only what is already in the map.
        SetupTriggers();
        LoadTriggers();
        base.Starting();
        RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Recipe,
            string.Format(StringTable.StartedEngine, StringTable.RecipeEditor_Name));
    }

    protected override void Stopping()
    {
        RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Recipe,
            string.Format(StringTable.StoppingEngine, StringTable.RecipeEditor_Name));
        // Unsubscribing runs before the map is cleared, while each document can still be reached
        // to look up its stored events.
        foreach (var rd in _openDocuments.Values)
        {
            SetTriggers(rd, false);
        }
        lock (_openDocuments)
        {
            _openDocuments.Clear();
        }
        RecipeUtil.RecipeEngine = null;
        base.Stopping();
        RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Recipe,
            string.Format(StringTable.StoppedEngine, StringTable.RecipeEditor_Name));
    }

    protected override void Reloading()
    {
        RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Recipe,
            string.Format(StringTable.ReloadingEngine, StringTable.RecipeEditor_Name));
        var editor = new RecipeEditor.RecipeEditor();
        var documents = editor.LoadAllDocuments();
        List<string> removekeys = new List<string>();
        // Documents missing from the fresh load are unsubscribed here, but their keys are only
        // collected, because removing from a Dictionary while enumerating its Values throws
        // InvalidOperationException.
        foreach (var rd in _openDocuments.Values)
        {
            var compiledName = Paths.ReturnCompiledGroupName(rd.FullName, rd.Editor.DocDirectory);
            if (documents.FirstOrDefault(doc => doc.FullName == rd.FullName) == null)
            {
                SetTriggers(rd, false);
                removekeys.Add(compiledName);
            }
        }

        foreach (var doc in documents)
        {
            var r           = (RecipeDocument)doc;
            var compiledDoc = Paths.ReturnCompiledGroupName(r.FullName, r.Editor.DocDirectory);
            // A document whose compiled name is already present keeps its existing entry and
            // subscriptions; only new names are added and subscribed.
            if (_openDocuments.ContainsKey(compiledDoc))
            {
                continue;
            }
            _openDocuments.Add(compiledDoc, r);
            SetTriggers(r, true);
        }
        foreach (var key in removekeys)
        {
            _openDocuments.Remove(key);
        }
        RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Recipe,
            string.Format(StringTable.ReloadedEngine, StringTable.RecipeEditor_Name));
    }

    public override void ProcessTasks()
    {
        base.ProcessTasks();
    }
    public override void OnEvent(IEvent ev)
    {
        // Id holds the TriggerKind that WriteSetTriggers stored on the event, and Info holds the
        // subscribed document.
        var eventId = (TriggerKind)ev.Id;
        var doc     = ev.Info as RecipeDocument;
        switch (eventId)
        {
            case TriggerKind.Load:
                SVRecipe.Load(doc.Name);
                return;
            case TriggerKind.Save:
                SVRecipe.Save(doc.Name);
                return;
            default:
                return;
        }
    }

    private void SetupTriggers()
    {
        lock (_openDocuments)
        {
            _openDocuments.Clear();
        }
        // Each call loads a fresh set from a new editor; two documents with the same compiled name
        // would make Add throw ArgumentException.
        foreach (AbstractDocument doc in new RecipeEditor.RecipeEditor().LoadAllDocuments())
        {
            var d            = (RecipeDocument)doc;
            var compiledname = Paths.ReturnCompiledGroupName(doc.FullName, doc.Editor.DocDirectory);
            _openDocuments.Add(compiledname, d);
        }
    }

    private void LoadTriggers()
    {
        foreach (var doc in _openDocuments.Values)
        {
            SetTriggers(doc, true);
        }
    }
    /// <summary>
    /// Handles the save trigger first, then the load trigger, using the same subscribe flag for
    /// both.
    /// </summary>
    private void SetTriggers(RecipeDocument document, bool subscribe)
    {
        WriteSetTriggers(document, document.TriggerSave, TriggerKind.Save, subscribe);
        WriteSetTriggers(document, document.TriggerLoad, TriggerKind.Load, subscribe);
    }
    
    /// <summary>
    /// Subscribes or unsubscribes the document to one trigger tag. A null or empty name adds nothing,
    /// and a name whose manager cannot be found is skipped.
    /// </summary>
    private void WriteSetTriggers(RecipeDocument document, string names, TriggerKind eventID, bool subscribe)
    {
        if (string.IsNullOrEmpty(names))
        {
            return;
        }

        // A leading "@" is removed and then added back for the enumerator. For example,
        // "@Tank.Level" and "Tank.Level" both give the enumerator "@Tank.Level", and GetTag
        // receives "Tank.Level".
        var pitag = "@";
        if (names.StartsWith(pitag))
        {
            names = names.Substring(1);
        }
        
        var tager = new Kernel.Tag.GeneralTagEnumerator(pitag + names, null);
        TagManager mgr = null;
        // Only the first tag the enumerator yields picks the manager. If the enumerator yields
        // nothing, the method does nothing apart from disposing it.
        if (tager.MoveNext())
        {
            mgr = TagManager.GetManagerFromTagName(tager.Current.MainTag);
            if (mgr == null)
            {
                tager.Dispose();
                tager = null;
                return;
            }
            var tag = mgr.GetTag(names, false);
            if (subscribe)
            {
                // Each subscription gets its own asynchronous event carrying the trigger kind, the
                // tag and the document, which OnEvent reads back.
                var ev  = CreateEvent(EngEventType.Simple, TagEventType.Asynchronous) as ITagEvent;
                ev.Id   = (int)eventID;
                ev.Tag  = tag;
                ev.Info = document;
                // Subscriptions are listed under document.Path, not the compiled name that keys
                // _openDocuments.
                if (!_triggers.ContainsKey(document.Path))
                {
                    _triggers.Add(document.Path, new List<ITagEvent>());
                }
                _triggers[document.Path].Add(ev);
                tag.Value.Subscribe(ev, subscribe, false);
            }
            else if (_triggers != null)
            {
                ITagEvent tage = null;
                if (_triggers.ContainsKey(document.Path) && _triggers[document.Path].Count > 0)
                {
                    // The event looked up here is the one created at subscribe time for the same
                    // tag and trigger kind. An empty list is dropped so _triggers holds no empty
                    // entries.
                    tage = _triggers[document.Path].Find(e => e.Tag == tag && e.Id == (int)eventID);
                    if (tage != null)
                    {
                        _triggers[document.Path].Remove(tage);
                        if (_triggers[document.Path].Count == 0)
                        {
                            _triggers.Remove(document.Path);
                        }
                    }
                }
                tag.Value.Subscribe(tage, subscribe, false);
            }
        }
        // The enumerator is disposed on this path as well as on the early return above when no
        // manager is found.
        tager.Dispose();
        tager = null;
    }
}
