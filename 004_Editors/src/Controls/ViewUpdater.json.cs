using System;

namespace Editors.Controls
{
    /// <summary>
    /// Implementation of an event for relaying of the view update 
    /// </summary>
    public abstract partial class ViewUpdater
    {
        /// <summary>
        /// Event handler with user-defined calling signature 
        /// </summary>
        /// <param name="oTag">Reference to item being changed</param>
        public delegate void UpdateView(Kernel.Tag.ITypeString oTag, string oldGroup);

        /// <summary>
        /// Static event instance for all watcher subscriptions
        /// </summary>
        static event UpdateView? OnViewUpdateEvent;

        /// <summary>
        /// Called by item watcher and relayed to all item subscriptions
        /// </summary>
        /// <param name="oTag">Reference to item being changed</param>
        public static void OnUpdateView(Kernel.Tag.ITypeString oTag, string? oldGroup) {
            // With no subscribers this does nothing. oldGroup may be null here: the ! only
            // silences the compiler, so handlers can receive null.
            OnViewUpdateEvent?.Invoke(oTag, oldGroup!);
        }

        /// <summary>
        /// Explicit item subscription to the update view events for a watcher
        /// </summary>
        /// <param name="handler">Event handler for item view updates</param>
        public static void RegisterUpdateView(UpdateView handler) {
            // An empty event cannot hold a duplicate, so the handler is added directly.
            if (OnViewUpdateEvent == null) {
                OnViewUpdateEvent += handler;
            } else {
                // Any copies with the same target and method are removed first, so repeated
                // registration leaves exactly one subscription.
                UnregisterUpdateView(handler);
                OnViewUpdateEvent += handler;
            }
        }

        /// <summary>
        /// Explicit removal of subscription from the update view events
        /// </summary>
        /// <param name="handler">Event handler to remove</param>
        public static void UnregisterUpdateView(UpdateView handler) {
            // Brute-force removal of duplicate subscriptions
            if (OnViewUpdateEvent != null) {
                // GetInvocationList returns a snapshot array, so the event can be changed while
                // looping over it.
                Delegate[] delegate_list = OnViewUpdateEvent.GetInvocationList();
                foreach (Delegate d in delegate_list) {
                    // Target is compared by reference. Static handlers have a null Target and
                    // match on Method alone.
                    if (d.Target == handler.Target && d.Method == handler.Method) {
                        // Each match removes one copy, so every duplicate is gone after the loop.
                        // The event becomes null once the last one is removed.
                        OnViewUpdateEvent -= (UpdateView)d;
                    }
                }
            }
        }


        /// <summary>
        /// Event handler with user-defined calling signature 
        /// </summary>
        /// <param name="tag">Reference to item being changed</param>
        public delegate void UpdateOpenedViewGrid(string tag, string document);

        /// <summary>
        /// Static event instance for all watcher subscriptions
        /// </summary>
        static event UpdateOpenedViewGrid? OnUpdateOpenedViewGridEvent;

        /// <summary>
        /// Called by item watcher and relayed to all item subscriptions
        /// </summary>
        /// <param name="tag">Reference to item being changed</param>
        public static void OnUpdateOpenedViewGrid(string tag, string? document) {
            // document may be null despite the !, and nothing happens without subscribers.
            OnUpdateOpenedViewGridEvent?.Invoke(tag, document!);
        }

        /// <summary>
        /// Explicit item subscription to the update view events for a watcher
        /// </summary>
        /// <param name="handler">Event handler for item view updates</param>
        public static void RegisterUpdateOpenedViewGridEvent(UpdateOpenedViewGrid handler) {
            if (OnUpdateOpenedViewGridEvent == null) {
                OnUpdateOpenedViewGridEvent += handler;
            } else {
                // Existing copies are removed first, so the handler stays subscribed exactly once.
                UnregisterUpdateOpenedViewGridEvent(handler);
                OnUpdateOpenedViewGridEvent += handler;
            }
        }

        /// <summary>
        /// Explicit removal of subscription from the update view events
        /// </summary>
        /// <param name="handler">Event handler to remove</param>
        public static void UnregisterUpdateOpenedViewGridEvent(UpdateOpenedViewGrid handler) {
            // Brute-force removal of duplicate subscriptions
            if (OnUpdateOpenedViewGridEvent != null) {
                // The loop walks a snapshot, so removing entries inside it is allowed.
                Delegate[] delegate_list = OnUpdateOpenedViewGridEvent.GetInvocationList();
                for (int i = 0; i < delegate_list.Length; i++) {
                    Delegate d = delegate_list[i];
                    if (d.Target == handler.Target && d.Method == handler.Method) {
                        OnUpdateOpenedViewGridEvent -= (UpdateOpenedViewGrid)d;
                    }
                }
            }
        }
    }
}
