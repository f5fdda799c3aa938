namespace TunnelingEditor
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Linq;
  using System.Runtime.Serialization;
  using System.Text.RegularExpressions;
  using System.Windows;

  using ConfigSuite.Internationalization;
  using Editors.Controls.Validation;
  using Kernel.Helpers;
  using Kernel.Logic;
  using Kernel.Messages;
  using Kernel.Tag;

  /// <summary>
  ///   This class represents a tunneling item, or a row of the table.
  /// </summary>
  [DataContract(Name = "TunItem", Namespace = "TunnelingEditor")]
  public class TunItem : INotifyPropertyChanged, INotifyPropertyChanging, ICloneable,
                         IReferencedObject,
                         IComparable, IDisposable
  {

    #region fields
    /// <summary>
    /// Event for the validation of the <see cref="Direction"/> property.
    /// </summary>
    public delegate bool CanConfigureDirectionHandler(TunItem sender, TunDirection newDirection);

    public CanConfigureDirectionHandler CanConfigureDirectionEvent;

    /// <summary>
    /// Flag to specify if the item has a validation error.
    /// </summary>
    [DataMember(Name = "HasError")]
    private bool hasError;

    /// <summary>
    /// Tag for the first Collection.
    /// </summary>
    [DataMember(Name = "TagLeft")]
    private string TagLeft_ = "";

    /// <summary>
    /// Tag for the second Collection.
    /// </summary>
    [DataMember(Name = "TagRight")]
    private string TagRight_ = "";

    /// <summary>
    /// Direction of the tunnelling relation.
    /// </summary>
    [DataMember(Name = "Direction")]
    private TunDirection direction = TunDirection.Both;

    /// <summary>
    /// Flag used to inform if there is a warning associated to this item.
    /// </summary>
    [DataMember(Name = "IsWarning")]
    private bool isWarning;

    /// <summary>
    ///   Warning description.
    /// </summary>
    [DataMember(Name = "Warning")]
    private string Warning_ = "";

    /// <summary>
    /// Visibility etching of the warning icon.
    /// </summary>
    [DataMember(Name = "WarningVisibility")]
    private Visibility visibility = Visibility.Collapsed;

    /// <summary>
    /// Error describer for left column.
    /// </summary>
    [DataMember(Name = "ErrorLeft")]
    private string errorLeft = "";

    /// <summary>
    /// Error describer for right column.
    /// </summary>
    [DataMember(Name = "ErrorRight")]
    private string errorRight = "";

    [DataMember(Name = "TagExpressionLeft")]
    private ILogicalExpr? tagExpressionLeft;

    [DataMember(Name = "TagExpressionRight")]
    private ILogicalExpr? tagExpressionRight;

    /// <summary>
    /// Index of the selected column.
    /// </summary>
    private int selectedColumn_;

    /// <summary>
    /// This field prevents the execution of the changing processes while processing.
    /// </summary>
    private bool isInUndoRedo;

    /// <summary>
    /// When set, this flag prevents the execution of the changed process.
    /// </summary>
    private bool isInReplaceAction;

    /// <summary>
    /// Row index of the item.
    /// </summary>
    private int itemRow = -1;

    /// <summary>
    /// This field prevents the execution of the changed property process.
    /// </summary>
    private bool validateEnable = true;

    /// <summary>
    /// Flag to allow the forced validation.
    /// </summary>
    private bool forceValidation;

    /// <summary>
    /// Free marker.
    /// </summary>
    private bool disposed;

    /// <summary>
    /// Logical factory instance.
    /// </summary>
    private static LogicalFactory? factory;

    #endregion

    #region pirvate static ctor
    /// <summary>
    /// Initializes static members of the <see cref="TunItem"/> class.
    /// </summary>
    static TunItem()
    {
      // One factory shared by all items, created before the type is first used.
      TunItem.factory = new LogicalFactory();
    }
    #endregion

    #region events

    /// <summary>
    ///   Register a method with the event.
    /// </summary>
    /// <param name = "handler">Delegate to be added to the event.</param>
    public void RegisterOnCanConfigureDirection(CanConfigureDirectionHandler handler)
    {
      // Any handler with the same method is removed first, so registering the same handler twice
      // leaves a single entry.
      if (this.CanConfigureDirectionEvent == null)
        this.CanConfigureDirectionEvent += handler;
      else
      {
        this.UnregisterOnCanConfigureDirection(handler);
        this.CanConfigureDirectionEvent += handler;
      }
    }

    /// <summary>
    ///   Unregister a method with the event.
    /// </summary>
    /// <param name = "handler">Delegate to be removed from the event.</param>
    public void UnregisterOnCanConfigureDirection(CanConfigureDirectionHandler handler)
    {
      if (this.CanConfigureDirectionEvent != null)
      {
        Delegate[] methods = this.CanConfigureDirectionEvent.GetInvocationList();
        for (int i = 0; i < methods.Length; i++)
        {
          // Matches on the method only, not the target instance, and stops at the first match.
          if (methods[i].Method == handler.Method)
          {
            this.CanConfigureDirectionEvent -= handler;
            break;
          }
        }
      }
    }

    /// <summary>
    /// This method is called when the event for the validation of the Direction is being triggered.
    /// </summary>
    /// <param name="newDirection">Tunnelling direction.</param>
    /// <returns>Flag indicating if the new direction is valid.</returns>
    public bool OnCanConfigureDirection(TunDirection newDirection)
    {
      // A multicast delegate returns the value of its last handler, so with several registered
      // only the last one decides. With none registered, every direction is accepted.
      if (this.CanConfigureDirectionEvent != null)
        return this.CanConfigureDirectionEvent(this, newDirection);

      return true;
    }

    /// <summary>
    /// Determines whether the validation event of the Direction is already registered.
    /// </summary>
    /// <param name="prospectiveHandler">Method for the event validation.</param>
    /// <returns>Flag indicating if the event is already register.</returns>
    public bool IsCanConfigureDirectionRegistered(CanConfigureDirectionHandler prospectiveHandler)
    {
      if (this.CanConfigureDirectionEvent != null)
      {
        Delegate[] methods = this.CanConfigureDirectionEvent.GetInvocationList();
        for (int i = 0; i < methods.Length; i++)
        {
          // Compares method names only, so a method with the same name in any type counts as
          // registered.
          if (((CanConfigureDirectionHandler)methods[i]).Method.Name ==
              prospectiveHandler.Method.Name)
            return true;
        }
      }

      return false;
    }

    /// <summary>
    ///   Gets or sets the logical expression respective to the left tag.
    /// </summary>
    public ILogicalExpr? TagExpressionLeft
    {
      get => this.tagExpressionLeft;
      set => this.tagExpressionLeft = value;
    }

    /// <summary>
    ///   Gets or sets the logical expression respective to the right tag.
    /// </summary>
    public ILogicalExpr? TagExpressionRight
    {
      get => this.tagExpressionRight;
      set => this.tagExpressionRight = value;
    }

    /// <summary>
    /// Gets or sets InReplaceAction property value.
    /// </summary>
    /// <value>The replacement context.</value>
    public bool InReplaceAction {
      get => this.isInReplaceAction;
      set => this.isInReplaceAction = value;
    }

    /// <summary>
    ///   Gets or sets a flag that indicates changing in an undo/redo operation.
    /// </summary>
    public bool InUndoRedo
    {
      get => this.isInUndoRedo;
      set => this.isInUndoRedo = value;
    }
    #endregion

    #region public properties

    /// <summary>
    /// Gets or sets HasError property flag.
    /// </summary>
    /// <value>The validation of the item.</value>
    public bool HasError
    {
      get
      {
        return this.hasError;
      }
      set
      {
        this.hasError = value;
      }
    }

    /// <summary>
    /// Gets or sets SelectedColumn property value.
    /// </summary>
    public int selectedColumn
    {
      get => this.selectedColumn_;
      set
      {
        this.selectedColumn_ = value;
      }
    }

    /// <summary>
    /// Gets or sets the row index of the item.
    /// </summary>
    public int ItemRow
    {
      get => this.itemRow;
      set
      {
        this.itemRow = value;
      }
    }

    /// <summary>
    ///   Gets or sets a flag that indicates that the validation should run during the setting of the TagLeft and TagRight properties.
    /// </summary>
    public bool CanValidate
    {
      get
      {
        return this.validateEnable;
      }
      set
      {
        if (this.validateEnable == value)
        {
          return;
        }

        this.validateEnable = value;

        #region OnPropertyChanged
        this.OnPropertyChanged("CanValidate");
        #endregion
      }
    }

    /// <summary>
    /// Gets or sets TagLeft property value.
    /// </summary>
    /// <value>First TagCollection property.</value>
    public string TagLeft
    {
      get => this.TagLeft_;
      set
      {
        // Text is trimmed before the comparison, so "@A " after "@A" counts as no change and
        // raises no events. A null value is stored as it is.
        if (null != value)
        {
          value = value.Trim();
        }

        if (value == this.TagLeft_)
        {
          return;
        }

        // PropertyChanging is skipped during undo/redo or a replace; PropertyChanged below is
        // skipped only during a replace.
        if (!this.InUndoRedo && !this.InReplaceAction)
        {
          this.OnPropertyChanging("TagLeft");
        }

        #region ExpressionLeft
        // Disposes the expression built from the previous text; the field keeps its reference.
        if (this.tagExpressionLeft != null)
        {
          this.tagExpressionLeft.Dispose();
        }
        #endregion

        this.TagLeft_ = value;

        #region OnPropertyChanged
        if (!this.InReplaceAction)
        {
          this.OnPropertyChanged("TagLeft");
        }
        #endregion

        // Any edit turns validation back on, which deserialization may have left off; an event is
        // raised only if it was off.
        this.CanValidate = true;
      }
    }

    /// <summary>
    /// Gets or sets TagRight property value.
    /// </summary>
    /// <value>Second TagCollection property.</value>
    public string TagRight
    {
      get => this.TagRight_;
      set
      {
        if (null != value)
        {
          value = value.Trim();
        }

        if (value == this.TagRight_)
        {
          return;
        }

        // Same trimming, event and disposal rules as TagLeft.
        if (!this.InUndoRedo && !this.InReplaceAction)
        {
          this.OnPropertyChanging("TagRight");
        }

        #region tagExpressionRight
        if (this.tagExpressionRight != null)
        {
          this.tagExpressionRight.Dispose();
        }
        #endregion

        this.TagRight_ = value;

        #region OnPropertyChanged
        if (!this.InReplaceAction)
        {
          this.OnPropertyChanged("TagRight");
        }
        #endregion

        this.CanValidate = true;
      }
    }

    /// <summary>
    ///    Returns a <see cref="List{T}"/> object with all strings defined as tag names in the <see cref="TunItem"/>.TagLeft.
    /// </summary>
    public List<string> ParseLeftTagList
    {
      get { return this.ParseTagList(this.TagLeft); }
    }

    /// <summary>
    ///    Returns a <see cref="List{T}"/> object with all strings defined as tag names in the <see cref="TunItem"/>.TagRight.
    /// </summary>
    public List<string> ParseRightTagList
    {
      get { return this.ParseTagList(this.TagRight); }
    }
    #endregion

    #region Parsing Tags

    /// <summary>
    /// Parses the tag collection.
    /// </summary>
    /// <param name="tagCollection">The tag collection.</param>
    /// <returns>The tag collection without its leading '@' characters.</returns>
    private string ParseTagCollection(string tagCollection)
    {
      // Strips every leading '@': "@@Tank" gives "Tank", "@" or "@@" gives "", and null gives "".
      string retVal = tagCollection;

      if (null == retVal)
      {
        return "";
      }

      while (retVal.Length > 0)
      {
        if (retVal[0] != '@')
        {
          return retVal;
        }

        if (retVal.Length > 1)
        {
          retVal = retVal.Substring(1);
        }
        else
        {
          return "";
        }
      }

      return retVal;
    }

    /// <summary>
    /// Parses the tag list.
    /// </summary>
    /// <param name="tagCollection">The tag collection.</param>
    /// <returns>List of tags.</returns>
    private List<string> ParseTagList(string tagCollection)
    {
      List<string> tagList = new List<string>();

      // Keeps the text between the first and second '@' of each match, e.g. a match "@Tank1" gives
      // "Tank1"; a match without '@' is dropped.
      System.Text.RegularExpressions.MatchCollection matchList = Kernel.Helpers.RegularExpressions.TagListExternSintax.Matches(tagCollection);

      foreach (System.Text.RegularExpressions.Match m in matchList)
      {
        if (m.Value.Split('@').Length > 1)
        {
          tagList.Add(m.Value.Split('@')[1]);
        }
      }

      return tagList;
    }
    #endregion

    #region direction dependents properties

    /// <summary>
    ///   Gets or sets Direction property value.
    /// </summary>
    /// <value>Type of relation associated to this tunnelling item.</value>
    public TunDirection Direction
    {
      get => this.direction;
      set
      {
        // Setting the current direction again is how a stale warning gets cleared: if the handler
        // now accepts the direction, the warning is removed. No change event is raised on this
        // path.
        if (value == this.direction)
        {
          if (!string.IsNullOrEmpty(this.Warning) && this.OnCanConfigureDirection(value))
          {
            this.Warning = "";
            this.WarningVisibility = Visibility.Collapsed;
          }

          return;
        }

        // In undo/redo the value is stored before the handler is asked, so oldValue below already
        // equals it; a refusal then only sets the warning and the new direction is kept.
        if (this.InUndoRedo)
        {
          this.direction = value;
        }

        // Raised before the handler decides, so bindings refresh even when the change is refused
        // and the old direction is put back.
        this.OnPropertyChanged("Direction");

        if (this.OnCanConfigureDirection(value))
        {
          this.direction = value;

          this.ValidateTunnellingItem();

          this.OnPropertyChanged("Direction");

          return;
        }

        // Direction holds the refused value only long enough for ToString to put it in the warning
        // text, then is restored; e.g. a refused ToFrom on "@A" and "@B" reports "@A <- @B".
        TunDirection oldValue = this.direction;

        this.direction = value;
        this.Warning = string.Format(StringTable.TunView_ItemAlreadyConfigured, this.ToString());
        this.WarningVisibility = Visibility.Visible;

        this.direction = oldValue;
      }
    }
    #endregion

    #region direction independents properties

    /// <summary>
    /// Checks if the tunnelling item is empty.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this tunnelling item is a blank line; otherwise, <c>false</c>.
    /// </value>
    public bool IsBlankItem
    {
      get
      {
        if (!string.IsNullOrEmpty(this.TagLeft))
          return false;
        return string.IsNullOrEmpty(this.TagRight);
      }
    }

    /// <summary>
    ///   Parses a tag value, making sure it is a tag, and returns its value.
    /// </summary>
    /// <param name="tag">Tag to test.</param>
    /// <returns>Tag type, if it is a valid tag, or <c>string.Empty</c>, otherwise.</returns>
    public string tagBellaTroString(string tag)
    {
      if (!string.IsNullOrEmpty(tag))
      {
        // Empty when the trimmed text is not a known tag; otherwise the tag's ToString.
        return TagManager.GetITag(tag.Trim()) != null ? TagManager.GetITag(tag.Trim()).ToString() : string.Empty;
      }

      return string.Empty;
    }

    /// <summary>
    ///   Validates the expressions.
    /// </summary>
    public void ValidateTunnellingItem()
    {
      // Sets HasError, IsWarning, Warning and WarningVisibility from the tag texts and Direction.
      // Checks run in order and the first failing one wins: left empty, right empty, left not an
      // expression, right not an expression, then tag types.
      string error = "";
      string type = "";

      // Two blank tags make a blank row, which is valid; any earlier warning is cleared.
      if (string.IsNullOrEmpty(this.TagLeft) && string.IsNullOrEmpty(this.TagRight))
      {
        this.HasError = false; //a blank item is not an error
        this.Warning = string.Empty;
        this.WarningVisibility = Visibility.Collapsed;
        return;
      }

      TagEnumerator tenum = null;
      try
      {
        this.HasError = false;

        bool leftIsExpr = Editors.Controls.Validation.TagsValidationRules.ValidateTag(this.TagLeft.Trim(), true);
        bool rightIsExpr = Editors.Controls.Validation.TagsValidationRules.ValidateTag(this.TagRight.Trim(), true);

        if (string.IsNullOrEmpty(this.TagLeft))
        {
          error = string.Format(StringTable.TunnError_Empty, StringTable.Left);
          this.WarningVisibility = Visibility.Visible;
          this.HasError = true;
          this.IsWarning = false;
        }
        else if (string.IsNullOrEmpty(this.TagRight))
        {
          error = string.Format(StringTable.TunnError_Empty, StringTable.Right);
          this.WarningVisibility = Visibility.Visible;
          this.HasError = true;
          this.IsWarning = false;
        }
        else if (!leftIsExpr && (this.Direction == TunDirection.ToFrom || this.Direction == TunDirection.Both))
        {
          // validate if left item is a valid tag
          if (string.IsNullOrEmpty(this.tagBellaTroString(this.TagLeft)))
          {
            // The left side is checked only for ToFrom and Both, the right side only for FromTo
            // and Both. Text that is not a known tag is an error with IsWarning cleared; a known
            // tag that still fails the expression check gets the generic side message and leaves
            // IsWarning as it was.
            error = string.Format(StringTable.TunItemView_NotATag, this.TagLeft);
            this.IsWarning = false;
          }
          else
          {
            error = StringTable.TunItemView_NotValidLeft;
          }

          this.WarningVisibility = Visibility.Visible;
          this.HasError = true;
        }
        else if (!rightIsExpr && (this.Direction == TunDirection.FromTo || this.Direction == TunDirection.Both))
        {
          // validate if right item is a valid tag
          if (string.IsNullOrEmpty(this.tagBellaTroString(this.TagRight)))
          {
            error = string.Format(StringTable.TunItemView_NotATag, this.TagRight.ToString());
            this.IsWarning = false;
          }
          else
          {
            error = StringTable.TunItemView_NotValidRight;
          }

          this.WarningVisibility = Visibility.Visible;
          this.HasError = true;
        }
        else
        {
          //compiled tags

          // gets the type of the tags on left side
          foreach (string exp in this.ParseLeftTagList)
          {
            // type ends up as the type of the last left tag that resolves; each iteration
            // overwrites it.
            tenum = new TagEnumerator("@" + exp, null);

            if (tenum.MoveNext())
            {
              // break leaves only this loop; the right-side loop still runs, and a type mismatch
              // there replaces error.
              if (tenum.Current.ErrorCode.Key != EnumTagStringErrors.NoError)
              {
                error = string.Format(StringTable.ErrorTag);
                this.WarningVisibility = Visibility.Visible;
                break;
              }

              var gtg = new GeneralTagEnumerator("@" + exp, null);
              ITag iTag;
              iTag = gtg.FindTag(tenum.Current) as ITag;
              type = iTag.Type.ToString();
              gtg.Dispose();
            }

            tenum.Dispose();
            tenum = null;
          }

          // validate if the tags on right side have the same type
          foreach (string exp in this.ParseRightTagList)
          {
            tenum = new TagEnumerator("@" + exp, null);

            if (tenum.MoveNext())
            {
              if (tenum.Current.ErrorCode.Key != EnumTagStringErrors.NoError)
              {
                error = string.Format(StringTable.ErrorTag);
                this.WarningVisibility = Visibility.Visible;
                break;
              }

              var gtg2 = new GeneralTagEnumerator("@" + exp, null);
              ITag tagRight = gtg2.FindTag(tenum.Current) as ITag;
              gtg2.Dispose();

              // With no resolved left tag, the first right tag sets the type the others are
              // compared to.
              if (type.Equals(""))
              {
                type = tagRight.Type.ToString();
              }
              else if (!type.Equals(tagRight.Type.ToString()))
              {
                // A type mismatch is a warning: IsWarning is set but HasError is not. The loop
                // goes on, so the last mismatch found is the one reported.
                error = String.Format(StringTable.TunItem_DifferentTagType, type, tagRight.Type.ToString());
                this.WarningVisibility = Visibility.Visible;
                this.IsWarning = true;
              }
            }

            tenum.Dispose();
            tenum = null;
          }
        }
      }
      catch (Exception)
      {
        // An exception ends validation and marks the item as invalid with the generic tag error.
        this.HasError = true;
        this.Warning = string.Format(StringTable.ErrorTag);
        this.WarningVisibility = Visibility.Visible;
        return;
      }
      finally
      {
        // Disposes the enumerator left open when a loop exits through break or an exception, since
        // the Dispose inside the loop is skipped then.
        if (tenum != null)
        {
          tenum.Dispose();
          tenum = null;
        }
      }

      // Warning is always overwritten, with the empty string when nothing failed; visibility is
      // collapsed only in that case.
      if (string.IsNullOrEmpty(error))
      {
        this.WarningVisibility = Visibility.Collapsed;
        this.IsWarning = false;
      }

      this.Warning = error;
    }
    #endregion

    #region properties
    /// <summary>
    ///   Gets or sets IsWarning property value.
    /// </summary>
    public bool IsWarning
    {
      get => this.isWarning;
      set
      {
        if (value == this.isWarning)
        {
          return;
        }

        this.isWarning = value;

        #region OnPropertyChange
        this.OnPropertyChanged("IsWarning");
        #endregion
      }
    }

    /// <summary>
    ///   Gets or sets warning property value.
    /// </summary>
    public string Warning
    {
      get
      {
        return this.Warning_;
      }
      set
      {
        if (value != this.Warning_)
        {
          this.Warning_ = value;

          #region OnPropertyChanged
          this.OnPropertyChanged("Warning");
          #endregion
        }
      }
    }

    /// <summary>
    ///   Gets or sets warning visibility property value.
    /// </summary>
    public Visibility WarningVisibility
    {
      get
      {
        return this.visibility;
      }
      set
      {
        if (this.visibility == value)
        {
          return;
        }

        this.visibility = value;

        #region OnPropertyChanged
        this.OnPropertyChanged("WarningVisibility");
        #endregion
      }
    }

    /// <summary>
    ///   Gets or sets error message property value.
    /// </summary>
    public string ErrorLeft
    {
      get
      {
        return this.errorLeft;
      }
      set
      {
        if (value == this.errorLeft)
        {
          return;
        }

        this.errorLeft = value;

        #region Property Changed
        this.OnPropertyChanged("ErrorLeft");
        #endregion
      }
    }

    /// <summary>
    ///   Gets or sets error message property value.
    /// </summary>
    public string ErrorRight
    {
      get
      {
        return this.errorRight;
      }
      set
      {
        if (value != this.errorRight)
        {
          this.errorRight = value;

          #region Property Changed
          this.OnPropertyChanged("ErrorRight");
          #endregion
        }
      }
    }

    /// <summary>
    ///   Gets or sets forceValidation property value.
    /// </summary>
    public bool ForceValidation
    {
      get
      {
        return this.forceValidation;
      }
      set
      {
        if (this.forceValidation == value)
        {
          return;
        }

        this.forceValidation = value;

        #region OnPropertyChanged
        this.OnPropertyChanged("ForceValidation");
        #endregion
      }
    }
    #endregion

    #region overriten methods
    /// <summary>
    /// Checks two objects for equality.
    /// </summary>
    /// <param name="obj">Object to compare.</param>
    /// <returns><c>true</c> if the objects are equal, <c>false</c> otherwise.</returns>
    public override bool Equals(object obj)
    {
      TunItem retVal;

      if (obj == null)
        return false;

      retVal = obj as TunItem;

      if (retVal == null)
        return false;

      // Only the tag texts and the direction take part; warning, error and row state are ignored.
      if (this.TagLeft != retVal.TagLeft)
      {
        return false;
      }

      if (this.TagRight != retVal.TagRight)
      {
        return false;
      }

      if (this.direction != retVal.direction)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Returns a hash code for this instance.
    /// </summary>
    /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    /// <summary>
    /// Builds the editor reference for the plug-in.
    /// </summary>
    /// <returns>The editor reference.</returns>
    public EditorReference GetEditorReference()
    {
      return new TunnelingEditorReference();
    }

    /// <summary>
    /// Builds the editor reference for the plug-in.
    /// </summary>
    /// <param name="info">The extra info.</param>
    /// <param name="length">The item length, if any.</param>
    /// <param name="line">The line, if any.</param>
    /// <returns>The configured editor reference.</returns>
    public EditorReference GetEditorReference(string info, int length, int line)
    {
      return new TunnelingEditorReference(info, 0, length, line, flag : true);
    }

    /// <summary>
    /// Returns a <see cref="string"/> that represents this instance.
    /// </summary>
    /// <returns>A <see cref="string"/> that represents this instance.</returns>
    public override string ToString()
    {
      // e.g. left "@A", Both and an empty right side give "@A <-> Empty".
      string retVal = "{0} {1} {2}";

      return string.Format(retVal, string.IsNullOrEmpty(this.TagLeft_) ? "Empty" : this.TagLeft_,
                           TunItem.CopyDirectionValue(this.direction),
                           string.IsNullOrEmpty(this.TagRight_) ? "Empty" : this.TagRight_);
    }
    #endregion properties

    #region Event Handlers

    /// <summary>
    ///   Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    ///   Register an function with the event.
    /// </summary>
    /// <param name = "handler">Delegate to be added to the event.</param>
    public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
    {
      // No handler is attached while LogicalCompiler.ValidatingApplication is set.
      if (LogicalCompiler.ValidatingApplication)
        return;

      if (this.PropertyChanged == null)
        this.PropertyChanged += handler;
      else
      {
        // Removing before adding keeps one entry per method, as with
        // RegisterOnCanConfigureDirection.
        this.UnregisterOnPropertyChanged(handler);
        this.PropertyChanged += handler;
      }
    }

    /// <summary>
    ///   Unregister a function with the event.
    /// </summary>
    /// <param name = "handler">Delegate to be removed from the event.</param>
    public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
    {
      if (this.PropertyChanged != null)
      {
        Delegate[] methods = this.PropertyChanged.GetInvocationList();
        for (int i = 0; i < methods.Length; i++)
        {
          // Every entry with the same method is removed, whatever instance it is bound to.
          if (methods[i].Method == handler.Method)
          {
            this.PropertyChanged -= (PropertyChangedEventHandler)methods[i];
          }
        }
      }
    }

    /// <summary>
    ///   Invokes the event PropertyChanged.
    /// </summary>
    /// <param name = "propertyName">Name of the changed property.</param>
    private void OnPropertyChanged(string propertyName)
    {
      if (this.PropertyChanged != null)
      {
        this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    /// <summary>
    ///   Determines whether the a method is already registered.
    /// </summary>
    /// <param name = "prospectiveHandler">Method.</param>
    /// <returns>Returns <c>true</c> if it is already registered, <c>false</c> otherwise.</returns>
    public bool IsPropertyChangedRegistered(PropertyChangedEventHandler prospectiveHandler)
    {
      if (this.PropertyChanged != null)
      {
        Delegate[] methods = this.PropertyChanged.GetInvocationList();
        for (int i = 0; i < methods.Length; i++)
        {
          // Compares method names only, as IsCanConfigureDirectionRegistered does.
          if (((PropertyChangedEventHandler)methods[i]).Method.Name ==
              prospectiveHandler.Method.Name)
          {
            return true;
          }
        }
      }

      return false;
    }

    /// <summary>
    /// Occurs when a property value is changing.
    /// </summary>
    public event PropertyChangingEventHandler PropertyChanging;

    /// <summary>
    ///   Register a function with a PropertyChanging event.
    /// </summary>
    /// <param name = "handler">Delegate to be added to the event.</param>
    public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
    {
      // Same rules as RegisterOnPropertyChanged: nothing is attached while validating the
      // application, and an existing entry with the same method is replaced.
      if (LogicalCompiler.ValidatingApplication)
        return;

      if (this.PropertyChanging == null)
        this.PropertyChanging += handler;
      else
      {
        this.UnregisterOnPropertyChanging(handler);
        this.PropertyChanging += handler;
      }
    }

    /// <summary>
    ///   Unregister a function with a PropertyChanging event.
    /// </summary>
    /// <param name = "handler">Delegate to be removed from the event.</param>
    public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
    {
      if (this.PropertyChanging == null)
        return;

      Delegate[] methods = this.PropertyChanging.GetInvocationList();
      for (int i = 0; i < methods.Length; i++)
      {
        if (methods[i].Method == handler.Method)
        {
          this.PropertyChanging -= (PropertyChangingEventHandler)methods[i];
        }
      }
    }

    /// <summary>
    ///   Invokes the event PropertyChanging.
    /// </summary>
    /// <param name = "propertyName">Name of the changing property.</param>
    private void OnPropertyChanging(string propertyName)
    {
      if (this.PropertyChanging != null)
      {
        this.PropertyChanging(this, new PropertyChangingEventArgs(propertyName));
      }
    }

    /// <summary>
    ///   Determines whether the a method is already registered.
    /// </summary>
    /// <param name = "prospectiveHandler">Method.</param>
    /// <returns>Returns <c>true</c> if it is already registered, <c>false</c> otherwise.</returns>
    public bool IsPropertyChangingRegistered(PropertyChangingEventHandler prospectiveHandler)
    {
      if (this.PropertyChanging != null)
      {
        Delegate[] methods = this.PropertyChanging.GetInvocationList();
        for (int i = 0; i < methods.Length; i++)
        {
          if (((PropertyChangingEventHandler)methods[i]).Method.Name ==
              prospectiveHandler.Method.Name)
          {
            return true;
          }
        }
      }

      return false;
    }
    #endregion

    #region ICloneable Members

    /// <summary>
    /// Creates a new object that is a copy of the current instance.
    /// </summary>
    /// <returns>
    /// A new object that is a copy of this instance.
    /// </returns>
    public object Clone()
    {
      // Direction is set first: the new item has no handlers, so any direction is accepted, and
      // its still blank tags make the validation that follows leave no error. The warning state is
      // copied afterwards, so the copied values are what remain. ItemRow, HasError, the error
      // texts, the expressions and the handlers are not copied.
      var newValue = new TunItem
      {
        Direction = this.Direction,
        TagLeft = this.TagLeft,
        TagRight = this.TagRight,
        selectedColumn = this.selectedColumn,
        IsWarning = this.IsWarning,
        Warning = this.Warning,
        WarningVisibility = this.WarningVisibility
      };


      return newValue;
    }
    #endregion

    #region copy & paste
    /// <summary>
    /// Get an identification for the Direction value to be used in copies.
    /// </summary>
    /// <param name="direction">Direction value.</param>
    /// <returns>Direction identifier.</returns>
    public static string CopyDirectionValue(TunDirection direction)
    {
      string dirValue;

      // These symbols are what copy writes and PasteDirectionValue reads back; None and any other
      // value map to an empty string.
      switch (direction)
      {
        case TunDirection.FromTo:
          dirValue = "->";
          break;
        case TunDirection.ToFrom:
          dirValue = "<-";
          break;
        case TunDirection.Both:
          dirValue = "<->";
          break;
        default:
          dirValue = "";
          break;
      }

      return dirValue;
    }

    /// <summary>
    /// Get the direction value from a string identification to be used in past operations.
    /// </summary>
    /// <param name="direction">Direction identifier.</param>
    /// <returns>Direction value.</returns>
    public static TunDirection PasteDirectionValue(string direction)
    {
      // Anything but the three symbols, including the empty string written for None, maps to None.
      TunDirection dirValue = TunDirection.None;
      if (direction == "->")
        dirValue = TunDirection.FromTo;
      else if (direction == "<-")
        dirValue = TunDirection.ToFrom;
      else if (direction == "<->")
        dirValue = TunDirection.Both;
      return dirValue;
    }

    #endregion

    #region Logical

    /// <summary>
    /// Deserializes the data.
    /// </summary>
    /// <param name="context">Holds providing additional context for a given serialization operation.</param>
    [OnDeserialized]
    protected void Deserialized(StreamingContext context)
    {
      // DataContract deserialization runs no constructors or field initializers, so members absent
      // from older data arrive as null rather than empty.
      if (this.errorRight == null) {
        this.errorRight = string.Empty;
      }

      if (this.errorLeft == null) {
        this.errorLeft = string.Empty;
      }

      //Controls the incoming errors of older versions
      if (this.Warning_ == null) {
        // A null Warning means the stored data carried no validation result, so it is computed now
        // and ForceValidation is raised.
        this.ValidateTunnellingItem();
        this.ForceValidation = true;
      }
      else {
        // Otherwise the stored warning and error state are kept as loaded. validateEnable is not a
        // data member and its initializer was skipped, so it is already false here and no event is
        // raised; the tag setters set it back to true.
        this.CanValidate = false;
      }
    }
    #endregion Logical

    /// <summary>
    /// Compares the column by TagLeft.
    /// </summary>
    /// <param name="obj">TunItem to compare with.</param>
    /// <returns>Returns <c>0</c> if both tunItems are equals <c>1</c> or overs otherwise.</returns>
    public int CompareTo(object? obj)
    {
      var x = obj as TunItem;

      // Returns only 0 or 1, so it tells equal from different but gives no order. Equal means the
      // same left tag, direction and right tag.
      if (obj == null)
        return 1;

      if (this.TagLeft == null)
      {
        if (x.TagLeft != null)
          return 1;
      }
      else if (!this.TagLeft.Equals(x.TagLeft))
        return 1;

      if (!this.Direction.Equals(x.Direction))
        return 1;

      if (this.TagRight == null)
        return x.TagRight != null
                 ? 1
                 : 0;

      if (!this.TagRight.Equals(x.TagRight))
        return 1;
      return 0;
    }
    /// <summary>
    /// Releases the resources held by this instance.
    /// </summary>
    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Dispose the object.
    /// </summary>
    /// <param name="disposing">Release all resources including Managed only or Everything that has bo be release.</param>
    protected virtual void Dispose(bool disposing)
    {
      // Calls after the first do nothing.
      if (this.disposed)
        return;

      if (disposing)
      {
        this.tagExpressionLeft?.Dispose();
        this.tagExpressionRight?.Dispose();
        // The text fields are cleared, so their getters return null afterwards.
        this.errorLeft = null;
        this.errorRight = null;
        this.TagLeft_ = null;
        this.TagRight_ = null;
        this.Warning_ = null;
      }

      this.disposed = true;
    }
    /// <summary>
    /// Generates the expressions.
    /// </summary>
    /// <param name="oFactory">Factory to create the expressions.</param>
    /// <param name="docName">document name to be used for the title of the tags.</param>
    public void GenerateExpression(LogicalFactory oFactory, string docName)
    {
      // Assigning Direction to itself takes the unchanged-value branch, which clears a leftover
      // direction warning once the handler accepts the direction.
      this.Direction = this.Direction;

      // An expression is created only when it is missing or has empty SourceCode; an existing one
      // keeps its SourceCode even if the tag text has changed since.
      if (this.TagExpressionLeft == null || string.IsNullOrEmpty(this.TagExpressionLeft.SourceCode))
      {
        // The name is built from docName, side and row; e.g. "Doc1" and row 3 give
        // "Doc1_ItemLeft3", and an item whose row was never set gives "Doc1_ItemLeft-1".
        this.TagExpressionLeft = oFactory.CreateExpr(docName + "_ItemLeft" + this.ItemRow, false);
        this.TagExpressionLeft.SourceCode = this.TagLeft;
      }

      if (this.TagExpressionRight == null || string.IsNullOrEmpty(this.TagExpressionRight.SourceCode))
      {
        this.TagExpressionRight = oFactory.CreateExpr(docName + "_ItemRight" + this.ItemRow, false);
        this.TagExpressionRight.SourceCode = this.TagRight;
      }
    }
  }
}
