/*
 * Provides the change notification, tag search and disposal parts of a base document class.
 * PropertyChanged and PropertyChanging are backed by the fields ax and wC69CIm3DPT, which are
 * updated without locks. The Register methods remove a matching handler before adding it again.
 * SetChanged raises PropertyChanged and then marks the document dirty. SearchTags walks the tags
 * in a property string and turns each match into a MessageData through CreateTagReference. Dispose
 * releases the items of drq9C2cFhii once, guarded by the AR39CS0wYH0 flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Kernel;
using Kernel.Collections;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;

namespace Editors
{
    public abstract partial class AbstractDocument : IDocument, INotifyPropertyChanging, INotifyPropertyChanged, ISelectable, IDisposable
    {
        /// <summary>
        /// Adding works from a snapshot. Combine builds a new delegate from the snapshot, and
        /// CompareExchange stores it only if ax still holds that snapshot. If another thread
        /// changed ax in between, the loop retries with the newer value, so concurrent
        /// subscriptions are not lost.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged {
            add {
                PropertyChangedEventHandler previous;
                PropertyChangedEventHandler current;
                current = this.ax;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.ax, ((PropertyChangedEventHandler)(System.Delegate.Combine(previous, value))), previous);
                } while ((current != previous));
            }
            // Uses the same compare-and-retry loop as add, with Remove instead of Combine.
            remove {
                PropertyChangedEventHandler current;
                PropertyChangedEventHandler previous;
                current = this.ax;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.ax, ((PropertyChangedEventHandler)(System.Delegate.Remove(previous, value))), previous);
                } while ((current != previous));
            }
        }
        
        /// <summary>
        /// New documents start with the OPEN action. They also hold the two halves of the standard
        /// .NET sharing-violation message, "The process cannot access the file ... because it is
        /// being used by another process."
        /// </summary>
        protected AbstractDocument()
        {
            this.Qny9Cqojnif = Actions.OPEN;
            this.C1q9Cju71cl = "The process cannot access the file";
            this.DES9CPeExot = "because it is being used by another process.";
        }
        
        /// <summary>
        /// The dirty flag is set only when someone is subscribed, the property is not IsDirty,
        /// ValidationResult or HasError, and no rename is in progress. For example,
        /// SetChanged("Name") with one subscriber invokes it and sets IsDirty to true. With no
        /// subscribers nothing happens. A null prop throws once a subscriber exists.
        /// </summary>
        protected void SetChanged(string prop)
        {
            if ((this.ax != null))
            {
                this.ax.Invoke(this, new PropertyChangedEventArgs(prop));
                if (!prop.Equals("IsDirty"))
                {
                    if (!prop.Equals("ValidationResult"))
                    {
                        if (!prop.Equals("HasError"))
                        {
                            if (!this._isRenaming)
                            {
                                this.IsDirty = true;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Does nothing while LogicalCompiler.ValidatingApplication is true. Otherwise any existing
        /// entry with the same method and target is removed first, so registering the same handler
        /// twice leaves a single subscription.
        /// </summary>
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (!Kernel.Logic.LogicalCompiler.ValidatingApplication)
            {
                if ((this.ax != null))
                {
                    this.UnregisterOnPropertyChanged(handler);
                    this.PropertyChanged += handler;
                }
                else
                {
                    this.PropertyChanged += handler;
                }
            }
        }
        
        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if ((this.ax != null))
            {
                // GetInvocationList returns a separate array, so removing entries inside the loop
                // does not disturb the iteration.
                Delegate[] invocationList = this.ax.GetInvocationList();
                foreach (Delegate dele in invocationList)
                {
                    // Matching is by method and target. A handler with the same method on
                    // another instance is left in place.
                    if (((dele.Method == handler.Method) && (dele.Target == handler.Target)))
                    {
                        this.PropertyChanged -= ((PropertyChangedEventHandler)(dele));
                    }
                }
            }
        }
        
        public event PropertyChangingEventHandler PropertyChanging {
            add {
                PropertyChangingEventHandler current;
                PropertyChangingEventHandler previous;
                current = this.wC69CIm3DPT;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.wC69CIm3DPT, ((PropertyChangingEventHandler)(System.Delegate.Combine(previous, value))), previous);
                } while ((current != previous));
            }
            remove {
                PropertyChangingEventHandler current;
                PropertyChangingEventHandler previous;
                current = this.wC69CIm3DPT;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.wC69CIm3DPT, ((PropertyChangingEventHandler)(System.Delegate.Remove(previous, value))), previous);
                } while ((current != previous));
            }
        }
        
        /// <summary>
        /// Raises PropertyChanging with a plain name. Unlike SetChanged, it never touches IsDirty.
        /// </summary>
        protected void SetChanging(string name)
        {
            if ((this.wC69CIm3DPT != null))
            {
                PropertyChangingEventArgs args = new PropertyChangingEventArgs(name);
                this.wC69CIm3DPT.Invoke(this, args);
            }
        }
        
        /// <summary>
        /// Sends collection-changing arguments through the same PropertyChanging handlers, so
        /// subscribers can receive the collection details as well.
        /// </summary>
        protected void SetChanging(PHINotifyCollectionChangingEventArgs args)
        {
            if ((this.wC69CIm3DPT != null))
            {
                this.wC69CIm3DPT.Invoke(this, args);
            }
        }
        
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (!Kernel.Logic.LogicalCompiler.ValidatingApplication)
            {
                if ((this.wC69CIm3DPT != null))
                {
                    this.UnregisterOnPropertyChanging(handler);
                    this.PropertyChanging += handler;
                }
                else
                {
                    this.PropertyChanging += handler;
                }
            }
        }
        
        /// <summary>
        /// Matches on method only. Every subscribed delegate that uses the handler's method is
        /// removed, whatever its target instance.
        /// </summary>
        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if ((this.wC69CIm3DPT != null))
            {
                Delegate[] invocationList = this.wC69CIm3DPT.GetInvocationList();
                foreach (Delegate dele in invocationList)
                {
                    if ((dele.Method == handler.Method))
                    {
                        this.PropertyChanging -= ((PropertyChangingEventHandler)(dele));
                    }
                }
            }
        }
        
        /// <summary>
        /// Both accessors are empty. Subscribing to Selected stores nothing, and no handler is ever
        /// called.
        /// </summary>
        public event System.Windows.Input.MouseButtonEventHandler Selected {
            add {
            }
            remove {
            }
        }
        
        /// <summary>
        /// The base version always returns an empty list. Documents that hold tags supply their own
        /// version.
        /// </summary>
        public virtual List<MessageData> GetTagReferences(string searchEntry, bool IsCaseSensitive, bool isMatchWholeWord, bool replace, string newName)
        {
            List<MessageData> result = new List<MessageData>();
            return result;
        }
        
        /// <summary>
        /// The property gets a leading '@' so TagEnumerator can read it as tag text. Each tag is
        /// compared with the entry after both lose one leading '@'. Unless the search is case
        /// sensitive, both are uppercased first.
        /// </summary>
        public virtual void SearchTags(string searchEntry, string property, List<MessageData> list, EditorReference ed, bool isCaseSensitive, bool isMatchWholeWord, int line = -1, int column = -1, int rowGroup = -1, int tableLine = -1, int tableColumn = -1, int Inline = -1, int TableCellInline = -1)
        {
            if (!property.StartsWith('@'.ToString()))
            {
                property = ("@" + property);
            }
            TagEnumerator tagEnum = new TagEnumerator(property);
            while (tagEnum.MoveNext())
            {
                string compItem = string.Empty;
                string searchItem = string.Empty;
                if (isCaseSensitive)
                {
                    compItem = tagEnum.Current.TagFull;
                    searchItem = searchEntry;
                }
                else
                {
                    compItem = tagEnum.Current.TagFull.ToUpper();
                    searchItem = searchEntry.ToUpper();
                }
                if (compItem.StartsWith('@'.ToString()))
                {
                    compItem = compItem.Substring(1);
                }
                if (searchItem.StartsWith('@'.ToString()))
                {
                    searchItem = searchItem.Substring(1);
                }
                if (isMatchWholeWord)
                {
                    // In whole-word mode only exact equality counts. The exception is an entry of
                    // exactly "*", which is checked on the raw entry and matches every tag.
                    if ((compItem.Equals(searchItem) || (searchEntry == "*")))
                    {
                        list.Add(this.CreateTagReference(tagEnum.Current.TagFull, ed));
                    }
                }
                else
                {
                    // Here the entry still starts with '@' after its first '@' was stripped. That
                    // only happens for entries beginning with "@@", and they select prefix
                    // matching.
                    if (searchItem.StartsWith('@'.ToString()))
                    {
                        searchItem = searchItem.Substring(1);
                        if (compItem.StartsWith(searchItem) || searchEntry == "@*")
                        {
                            list.Add(this.CreateTagReference(tagEnum.Current.TagFull, ed));
                        }
                    }
                    else if (searchItem.StartsWith("*") && searchItem.EndsWith("*"))
                    {
                        // "*abc*" means contains. Replace removes every '*', so an entry of only
                        // "*" becomes empty and Contains("") matches every tag.
                        searchItem = searchItem.Replace("*", string.Empty);
                        if (compItem.Contains(searchItem))
                        {
                            list.Add(this.CreateTagReference(tagEnum.Current.TagFull, ed));
                        }
                    }
                    else if (searchItem.StartsWith("*"))
                    {
                        // A leading '*' alone means ends-with. For example, "*SPEED" matches
                        // "MOTORSPEED".
                        searchItem = searchItem.Substring(1);
                        if (compItem.EndsWith(searchItem))
                        {
                            list.Add(this.CreateTagReference(tagEnum.Current.TagFull, ed));
                        }
                    }
                    else if (searchItem.EndsWith("*"))
                    {
                        // A trailing '*' means starts-with. Every '*' is removed, so "MOT*" tests
                        // StartsWith("MOT") and "a*b*" tests StartsWith("ab").
                        searchItem = searchItem.Replace("*", string.Empty);
                        if (compItem.StartsWith(searchItem))
                        {
                            list.Add(this.CreateTagReference(tagEnum.Current.TagFull, ed));
                        }
                    }
                    else if (compItem.Contains(searchItem) || (searchEntry == "*"))
                    {
                        list.Add(this.CreateTagReference(tagEnum.Current.TagFull, ed));
                    }
                }
            }
            // The enumerator is released once every tag has been visited.
            tagEnum.Dispose();
            tagEnum = null;
        }
        
        protected MessageData CreateTagReference(string TagName, EditorReference ed)
        {
            string name = TagName;
            if (TagName.StartsWith('@'.ToString()))
            {
                name = TagName.Substring(1);
            }
            return new MessageData(name, this.Path, ed);
        }
        
        /// <summary>
        /// Standard dispose pattern: managed cleanup runs, and finalization is suppressed because
        /// cleanup has already happened.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// AR39CS0wYH0 makes every call after the first a no-op.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.AR39CS0wYH0)
            {
                return;
            }
            if (disposing)
            {
                // get rid of managed resources
                if ((this.drq9C2cFhii != null))
                {
                    try
                    {
                        // Each item is disposed and its slot nulled before the list is cleared. If
                        // any item throws, including a null slot, the loop stops at that item. The
                        // exception is swallowed, so the later fields are still cleared and the
                        // flag is still set.
                        for (int i = 0; (i < this.drq9C2cFhii.Count); i = (i + 1))
                        {
                            this.drq9C2cFhii[i].Dispose();
                            this.drq9C2cFhii[i] = null;
                        }
                        this.drq9C2cFhii.Clear();
                    }
                    catch
                    {
                    }
                    try
                    {
                        this.drq9C2cFhii = null;
                    }
                    catch
                    {
                    }
                }
                // References held in these two fields are dropped only on the managed path. With
                // disposing false, only the flag is set.
                this.M4y9CgGhKnc = null;
                this.j1q9CmR5INK = null;
            }
            this.AR39CS0wYH0 = true;
        }
    }
}
