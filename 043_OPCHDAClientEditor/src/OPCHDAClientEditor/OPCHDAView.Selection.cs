/*
 * Records undo state for edited list items and moves list selection or focus in response to editor
 * references. PushOPCHDAListMemento captures the current value of one named property of an item
 * wrapper, together with the list's position in localItems, the item's list index and the stored
 * start/end time indexes, and passes them as a memento to PushOPCHDAMemento. Highlight either
 * moves focus to the enable expression or the trigger text box, or finds a list index by item id
 * and then by tag and selects it. OnSelectionChanged copies the virtualized index into the
 * selected wrapper before calling OnSelected.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;


using Editors;

using Kernel;
using Kernel.Messages;

using WPFHelpers.DataVirtualization;
using OPCHDAClientEditor.Controls;

namespace OPCHDAClientEditor {
  public partial class OPCHDAView : Grid, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged {
    public void PushOPCHDAListMemento(OPCHDAItemWrapper itemWrapper, String propertyName) {
      // i is the position of the current list within localItems, so the memento can identify which
      // list it belongs to.
      int i = localItems.IndexOf(OPCHDAList);
      int sIndex = 0;
      object provVal = "";

      // For "StartTime" the STIndex and ETIndex fields keep their earlier values instead of being
      // refreshed from the wrapper.
      if(propertyName != "StartTime") {
        STIndex = itemWrapper.StartTimeIndex;
        ETIndex = itemWrapper.EndTimeIndex;
      }

      // An unmatched property name leaves provVal as an empty string, and the memento is still
      // pushed.
      switch(propertyName) {
        case "Tag":
          provVal = itemWrapper.Tag;
          break;
        case "Item":
          provVal = itemWrapper.Item;
          break;
        case "Sync":
          provVal = itemWrapper.Sync;
          break;
        case "Bounds":
          provVal = itemWrapper.Bounds;
          break;
        case "EndTime":
          provVal = itemWrapper.EndTime;
          break;
        case "ItemType":
          provVal = itemWrapper.ItemType;
          break;
        case "NumValues":
          provVal = itemWrapper.NumValues;
          break;
        case "StartTime":
          provVal = itemWrapper.StartTime;
          break;
        case "EndTimeDate":
          provVal = itemWrapper.EndTimeDate;
          break;
        case "EndTimeIndex":
          provVal = itemWrapper.EndTimeIndex;
          break;
        case "StartTimeDate":
          provVal = itemWrapper.StartTimeDate;
          break;
        case "StartTimeIndex":
          provVal = itemWrapper.StartTimeIndex;
          break;
        case "ResampleInterval":
          provVal = itemWrapper.ResampleInterval;
          break;
        default:
          break;
      }

      // Matching is by reference against the selected wrappers only; if the wrapper is not
      // selected, sIndex stays 0.
      foreach(DataWrapper<OPCHDAItemWrapper> item in OPCHDAList.SelectedItems) {
        if(item.Data == itemWrapper) {
          sIndex = item.Index;
          break;
        }
      }

      PushOPCHDAMemento(new OPCHDAMemento2(i, sIndex, propertyName, provVal, STIndex, ETIndex, this));
    }

    /**<summary>Late highlight reference</summary>*/
    public EditorReference LateHighlight {
      get {
        return LateHighlightReference;
      }
      set {
        LateHighlightReference = value;
      }
    }

    public void Highlight(EditorReference reference) {
      int index = -1;

      if(reference is OPCHDAEditorReference) {
        // "Enable" and "Trigger" references only move focus and leave index at -1, so the
        // selection is not changed.
        if(reference.GetReferenceInfo() == "Enable") {
          FocusManager.SetFocusedElement(this, (WPFHelpers.Controls.PhiTextBox)BControl.expContent());
          BControl.FocusTagExpression();
        }
        else if(reference.GetReferenceInfo() == "Trigger") {
          m_oTagPickerTrigger.GetTextObj().Focus();
          m_oTagPickerTrigger.GetTextObj().SelectAll();
        }
        else {
          int curIndex;
          int tagIndex;
          Guid opcId;

          // The first pass takes the first item whose selected allocator id equals the reference
          // id.
          foreach(DataWrapper<OPCHDAItemWrapper> item in Items) {
            opcId = ((IOPCHDAItem)item.Data.ItemAllocator.Selected).Id;

            if(opcId.Equals(((OPCHDAEditorReference)reference).OPCHDAId)) {
              index = Items.IndexOf(item);
              break;
            }
          }

          curIndex = 0;
          tagIndex = -1;

          // The second pass keeps the last tag match, and any tag match overrides the id match:
          // ids matching at 2 and tags at 1 and 4 give index 4.
          foreach(DataWrapper<OPCHDAItemWrapper> item in Items) {
            if(item.Data.Tag == ((OPCHDAEditorReference)reference).Tag) {
              tagIndex = curIndex;
            }
            curIndex = curIndex + 1;
          }

          if(tagIndex > -1) {
            index = tagIndex;
          }
        }
      }

      // Nothing matched, or focus was moved instead, so the current selection stays as it is.
      if(index <= -1) {
        return;
      }

      OPCHDAList.SelectedIndex = index;
    }

    /**<summary>On selected</summary>*/
    private void OnSelectionChanged(Object a, SelectionChangedEventArgs e) {
      if(a is ListBox) {
        OPCHDAItemWrapper itemWrapper = null;

        if(((ListBox)a).SelectedItem != null) {
          itemWrapper = ((DataWrapper<OPCHDAItemWrapper>)((ListBox)a).SelectedItem).Data;
          // Stores the wrapper's virtualized list index on the data object so that OnSelected and
          // later code can see its position.
          itemWrapper.Index = ((DataWrapper<OPCHDAItemWrapper>)((ListBox)a).SelectedItem).Index;
        }

        if(itemWrapper != null) {
          OnSelected();

          if(e != null) {
            // Marking the routed event handled stops ordinary handlers further up the tree from
            // processing the same selection change.
            e.Handled = true;
          }
        }
      }
    }
  }
}
