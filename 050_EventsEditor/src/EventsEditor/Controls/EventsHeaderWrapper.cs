/*
 * Wraps an EventsHeaderProperties object and exposes its Enable value to bound views with change
 * notifications. Assigning a new Enable raises PropertyChanging, stores the value, calls
 * UpdateEnableLogic with a group name built from the view's document path, then raises
 * PropertyChanged, so View must be set before Enable is changed. Handlers are stored in delegate
 * fields through lock-free add/remove accessors. The Register methods remove any handler with the
 * same method before adding, and add nothing while LogicalCompiler.ValidatingApplication is true.
 * Dispose drops the view and disposes the wrapped properties.
 */
using EventsEditor.EventKernel;
using Kernel;
using Kernel.Helpers;
using Kernel.Logic;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace EventsEditor.Controls
{
    public class EventsHeaderWrapper : INotifyPropertyChanging, INotifyPropertyChanged, IDisposable
    {
        private EventsView view;
        private EventsHeaderProperties headerProperties;
        private PropertyChangingEventHandler m_propertyChanging;
        private PropertyChangedEventHandler m_propertyChanged;
        private bool disposed;

        public EventsHeaderProperties HeaderProperties
        {
            get { return headerProperties; }
        }

        public string Enable
        {
            get { return headerProperties.Enable; }
            set
            {
                // An equal string raises no events and skips the logic update, so assigning the
                // current value again is a no-op.
                if (headerProperties.Enable != value)
                {
                    SetChanging("Enable");
                    headerProperties.Enable = value;

                    // Dereferences view.Document; with View still null this throws after
                    // PropertyChanging has fired and the new value is already stored.
                    headerProperties.UpdateEnableLogic(
                        Paths.ReturnCompiledGroupName(view.Document.FullName, view.Document.Editor.DocDirectory));
                    RaiseOnPropertyChanged("Enable");
                }
            }
        }

        public EventsView View
        {
            get { return view; }
            set { view = value; }
        }

        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                // Delegates are immutable, so Combine builds a new list; CompareExchange stores it
                // only if the field still holds the list it was built from, and otherwise the loop
                // retries from the value another thread wrote.
                PropertyChangingEventHandler current, original, combined;
                current = this.m_propertyChanging;
                do
                {
                    original = current;
                    combined = (PropertyChangingEventHandler)Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange<PropertyChangingEventHandler>(ref m_propertyChanging, combined, original);
                }
                while (current != original);
            }
            // Same retry pattern; if value is not in the list, Remove returns the list unchanged
            // and the swap succeeds on the first pass.
            remove
            {
                PropertyChangingEventHandler current, original, reduced;
                current = this.m_propertyChanging;
                do
                {
                    original = current;
                    reduced = (PropertyChangingEventHandler)Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange<PropertyChangingEventHandler>(ref m_propertyChanging, reduced, original);
                }
                while (current != original);
            }
        }

        protected void SetChanging(string name)
        {
            PropertyChangingEventArgs args;
            // Builds the event args only when at least one handler is subscribed.
            if (m_propertyChanging != null)
            {
                args = new PropertyChangingEventArgs(name);
                m_propertyChanging(this, args);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler current, original, combined;
                current = this.m_propertyChanged;
                do
                {
                    original = current;
                    combined = (PropertyChangedEventHandler)Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref m_propertyChanged, combined, original);
                }
                while (current != original);
            }
            remove
            {
                PropertyChangedEventHandler current, original, reduced;
                current = this.m_propertyChanged;
                do
                {
                    original = current;
                    reduced = (PropertyChangedEventHandler)Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref m_propertyChanged, reduced, original);
                }
                while (current != original);
            }
        }

        private void RaiseOnPropertyChanged(string propertyName)
        {
            PropertyChangedEventArgs args;
            if (m_propertyChanged != null)
            {
                args = new PropertyChangedEventArgs(propertyName);
                m_propertyChanged(this, args);
            }
        }

        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (!LogicalCompiler.ValidatingApplication)
            {
                // Removing first means calling this twice with the same handler leaves a single
                // subscription instead of two.
                UnregisterOnPropertyChanging(handler);
                PropertyChanging += handler;
            }
        }

        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            Delegate item;
            int index;
            if (m_propertyChanging != null)
            {
                Delegate[] invocationList = m_propertyChanging.GetInvocationList();
                for (index = 0; index < invocationList.Length; index++)
                {
                    item = invocationList[index];
                    // Matches on Method only, ignoring Target, so every entry whose method matches
                    // is removed, including entries bound to other object instances; for example,
                    // registering B.OnChanging removes an earlier A.OnChanging of the same class.
                    if (item.Method == handler.Method)
                    {
                        // The loop walks a snapshot from GetInvocationList, so removing through
                        // the event accessor does not disturb the iteration.
                        PropertyChanging -= (PropertyChangingEventHandler)item;
                    }
                }
            }
        }

        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (!LogicalCompiler.ValidatingApplication)
            {
                // Same replace-then-add order as RegisterOnPropertyChanging, with the same
                // method-only matching.
                UnregisterOnPropertyChanged(handler);
                PropertyChanged += handler;
            }
        }

        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            Delegate[] invocationList;
            Delegate item;
            int index;

            if (m_propertyChanged != null)
            {
                invocationList = m_propertyChanged.GetInvocationList();
                for (index = 0; index < invocationList.Length; index++)
                {
                    item = invocationList[index];
                    if (item.Method == handler.Method)
                    {
                        PropertyChanged -= (PropertyChangedEventHandler)item;
                    }
                }
            }

        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag makes later calls no-ops; when disposing is false only the flag is set
        /// and the view and properties are left alone.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    view = null;
                    // Setting headerProperties to null afterwards means HeaderProperties returns
                    // null, and reading Enable throws, after disposal.
                    if (headerProperties != null)
                        headerProperties.Dispose();
                    headerProperties = null;
                }
                disposed = true;
            }
        }

        /// <summary>
        /// Only the properties object is created here; View remains null until assigned by the
        /// caller.
        /// </summary>
        public EventsHeaderWrapper()
        {
            headerProperties = new EventsHeaderProperties();
        }
    }
}
