/*
 * Runs the OPC DA client engine: it loads editor documents into server objects keyed by server URI
 * and documents keyed by group name, maps tags onto group items, and routes value writes and
 * enable changes to servers. Starting launches ScanLoop on a background task, which loads
 * documents, adds the engine's tags, subscribes servers, activates groups and sets clientStarted.
 * Tag manager add and remove notifications are queued in declaredTags and declaredTags2 and
 * applied by Reloading. A server restart callback rebuilds that server's groups through
 * RestartDocumentData. Stopping and Dispose unsubscribe servers, close documents and null the
 * collections, which EnsureCollections recreates on next use.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using System.Threading;
using System.Threading.Tasks;

using ConfigSuite.Internationalization;

using Editors;

using OPCDAClientEditor;

using Kernel.Tag;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Engine;
using Kernel.Logic;

using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace OPCDAClientEngine
{
  public partial class OPCDAEngine : AbstractEngine
  {
    /// <summary>
    /// Keyed by doc.ServerUri; several documents can share one server entry.
    /// </summary>
    private Dictionary<string, OPCDAServer> servers;
    /// <summary>
    /// Keyed by the upper-cased compiled group name; GetDocument upper-cases its key too, so
    /// lookups ignore case.
    /// </summary>
    private Dictionary<string, OPCDADocument> documents;

    /// <summary>
    /// Tags added since the last reload, waiting for Reloading to map them.
    /// </summary>
    private List<ITag> declaredTags;
    /// <summary>
    /// Tags removed since the last reload; Reloading drops them from pollableTags and then empties
    /// this list.
    /// </summary>
    private List<ITag> declaredTags2;
    /// <summary>
    /// Tags whose AddItem succeeded; Reloading maps them again onto the rebuilt groups.
    /// </summary>
    private List<ITag> pollableTags;

    /// <summary>
    /// Created in Starting and cancelled and disposed in Dispose.
    /// </summary>
    private CancellationTokenSource cancelScanLoop;
    private IListenerRule listenerRule;

    #region OPC DA Engine
    public OPCDAEngine()
    {
      servers = new Dictionary<string, OPCDAServer>();
      documents = new Dictionary<string, OPCDADocument>();

      declaredTags2 = new List<ITag>();
      declaredTags = new List<ITag>();
      pollableTags = new List<ITag>();
    }

    protected override string WatchedDirectory
    {
      get { return "Driver\\OPC DA Client"; }
    }

    /// <summary>
    /// Stopping and Dispose set these fields to null, so every entry point that may run after a
    /// stop calls this first.
    /// </summary>
    private void EnsureCollections()
    {
      if (servers == null)
      {
        servers = new Dictionary<string, OPCDAServer>();
      }
      if (documents == null)
      {
        documents = new Dictionary<string, OPCDADocument>();
      }
      if (declaredTags2 == null)
      {
        declaredTags2 = new List<ITag>();
      }
      if (declaredTags == null)
      {
        declaredTags = new List<ITag>();
      }
      if (pollableTags == null)
      {
        pollableTags = new List<ITag>();
      }
    }

    /// <summary>
    /// Rebuilds both maps from every document the editor loads. A server is created the first time
    /// its ServerUri is seen; each document then adds tag status, connects and adds its group. If
    /// two documents compile to the same name only the first is kept.
    /// </summary>
    private void LoadDocuments()
    {
      EnsureCollections();

      lock (servers)
      {
        servers.Clear ();
      }
      lock (documents)
      {
        documents.Clear ();
      }

      OPCDAEditor editor = new OPCDAEditor();

      foreach (var item in editor.LoadAllDocuments())
      {
        OPCDADocument doc = (OPCDADocument)item;
        doc.UpdateEnableLogic();

        lock (servers)
        {
          if(!servers.ContainsKey(doc.ServerUri))
          {
            servers.Add(doc.ServerUri, new OPCDAServer(doc.Server, doc.RemotePC, this));
          }
        }

        // Read outside the lock; the entry was ensured just above.
        var server = servers[doc.ServerUri];
        server.AddTagStatus (doc);
        server.ConnectToServer(doc);
        server.AddGroup(doc);

        // Stored upper-cased, e.g. a compiled name "Line1" becomes key "LINE1".
        string name = Paths.ReturnCompiledGroupName (doc.FullName, doc.Editor.DocDirectory);

        lock (documents)
        {
          if (!documents.ContainsKey(name.ToUpper()))
          {
            documents.Add(name.ToUpper(), doc);
          }
        }

        bool enabled;
        // An Enable string that does not parse as a bool gets UpdateTagStatus(-2, 0), the same
        // call OnEvent makes for a disabled document.
        if (!bool.TryParse(doc.Enable, out enabled))
        {
          server.UpdateTagStatus(-2, 0);
        }
      }
    }

    /// <summary>
    /// Resolves assemblies the default load context cannot find by loading "&lt;Name&gt;.dll" from
    /// Paths.InstallPath. Attached in Starting and detached in Stopping.
    /// </summary>
    private Assembly ModelOnResolving(AssemblyLoadContext context, AssemblyName assemblyName)
    {
      string p_path = Path.Combine(Paths.InstallPath, $"{assemblyName.Name}.dll");

      if (p_path != null)
      {
        return context.LoadFromAssemblyPath(p_path);
      }

      return null;
    }
    #endregion

    #region Group & Items
    /// <summary>
    /// Maps one tag onto an OPC item in the group named by its comm URI. Returns false for non-OPC
    /// DA URIs, unknown documents, and, for an enabled document, a missing group. The server's
    /// handle array feeds group.Add with entries 0 and 1; an optional entry 2 sets quality, e.g.
    /// {5, 12, 0} adds the item with handles 5 and 12 and marks the tag Good, while {5, 12, 3}
    /// marks it Bad.
    /// </summary>
    private Boolean AddItem(ITag tag, ICommURI commUri)
    {
      OPCDADocument document;
      OPCDAServer server;
      OPCDAGroup group;
      Boolean temp;
      int[] handles;
      OPCDAItem item;

      if (commUri.Server != ServerType.OpcDA.ToString())
      {
        return false;
      }

      document = GetDocument(commUri);

      if (document == null)
      {
        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPC, String.Format(StringTable.OPCEngine_InvalidDevice_Log, tag.Name.ValueString));
        return false;
      }

      server = servers[document.ServerUri];
      group = server.GetGroup(Paths.ReturnCompiledGroupName (commUri.Group, WatchedDirectory));

      // The document is subscribed to the group on every item added, not just the first.
      document.Subscribe(group, this, true);
      document.EnableChanged(null);

      // A missing group fails only for an enabled document; an unconnected server just marks the
      // tag NotConnected and the item is still added.
      if (bool.TryParse (document.Enable, out temp) && temp)
      {
        if (group == null)
        {
          tag.Quality.ValueInt = (int)EnumQuality.NotConnected;
          RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPC, String.Format(StringTable.OPCEngine_InvalidDevice_Log, tag.Name.ValueString));
          return false;
        }

        if (server == null || !server.IsConnected())
        {
          tag.Quality.ValueInt = (int)EnumQuality.NotConnected;
        }
      }

      item = new OPCDAItem(tag, commUri.Item);

      handles = server.AddItem(document.Name, item.ItemName, true);
      // With a null or short handle array the item is not put in the group, yet it is still
      // subscribed below unless the document is Read.
      if (handles != null && handles.Length > 1)
      {
        group.Add (item, true, handles [0], handles[1]);

        if (handles.Length > 2)
        {
          tag.Quality.Value = (handles[2] == 0) ? (int)EnumQuality.Good : (int)EnumQuality.Bad;
        }
      }

      // Items of read-only (Read) documents are registered but not subscribed, matching the skip in
      // DelItem.
      if (document.Action == Actions.Read)
      {
        return true;
      }

      // Passing true registers this engine for the item's changes; DelItem passes false to undo
      // it.
      item.Subscribe(this, group, true);
      return true;
    }


    /// <summary>
    /// Reverse of AddItem: removes the item from its group and, except for Read documents,
    /// unsubscribes the engine. Returns false for non-OPC DA URIs or when the document or group
    /// cannot be found.
    /// </summary>
    private Boolean DelItem(ITag tag, ICommURI commUri)
    {
      string name;
      OPCDAGroup group;
      OPCDAItem item;
      OPCDADocument doc;

      if (commUri.Server != ServerType.OpcDA.ToString())
      {
        return false;
      }

      name = Paths.ReturnCompiledGroupName (commUri.Group, WatchedDirectory);

      doc = GetDocument(commUri);

      if (doc == null)
      {
        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPC, String.Format(StringTable.OPCEngine_InvalidDevice_Log, tag.Name.ValueString));
        return false;
      }

      // Indexed directly: a document found by GetDocument had its ServerUri added in
      // LoadDocuments.
      group = servers[doc.ServerUri].GetGroup(name);

      if (group == null)
      {
        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPC, String.Format(StringTable.OPCEngine_InvalidDevice_Log, tag.Name.ValueString));
        return false;
      }

      item = group.GetItem (commUri.Item);

      group.Remove (item);

      if (doc.Action == Actions.Read)
      {
        return true;
      }

      item.Subscribe(this, group, false);

      return true;
    }

    /// <summary>
    /// Finds the document for a URI by the upper-cased compiled name of its group. Returns null for
    /// an empty name or no match.
    /// </summary>
    private OPCDADocument GetDocument (ICommURI commUri)
    {
      string name;

      name = Paths.ReturnCompiledGroupName (commUri.Group, WatchedDirectory);

      if(String.IsNullOrEmpty(name))
      {
        return null;
      }

      lock(documents)
      {
        if (!documents.ContainsKey(name.ToUpper()))
        {
          return null;
        }

        return documents[name.ToUpper()];
      }
    }

    #endregion

    #region Internal events
    /// <summary>
    /// The resolver and tag-manager handler are attached before ScanLoop is launched, so tags
    /// declared while it runs are queued in declaredTags for the next reload. base.Starting runs
    /// without waiting for ScanLoop.
    /// </summary>
    protected override void Starting()
    {
      RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.OPC, String.Format(StringTable.StartingEngine, TrueEngineName));

      AssemblyLoadContext.Default.Resolving += ModelOnResolving;
      TagManager.RegisterCollectionChanged(ListenerRule, TagManager_CollectionChanged);

      cancelScanLoop = new CancellationTokenSource();
      Task.Run(() => ScanLoop(), cancelScanLoop.Token);

      base.Starting();
    }


    /// <summary>
    /// Restart callback registered on each server. It drops the entry keyed by srv.GetName(),
    /// recreates server entries and groups for every document whose Server equals srv.ServerName
    /// (without connecting), re-adds engine tags whose group srv reports as needing an update, then
    /// re-registers and subscribes the matching servers, logging each failure.
    /// </summary>
    private void RestartDocumentData(OPCDAServer srv)
    {
      string servername;
      IList<ITypeString> tmp2;
      OPCDADocument doc;
      int x;
      ITag t;

      servername = srv.GetName();

      lock(servers)
      {
        servers.Remove (servername);
      }

      foreach (var item in new OPCDAEditor().LoadAllDocuments())
      {
        doc = (OPCDADocument)item;
        if (srv.ServerName == doc.Server)
        {
          if (!servers.ContainsKey(doc.ServerUri))
          {
            lock(servers)
            {
              servers.Add (doc.ServerUri, new OPCDAServer(doc.Server, doc.RemotePC, this));
            }
          }

          var server = servers [doc.ServerUri];
          server.AddTagStatus (doc);
          server.AddGroup (doc);
        }
      }

      //Re subscribe items to new groups
      tmp2 = TagManager.RetrieveEngineTags (ListenerRule);
      for (x = 0; x < tmp2.Count; x++)
      {
        t = tmp2[x] as ITag;
        if (t == null)
        {
          continue;
        }
        if (t.CommUri.Server != ServerType.OpcDA.ToString ())
        {
          continue;
        }

        if (!srv.NeedUpdateTag(t.CommUri.Group))
        {
          continue;
        }
        AddItem(t, t.CommUri);
      }

      foreach(var item in servers.Values)
      {
        if (srv.ServerName != item.ServerName)
        {
          continue;
        }

        try
        {
          item.RegisterOnRestartEvent (RestartDocumentData);
          item.Subscribe (this, true);
        }
        catch(Exception ex) {
          RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPC, String.Format(StringTable.OPCDA_ServerNotRegister, item.ServerName, TrueEngineName), ex);
        }
      }
    }

    /// <summary>
    /// Sets _tagListChanged for every action but queues only Add and Remove. Only the first element
    /// of NewItems or OldItems is read; it must be an IList&lt;ITypeString&gt; whose entries are
    /// cast to ITag. Added tags go to declaredTags and removed ones to declaredTags2, under that
    /// list's lock.
    /// </summary>
    private void TagManager_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      List<ITag> tags;
      int i;

      _tagListChanged = true;

      if (e.Action != NotifyCollectionChangedAction.Add && e.Action != NotifyCollectionChangedAction.Remove)
      {
        return;
      }

      tags = (e.Action == NotifyCollectionChangedAction.Add) ? declaredTags : declaredTags2;
      lock (tags)
      {
        if (e.Action == NotifyCollectionChangedAction.Add)
        {
          for (i = 0; i < ((IList<ITypeString>)e.NewItems[0]).Count; i++)
          {
            declaredTags.Add ((ITag)((IList<ITypeString>)e.NewItems[0])[i]);
          }
        }
        else
        {
          for (i = 0; i < ((IList<ITypeString>)e.OldItems[0]).Count; i++)
          {
            declaredTags2.Add ((ITag)((IList<ITypeString>)e.OldItems[0])[i]);
          }
        }
      }
    }

    /// <summary>
    /// Returns at once while ScanLoop is still starting. Otherwise it unsubscribes and pauses every
    /// server, closes and reloads all documents, then applies queued tag changes before
    /// re-registering servers, activating groups and setting clientStarted again.
    /// </summary>
    protected override void Reloading()
    {
      int _i;
      ITag _t;

      if (IsStartingOPCDA)
      {
        return;
      }

      RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.OPC, String.Format(StringTable.ReloadingEngine, TrueEngineName));

      EnsureCollections();

      lock(servers)
      {
        foreach(OPCDAServer i in servers.Values)
        {
          i.Subscribe(this, false);
          i.clientStarted = false;
        }
      }

      lock(documents)
      {
        foreach(OPCDADocument doc in documents.Values)
        {
          doc.Close();
        }
      }

      LoadDocuments();

      //Delete olds
      lock(declaredTags2)
      {
        foreach(ITag t in declaredTags2)
        {
          lock(pollableTags)
          {
            pollableTags.Remove(t);
          }
        }
        declaredTags2.Clear();
      }

      lock(pollableTags)
      {
        // The freshly loaded groups are empty, so every tag that was mapped before is added again.
        for(_i = 0; _i < pollableTags.Count; _i++)
        {
          _t = pollableTags[_i];

          if(_t == null)
          {
            continue;
          }

          AddItem(_t, _t.CommUri);
        }
      }

      //Push news
      lock(declaredTags)
      {
        if(declaredTags.Count > 0)
        {
          foreach(ITag t in declaredTags)
          {
            // A new tag that AddItem rejects never enters pollableTags and is lost when
            // declaredTags is cleared.
            if(!AddItem(t, t.CommUri))
            {
              continue;
            }

            lock(pollableTags)
            {
              pollableTags.Add(t);
            }
          }
          declaredTags.Clear();
        }
      }

      foreach(OPCDAServer i in servers.Values)
      {
        try
        {
          i.RegisterOnRestartEvent (RestartDocumentData);
          i.Subscribe(this, true);
        }
        catch(Exception) {
          RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPC, String.Format(StringTable.OPCDA_ServerNotRegister, i.ServerName, TrueEngineName));
        }
      }

      lock(documents)
      {
        foreach(OPCDADocument doc in documents.Values)
        {
          string name = Paths.ReturnCompiledGroupName(doc.FullName, WatchedDirectory);

          // Documents whose server entry is missing, or whose group is not found, stay inactive.
          if(!servers.ContainsKey(doc.ServerUri))
          {
            continue;
          }

          OPCDAServer server = servers[doc.ServerUri];
          OPCDAGroup group = server.GetGroup(name);

          if(group != null)
          {
            server.UpdateGroupActive(group.Name, true);
          }
        }
      }

      foreach(var i in servers.Values)
      {
        i.clientStarted = true;
      }
      RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.OPC, String.Format(StringTable.ReloadedEngine, TrueEngineName));
    }

    /// <summary>
    /// Returns at once while ScanLoop is still starting. Unsubscribes servers, closes documents and
    /// empties and nulls every collection, then runs base.Stopping and detaches the assembly
    /// resolver.
    /// </summary>
    protected override void Stopping()
    {
      if (IsStartingOPCDA)
      {
        return;
      }

      RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.OPC, String.Format(StringTable.StoppingEngine, TrueEngineName));

      EnsureCollections();

      lock(servers)
      {
        foreach(OPCDAServer srv in servers.Values)
        {
          srv.Subscribe(this, false);
        }
      }
      servers.Clear();
      this.servers = null;

      //Delete all document
      lock (documents)
      {
        foreach(OPCDADocument doc in documents.Values)
        {
          doc.Close();
        }
      }
      documents.Clear();
      documents = null;

      pollableTags.Clear();
      pollableTags = null;

      declaredTags2.Clear();
      declaredTags2 = null;

      declaredTags.Clear();
      declaredTags = null;

      base.Stopping();

      AssemblyLoadContext.Default.Resolving -= ModelOnResolving;

      RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.OPC, String.Format(StringTable.StoppedEngine, TrueEngineName));
    }

    /// <summary>
    /// Startup body run on the task from Starting. IsStartingOPCDA stays true until the end, so
    /// Reloading and Stopping return immediately meanwhile. It loads documents, maps every engine
    /// tag (successful ones become pollable), registers restart callbacks and subscribes servers,
    /// maps each document's GroupItems, activates found groups, and finally marks servers started.
    /// </summary>
    private void ScanLoop()
    {
      IList<ITypeString> tmp;
      int i;
      ITag dk;

      EnsureCollections();

      IsStartingOPCDA = true;

      //load Projects
      LoadDocuments();

      tmp = TagManager.RetrieveEngineTags(ListenerRule);

      for(i = 0; i < tmp.Count; i++)
      {
        dk = tmp[i] as ITag;
        if (dk == null)
        {
          continue;
        }

        if (!AddItem(dk, dk.CommUri))
        {
          continue;
        }

        lock(pollableTags)
        {
          pollableTags.Add(dk);
        }
      }

      foreach(OPCDAServer srv in servers.Values)
      {
        try {
          srv.RegisterOnRestartEvent (RestartDocumentData);
          srv.Subscribe (this, true);
        }
        catch(Exception ex) {
          RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.OPC, String.Format(StringTable.OPCDA_ServerNotRegister, srv.ServerName, TrueEngineName), ex);
        }
      }

      lock(documents)
      {
        foreach(OPCDADocument doc in documents.Values)
        {
          if(doc.GroupItems == null)
          {
            continue;
          }

          // These items are not recorded in pollableTags, and Reloading does not walk GroupItems.
          foreach(IGroupItem groupItem in doc.GroupItems)
          {
            AddItem(groupItem.Tag, groupItem.CommUri);
          }

          string name = Paths.ReturnCompiledGroupName(doc.FullName, WatchedDirectory);

          if(!servers.ContainsKey(doc.ServerUri))
          {
            continue;
          }

          OPCDAServer server = servers[doc.ServerUri];
          OPCDAGroup group = server.GetGroup(name);

          if(group != null)
          {
            server.UpdateGroupActive(group.Name, true);
          }
        }
      }

      foreach(OPCDAServer svr in servers.Values)
      {
        svr.clientStarted = true;
      }

      this.IsStartingOPCDA = false;

      RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.OPC, String.Format(StringTable.StartedEngine, TrueEngineName));
    }

    /// <summary>
    /// Handles ValueChanged and EnableChanged; other types are ignored. For ValueChanged, Info is
    /// {group, item id, from-item flag}; events from this engine, disabled groups, item-originated
    /// changes, Read documents and negative server handles are skipped, otherwise the tag is
    /// written to every server holding a group of that name.
    /// </summary>
    public override void OnEvent(IEvent ev)
    {
      object[] tab;
      OPCDAGroup opcGrp;
      OPCDADocument doc;
      bool boolEnable;
      int itemId;
      int handle;
      EngineEventTypes type = (EngineEventTypes)ev.Id;

      if (type == EngineEventTypes.ValueChanged)
      {
        if (ev.From != null && ev.From.Engine == this)
        {
          return;
        }

        tab = ev.Info as object[];
        if (tab == null)
        {
          RuntimeLogger.LogInvalidEvent(MessageSeverity.Warning, RuntimeSource.OPC, ev);
          return;
        }

        opcGrp = tab[0] as OPCDAGroup;
        if (!opcGrp.IsEnabled)
        {
          return;
        }

        itemId = (int)tab[1];

        //value changed by the item itself: nothing to write
        if ((bool)tab[2])
        {
          return;
        }

        if (opcGrp == null || opcGrp.Doc.Action == Actions.Read)
        {
          RuntimeLogger.LogInvalidEvent(MessageSeverity.Warning, RuntimeSource.OPC, ev);
          return;
        }

        handle = opcGrp.GetItemServerHandle(itemId);
        if (handle < 0)
        {
          return;
        }

        foreach (KeyValuePair<string, OPCDAServer> pair in servers)
        {
          OPCDAServer srv = pair.Value;
          if (srv.ContainsGroup(opcGrp.Name))
          {
            srv.Write(opcGrp.Name, handle, (ev as ITagEvent).Tag as ITag, itemId);
          }
        }
        return;
      }

      if (type != EngineEventTypes.EnableChanged)
      {
        return;
      }

      if (!(ev.Info is object[]))
      {
        RuntimeLogger.LogInvalidEvent(MessageSeverity.Warning, RuntimeSource.OPC, ev);
        return;
      }

      // For EnableChanged, Info is {group, document, enable source}; the source's string feeds
      // both the document and the enable logic's SourceCode.
      tab = (object[])ev.Info;
      opcGrp = tab[0] as OPCDAGroup;
      doc = tab[1] as OPCDADocument;

      doc.EnableChanged(tab[2].ToString());

      // boolEnable stays false when Enable does not parse, because TryParse sets its out value to
      // false, so such a value counts as disabled below.
      if (bool.TryParse (doc.Enable, out boolEnable))
      {
        opcGrp.EnableChanged(boolEnable);
      }

      if (opcGrp.Doc != null && opcGrp.Doc.EnableLogic != null)
      {
        ((ILogicalUnit)opcGrp.Doc.EnableLogic).SourceCode = tab[2].ToString();
      }

      // Re-enabling a document that is not Write-only calls SetDisabledValuesChanged on the group.
      if (boolEnable && doc.Action != Actions.Write)
      {
        opcGrp.SetDisabledValuesChanged ();
      }

      // Every server is updated, not only the group's: enabling sets (0, 0) on connected servers,
      // disabling sets (-2, 0) on all, and each m_oTimer is reset with Change(0, 15000).
      foreach (OPCDAServer srv in servers.Values)
      {
        if (boolEnable)
        {
          if (srv.IsConnected())
          {
            srv.UpdateTagStatus(0, 0);
          }
        }
        else
        {
          srv.UpdateTagStatus(-2, 0);
        }

        srv.m_oTimer.Change(0, 15000);
      }
    }

    /// <summary>
    /// For ValueChanged with object[] Info, stores the item's FromItemChanged flag in tab[2] before
    /// dispatch. Non-tag or asynchronous events go to base.SetEvent; synchronous tag events run
    /// OnEvent at once and return true.
    /// </summary>
    public override bool SetEvent(IEvent ev)
    {
      object[] tab;
      ITagEvent tev;

      tev = ev as ITagEvent;

      if(ev.Id == (int)EngineEventTypes.ValueChanged && ev.Info is object[])
      {
        tab = ev.Info as object[];

        tab[2] = IsFromItemChanged(tab[0] as OPCDAGroup, (int)tab[1]);
      }

      if(tev == null || tev.TagEventType == TagEventType.Asynchronous)
      {
        return base.SetEvent(ev);
      }

      OnEvent(tev);

      return true;
    }

    /// <summary>
    /// The event's item id indexes the group's Items directly.
    /// </summary>
    private bool IsFromItemChanged(OPCDAGroup opcGrp, int id)
    {
      return opcGrp.Items[id].FromItemChanged;
    }

    /// <summary>
    /// Cancels the scan-loop token, unsubscribes servers, closes documents and nulls collections
    /// and the listener rule. The null checks let it run after Stopping has already nulled the
    /// collections.
    /// </summary>
    public void Dispose()
    {
      if (cancelScanLoop != null)
      {
        cancelScanLoop.Cancel();
        cancelScanLoop.Dispose();
      }

      if (servers != null)
      {
        lock(servers)
        {
          foreach(OPCDAServer srv in servers.Values)
          {
            srv.Subscribe(this, false);
          }
          servers.Clear();
        }
        servers = null;
      }

      if (documents != null)
      {
        lock(documents)
        {
          foreach(OPCDADocument doc in documents.Values)
          {
            doc.Close();
          }
          documents.Clear();
        }
        documents = null;
      }

      if (pollableTags != null)
      {
        pollableTags.Clear();
        pollableTags = null;
      }

      if (declaredTags2 != null)
      {
        declaredTags2.Clear();
        declaredTags2 = null;
      }

      if (declaredTags != null)
      {
        declaredTags.Clear();
        declaredTags = null;
      }

      listenerRule = null;
    }

    #endregion
  }
}
