/*
 * Tracks which managed content is active and exposes the docking host's dockable and document
 * collections. When the active content changes, the old item is deactivated and the new one
 * activated. If the new item sits in a DocumentPane it also becomes the active document, and
 * listeners get a property-change notification and the ActiveContentChanged event. Helper queries
 * walk Documents and then DockableContents to find an open view by path or detect unsaved
 * templates. Changing DocumentsSource moves the collection-change subscription from the old source
 * to the new one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Xml.Serialization;
using System.Windows.Input;
using ConfigSuite;
using Kernel;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using MessageBox = System.Windows.MessageBox;
using System.IO;
using Editors;
using Application = System.Windows.Application;
using Binding = System.Windows.Data.Binding;
using ComboBox = System.Windows.Controls.ComboBox;
using WPFHelpers;


namespace AvalonDock
{
    public partial class DockingManager : ContentControl, IDockingHost, IDisposable, INotifyPropertyChanged
    {
        #region ActiveContentChanged

        /// <summary>
        /// Static dependency-property callback; it forwards to the virtual instance method so
        /// derived managers can override the reaction.
        /// </summary>
        static void ActiveContentPropertyChanged(object o, DependencyPropertyChangedEventArgs e)
        {
            ((DockingManager)o).OnActiveContentChanged(e);
        }

        /// <summary>
        /// The old item is deactivated before the new one is activated. ActiveDocument is updated
        /// only for content hosted in a DocumentPane, so activating a dockable item leaves
        /// ActiveDocument on the last document.
        /// </summary>
        protected virtual void OnActiveContentChanged(DependencyPropertyChangedEventArgs e)
        {
            // The `as` casts give null for a cleared or non-ManagedContent value; clearing the
            // active content to null then only deactivates the old item.
            var oldValue = e.OldValue as ManagedContent;
            var newValue = e.NewValue as ManagedContent;

            if (oldValue != null)
                oldValue.IsActive = false;

            if (newValue != null)
            {
                newValue.IsActive = true;
                if (newValue.ContainerPane is DocumentPane)
                {
                    ActiveDocument = newValue;
                }
            }

            // PropertyChanged is raised before ActiveContentChanged, so both kinds of listeners
            // see the state already updated.
            OnPropertyChanged("ActiveContent");

            // The handler field is null when nobody has subscribed.
            if (activeContentChangedHandler != null)
                activeContentChangedHandler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Coercion passes the value through unchanged.
        /// </summary>
        private static object CoerceContent(object d, object value)
        {
            return value;
        }

        /// <summary>
        /// Subscribers are kept in the field invoked by OnActiveContentChanged. Removing a handler
        /// that was never added leaves the list as it was.
        /// </summary>
        public event EventHandler ActiveContentChanged
        {
            add { activeContentChangedHandler = (EventHandler)Delegate.Combine(activeContentChangedHandler, value); }
            remove { activeContentChangedHandler = (EventHandler)Delegate.Remove(activeContentChangedHandler, value); }
        }

        #endregion ActiveContentChanged

       
        #region ActiveDockableContent

        /// <summary>
        /// Recomputed on each read from the focus scope rather than stored. It is null when the
        /// focused element is not a DockableContent.
        /// </summary>
        public DockableContent ActiveDockableContent
        {
            get
            {
                return FocusManager.GetFocusedElement(this) as DockableContent;
            }
        }
        #endregion ActiveDockableContent

        #region DockableContents

        /// <summary>
        /// Backed by a read-only dependency property written through its key, so only this class or
        /// derived classes can replace the collection.
        /// </summary>
        public ManagedContentCollection<DockableContent> DockableContents
            {
                get
                {
                    return (ManagedContentCollection<DockableContent>)GetValue(DockableContentsProperty);
                }
                protected set
                {
                    SetValue(dockableContentsPropertyKey, value);
                }
            }

        /// <summary>
        /// Documents are searched before dockable contents, so a document view wins when both hold
        /// the path. Paths are compared with string equality, which is exact and case-sensitive.
        /// Returns null when nothing matches.
        /// </summary>
        public Editors.IView isOpened(String path)
        {
                foreach (var item in Documents)
                    if (item is Editors.IView)
                    {
                        var doc = ((Editors.IView)item).Document;
                        if (doc == null || doc.Path != path) continue;
                        // A view matches only if its document has a file or its editor extension
                        // is "plb", "img" or "flb"; other views on the same path are skipped.
                        if (doc.HasFile || doc.Editor.Extention == "plb" || doc.Editor.Extention == "img" || doc.Editor.Extention == "flb")
                            return item as Editors.IView;
                    }

            // Applies the same document and extension filter to dockable views.
            foreach (var item in DockableContents)
                if (item is Editors.IView)
                {
                    var doc = ((Editors.IView)item).Document;
                    if (doc == null || doc.Path != path) continue;
                    if (doc.HasFile || doc.Editor.Extention == "plb" || doc.Editor.Extention == "img" || doc.Editor.Extention == "flb")
                        return item as Editors.IView;
                }
            return null;

        }
        
        /// <summary>
        /// Returns true at the first dirty view, in either collection, whose editor extension is
        /// "tplt". Views without a document are skipped.
        /// </summary>
        public bool HasDirtyTemplates()
        {
            foreach (var item in Documents)
                if (item is Editors.IView)
                {
                    var doc = ((Editors.IView)item).Document;
                    if (doc == null) continue;
                    if (!doc.IsDirty) continue;
                    if (doc.Editor.Extention == "tplt") return true;
                
                }

            // Repeats the dirty-template check for dockable views.
            foreach (var item in DockableContents)
            {
                if (!(item is Editors.IView)) continue;
                var doc = ((Editors.IView)item).Document;
                if (doc == null) continue;
                if (!doc.IsDirty) continue;
                if (doc.Editor.Extention == "tplt") return true;
            }

            return false;
        }

        #endregion DockableContents

        #region Documents

        public ManagedContentCollection<DocumentContent> Documents
        {
            get
            {
                return (ManagedContentCollection<DocumentContent>)GetValue(DocumentsProperty);
            }
            protected set
            {
                SetValue(documentsPropertyKey, value);
            }
        }

        /// <summary>
        /// Unhooking the previous source first keeps a replaced source from still driving updates.
        /// A source that is not INotifyCollectionChanged is never watched, so later changes to it
        /// go unnoticed.
        /// </summary>
        void SubscribeDocumentsSource(IEnumerable prevValue, IEnumerable newValue)
        {
            INotifyCollectionChanged prevValueAsObservableCollection = prevValue as INotifyCollectionChanged;
            if (prevValueAsObservableCollection != null)
                prevValueAsObservableCollection.CollectionChanged -= new
                    NotifyCollectionChangedEventHandler(DocumentSourceCollectionChanged);
            INotifyCollectionChanged newValueAsObservableCollection = newValue as INotifyCollectionChanged;
            if (newValueAsObservableCollection != null)
                newValueAsObservableCollection.CollectionChanged += new NotifyCollectionChangedEventHandler(DocumentSourceCollectionChanged);
        }

        /// <summary>
        /// Bindable, but hidden from designer serialization.
        /// </summary>
        [Bindable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable DocumentsSource
        {
            get { return (IEnumerable)GetValue(DocumentsSourceProperty); }
            set { SetValue(DocumentsSourceProperty, value); }
        }

        #endregion Documents

    }
}
