/*
 * Provides two process-wide notification channels: one tells listeners that a tag's view changed,
 * passing its old group, and one asks opened view grids to refresh for a tag and document.
 * Listeners attach through the Register methods, raisers call the On methods, and the Unregister
 * methods detach. Registering first removes any entry with the same target and method, so repeated
 * registration leaves a single entry.
 */
using System;
using Kernel;

namespace Editors.Controls {
    public abstract class ViewUpdater {
        public delegate void UpdateView(Kernel.Tag.ITypeString oTag, string oldGroup);

        public delegate void UpdateOpenedViewGrid(string tag, string document);

        /// <summary>
        /// Static, so each registered handler and its target object stay referenced until
        /// unregistered.
        /// </summary>
        private static event UpdateView UpdateViewhandler;
        private static event UpdateOpenedViewGrid UpdateOpenedViewGridHandler;

        /// <summary>
        /// Invokes every registered handler in list order; with none registered it does nothing.
        /// </summary>
        public static void OnUpdateView(Kernel.Tag.ITypeString oTag, string oldGroup){
            if (UpdateViewhandler != null)
            {
                UpdateViewhandler(oTag, oldGroup);
            }
        }

        public static void RegisterUpdateView(UpdateView handler)
        {
            if (UpdateViewhandler == null)
            {
                UpdateViewhandler += handler;
            }
            else
            {
                // Dropping matching entries first means registering the same method on the same
                // instance twice still runs it once per raise.
                UnregisterUpdateView(handler);
                UpdateViewhandler += handler;
            }
        }

        public static void UnregisterUpdateView(UpdateView handler)
        {
            if (UpdateViewhandler != null)
            {
                Delegate[] delegateList = UpdateViewhandler.GetInvocationList();
                for (int i = 0; i < delegateList.Length; i++)
                {
                    Delegate d = delegateList[i];
                    // Matches on target object and method rather than delegate identity, so a
                    // newly built delegate for the same instance method finds the registered one.
                    if (d.Target == handler.Target && d.Method == handler.Method)
                    {
                        UpdateViewhandler -= (UpdateView)d;
                    }
                }
            }
        }

        public static void OnUpdateOpenedViewGrid(string tag, string document){
            if (UpdateOpenedViewGridHandler != null)
            {
                UpdateOpenedViewGridHandler(tag, document);
            }
        }

        public static void RegisterUpdateOpenedViewGridEvent(UpdateOpenedViewGrid handler)
        {
            if (UpdateOpenedViewGridHandler == null)
            {
                UpdateOpenedViewGridHandler += handler;
            }
            else
            {
                UnregisterUpdateOpenedViewGridEvent(handler);
                UpdateOpenedViewGridHandler += handler;
            }
        }

        public static void UnregisterUpdateOpenedViewGridEvent(UpdateOpenedViewGrid handler)
        {
            if (UpdateOpenedViewGridHandler != null)
            {
                Delegate[] delegateList = UpdateOpenedViewGridHandler.GetInvocationList();
                for (int i = 0; i < delegateList.Length; i++)
                {
                    Delegate d = delegateList[i];
                    if (d.Target == handler.Target && d.Method == handler.Method)
                    {
                        // Removing handler hits the same entry as d, because delegate removal also
                        // compares target and method.
                        UpdateOpenedViewGridHandler -= handler;
                    }
                }
            }
        }
    }
}
