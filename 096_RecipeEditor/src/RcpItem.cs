using System;
using System.ComponentModel;
using Kernel.Messages;
using Kernel.Tag;

namespace RecipeEditor
{
  /// <summary>
  /// A single Tag/item in a Recipe
  /// </summary>
  public class RcpItem : INotifyPropertyChanged, ICloneable, IReferencedObject, IDisposable
  {
    private bool m_hasError;
    private string m_tagName;
    private bool m_canPop = true;

    #region Constructors

    /// <summary>
    /// RcpItem
    /// </summary>
    public RcpItem()
    {
      CanPop = true;
      m_tagName = "";
    }

    /// <summary>
    /// Gets the error state, this signifies an issue with the Tag Select name value, and no tag name been entered.
    /// </summary>
    public bool hasError
    {
      get
      {
        // A non-empty tag name always clears the flag, so a stored error only survives while the
        // name is null or empty.
        if (!string.IsNullOrEmpty(TagName))
        {
          m_hasError = false;
        }

        return m_hasError;
      }
      set
      {
        m_hasError = value;
      }
    }

    /// <summary>
    /// RcpItem
    /// </summary>
    public RcpItem(string name)
    {
      // Leaves CanPop at its field default of true; the name is stored as given, without stripping
      // '@'.
      m_tagName = name;
    }
    #endregion

    #region Properties

    /// <summary>
    /// The tag in Recipe 
    /// 
    /// The Tag Select control will start th tagname with an "@" when it selects a tag, so we need to remove it  
    /// </summary>
    public string TagName
    {
      get
      {
        return m_tagName;
      }
      set
      {
        // Only one leading '@' is removed: "@@Pump" is stored as "@Pump". A null value throws
        // here.
        if (value.StartsWith('@'.ToString()))
        {
          value = value.Substring(1);
        }

        m_tagName = value;

        RaisePropertyChangedEvent("TagName");

      }
    }

    /// <summary>
    /// Indicates whether this item can pop
    /// </summary>
    public bool CanPop
    {
      get
      {
        return m_canPop;
      }
      set
      {
        m_canPop = value;
      }
    }

    #endregion

    #region Raise INotifyPropertyChanged Event

    /// <summary>
    /// INotifyPropertyChanged
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// RaisePropertyChangedEvent
    /// </summary>
    /// <param name="propName"></param>
    private void RaisePropertyChangedEvent(string propName)
    {
      if (PropertyChanged != null)
      {
        PropertyChangedEventArgs e = new PropertyChangedEventArgs(propName);
        PropertyChanged(this, e);
      }
    }
    #endregion

    #region ICloneable Members

    /// <summary>
    /// Crete a clone of this RcpItem
    /// </summary>
    /// <returns></returns>
    public object Clone()
    {
      // The tag name and CanPop are copied; the clone starts with no error and no subscribers.
      RcpItem newRcpItem = new RcpItem();
      newRcpItem.m_tagName = this.m_tagName;
      newRcpItem.m_canPop = this.m_canPop;
      return newRcpItem;
    }
    #endregion

    #region Equals and GetHash Members

    /// <summary>
    /// Equals
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public override bool Equals(object obj)
    {
      RcpItem rcpItem;

      if (obj is RcpItem)
      {
        rcpItem = (RcpItem)obj;
      }
      else
      {
        return false;
      }

      bool hasError1 = this.hasError;
      if (!hasError1.Equals(rcpItem.hasError))
      {
        return false;
      }
      bool canPop1 = this.CanPop;
      if (!canPop1.Equals(rcpItem.CanPop))
      {
        return false;
      }

      // When either name is null the names are not compared, so only the flags decide equality.
      if (this.TagName != null && rcpItem.TagName != null)
      {
        if (!this.TagName.Equals(rcpItem.TagName))
        {
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// GetHashCode
    /// </summary>
    /// <returns></returns>
    public override int GetHashCode()
    {
      // Kept as reference identity, so items that are Equal can still hash differently.
      return base.GetHashCode();
    }
    #endregion

    #region Automation services

    public delegate int GetItemIndexHandler(RcpItem item);
    /// <summary>
    /// Static event, so one lookup is shared by every RcpItem; the automation ids below all go
    /// through whichever handler is registered last.
    /// </summary>
    public static event GetItemIndexHandler GetItemIndex;

    public static void RegisterGetItemIndex(GetItemIndexHandler handler)
    {
      // While the application is being validated, no lookup is registered and the ids fall back to
      // their bare suffixes.
      if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
      {
        return;
      }
      if (GetItemIndex == null)
      {
        GetItemIndex += handler;
      }
      else
      {
        // Any earlier handler with the same method is removed before adding, so registering the
        // same method again does not invoke it twice; each call then adds exactly one handler.
        UnregisterGetItemIndex(handler);
        GetItemIndex += handler;
      }
    }

    public static void UnregisterGetItemIndex(GetItemIndexHandler handler)
    {
      GetItemIndexHandler selectedDel;

      if (GetItemIndex == null) return;

      foreach (Delegate del in GetItemIndex.GetInvocationList())
      {
        selectedDel = (GetItemIndexHandler)del;
        // Matches on the method only, not the target, so handlers of the same method bound to
        // different instances are all removed together.
        if (selectedDel.Method == handler.Method)
        {
          GetItemIndex -= selectedDel;
        }
      }
    }

    public string RecipeTagPickerAutomationID
    {
      get
      {
        if (GetItemIndex == null) return "TpRecipe";
        // With an index of 3 this gives "3TpRecipe"; with no handler it is just "TpRecipe".
        return GetItemIndex(this).ToString() + "TpRecipe";
      }
    }

    public string DeleteButtonAutomationID
    {
      get
      {
        if (GetItemIndex == null) return "BtnDelete";
        return GetItemIndex(this).ToString() + "BtnDelete";
      }
    }

    #endregion Automation services

    public EditorReference GetEditorReference()
    {
      return new RecipeEditorReference(TagName, nameof(RcpItem));
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    bool disposed = false;
    protected virtual void Dispose(bool disposing)
    {
      if (!disposed)
      {
        if (disposing)
        {
          // Later reads of TagName return null.
          m_tagName = null!;
        }
        disposed = true;
      }
    }
  }
}
