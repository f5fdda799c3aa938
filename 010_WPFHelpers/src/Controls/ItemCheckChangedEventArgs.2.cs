/*
 * Routed event data that carries two item lists, added and removed, set through the four-argument
 * constructor or by code in the same assembly.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace WPFHelpers.Controls;

public class ItemCheckChangedEventArgs : RoutedEventArgs {
  public IList<Object> AddedItems { get; internal set; }
  public IList<Object> RemovedItems { get; internal set; }
  /// <summary>
  /// Both lists stay null here until assigned internally.
  /// </summary>
  public ItemCheckChangedEventArgs(RoutedEvent routedEvent, Object source) : base(routedEvent, source) { }
  /// <summary>
  /// Stores the given list references without checks, so null passes through.
  /// </summary>
  public ItemCheckChangedEventArgs(RoutedEvent routedEvent, Object source, IList<Object> addedItems, IList<Object> removedItems) : this(routedEvent, source) {
    this.AddedItems = addedItems;
    this.RemovedItems = removedItems;
  }
}
