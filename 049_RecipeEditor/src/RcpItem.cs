/*
 * RcpItem holds one recipe entry's tag name, stored without a leading "@", and raises
 * PropertyChanged when that name is set. Its error flag is re-derived from tag validation each
 * time it is read. A static GetItemIndex event, set up through RegisterGetItemIndex, supplies a
 * per-item index that prefixes the automation IDs. Equality compares the name, CanPop and error
 * state, and disposing clears the name.
 */
using System;
using System.ComponentModel;

namespace RecipeEditor
{
    public class RcpItem : INotifyPropertyChanged, ICloneable, Kernel.Tag.IReferencedObject, IDisposable
    {
        private bool _hasError;
        private string internalTagName;

        /// <summary>
        /// With a non-empty TagName, each read overwrites the stored flag with the result of
        /// validating "@" + TagName, so a value given to the setter lasts only while the name is
        /// null or empty.
        /// </summary>
        public bool hasError
        {
          get
          {
            if (!string.IsNullOrEmpty(TagName))
              this._hasError = !Editors.Controls.Validation.TagsValidationRules.ValidateTag("@" + TagName, false);
            return this._hasError;
          }
          set
          {
            this._hasError = value;
          }
        }

        public RcpItem()
        {
            CanPop = true;
            internalTagName = "";
        }

        public RcpItem(string name)
        {
            CanPop = true;
            internalTagName = name;
        }      

        [ConfigSuite.Configuration.ConfigProperty(IsRequired = true, visualDesignerContainerName = "Item")]
        public string TagName
        {
            get
            {
                return internalTagName;
            }
            set
            {
                // Only one leading "@" is removed, so "@Temp" is stored as "Temp" and "@@Temp" as
                // "@Temp".
                if (value.StartsWith("@"))
                    value = value.Substring(1);

                internalTagName = value;
                NotifyPropertyChanged("TagName");
            }
        }
        public bool CanPop { get; set; }

        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// The initializer writes the field directly, so the clone raises no PropertyChanged and
        /// the "@" stripping is not applied again; event subscribers are not carried over.
        /// </summary>
        public object Clone()
        {
            // The name and CanPop are copied.
            return new RcpItem()
            {
                internalTagName = internalTagName,
                CanPop = CanPop
            };
        }

    #endregion

    #region Methods
    public override bool Equals(object obj)
    {
        if (obj == null)
            return base.Equals(obj);
      
        if (!(obj is RcpItem))
            return false;

      
        RcpItem i = (RcpItem)obj;

        // Names are compared only when both are non-null; if either is null, the names do not
        // affect the result.
        if (TagName != null && i.TagName != null && !this.TagName.Equals(i.TagName))
            return false;
        if (!CanPop.Equals(i.CanPop))
            return false;
      
        // Reading hasError runs tag validation again on both items.
        if (!hasError.Equals(i.hasError))
            return false;

        return true;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    #endregion

    #region GetItemIndex
    public delegate int GetItemIndexHandler(object sender);
      
    public static event GetItemIndexHandler GetItemIndex;
      
    /// <summary>
    /// With a handler registered, the index comes first, so index 3 gives "3TpRecipe". If several
    /// handlers are attached, the multicast call returns the last one's value.
    /// </summary>
    public string RecipeTagPickerAutomationID
    {
      get
      {
                if (GetItemIndex != null)
                {
                    int index = GetItemIndex(this);
                    return index.ToString() + "TpRecipe";
                }
                else
                {
                    return "TpRecipe";
                }
      }
    }

    public string DeleteButtonAutomationID
    {
      get
      {
                if (GetItemIndex != null)
                {
                    int index = GetItemIndex(this);
                    return index.ToString() + "BtnDelete";
                }
                else
                {
                    return "BtnDelete";
                }
      }
    }

        #endregion

        #region ApplicationTest
        /// <summary>
        /// Nothing is registered while ValidatingApplication is true. Otherwise, any handler
        /// sharing the new handler's method is removed first, so registering the same method again
        /// does not stack duplicates. Handlers with other methods stay attached.
        /// </summary>
        public static void RegisterGetItemIndex(GetItemIndexHandler handler)
      {
        if (!Kernel.Logic.LogicalCompiler.ValidatingApplication)
        {
          if (GetItemIndex == null)
          {
            GetItemIndex += handler;
          }
          else
          {
            UnregisterGetItemIndex(handler);
            GetItemIndex += handler;
          }
        }
      }
      
      public static void UnregisterGetItemIndex(GetItemIndexHandler handler)
      {
        if (GetItemIndex != null)
        {
          Delegate[] invocationList = GetItemIndex.GetInvocationList();
          for (int index = 0; index < invocationList.Length; ++index)
          {
            Delegate method = invocationList[index];
            // The match compares only MethodInfo and ignores the target, so the same method bound
            // to another instance is removed as well.
            if (method.Method == handler.Method)
            {
              GetItemIndex -= (GetItemIndexHandler) method;
            }
          }
        }
      }
        #endregion

        public Kernel.Messages.EditorReference GetEditorReference()
        {
            return new Kernel.Messages.RecipeEditorReference(TagName, "RcpItem");
        }

        #region Dispose
        public void Dispose()
      {
        this.Dispose(true);
        GC.SuppressFinalize(this);
      }

      private bool disposed;
      

      /// <summary>
      /// The disposed flag makes repeated calls do nothing. After a disposing call, TagName returns
      /// null.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
        if (this.disposed)
          return;
        if (disposing)
          this.internalTagName = null;
        this.disposed = true;
      }
      #endregion
    }
}
