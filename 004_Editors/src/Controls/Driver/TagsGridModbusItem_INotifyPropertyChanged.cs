/*
 * Raises change notifications for the row's setters and manages their subscribers. SetChanging and
 * SetChanged copy the event to a local before the null check, so an unsubscription in between
 * cannot lead to a call on null. The Register methods do nothing while the application is being
 * validated. Before adding, they remove earlier handlers with the same method, so repeated
 * registration leaves a single entry.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;

namespace Editors.Controls.Driver
{
    public partial class TagsGridModbusItem : INotifyPropertyChanged, INotifyPropertyChanging
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected void SetChanged(string prop)
        {
            var pc = PropertyChanged;
            if (pc != null)
                pc(this, new PropertyChangedEventArgs(prop));
        }

        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
                return;
            if (PropertyChanged != null)
                UnregisterOnPropertyChanged(handler);
            PropertyChanged += handler;
        }

        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            // Handlers are matched by method only, so entries for the same method on other target
            // objects are removed too; GetInvocationList returns a copy, so removing inside the
            // loop is allowed.
            if (PropertyChanged != null)
                foreach (Delegate d in PropertyChanged.GetInvocationList())
                    if (d.Method == handler.Method)
                        PropertyChanged -= (PropertyChangedEventHandler)d;
        }
        public event PropertyChangingEventHandler PropertyChanging;
        protected void SetChanging(string prop)
        {
            var pc = PropertyChanging;
            if (pc != null)
                pc(this, new PropertyChangingEventArgs(prop));
        }

        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
                return;
            if (PropertyChanging != null)
                UnregisterOnPropertyChanging(handler);
            PropertyChanging += handler;
        }

        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (PropertyChanging != null)
                foreach (Delegate d in PropertyChanging.GetInvocationList())
                    if (d.Method == handler.Method)
                        PropertyChanging -= (PropertyChangingEventHandler)d;
        }
    }
}
