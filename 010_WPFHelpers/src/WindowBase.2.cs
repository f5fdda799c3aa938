/*
 * Serves as a window base class with property-change notification, where derived windows call
 * SetChanged to raise PropertyChanged. The event's add and remove accessors update the handler
 * field without locks, retrying until no other thread has changed it meanwhile.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Threading;

namespace WPFHelpers
{
    public class WindowBase : Window, INotifyPropertyChanged
    {
        public bool ShowDialogBool() {
            return (bool)ShowDialog();
        }

        PropertyChangedEventHandler propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged {
            add {
                var cmp = propertyChanged;
                PropertyChangedEventHandler comparand, newHandler;
                // CompareExchange stores newHandler only if the field still holds comparand and
                // returns what it found, so a mismatch means another thread got in first and the
                // combine is redone.
                do {
                    comparand = cmp;
                    newHandler = (PropertyChangedEventHandler)Delegate.Combine(comparand, value);
                    cmp = Interlocked.CompareExchange(ref propertyChanged, newHandler, comparand);
                } while (cmp != comparand);
            }
            remove {
                var cmp = propertyChanged;
                PropertyChangedEventHandler comparand, newHandler;
                do {
                    comparand = cmp;
                    newHandler = (PropertyChangedEventHandler)Delegate.Remove(comparand, value);
                    cmp = Interlocked.CompareExchange(ref propertyChanged, newHandler, comparand);
                } while (cmp != comparand);
            }
        }

        /// <summary>
        /// Raises PropertyChanged with the given property name; with no subscribers nothing
        /// happens.
        /// </summary>
        protected void SetChanged(string prop) {
            if (propertyChanged != null) {
                propertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }

    }
}
