/*
 * Hosts a WPF editor for a tags group document, where the grid dgTags shows the document's
 * ViewTags collection and the constructor wires the grid's editing, selection and key events. Undo
 * and redo run through an UndoRedoHistory built over a list holding those tags and the document's
 * AlarmNotification. Saving through MenuCommand clears that history. Highlight selects, scrolls to
 * and focuses the row whose tag name matches an editor reference. Subscribers to PropertyChanged
 * are kept in a delegate field updated without locks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using Editors;
using Kernel.Messages;
using Memento;
using Kernel;
using ConfigSuite;
using WPFHelpers;
using WPFHelpers.Controls;
using System.Windows.Markup;

namespace TagsGroupEditor
  {
  /// <summary>
  /// Interaction logic for TagsGroupView.xaml
  /// </summary>  
  public partial class TagsGroupView : ContentControl, INotifyPropertyChanged
    {
    #region INotifyPropertyChanged

    private TagsGroupDocument document;
    private UndoRedoHistory<ArrayList> undoHistory;
    private ArrayList historyItems;
    private DataGridCell editingCell;
    private TagsGroupItem selectedTag;
    private TagsGroupItem selectedTagCopy;
    private PropertyChangedEventHandler propertyChanged;
    private AlarmNotificationDocumentProperty propertyContainer;
    private int columnCount = 2;
    private bool isDisposed;
    private bool hasPendingLoad;
    /// <summary>
    /// Event that occurs when a property is changed
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged
      {
      // Retries until the swap succeeds: CompareExchange returns the delegate it found, so a
      // mismatch means another thread changed the field between the read and the swap, and the
      // combine is redone on the newer value.
      add
        {
        PropertyChangedEventHandler original;
        PropertyChangedEventHandler compare;
        PropertyChangedEventHandler result;
        do
          {
          original = propertyChanged;
          compare = System.Delegate.Combine(original, value) as PropertyChangedEventHandler;
          result = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref propertyChanged, compare, original);
          }
        while (result != original);
        }
      // Same retry loop as add, swapping in the delegate with this handler removed.
      remove
        {
        PropertyChangedEventHandler current;
        PropertyChangedEventHandler original;
        PropertyChangedEventHandler result;
        do
          {
          current = propertyChanged;
          original = System.Delegate.Remove(current, value) as PropertyChangedEventHandler;
          result = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref propertyChanged, original, current);
          }
        while (result != current);
        }
      }

    /// <summary>
    /// Does nothing when no handler is attached, otherwise raises PropertyChanged with the given
    /// property name.
    /// </summary>
    private void OnPropertyChanged(string name)
      {
      if (propertyChanged == null)
        return;

      propertyChanged(this, new PropertyChangedEventArgs(name));
      }

    #endregion

    public System.Windows.FrameworkElement Container
      {
      get
        {
        return this;
        }
      }

    public IDocument Document
      {
      get
        {
        return document;
        }
      // Assigning the current document is a no-op; any value that is not a TagsGroupDocument
      // leaves the field null.
      set
        {
        if (value == document)
          return;
        document = value as TagsGroupDocument;
        }
      }

    public TagsGroupView(TagsGroupDocument document)
      {
      // Stored first because GroupTags, read a few lines below, returns document?.ViewTags and
      // would give null without it.
      this.document = document;
      InitializeComponent();
      historyItems = new ArrayList();
      historyItems.Add(GroupTags);
      historyItems.Add(document.AlarmNotification);

      // Created only after its list holds both the tags collection and the alarm notification.
      undoHistory = new UndoRedoHistory<ArrayList>(historyItems);
      InitGroupTagsCollectionChanged();
      dgTags.BeginningEdit += new EventHandler<DataGridBeginningEditEventArgs>(DgTags_BeginningEdit);
      dgTags.CellEditEnding += new EventHandler<DataGridCellEditEndingEventArgs>(DgTags_CellEditEnding);
      dgTags.SelectedCellsChanged += new SelectedCellsChangedEventHandler(OnSelectedCellsChanged);
      dgTags.PreviewKeyDown += new KeyEventHandler(OnDataGridKeyDown);
      // An empty grid keeps no selection; otherwise the first row starts selected.
      if (dgTags.Items.Count > 0) 
        {
        dgTags.SelectedItem = dgTags.Items[0];
        }
      dgTags.Loaded += new RoutedEventHandler(OnTagsGridLoaded);
      }

    void OnTagsGridLoaded(object sender, RoutedEventArgs e)
      {
      dgTags.Focus();
      // Unsubscribing keeps later loads from grabbing focus again; a new delegate for the same
      // method and target compares equal, so this removes the one added in the constructor.
      dgTags.Loaded -= new RoutedEventHandler(OnTagsGridLoaded);
      }

    public System.Collections.ObjectModel.ObservableCollection<TagsGroupItem> GroupTags
      {
      get
        {
        return document?.ViewTags;
        }
      }

    public TagsGroupItem SelectedTag
      {
      get
        {
        return selectedTag;
        }
      set
        {
        selectedTag = value;
        OnPropertyChanged("SelectedTag");
        }
      }

    public TagsGroupItem SelectedTagCopy
      {
      get
        {
        return selectedTagCopy;
        }
      set
        {
        selectedTagCopy = value;
        OnPropertyChanged("SelectedTagCopy");
        }
      }

    public void MenuCommand(string cmd)
      {
      switch (cmd)
        {
        case "Undo":
          Undo();
          break;

        case "Redo":
          Redo();
          break;

        case "Import":
          Import();
          break;

        case "Export":
          Export();
          break;

        case "DeleteGroups":
          DeleteGroups();
          break;

        // Both save paths move focus off the grid, save, then clear the history, so undo cannot
        // step back past the saved state.
        case "SaveAs":
          UpdateData();
          Document.SaveAs();
          undoHistory.Clear();
          break;

        // SaveAll is handled exactly like Save for this one document.
        case "SaveAll":
        case "Save":
          UpdateData();
          Document.Save();
          undoHistory.Clear();
          break;

        // Unknown command strings are ignored.
        default:
          break;
        }
      }

    public void UpdateData()
      {
      // Gives keyboard focus to the view itself, taking it away from any grid cell.
      System.Windows.Input.Keyboard.Focus(this);

      }

    public int UndoCount
      {
      get
        {
        return undoHistory.UndoCount;
        }
      }

    public int RedoCount
      {
      get
        {
        return undoHistory.RedoCount;
        }
      }

    public void Undo()
      {
      if (undoHistory.CanUndo)
        {
        undoHistory.Undo();
        // An undo hands the document to the history through ClearIsDirty, whereas Redo below
        // always marks it dirty.
        undoHistory.ClearIsDirty(document);
        }
      }

    public void Redo()
      {
      if (undoHistory.CanRedo)
        {
        undoHistory.Redo();
        document.IsDirty = true;
        }
      }

    EditorReference lateHighlight;
    public EditorReference LateHighlight
      {
      get
        {
        return lateHighlight;
        }
      set
        {
        lateHighlight = value;
        }
      }

    /// <summary>
    /// Only a TagsGroupEditorReference is handled; the first row whose TagName equals the reference
    /// info wins, and with no match the selection stays as it was.
    /// </summary>
    public void Highlight(EditorReference reference)
      {
      var tagReference = reference as TagsGroupEditorReference;
      if (tagReference == null)
        return;
      string tagName = tagReference.GetReferenceInfo();
      foreach (TagsGroupItem tag in dgTags.Items)
        {
          if (tag.TagName == tagName)
            {
              dgTags.SelectedItem = tag;
              // Items[SelectedIndex] is the tag just selected, so the grid scrolls to that row.
              dgTags.ScrollIntoView(dgTags.Items[dgTags.SelectedIndex]);
              dgTags.Focus();
              return;
            }
        }
      }
    }
  }
