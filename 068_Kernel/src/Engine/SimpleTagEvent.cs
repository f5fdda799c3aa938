/*
 * Carries one tag event toward an engine, together with its sender, payload, handler and viewer
 * list. Set routes the event: comm engines and engines in sync-update mode handle it at once,
 * while other engines receive it through SetEvent, and only an accepted asynchronous event is
 * marked as set until Clear resets it. Dispose drops the held references, including the target
 * engine, so later Set calls do nothing.
 */
using System;
using System.Collections.Generic;
using Kernel.Tag;

namespace Kernel.Engine
{
  public class SimpleTagEvent : ITagEvent, IEvent, IDisposable
  {
    private bool isSet;
    private object info;
    private int id;
    private string aux;
    private int serverEventHashCode;
    private EngineInfo from;
    private IEngine engine;
    private object tag;
    private Kernel.Tag.IEventHandler eventHandler;
    private TagEventType tagEventType;
    private List<string> viewerIds;
    private bool disposed;

    public SimpleTagEvent(IEngine engine, TagEventType tagEventType = TagEventType.Asynchronous)
    {
      // The hash code starts at -1 until a caller assigns a value.
      this.serverEventHashCode = -1;
      this.engine = engine;
      this.tagEventType = tagEventType;
    }

    public object Tag
    {
      get
      {
        return this.tag;
      }
      set
      {
        this.tag = value;
      }
    }

    public TagEventType TagEventType
    {
      get
      {
        return this.tagEventType;
      }
    }

    public void Set()
    {
      lock (this)
      {
        // The engine is null after disposal or when To was set to null, so Set then does nothing.
        if (this.engine == null)
          return;
        // Direct handling leaves isSet unchanged, and a synchronous event passed to SetEvent is
        // not marked set even when accepted.
        if (this.engine.IsCommEngine() || this.engine.IsSyncUpdate)
          this.engine.OnEvent((ITagEvent) this);
        else if (this.engine.SetEvent((ITagEvent) this) && this.TagEventType == TagEventType.Asynchronous)
          this.isSet = true;
      }
    }

    public bool IsSet()
    {
      return this.isSet;
    }

    public object Info
    {
      get
      {
        return this.info;
      }
      set
      {
        this.info = value;
      }
    }

    public int Id
    {
      get
      {
        return this.id;
      }
      set
      {
        this.id = value;
      }
    }

    public EngineInfo From
    {
      get
      {
        return this.from;
      }
      set
      {
        this.from = value;
      }
    }

    public IEngine To
    {
      get
      {
        return this.engine;
      }
      set
      {
        this.engine = value;
      }
    }

    public string Aux
    {
      get
      {
        return this.aux;
      }
      set
      {
        this.aux = value;
      }
    }

    public int ServerEventHashCode
    {
      get
      {
        return this.serverEventHashCode;
      }
      set
      {
        this.serverEventHashCode = value;
      }
    }

    public List<string> ViewerIds
    {
      get
      {
        return this.viewerIds;
      }
      set
      {
        this.viewerIds = value;
      }
    }

    public void Clear()
    {
      // Taken under the same lock as Set, so a reset cannot interleave with marking the event set.
      lock (this)
        this.isSet = false;
    }

    public Kernel.Tag.IEventHandler Handler
    {
      get
      {
        return this.eventHandler;
      }
      set
      {
        this.eventHandler = value;
      }
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize((object) this);
    }

    public virtual void Dispose(bool disposing)
    {
      if (this.disposed)
        return;
      // Only info depends on disposing; the other references are cleared on both paths, and the
      // disposed flag makes repeat calls no-ops.
      if (disposing)
        this.info = (object) null;
      this.disposed = true;
      this.from = (EngineInfo) null;
      this.engine = (IEngine) null;
      this.eventHandler = (Kernel.Tag.IEventHandler) null;
      this.tag = (object) null;
      this.aux = (string) null;
    }
  }
}
