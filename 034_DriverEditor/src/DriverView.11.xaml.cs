/*
 * Exposes the view's driver items, raises Selected and PropertyChanged through lock-free event
 * accessors, and reacts to edits of items and driver properties. Before a save, CanSaveDocuments
 * gathers every tag name the current and added items point at, resolves each to a tag manager, and
 * refuses the save if that manager's tags file is open in the container with unsaved changes.
 * After a property changes, the view marks the document dirty unless a Tag edit fails validation,
 * keeps a trailing empty item, and copies the new value into any password boxes bound to that
 * property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

using DriverEditor.Common;
using DriverEditor.Objects.Properties;

using Kernel.Log;
using Kernel.Helpers.Drivers;
using Kernel.Helpers;
using Kernel.Types;

using WPFHelpers.Manager;
using WPFHelpers.MockHelper;
using WPFHelpers.Collections;

using ConfigSuite.Internationalization;

using Editors;
using Kernel.Tag;

namespace DriverEditor
{
   /// <summary>
   /// Interaktionslogik für DriverView.xaml
   /// </summary>
   public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, INotifyPropertyChanged, ICommunicationView
   {
      #region Properties
      /// <summary>
      /// Returns the live collection held in driverItems, not a copy.
      /// </summary>
      public PHIObservableCollectionWpf<IDriverItem> Items
      {
         get { return driverItems; }
      }
      #endregion

      #region Events
      public event MouseButtonEventHandler Selected
      {
         add
         {
            // Compare-and-swap loop: the new handler is combined into a snapshot, which is stored
            // only if selectedHandler still holds that snapshot; otherwise the loop retries with
            // the value another thread stored, so concurrent subscriptions are not lost.
            MouseButtonEventHandler current = selectedHandler;
            MouseButtonEventHandler previous;
            do
            {
               previous = current;
               MouseButtonEventHandler combined = (MouseButtonEventHandler)Delegate.Combine(previous, value);
               current = Interlocked.CompareExchange(ref selectedHandler, combined, previous);
            }
            while (!ReferenceEquals(current, previous));
         }
         // Mirrors add with Delegate.Remove; removing a handler that was never added leaves the
         // list as it was and the loop ends after one pass.
         remove
         {
            MouseButtonEventHandler current = selectedHandler;
            MouseButtonEventHandler previous;
            do
            {
               previous = current;
               MouseButtonEventHandler reduced = (MouseButtonEventHandler)Delegate.Remove(previous, value);
               current = Interlocked.CompareExchange(ref selectedHandler, reduced, previous);
            }
            while (!ReferenceEquals(current, previous));
         }
      }

      /// <summary>
      /// Same compare-and-swap pattern as Selected, applied to propertyChangedHandler.
      /// </summary>
      public event PropertyChangedEventHandler PropertyChanged
      {
         add
         {
            PropertyChangedEventHandler current = propertyChangedHandler;
            PropertyChangedEventHandler previous;
            do
            {
               previous = current;
               PropertyChangedEventHandler combined = (PropertyChangedEventHandler)Delegate.Combine(previous, value);
               current = Interlocked.CompareExchange(ref propertyChangedHandler, combined, previous);
            }
            while (!ReferenceEquals(current, previous));
         }
         remove
         {
            PropertyChangedEventHandler current = propertyChangedHandler;
            PropertyChangedEventHandler previous;
            do
            {
               previous = current;
               PropertyChangedEventHandler reduced = (PropertyChangedEventHandler)Delegate.Remove(previous, value);
               current = Interlocked.CompareExchange(ref propertyChangedHandler, reduced, previous);
            }
            while (!ReferenceEquals(current, previous));
         }
      }
      #endregion

      #region Methods
      /// <summary>
      /// Returns false and shows a notification at the first dirty linked tags file; returns true
      /// otherwise, including when there are no items.
      /// </summary>
      public bool CanSaveDocuments(IViewContainer container)
      {
         // Checks if at any point we're trying to modify a linked tags file that is currently opened
         // and modified (pending saving).
         List<string> modifiedTagFiles = new List<string>();
         // Both Tag and OldTag are collected so the file an item pointed at before an edit is
         // checked too; Contains keeps each name once.
         foreach (var item in driverItems)
         {
            if (!modifiedTagFiles.Contains(item.Tag))
            {
               // does not contain file name -> add it
               modifiedTagFiles.Add(item.Tag);
            }
            if (!modifiedTagFiles.Contains(item.OldTag))
            {
               // does not contain file name -> add it
               modifiedTagFiles.Add(item.OldTag);
            }
         }
         // Added items are pooled with the existing ones, so a name shared by both is checked
         // once.
         foreach (var item in addedItems)
         {
            if (!modifiedTagFiles.Contains(item.Tag))
            {
               // does not contain file name -> add it
               modifiedTagFiles.Add(item.Tag);
            }
            if (!modifiedTagFiles.Contains(item.OldTag))
            {
               // does not contain file name -> add it
               modifiedTagFiles.Add(item.OldTag);
            }
         }

         foreach (var mainFileNameWithExtension in modifiedTagFiles)
         {
            string mainFileNameWithoutExtension = mainFileNameWithExtension;
            string mainExtensionWithFirstCharacter = '@'.ToString();

            // Null or empty names are skipped; because of the Contains checks, at most one such
            // entry is in the list.
            if (string.IsNullOrEmpty(mainFileNameWithoutExtension))
            {
               continue;
            }

            // The name is prefixed with "@" for enumeration; if no manager matches the resulting
            // main tag and that tag starts with "@", the lookup is retried without it.
            TagEnumerator enuTags = new TagEnumerator("@" + mainFileNameWithoutExtension, null);
            if (enuTags.MoveNext())
            {
               TagManager tagManager = TagManager.GetManagerFromTagName(enuTags.Current.MainTag);
               if (tagManager == null &&
                   enuTags.Current.MainTag.StartsWith(mainExtensionWithFirstCharacter))
               {
                  tagManager = TagManager.GetManagerFromTagName(enuTags.Current.MainTag.Substring(1));
               }

               if (tagManager != null)
               {
                  // The open view is looked up by the path built from the tags path, the manager
                  // name and ".tg".
                  IView linkedFileView = container.IsViewOpened(Paths.AppendTagsPath(tagManager.Name + ".tg"));
                  if (linkedFileView != null)
                  {
                     // The linked file is opened while in this document; check if the file is also modified in any way
                     // (pending saving later by the user?).
                     if (linkedFileView.Document.IsDirty)
                     {
                        Mock.notification.Show(string.Format(StringTable.TagsGrid_TagsModifiedError, tagManager.Name));
                        // The enumerator is disposed before the early return as well as after each
                        // normal iteration.
                        enuTags.Dispose();
                        return false;
                     }
                  }
               }
            }
            enuTags.Dispose();
         }

         return true;
      }

      private void mPropertyChanged_OnPropertyChanged(object sender, PropertyChangedEventArgs e)
      {
         // Changes to TemplateItems, and any change while a template is being applied, neither
         // dirty the document nor trigger the follow-up steps.
         if (e.PropertyName == "TemplateItems")
         {
            return;
         }

         if (isApplyingTemplate)
         {
            return;
         }

         bool cachedUpdate = true;
         // Only a Tag change on an IDriverItem is validated; a failed validation leaves the dirty
         // flag alone, but the trailing item and password boxes are still updated.
         if (e.PropertyName == "Tag" && sender is IDriverItem changedDriverItem)
         {
            cachedUpdate = ValidateItemTag(changedDriverItem);
         }

         if (cachedUpdate)
         {
            m_oDocument.IsDirty = true;
         }

         EnsureTrailingEmptyItem(null);
         // The cast gives null for senders that are not a DriverDocumentProperty, which
         // UpdatePasswordBoxes ignores.
         UpdatePasswordBoxes(sender as DriverDocumentProperty);
      }

      private void mPropertyChanged_OnPropertyChanging(object sender, PropertyChangingEventArgs e)
      {
         // Senders other than a DriverDocumentProperty lead to processing the selected cells;
         // driver properties are reported as a pending write instead.
         if (!(sender is DriverDocumentProperty incomingProperty))
         {
            ProcessSelectedCells();
            return;
         }

         NotifyPropertyWrite(incomingProperty);
      }

      /// <summary>
      /// Returns without work when the property is null, no box map exists, or no box is registered
      /// for the property.
      /// </summary>
      private void UpdatePasswordBoxes(DriverDocumentProperty driverDocumentProperty)
      {
         if (driverDocumentProperty == null)
         {
            return;
         }

         if (passwordBoxesByProperty == null)
         {
            return;
         }

         if (!passwordBoxesByProperty.ContainsKey(driverDocumentProperty))
         {
            return;
         }

         {
            foreach (var passwordBox in passwordBoxesByProperty[driverDocumentProperty])
            {
               // The box is written only when its text differs from the property value, so boxes
               // that already match are left untouched.
               if (passwordBox.Password != driverDocumentProperty.Value)
               {
                  // does not have the same password, even though it is cached
                  passwordBox.Password = driverDocumentProperty.Value;
               }
            }
         }
      }
      #endregion
   }
}
