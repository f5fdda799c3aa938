/*
 * Relays document selection to subscribers of Selected, passing a property container for the
 * recipe document that is created once on first request. Handlers are stored in
 * documentSelectedHandler through lock-free compare-exchange loops. When smart items are added,
 * OnSmartItemsChanged hooks the smart config's property callbacks and gives each smart item
 * ApplyBrushEditor, which recolours one anchor or all of an item's anchors.
 */
using System;
using System.Collections.Specialized;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Editors;
using RecipeEditor.Objects.Properties;

namespace RecipeEditor
{
  /// <summary>
  ///   Interaction logic for RecipeView.xaml
  /// </summary>
  public partial class RecipeView : ScrollViewer, IView
  {
    /// <inheritdoc />
    public void OnSelected(BoolEventArgs e)
    {
      // Handlers receive the property container as sender and null event args.
      documentSelectedHandler?.Invoke(getPropertyForDoc(), null);
    }

    /// <inheritdoc />
    public IPropertyContainer getPropertyForDoc()
    {
      // Created once on first request and reused afterwards. The cast throws if Document is not a
      // RecipeDocument.
      if (recipeDocProperty == null)
        recipeDocProperty = new RecipeDocProperty((RecipeDocument)Document);
      return recipeDocProperty;
    }

    /// <inheritdoc />
    public event MouseButtonEventHandler Selected
    {
      add
      {
        MouseButtonEventHandler orgEvent;
        MouseButtonEventHandler newEvent;
        do
        {
          // The field is read, combined with the new handler and written back only if no other
          // thread changed it meanwhile; otherwise the loop retries, so no concurrent subscription
          // is lost.
          orgEvent = documentSelectedHandler;
          newEvent = (MouseButtonEventHandler)Delegate.Combine(orgEvent, value);
        }
        while (Interlocked.CompareExchange(ref documentSelectedHandler, newEvent, orgEvent) != orgEvent);
      }
      remove
      {
        MouseButtonEventHandler orgEvent;
        MouseButtonEventHandler newEvent;
        do
        {
          // Same retry loop as add, removing the handler instead.
          orgEvent = documentSelectedHandler;
          newEvent = (MouseButtonEventHandler)Delegate.Remove(orgEvent, value);
        }
        while (Interlocked.CompareExchange(ref documentSelectedHandler, newEvent, orgEvent) != orgEvent);
      }
    }

    private void ApplyBrushEditor(SmartItem item, Brush brush, AnchorItem anchor = null)
    {
      if (item == null)
        return;

      if (anchor != null)
      {
        recipeDocument.SetAnchorBackgroundColor(anchor.Line + item.Line, brush, anchor.Token, rtbSmartEditor, false);
        return;
      }

      // Without an anchored value there is nothing to recolour.
      if (string.IsNullOrEmpty(item.ValueAnchored))
        return;

      // A null brush clears the colouring; any other brush reports a change.
      recipeDocument.ColorAnchors(true, rtbSmartEditor, item, brush == null ? "Remove" : "Changed");
    }

    private void OnSmartItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      switch (e.Action)
      {
        // Only the first new item's type is checked.
        case NotifyCollectionChangedAction.Add when e.NewItems.Count > 0:
          if (e.NewItems[0] is SmartItem)
          {
            Settings.SmartConfig.SetNotficationChanges();
            Settings.SmartConfig.RegisterOnPropertyChanging(ProcessPropertyChanging);
            Settings.SmartConfig.RegisterOnPropertyChanged(ProcessPropertyChanged);
            // Every item in the config gets the brush callback, not only the newly added ones.
            foreach (var item in Settings.SmartConfig.SmartItems)
            {
              item.RegisterBrushEditorEvent(ApplyBrushEditor);
            }
          }
          break;
      }
    }
  }
}
