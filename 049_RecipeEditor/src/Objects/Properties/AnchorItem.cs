/*
 * Holds an anchor name plus line, token and offset positions, serialized as a data contract, and
 * reports edits through change events. The Anchor, Line and Token setters raise PropertyChanging
 * (unless InUndoRedo is set), assign the value, and then raise PropertyChanged. Offset and IsSel
 * raise nothing. Anchor's changed event carries a PHIPropertyChangedEventArgs tagged "Remove" or
 * "Changed", and it can be silenced through canFirePropertyChanged. The Register methods do
 * nothing while LogicalCompiler.ValidatingApplication is true. ItemIndex comes from an external
 * GetItemIndex handler and feeds the remove button's automation id.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Kernel.Logic;
using WPFHelpers.Controls;

namespace RecipeEditor.Objects.Properties;

[DataContract(Name = "AnchorItem", Namespace = "RecipeEditor.Objects.Properties")]
public partial class AnchorItem : IDisposable, ICloneable, IEquatable<AnchorItem>
{
    [DataMember(Name = "Anchor")]
    private string anchor;

    [DataMember(Name = "Line")]
    private int line;

    [DataMember(Name = "Token")]
    private int token;

    [DataMember(Name = "Offset")]
    private int offset;

    /// <summary>
    /// This field is not a DataMember, so HandleDeserialized sets it back to true once
    /// deserialization finishes. Clear can switch it off for a single Anchor reset.
    /// </summary>
    private bool canFirePropertyChanged;

    private bool isSel;

    private bool inUndoRedo;

    private bool disposed;

    public string Anchor
    {
        get { return anchor; }
        set
        {
            // Returning early on an unchanged value means neither PropertyChanging nor
            // PropertyChanged fires for a no-op assignment.
            if (anchor == value)
            {
                return;
            }

            // While InUndoRedo is true, only the changing notification is skipped; the changed
            // notification below still fires.
            if (!InUndoRedo)
            {
                SetChanging("Anchor");
            }

            anchor = value;
            // With the flag off, the new value is stored but no changed event of any kind is
            // raised.
            if (!canFirePropertyChanged)
            {
                return;
            }

            // This reads the property after assignment, so it tests the new value: null or ""
            // raises a "Remove" event and anything else raises "Changed".
            if (string.IsNullOrEmpty(Anchor))
            {
                SetChildChanged(new PHIPropertyChangedEventArgs("Anchor", "", this, "Remove"));
            }
            else
            {
                SetChildChanged(new PHIPropertyChangedEventArgs("Anchor", "", this, "Changed"));
            }
        }
    }

    public int Line
    {
        get { return line; }
        set
        {
            if (line == value)
            {
                return;
            }

            if (!InUndoRedo)
            {
                SetChanging("Line");
            }

            line = value;
            SetChanged("Line");
        }
    }

    /// <summary>
    /// Offset has no events at all, so listeners are never told about offset edits.
    /// </summary>
    public int Offset
    {
        get { return offset; }
        set
        {
            if (offset == value)
            {
                return;
            }

            offset = value;
        }
    }

    public int Token
    {
        get { return token; }
        set
        {
            if (token == value)
            {
                return;
            }

            if (!InUndoRedo)
            {
                SetChanging("Token");
            }

            token = value;
            SetChanged("Token");
        }
    }

    public bool IsSel
    {
        get { return isSel; }
        set
        {
            if (isSel != value)
            {
                isSel = value;
            }
        }
    }

    public bool InUndoRedo
    {
        get { return inUndoRedo; }
        set
        {
            if (inUndoRedo != value)
            {
                inUndoRedo = value;
            }
        }
    }

    /// <summary>
    /// Anchor is emptied first and assigned last, so the final Anchor event fires after Token, Line
    /// and Offset already hold the copied values. If the source anchor is empty, the last
    /// assignment is a no-op because the value is already "". The source must not be null.
    /// </summary>
    public void SetAnchorItemProps(AnchorItem oAnchorItem)
    {
        Anchor = "";

        if (Token != oAnchorItem.Token)
        {
            Token = oAnchorItem.Token;
        }

        if (Line != oAnchorItem.Line)
        {
            Line = oAnchorItem.Line;
        }

        if (Offset != oAnchorItem.Offset)
        {
            Offset = oAnchorItem.Offset;
        }

        Anchor = oAnchorItem.Anchor;
    }

    /// <summary>
    /// The flag is restored to true before Line and Token are reset, so those two still raise both
    /// events whenever their values change. Offset returns to -1, the same default the constructor
    /// uses.
    /// </summary>
    public void Clear(bool canFirePropertyChanged = true)
    {
        this.canFirePropertyChanged = canFirePropertyChanged;
        Anchor = "";
        this.canFirePropertyChanged = true;
        Line = 0;
        Token = 0;
        Offset = -1;
    }

    private void OnChildPropertyChanging(object sender, PropertyChangingEventArgs e)
    {
        SetChanging(e.PropertyName);
    }

    private void OnChildPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        SetChanged(e.PropertyName);
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void SetChanged(string prop)
    {
        if (PropertyChanged != null)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }
    }

    protected void SetChildChanged(PHIPropertyChangedEventArgs e)
    {
        if (PropertyChanged != null)
        {
            PropertyChanged(this, e);
        }
    }

    /// <summary>
    /// Any existing subscription with the same method is removed first, so a repeated registration
    /// does not leave duplicate delegates.
    /// </summary>
    public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
    {
        if (!LogicalCompiler.ValidatingApplication)
        {
            if (PropertyChanged != null)
            {
                UnregisterOnPropertyChanged(handler);
            }

            PropertyChanged += handler;
        }
    }

    public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
    {
        if (PropertyChanged == null)
        {
            return;
        }

        // The loop walks a snapshot of the invocation list, so removing delegates during iteration
        // is allowed. Matching is done on Method alone, so a delegate bound to a different target
        // that uses the same method is also removed.
        Delegate[] invocationList = PropertyChanged.GetInvocationList();
        for (int i = 0; i < invocationList.Length; i++)
        {
            Delegate @delegate = invocationList[i];
            if (@delegate.Method == handler.Method)
                PropertyChanged -= (PropertyChangedEventHandler)@delegate;
        }
    }

    public event PropertyChangingEventHandler PropertyChanging;

    protected void SetChanging(string name)
    {
        if (PropertyChanging != null)
        {
            PropertyChanging(this, new PropertyChangingEventArgs(name));
        }
    }

    public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
    {
        if (!LogicalCompiler.ValidatingApplication)
        {
            if (PropertyChanging != null)
            {
                UnregisterOnPropertyChanging(handler);
            }

            PropertyChanging += handler;
        }
    }

    public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
    {
        if (PropertyChanging == null)
        {
            return;
        }

        Delegate[] invocationList = PropertyChanging.GetInvocationList();
        for (int i = 0; i < invocationList.Length; i++)
        {
            Delegate @delegate = invocationList[i];
            if (@delegate.Method == handler.Method)
                PropertyChanging -= (PropertyChangingEventHandler)@delegate;
        }
    }

    /// <summary>
    /// The fields are set directly, so the copy raises no events. The clone gets no subscriptions
    /// and keeps IsSel and InUndoRedo at their defaults, while the constructor sets
    /// canFirePropertyChanged to true.
    /// </summary>
    public object Clone()
    {
        return new AnchorItem
        {
            anchor = Anchor,
            line = Line,
            token = Token,
            offset = Offset
        };
    }

    public bool IsEmpty()
    {
        if (string.IsNullOrEmpty(Anchor))
        {
            if (Line == 0)
            {
                if (Token == 0)
                {
                    return true;
                }

                return false;
            }

            return false;
        }

        return false;
    }

    /// <summary>
    /// Handlers are matched by method name only. When PropertyChanging is null, the lifted
    /// comparison i &lt; null is false, so the loop never runs and the result is false.
    /// </summary>
    public bool IsPropertyChangingEventHandlerRegistered(PropertyChangingEventHandler prospectiveHandler)
    {
        for (int i = 0; i < PropertyChanging?.GetInvocationList().Length; i++)
        {
            if (PropertyChanging.GetInvocationList()[i].Method.Name == prospectiveHandler.Method.Name)
            {
                return true;
            }
        }

        return false;
    }

    public bool IsPropertyChangedEventHandlerRegistered(PropertyChangedEventHandler prospectiveHandler)
    {
        for (int i = 0; i < PropertyChanged?.GetInvocationList().Length; i++)
        {
            if (PropertyChanged.GetInvocationList()[i].Method.Name == prospectiveHandler.Method.Name)
            {
                return true;
            }
        }

        return false;
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The disposed flag makes repeated calls no-ops. Disposing only drops the anchor string.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposed)
        {
            return;
        }

        if (disposing)
        {
            anchor = null;
        }

        disposed = true;
    }

    public delegate string GetItemIndexHandler(AnchorItem item);

    public event GetItemIndexHandler GetItemIndex;

    /// <summary>
    /// With several handlers registered, the multicast call returns the result of the last one.
    /// With none registered, the result is "".
    /// </summary>
    public string ItemIndex
    {
        get
        {
            string result;
            if (GetItemIndex != null)
            {
                result = GetItemIndex(this);
            }
            else
            {
                result = "";
            }

            return result;
        }
    }

    public void RegisterGetItemIndex(GetItemIndexHandler handler)
    {
        if (!LogicalCompiler.ValidatingApplication)
        {
            if (GetItemIndex != null)
            {
                UnregisterGetItemIndex(handler);
            }

            GetItemIndex += handler;
        }
    }

    public void UnregisterGetItemIndex(GetItemIndexHandler handler)
    {
        Delegate[] array = GetItemIndex?.GetInvocationList();
        if (array == null)
        {
            return;
        }

        for (int i = 0; i < array.Length; i++)
        {
            Delegate @delegate = array[i];
            if (@delegate.Method == handler.Method)
                GetItemIndex -= (GetItemIndexHandler)@delegate;
        }
    }

    /// <summary>
    /// For example, an ItemIndex of "3" produces "3btnRemoveAnchorItem", and no handler produces
    /// just "btnRemoveAnchorItem".
    /// </summary>
    public string BtnRemoveAnchorItemAutomationId => ItemIndex + "btnRemoveAnchorItem";

    /// <summary>
    /// The Anchor comparison is ordinal and case-sensitive. IsSel and InUndoRedo are not compared,
    /// and other must be non-null.
    /// </summary>
    public bool Equals(AnchorItem other)
    {
        if (Anchor.Equals(other.Anchor) && Line.Equals(other.Line) && Offset.Equals(other.Offset) &&
            Token.Equals(other.Token))
        {
            return true;
        }

        return false;
    }

    [OnDeserialized]
    private void HandleDeserialized(StreamingContext context)
    {
        canFirePropertyChanged = true;
    }

    /// <summary>
    /// Offset starts at -1 while Line and Token start at 0, which matches what Clear restores.
    /// </summary>
    public AnchorItem()
    {
        anchor = "";
        offset = -1;
        canFirePropertyChanged = true;
    }
}
