/*
 * Keeps three lists of handlers for the tag browser's button click, show and close events, plus a
 * lookup for handlers already attached to the screen-tags update event. Each event's add and
 * remove swap the backing delegate field in a compare-and-swap loop, so concurrent subscribers
 * never lose each other's changes. The Register methods first remove any entry with the same
 * method and then add, so repeated registration leaves one copy. The Is…Registered methods match
 * on method name only.
 */
using ConfigSuite;
using Editors.Dialogs;
using Kernel;
using LibUA;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace Editors.Controls
{
    public partial class TagPicker : UserControl, IDataErrorInfo, INotifyPropertyChanged
    {
        /// <summary>
        /// The click and close delegates pass the raising TagPicker so a shared handler can tell
        /// which picker fired; show passes nothing.
        /// </summary>
        public delegate void TagBrowserButtonClick(TagPicker sender);
        public delegate void TagBrowserShow();
        public delegate void TagBrowserClose(TagPicker sender);

        /// <summary>
        /// Matches by Method.Name alone, so a different method with the same name, such as an
        /// overload or one in another class, also returns true. An empty list returns false.
        /// </summary>
        public bool IsUpdateScreenTagsDicRegistered(UpdateScreenTagsDicHandler prospectiveHandler)
        {
            if (updateScreenTagsDicEvent != null)
                foreach (UpdateScreenTagsDicHandler existingHandler in updateScreenTagsDicEvent.GetInvocationList())
                    if (existingHandler.Method.Name == prospectiveHandler.Method.Name)
                        return true;
            return false;
        }

        public event TagBrowserButtonClick TagBrowserButtonClickEvent
        {
            add
            {
                TagBrowserButtonClick prevHandler;
                TagBrowserButtonClick newHandler;
                // Delegates are immutable, so Combine builds a new list. CompareExchange stores it
                // only if the field still holds prevHandler; if another thread changed the field
                // in between, the loop re-reads and retries instead of overwriting that change.
                do
                {
                    prevHandler = OpenTagBrowserDialog;
                    newHandler = (TagBrowserButtonClick)Delegate.Combine(prevHandler, value);
                } while (prevHandler != Interlocked.CompareExchange(ref OpenTagBrowserDialog, newHandler, prevHandler));
            }

            // Delegate.Remove drops the last matching occurrence of value and returns the list
            // unchanged when there is no match, so removing an absent handler is harmless.
            remove
            {
                TagBrowserButtonClick prevHandler;
                TagBrowserButtonClick newHandler;
                do
                {
                    prevHandler = OpenTagBrowserDialog;
                    newHandler = (TagBrowserButtonClick)Delegate.Remove(prevHandler, value);
                } while (prevHandler != Interlocked.CompareExchange(ref OpenTagBrowserDialog, newHandler, prevHandler));
            }
        }

        /// <summary>
        /// For example, registering h twice: the first call finds the field null and adds it,
        /// giving [h]; the second removes h, leaving null, then adds it again, giving [h] rather
        /// than [h, h].
        /// </summary>
        public void RegisterOnTagBrowserButtonClick(TagBrowserButtonClick handler)
        {
            if (OpenTagBrowserDialog == null)
            {
                TagBrowserButtonClickEvent += handler;
            }
            else
            {
                // A null handler reaches handler.Method here and throws once any handler is
                // attached; with an empty list it is simply combined as null.
                UnregisterOnTagBrowserButtonClick(handler);
                TagBrowserButtonClickEvent += handler;
            }
        }

        /// <summary>
        /// GetInvocationList returns a copy, so removing inside the loop does not disturb the
        /// iteration. Each entry whose Method matches triggers one removal. Removal also needs the
        /// same target, so an entry from another instance with that method stays attached.
        /// </summary>
        public void UnregisterOnTagBrowserButtonClick(TagBrowserButtonClick handler)
        {
            if (OpenTagBrowserDialog != null)
                foreach (TagBrowserButtonClick existingHandler in OpenTagBrowserDialog.GetInvocationList())
                    if (existingHandler.Method == handler.Method)
                        TagBrowserButtonClickEvent -= handler;
        }

        /// <summary>
        /// Matches only on Method.Name, like the check above, so it can report true for a handler
        /// that Unregister would not remove.
        /// </summary>
        public bool IsTagBrowserButtonClickEventRegistered(TagBrowserButtonClick prospectiveHandler)
        {
            if (OpenTagBrowserDialog != null)
                foreach (TagBrowserButtonClick existingHandler in OpenTagBrowserDialog.GetInvocationList())
                    if (existingHandler.Method.Name == prospectiveHandler.Method.Name)
                        return true;

            return false;
        }

        /// <summary>
        /// The same lock-free add and remove pattern, applied to the show event's backing field.
        /// </summary>
        public event TagBrowserShow TagBrowserShowEvent
        {
            add
            {
                TagBrowserShow prevHandler;
                TagBrowserShow newHandler;
                do
                {
                    prevHandler = OpenTagBrowserDialogReference;
                    newHandler = (TagBrowserShow)Delegate.Combine(prevHandler, value);
                } while (prevHandler != Interlocked.CompareExchange(ref OpenTagBrowserDialogReference, newHandler, prevHandler));
            }

            remove
            {
                TagBrowserShow prevHandler;
                TagBrowserShow newHandler;
                do
                {
                    prevHandler = OpenTagBrowserDialogReference;
                    newHandler = (TagBrowserShow)Delegate.Remove(prevHandler, value);
                } while (prevHandler != Interlocked.CompareExchange(ref OpenTagBrowserDialogReference, newHandler, prevHandler));
            }
        }

        /// <summary>
        /// Follows the same remove-then-add order as the click registration, so a handler bound to
        /// the same method appears once.
        /// </summary>
        public void RegisterOnTagBrowserShow(TagBrowserShow handler)
        {
            if (OpenTagBrowserDialogReference == null)
            {
                TagBrowserShowEvent += handler;
            }
            else
            {
                UnregisterOnTagBrowserShow(handler);
                TagBrowserShowEvent += handler;
            }
        }

        /// <summary>
        /// Removes the handler once for every entry with the same method, as the click version
        /// does.
        /// </summary>
        public void UnregisterOnTagBrowserShow(TagBrowserShow handler)
        {
            if (OpenTagBrowserDialogReference != null)
                foreach (TagBrowserShow existingHandler in OpenTagBrowserDialogReference.GetInvocationList())
                    if (existingHandler.Method == handler.Method)
                        TagBrowserShowEvent -= handler;
        }

        /// <summary>
        /// The name-only comparison means differently bound handlers with equal method names count
        /// as registered.
        /// </summary>
        public bool IsTagBrowserShowEventRegistered(TagBrowserShow prospectiveHandler)
        {
            if (OpenTagBrowserDialogReference != null)
                foreach (TagBrowserShow existingHandler in OpenTagBrowserDialogReference.GetInvocationList())
                    if (existingHandler.Method.Name == prospectiveHandler.Method.Name)
                        return true;

            return false;
        }

        /// <summary>
        /// The close event uses the same compare-and-swap add and remove on its own field,
        /// independent of the other two lists.
        /// </summary>
        public event TagBrowserClose TagBrowserCloseEvent
        {
            add
            {
                TagBrowserClose prevHandler;
                TagBrowserClose newHandler;
                do
                {
                    prevHandler = OpenTagBrowserDialogClosed;
                    newHandler = (TagBrowserClose)Delegate.Combine(prevHandler, value);
                } while (prevHandler != Interlocked.CompareExchange(ref OpenTagBrowserDialogClosed, newHandler, prevHandler));
            }

            remove
            {
                TagBrowserClose prevHandler;
                TagBrowserClose newHandler;
                do
                {
                    prevHandler = OpenTagBrowserDialogClosed;
                    newHandler = (TagBrowserClose)Delegate.Remove(prevHandler, value);
                } while (prevHandler != Interlocked.CompareExchange(ref OpenTagBrowserDialogClosed, newHandler, prevHandler));
            }
        }

        /// <summary>
        /// Remove then add keeps one copy per method and target, and moves the re-registered
        /// handler to the end of the call order.
        /// </summary>
        public void RegisterOnTagBrowserClosed(TagBrowserClose handler)
        {
            if (OpenTagBrowserDialogClosed == null)
            {
                TagBrowserCloseEvent += handler;
            }
            else
            {
                UnregisterOnTagBrowserClosed(handler);
                TagBrowserCloseEvent += handler;
            }
        }

        /// <summary>
        /// Each matching entry removes one occurrence of the handler; entries with other targets
        /// remain.
        /// </summary>
        public void UnregisterOnTagBrowserClosed(TagBrowserClose handler)
        {
            if (OpenTagBrowserDialogClosed != null)
                foreach (TagBrowserClose existingHandler in OpenTagBrowserDialogClosed.GetInvocationList())
                    if (existingHandler.Method == handler.Method)
                        TagBrowserCloseEvent -= handler;
        }

        /// <summary>
        /// This returns true when any attached close handler has the same method name, whatever its
        /// target or declaring type.
        /// </summary>
        public bool IsTagBrowserCloseRegistered(TagBrowserClose prospectiveHandler)
        {
            if (OpenTagBrowserDialogClosed != null)
                foreach (TagBrowserClose existingHandler in OpenTagBrowserDialogClosed.GetInvocationList())
                    if (existingHandler.Method.Name == prospectiveHandler.Method.Name)
                        return true;

            return false;
        }
    }
}
