/*
 * Handles property-change plumbing for the driver view: a PropertyChanged event whose add and
 * remove use no lock, a save guard, and handlers for item property changes. Before an item
 * changes, OnItemPropertyChanging pushes a memento for document properties or applies the selected
 * cells for other senders. Afterwards, OnItemPropertyChanged marks the document dirty when the
 * change is valid, commits any pending item and copies the new value into linked password boxes.
 * CanSaveDocuments refuses to save while a tag file used by any driver is open with unsaved edits.
 */
using Kernel.Helpers;
using Editors;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WPFHelpers;
using WPFHelpers.Controls;
using DriverEditor.Objects.Properties;
using WPFHelpers.MockHelper;
using WPFHelpers.Collections;
using Kernel.Security;
using Kernel.Helpers.Drivers;
using System.Collections.ObjectModel;
using ConfigSuite.Internationalization;
using Microsoft.Win32;
using System.Windows.Controls.Primitives;
using Kernel.Tag;

namespace DriverEditor
{
    /// <summary>
    /// Interaction logic for DriverView.xaml
    /// </summary>
    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler current = propertyChanged;
                PropertyChangedEventHandler previous;
                do
                {
                    previous = current;
                    PropertyChangedEventHandler combined = (PropertyChangedEventHandler)Delegate.Combine(previous, value);
                    // If another thread replaced the delegate between the read and this exchange,
                    // current differs from previous and the loop retries, so concurrent
                    // subscriptions are not lost.
                    current = System.Threading.Interlocked.CompareExchange(ref propertyChanged, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                PropertyChangedEventHandler current = propertyChanged;
                PropertyChangedEventHandler previous;
                do
                {
                    previous = current;
                    PropertyChangedEventHandler reduced = (PropertyChangedEventHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref propertyChanged, reduced, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Both Tag and OldTag are gathered, for live and removed drivers alike, so a renamed
        /// driver is checked against its old and new tag files; duplicates are collected once.
        /// </summary>
        public bool CanSaveDocuments(IViewContainer container)
        {
            var usedKeys = new List<String>();
            foreach (var it in (ObservableCollection<IDriverItem>)Items)
            {
                if (usedKeys.Contains(it.Tag) == false)
                    usedKeys.Add(it.Tag);
                if (usedKeys.Contains(it.OldTag)) continue;
                usedKeys.Add(it.OldTag);
            }
            foreach (var it in RemovedDrivers)
            {
                if (usedKeys.Contains(it.Tag) == false)
                    usedKeys.Add(it.Tag);
                if (usedKeys.Contains(it.OldTag)) continue;
                usedKeys.Add(it.OldTag);
            }
            foreach (String tag in usedKeys)
            {
                // Null or empty tags, which can enter the list from items without an old tag, are
                // skipped here.
                if (String.IsNullOrEmpty(tag))
                    continue;
                var enumerator = new Kernel.Tag.TagEnumerator("@" + tag, null);
                if (enumerator.MoveNext())
                {
                    TagManager man = TagManager.GetManagerFromTagName(enumerator.Current.MainTag);
                    // The name is parsed with an added "@" prefix; if no manager matches the
                    // prefixed main tag, the lookup retries with the prefix stripped.
                    if (man == null && enumerator.Current.MainTag.StartsWith("@"))
                        man = TagManager.GetManagerFromTagName(enumerator.Current.MainTag.Substring(1));
                    if (man != null)
                    {
                        Editors.IView view = container.IsViewOpened(Kernel.Helpers.Paths.AppendTagsPath(man.Name + ".tg"));
                        // One open, dirty tag file is enough to block the save. The user is
                        // notified and the enumerator is disposed before returning.
                        if (view != null && view.Document.IsDirty)
                        {
                            MockHelper.Mock.notification.Show(String.Format(StringTable.TagsGrid_TagsModifiedError, man.Name));
                            enumerator.Dispose();
                            return false;
                        }
                    }
                }
                enumerator.Dispose();
            }
            // Reached when no tag resolves to an open view with unsaved changes, including when
            // there are no tags at all.
            return true;
        }

        public WPFHelpers.Collections.RENRIVANObservableCollectionWpf<IDriverItem> Items
        {
            get
            {
                return this.driverItems;
            }
        }

        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // TemplateItems changes and changes made while a cell is updating neither dirty the
            // document nor commit the pending item.
            if (e.PropertyName == "TemplateItems")
                return;

            if (isCellUpdating)
                return;

            bool isValid = true;
            if (e.PropertyName == "Tag" && sender is IDriverItem)
                isValid = ValidateTagUniqueness(sender as IDriverItem);

            // A Tag change that fails the uniqueness check leaves the dirty flag unchanged, but
            // the pending item is still committed and the password boxes are still synced.
            if (isValid)
                m_oDocument.IsDirty = true;

            CommitPendingItem(null);
            UpdatePasswordBoxes(sender as DriverDocumentProperty);
        }

        private void OnItemPropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            if (sender is DriverDocumentProperty)
                PushPropertyMemento(sender as DriverDocumentProperty);
            else
                ApplySelectedCells();
        }

        private void UpdatePasswordBoxes(DriverDocumentProperty property)
        {

            if (property == null)
                return;
            if (passwordBoxesByProperty == null)
                return;
            if (passwordBoxesByProperty.ContainsKey(property) == false)
                return;
            foreach (PasswordBox psw in passwordBoxesByProperty[property])
            {
                // Only boxes whose text differs from the property value are written, so matching
                // boxes are not reassigned.
                if (psw.Password == property.Value)
                    continue;
                psw.Password = property.Value;
            }
        }
    }
}
