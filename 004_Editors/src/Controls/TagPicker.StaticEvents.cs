/*
 * A TagPicker control exposes three static hooks that host code fills in: one returns the active
 * editor reference, one decides whether a new tag may be created, and one takes a string-to-string
 * dictionary. Each hook is a static delegate field, so every picker instance shares it, and a
 * custom event wraps each field with lock-free add and remove accessors. The Register methods
 * first take out any handler bound to the same method and then add the new one. Calling Register
 * again with the same method replaces the earlier entry instead of stacking a duplicate. Instances
 * read the hooks through GetActiveViewReference and OnCanCreateNewTag, which fall back to defaults
 * when nothing is registered.
 */
namespace Editors.Controls
{
    using Kernel.Messages;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using WPFHelpers.Controls;

    public partial class TagPicker : UserControl, IDataErrorInfo, INotifyPropertyChanged
    {
        /// <summary>
        /// Signatures for the three static hooks. Only the first two return a value that the picker
        /// reads.
        /// </summary>
        public delegate EditorReference GetActiveViewReferenceHandler();
        public delegate bool CanCreateNewTagHandler();
        public delegate void UpdateScreenTagsDicHandler(Dictionary<string, string> dic);

        /// <summary>
        /// Static backing fields for the hooks, shared by every TagPicker in the process. A handler
        /// registered through one picker is seen by all of them.
        /// </summary>
        private static GetActiveViewReferenceHandler getActiveViewReferenceEvent;
        private static CanCreateNewTagHandler canCreateNewTagEvent;
        private static UpdateScreenTagsDicHandler updateScreenTagsDicEvent;
        private TagBrowserButtonClick OpenTagBrowserDialog;
        private TagBrowserShow OpenTagBrowserDialogReference;
        private TagBrowserClose OpenTagBrowserDialogClosed;
        private OnValidateTag TagValidResult;
        public static readonly DependencyProperty TagPickerErrorMessageProperty;
        public static readonly DependencyProperty TagPickerProperty;
        public static readonly DependencyProperty TagPickerTypeProperty;
        public static readonly DependencyProperty TPHasErrorProperty;
        public static readonly DependencyProperty AcceptTagIndexProperty;
        public static readonly DependencyProperty AdressesITagProperty;
        public static readonly DependencyProperty AcceptsDataTypeProperty;
        public static readonly DependencyProperty AcceptReservedWordsProperty;
        private HashSet<string> excludedATags;
        private string previousName;
        // Fields
        public bool IsValidating;
        public static readonly DependencyProperty ActiveProperty;
        private string tagName = "";
        private string tagType;
        private bool hasError;
        private bool notificInErrorMessage;
        private bool errorControl;
        private bool domainIncorrect;
        private bool tagendsWithDot;
        private bool alreadyValidating;
        private bool hasClosingBracket;
        private bool isOpen;
        private bool isActive;
        private List<string> mesageErrors;
        private Visibility hasGpsLabel;
        private Dictionary<string, string> tagValues;
        private string tagVariable;
        private bool validatePort;
        private string tagDomain;
        private PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// Private event, so outside code can reach this hook only through the Register and
        /// Unregister methods below.
        /// </summary>
        private static event GetActiveViewReferenceHandler GetActiveViewReferenceEvent
        {
            // Lock-free update: read the field and build the combined delegate. CompareExchange
            // stores it only if the field still holds that snapshot. If another thread changed the
            // field in between, the loop retries with the newer value, so neither change is lost.
            add
            {
                GetActiveViewReferenceHandler current;
                GetActiveViewReferenceHandler comparand;
                current = getActiveViewReferenceEvent;
                do
                {
                    comparand = current;
                    current = Interlocked.CompareExchange<GetActiveViewReferenceHandler>(ref TagPicker.getActiveViewReferenceEvent, (GetActiveViewReferenceHandler)Delegate.Combine(comparand, value), comparand);
                }
                while ((object)current != (object)comparand);
            }
            // Same retry loop as add, but it removes value from the snapshot with Delegate.Remove.
            remove
            {
                GetActiveViewReferenceHandler current;
                GetActiveViewReferenceHandler comparand;
                current = getActiveViewReferenceEvent;
                do
                {
                    comparand = current;
                    current = Interlocked.CompareExchange<GetActiveViewReferenceHandler>(ref TagPicker.getActiveViewReferenceEvent, (GetActiveViewReferenceHandler)Delegate.Remove(comparand, value), comparand);
                }
                while ((object)current != (object)comparand);
            }
        }

        /// <summary>
        /// Returns null when no handler is registered, so callers must handle a missing reference.
        /// With several handlers, the delegate call returns the last handler's result.
        /// </summary>
        private static EditorReference GetActiveViewReference()
        {
            if (TagPicker.getActiveViewReferenceEvent != null)
            {
                return TagPicker.getActiveViewReferenceEvent();
            }
            return null;
        }

        /// <summary>
        /// The unregister step runs first, so registering the same method twice leaves one entry,
        /// not two.
        /// </summary>
        public static void RegisterOnGetActiveViewReference(GetActiveViewReferenceHandler handler)
        {
            if (getActiveViewReferenceEvent != null)
            {
                UnregisterOnGetActiveViewReference(handler);
            }
            GetActiveViewReferenceEvent += handler;
        }

        /// <summary>
        /// Matches on MethodInfo only, not on the target object. A handler for the same method
        /// bound to a different instance is removed too. The loop walks the array from
        /// GetInvocationList, which stays unchanged while the event field is updated.
        /// </summary>
        public static void UnregisterOnGetActiveViewReference(GetActiveViewReferenceHandler handler)
        {
            if (TagPicker.getActiveViewReferenceEvent != null)
            {
                Delegate[] invocationList = TagPicker.getActiveViewReferenceEvent.GetInvocationList();
                for (int i = 0; i < invocationList.Length; i++)
                {
                    var del = invocationList[i];
                    // If several entries share the method, each one is removed in turn, because
                    // each del is a distinct delegate taken from the list.
                    if (del.Method == handler.Method)
                    {
                        TagPicker.GetActiveViewReferenceEvent -= (GetActiveViewReferenceHandler)del;
                    }
                }
            }
        }

        /// <summary>
        /// Compares only method names. Any handler whose method has the same name counts as
        /// registered, even if it comes from another class or is an overload. Returns false when
        /// the hook is empty.
        /// </summary>
        public static bool IsGetActiveViewReferenceEventRegistered(GetActiveViewReferenceHandler prospectiveHandler)
        {
            if (TagPicker.getActiveViewReferenceEvent != null)
            {
                Delegate[] invocationList = TagPicker.getActiveViewReferenceEvent.GetInvocationList();
                for (int i = 0; i < invocationList.Length; i++)
                {
                    if (((GetActiveViewReferenceHandler)invocationList[i]).Method.Name == prospectiveHandler.Method.Name)
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        // Events
        public static event CanCreateNewTagHandler CanCreateNewTag
        {
            // Public, unlike the view-reference event, so handlers can also be added directly and
            // skip the replace-by-method rule of RegisterOnCanCreateNewTag.
            add
            {
                CanCreateNewTagHandler current;
                CanCreateNewTagHandler comparand;
                current = canCreateNewTagEvent;
                do
                {
                    comparand = current;
                    current = Interlocked.CompareExchange<CanCreateNewTagHandler>(ref TagPicker.canCreateNewTagEvent, (CanCreateNewTagHandler)Delegate.Combine(comparand, value), comparand);
                }
                while ((object)current != (object)comparand);
            }
            remove
            {
                CanCreateNewTagHandler current;
                CanCreateNewTagHandler comparand;
                current = canCreateNewTagEvent;
                do
                {
                    comparand = current;
                    current = Interlocked.CompareExchange<CanCreateNewTagHandler>(ref TagPicker.canCreateNewTagEvent, (CanCreateNewTagHandler)Delegate.Remove(comparand, value), comparand);
                }
                while ((object)current != (object)comparand);
            }
        }

        /// <summary>
        /// Same replace-then-add sequence as RegisterOnGetActiveViewReference: any handler with the
        /// same method, whatever its target, is dropped before value is added.
        /// </summary>
        public static void RegisterOnCanCreateNewTag(CanCreateNewTagHandler handler)
        {
            if (canCreateNewTagEvent != null)
            {
                UnregisterOnCanCreateNewTag(handler);
            }
            CanCreateNewTag += handler;
        }

        /// <summary>
        /// Removes every entry whose method equals handler's method, working on a snapshot of the
        /// invocation list.
        /// </summary>
        public static void UnregisterOnCanCreateNewTag(CanCreateNewTagHandler handler)
        {
            if (TagPicker.canCreateNewTagEvent != null)
            {
                var invocationList = TagPicker.canCreateNewTagEvent.GetInvocationList();
                for (int i = 0; i < invocationList.Length; i++)
                {
                    var del = invocationList[i];
                    if (del.Method == handler.Method)
                    {
                        CanCreateNewTag -= (CanCreateNewTagHandler)del;
                    }
                }
            }
        }

        /// <summary>
        /// Defaults to true, allowing creation, when no handler is registered. With several
        /// handlers, only the last handler's answer is returned. Example: if handlers returning
        /// false and then true are registered in that order, the result is true.
        /// </summary>
        public bool OnCanCreateNewTag()
        {
            if (TagPicker.canCreateNewTagEvent != null)
            {
                return TagPicker.canCreateNewTagEvent();
            }
            return true;
        }

        /// <summary>
        /// Public static event using the same CompareExchange retry pattern. This file only
        /// registers and unregisters handlers for it and never invokes it.
        /// </summary>
        public static event UpdateScreenTagsDicHandler UpdateScreenTagsDicEvent
        {
            add
            {
                UpdateScreenTagsDicHandler current;
                UpdateScreenTagsDicHandler comparand;
                current = updateScreenTagsDicEvent;
                do
                {
                    comparand = current;
                    current = Interlocked.CompareExchange<UpdateScreenTagsDicHandler>(ref TagPicker.updateScreenTagsDicEvent, (UpdateScreenTagsDicHandler)Delegate.Combine(comparand, value), comparand);
                }
                while ((object)current != (object)comparand);
            }
            remove
            {
                UpdateScreenTagsDicHandler current;
                UpdateScreenTagsDicHandler comparand;
                current = updateScreenTagsDicEvent;
                do
                {
                    comparand = current;
                    current = Interlocked.CompareExchange<UpdateScreenTagsDicHandler>(ref TagPicker.updateScreenTagsDicEvent, (UpdateScreenTagsDicHandler)Delegate.Remove(comparand, value), comparand);
                }
                while ((object)current != (object)comparand);
            }
        }

        /// <summary>
        /// Instance methods, but they change the static field. Registering through any one picker
        /// affects every picker, and the replace-by-method rule holds across instances.
        /// </summary>
        public void RegisterOnUpdateScreenTags(UpdateScreenTagsDicHandler handler)
        {
            if (updateScreenTagsDicEvent != null)
            {
                this.UnregisterOnUpdateScreenTags(handler);
            }
            UpdateScreenTagsDicEvent += handler;
        }

        /// <summary>
        /// Same matching as the other Unregister methods: entries are compared by MethodInfo, and
        /// all matches are removed.
        /// </summary>
        public void UnregisterOnUpdateScreenTags(UpdateScreenTagsDicHandler handler)
        {
            if (updateScreenTagsDicEvent != null)
            {
                Delegate[] invocationList = updateScreenTagsDicEvent.GetInvocationList();
                for (int i = 0; i < invocationList.Length; i++)
                {
                    var del = invocationList[i];
                    if (del.Method == handler.Method)
                    {
                        UpdateScreenTagsDicEvent -= (UpdateScreenTagsDicHandler)del;
                    }
                }
            }
        }
    }
}
