/*
 * Reports a tag's qualified name as a read-only string property, rebuilding it on every read from
 * the tag's parent manager. Each typed setter routes into Value, whose setter discards the input,
 * and the other typed getters return fixed defaults. Most subscription, sync and event members do
 * nothing. Only the Changing and CanChanging events keep handlers, and each registration first
 * removes earlier handlers with the same method. Dispose clears both events and drops the tag
 * reference.
 */
using System;
using Kernel;
using Kernel.Engine;

namespace Kernel.Tag;

public class TagNameProperty : ITagProperty
{
    private byte m_Index;
    private AbstractTag m_Tag;
    private DateTime m_timestamp;
    private EngineInfo m_EngineInfo = null;

    private bool disposed = false;

    public TagNameProperty(AbstractTag tag)
    {
        m_Tag = tag;
    }

    public object ValueComm
    {
        set { }
    }

    public Object Value
    {
        get { return this.ValueString; }
        set{}
    }

    public int ValueInt
    {
        get { return 0; }
        set { Value = value; }
    }

    public double ValueReal
    {
        get { return 0; }
        set { Value = value; }
    }

    public bool ValueBool
    {
        get { return false ; }
        set { Value = value; }
    }

    public string ValueString
    {
        get
        {
            // The separator depends on the manager's depth. A manager with no parent of its own
            // uses "/", and a nested manager uses ".". For example, a tag "Pump" under top-level
            // "Area" gives "Area/Pump", and under a nested "Line1" gives "Line1.Pump". With no
            // parent, or a parent whose name is empty, only the bare name is returned.
            TagManager parent = m_Tag.Parent;
            if (parent != null)
            {
                if (parent.Parent == null)
                {
                    if (parent.Name.Length > 0)
                        return parent.Name + "/" + m_Tag.NameInternal;
                }
                else if (parent.Name.Length > 0)
                {
                    return parent.Name + "." + m_Tag.NameInternal;
                }
            }
            return m_Tag.NameInternal;
        }
        // Assigning here goes to Value, whose setter is empty, so the name cannot be changed
        // through this property.
        set { Value = value; }
    }

    public DateTime ValueDateTime
    {
        get { return DateTime.MinValue; }
        set { Value = value; }
    }

    public void SetValueFromClient(object value, string clientId)
    {

    }

    public void SetValueFromRedundantServer(object value)
    {
        
    }

    public EnumTagType Type
    {
        get { return EnumTagType.String; }
    }

    public DateTime Timestamp
    {
        get { return this.m_timestamp; }
        set 
        {
            m_timestamp = value; 
        }
    }

    public byte Index
    {
        get { return m_Index; }
        set { m_Index = value; }
    }

    public object Tag
    {
        get { return m_Tag; }
        // The `as` cast stores null when the object is not an AbstractTag.
        set { m_Tag = value as AbstractTag; }
    }

    public EngineInfo EngineInfo
    {
        get { return m_EngineInfo; }
        set
        {
            m_EngineInfo = value;
        }
    }

    public void Subscribe(IEvent ev, bool activate, bool forceSendProperties = false)
    {
    }

    // Subscribe keeps no subscribers, so no event is ever subscribed here.
    public bool IsSubscribed(IEvent ev)
    {
        return false;
    }

    public void SendEvents()
    {
    }

    public bool NeedsSync
    {
        get { return false; }
        set {}
    }

    public bool UpdateQuality
    {
        get { return false; }
    }

    public event PropertyChangingHandler Changing;

    public event CanChangingHandler CanChanging;

    public void CopyEvents(ITagProperty source)
    {

    }

    public void SendSystemEvents()
    {

    }

    public bool HasEventsSubscribedByClients()
    {
        return true;
    }

    public void RemoveEvents(string viewerId)
    {

    }

    public int CompareTo(object obj)
    {
        return 0;
    }

    public object Clone(AbstractTag tag)
    {
        // Clone() builds a fresh instance around the same tag, and the tag is then swapped. Index,
        // Timestamp, EngineInfo and any registered handlers are not carried into the copy.
        TagNameProperty obj = this.Clone() as TagNameProperty;
        obj.m_Tag = tag;
        return obj;
    }

    public object Clone()
    {
        return new TagNameProperty((AbstractTag)this.Tag);
    }

    public void RegisterOnChanging(PropertyChangingHandler handler)
    {
        if (Changing == null)
        {
            Changing += handler;
            return;
        }

        // Removing before adding keeps a method that is registered twice from running twice on one
        // Changing event.
        UnregisterOnChanging(handler);
        Changing += handler;
    }

    public void UnregisterOnChanging(PropertyChangingHandler handler)
    {
        if (Changing == null)
            return;

        Delegate[] delegates = Changing.GetInvocationList();

        for (int i = 0; i < delegates.Length; i++)
        {
            Delegate item = delegates[i];
            // Matching compares only the method, not the delegate's target. A handler with the
            // same method bound to a different object is therefore removed as well.
            if (item.Method == handler.Method)
            {
                Changing -= (PropertyChangingHandler)item;
            }

        }
    }

    public void RegisterOnCanChanging(CanChangingHandler handler)
    {
        if (CanChanging == null)
            CanChanging += handler;
        else
        {
            // This mirrors RegisterOnChanging, with the same method-only matching in
            // UnregisterOnCanChanging.
            UnregisterOnCanChanging(handler);
            CanChanging += handler;
        }
        
    }

    public void UnregisterOnCanChanging(CanChangingHandler handler)
    {
        if (CanChanging == null)
            return;

        Delegate[] delegates = CanChanging.GetInvocationList();

        for (int i = 0; i < delegates.Length; i++)
        {
            Delegate item = delegates[i];
            if (item.Method == handler.Method)
            {
                CanChanging -= (CanChangingHandler)item;
            }

        }
    }

    public void RegisterUpdateQualityInComm(UpdateQualityInCommHandler handler)
    {
    }

    public void UnregisterCheckGoodQuality(UpdateQualityInCommHandler handler)
    {
    }

    public ScriptVar ValueScript 
    { 
        get 
        {
            // The name computed by ValueString is converted through ScriptVar's explicit
            // conversion from string.
            return ((ScriptVar)this.ValueString); 
        }
        set 
        {
            // The script value's ScriptVarValue reaches Value, which discards it.
            this.Value = value.ScriptVarValue;
        }
    }

    public string FromViewerId
    {
        get { return null; }
        set { }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public virtual void Dispose(bool disposing)
    {
        // The flag makes later calls return without doing anything.
        if (!disposed)
        {
            // delete managed resources
            if (disposing)
            {
                Changing = null;
                CanChanging = null;
            }
            // The tag reference is released on both the disposing and the non-disposing path. The
            // events are cleared only when disposing is true.
            m_Tag = null;

            disposed = true;
        }
    }
}
