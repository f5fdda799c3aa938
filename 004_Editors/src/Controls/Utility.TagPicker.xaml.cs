/*
 * Exposes three events on TagPicker (browser button click, browser show, browser close), stored in
 * the delegate fields bx, bz and ca. Custom add/remove accessors update each field without a lock,
 * through a compare-exchange retry loop. For each event, a Register method removes an equal
 * earlier registration before adding the handler. An Unregister method scans the invocation list
 * for an entry with the same MethodInfo before removing. An Is...Registered query matches entries
 * by method name only.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Editors.Controls
{
    public partial class TagPicker : UserControl, IDataErrorInfo
    {

        /// <summary>
        /// Several threads may subscribe at once, so the handler list is rebuilt from a snapshot
        /// and published only if no other thread has changed the field in the meantime.
        /// </summary>
        public event TagBrowserButtonClick TagBrowserButtonClickEvent
        {

            add
            {
                TagBrowserButtonClick? prevHandler;
                TagBrowserButtonClick? newHandler;
                do
                {
                    // Snapshot the current list. If CompareExchange finds bx no longer equal to
                    // this snapshot, the loop recombines from the fresh value, so no concurrent
                    // addition is lost.
                    prevHandler = this.bx;
                    newHandler = (TagBrowserButtonClick?)Delegate.Combine(prevHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref this.bx, newHandler, prevHandler) != prevHandler);
            }

            remove
            {
                TagBrowserButtonClick? prevHandler;
                TagBrowserButtonClick? removedHandler;
                do
                {
                    prevHandler = this.bx;
                    // Delegate.Remove drops the last occurrence equal to value, matching both
                    // target and method. If nothing matches, it returns prevHandler unchanged. If
                    // the list empties, it returns null, which resets bx to null.
                    removedHandler = (TagBrowserButtonClick?)Delegate.Remove(prevHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref this.bx, removedHandler, prevHandler) != prevHandler);
            }

        }

        public void RegisterOnTagBrowserButtonClick(TagBrowserButtonClick handler)
        {
            // With no subscribers, there is nothing to remove, so the invocation-list scan is
            // skipped.
            if (this.bx != null)
            {
                UnregisterOnTagBrowserButtonClick(handler);
            }

            this.TagBrowserButtonClickEvent += handler;

        }

        public void UnregisterOnTagBrowserButtonClick(TagBrowserButtonClick handler)
        {
            if (this.bx == null) return;
            var handlers = this.bx.GetInvocationList();
            int i = 0;
            for (; i < handlers.Length; i++)
            {
                var h = handlers[i];
                // The match is on MethodInfo alone. The removal that follows still goes through
                // Delegate.Remove, which also requires an equal target, so an entry for the same
                // method on another instance stays subscribed.
                if (h.Method == handler.Method)
                {
                    this.TagBrowserButtonClickEvent -= handler;
                    // At most one removal happens per call.
                    break;
                }
            }
        }


        public bool IsTagBrowserButtonClickEventRegistered(TagBrowserButtonClick prospectiveHandler)
        {
            if (this.bx != null)
            {
                Delegate[] iev = this.bx.GetInvocationList();
                for (int i = 0; i < iev.Length; i++)
                {
                    // Only method names are compared. Any entry whose method shares the name
                    // counts, regardless of its target, declaring type or overload.
                    if (((TagBrowserButtonClick)iev[i]).Method.Name == prospectiveHandler.Method.Name)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public event TagBrowserShow TagBrowserShowEvent
        {
            add
            {

                TagBrowserShow? prevHandler;
                TagBrowserShow newHandler;

                do
                {
                    prevHandler = this.bz;
                    // Combining with a non-null value always yields a non-null delegate, which is
                    // why this cast drops the nullable annotation.
                    newHandler = (TagBrowserShow)Delegate.Combine(prevHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref this.bz, newHandler, prevHandler) != prevHandler);
            }

            remove
            {
                TagBrowserShow? prevHandler;
                TagBrowserShow removedHandler;

                do
                {
                    prevHandler = this.bz;
                    // Delegate.Remove returns null when the last handler goes, even though
                    // removedHandler is declared non-nullable.
                    removedHandler = (TagBrowserShow)Delegate.Remove(prevHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref this.bz, removedHandler, prevHandler) != prevHandler);
            }
        }

        public void RegisterOnTagBrowserShow(TagBrowserShow handler)
        {

            if (this.bz != null)
            {
                UnregisterOnTagBrowserShow(handler);
            }

            this.TagBrowserShowEvent += handler;
        }

        public void UnregisterOnTagBrowserShow(TagBrowserShow handler)
        {

            if (this.bz == null) return;

            var handlers = this.bz.GetInvocationList();

            // There is no break, so each matching entry in the snapshot triggers one removal. For
            // a list [A, A] and handler A, the loop runs twice, removes both copies, and leaves bz
            // null.
            for (int i = 0; i < handlers.Length; i++)
            {
                if (handlers[i].Method == handler.Method)
                {
                    this.TagBrowserShowEvent -= handler;
                }
            }
        }

        public bool IsTagBrowserShowEventRegistered(TagBrowserShow prospectiveHandler)
        {
            if (this.bz != null)
            {
                Delegate[] iev = this.bz.GetInvocationList();
                for (int i = 0; i < iev.Length; i++)
                {
                    if (((TagBrowserShow)iev[i]).Method.Name == prospectiveHandler.Method.Name)
                    {
                        return true;
                    }
                }
            }

            return false;
        }


        public event TagBrowserClose TagBrowserCloseEvent
        {

            add
            {
                TagBrowserClose? prevHandler;
                TagBrowserClose? newHandler;
                do
                {
                    prevHandler = this.ca;
                    newHandler = (TagBrowserClose?)Delegate.Combine(prevHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref this.ca, newHandler, prevHandler) != prevHandler);
            }

            remove
            {
                TagBrowserClose? prevHandler;
                TagBrowserClose? removedHandler;

                do
                {
                    prevHandler = this.ca;
                    removedHandler = (TagBrowserClose?)Delegate.Remove(prevHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref this.ca, removedHandler, prevHandler) != prevHandler);

            }
        }

        /// <summary>
        /// Same pattern as the other two events: drop an equal prior subscription, then subscribe
        /// once.
        /// </summary>
        public void RegisterOnTagBrowserClosed(TagBrowserClose handler)
        {

            if (this.ca != null)
            {
                UnregisterOnTagBrowserClosed(handler);
            }

            this.TagBrowserCloseEvent += handler;
        }

        public void UnregisterOnTagBrowserClosed(TagBrowserClose handler)
        {
            if (this.ca == null) return;
            var handlers = this.ca.GetInvocationList();
            for (int i = 0; i < handlers.Length; i++)
            {
                if (handlers[i].Method == handler.Method)
                {
                    // Stops after the first match, so a handler added twice directly through the
                    // event keeps one copy.
                    this.TagBrowserCloseEvent -= handler;
                    break;
                }
            }
        }

        public bool IsTagBrowserCloseRegistered(TagBrowserClose prospectiveHandler)
        {
            if (this.ca != null)
            {
                Delegate[] iev = this.ca.GetInvocationList();
                for (int i = 0; i < iev.Length; i++)
                {
                    // As with the other queries, the name-only comparison ignores the target, so a
                    // handler on any instance with the same method name reports true.
                    if (((TagBrowserClose)iev[i]).Method.Name == prospectiveHandler.Method.Name)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
