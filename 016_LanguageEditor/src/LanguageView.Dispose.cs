/*
 * Handles property-change notification and teardown for the view. Subscribers are added and
 * removed through a lock-free retry loop on the backing delegate, OnPropertyChanged raises the
 * event from a snapshot of it, and Dispose detaches the view's document handlers, guarded by a
 * flag so repeat calls do nothing.
 */
using Editors;
using Kernel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace LanguageEditor
{
    /// <summary>
    /// Interaction logic for LanguageView.xaml
    /// </summary>
    public partial class LanguageView : Grid, IView, ISelectable, IDisposable, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler current = propertyChanged;
                PropertyChangedEventHandler previous;
                // CompareExchange stores the combined delegate only if the field still holds what
                // was read; otherwise it returns the newer value and the loop retries, so a
                // concurrent subscription is not lost.
                do
                {
                    previous = current;
                    PropertyChangedEventHandler combined = (PropertyChangedEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref propertyChanged, combined, previous);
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
                    current = Interlocked.CompareExchange(ref propertyChanged, reduced, previous);
                }
                while (current != previous);
            }
        }

        void OnPropertyChanged(string name)
        {
            // The local copy keeps a handler removed on another thread after the null check from
            // causing a null invocation.
            PropertyChangedEventHandler handler = propertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(name));
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Later calls return here, so the document handlers are unregistered at most once.
            if (isDisposed)
                return;
            if (disposing)
            {
                if (languageDocument != null)
                {
                    languageDocument.UnregisterOnPropertyChanging(OnDocumentPropertyChanging);
                    languageDocument.UnregisterOnPropertyChanged(OnDocumentPropertyChanged);
                    languageDocument.UnregisterCanEnableLanguage(ValidateLanguageEnable);
                }
            }

            // Set even when disposing is false, so any later call skips cleanup.
            isDisposed = true;
        }
    }
}
