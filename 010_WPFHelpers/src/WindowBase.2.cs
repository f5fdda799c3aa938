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
            // The cast expects a non-null dialog result.
            return (bool)ShowDialog();
        }

        PropertyChangedEventHandler cj;

        public event PropertyChangedEventHandler PropertyChanged {
            add {
                var cmp = cj;
                PropertyChangedEventHandler newparamz, paramzFinal;
                // Compare-and-swap loop: retries when another thread changed the handler list in
                // between, so concurrent add and remove calls never drop a handler.
                do {
                    newparamz = cmp;
                    paramzFinal = (PropertyChangedEventHandler)Delegate.Combine(newparamz, value);
                    cmp = Interlocked.CompareExchange(ref cj, paramzFinal, newparamz);
                } while (cmp != newparamz);
            }
            remove {
                var cmp = cj;
                PropertyChangedEventHandler newparamz, paramzFinal;
                do {
                    newparamz = cmp;
                    paramzFinal = (PropertyChangedEventHandler)Delegate.Remove(newparamz, value);
                    cmp = Interlocked.CompareExchange(ref cj, paramzFinal, newparamz);
                } while (cmp != newparamz);
            }
        }

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        protected void SetChanged(string prop) {
            if (cj != null) {
                cj(this, new PropertyChangedEventArgs(prop));
            }
        }

    }
}
