/*
 * Part of a WPF user control for picking tags: it holds static events through which a host
 * application supplies the active screen view, decides whether new tags may be created, and
 * receives screen tag dictionary updates, plus the dependency properties and private state used
 * for tag validation. Because the events are static, a handler registered through any TagPicker
 * applies to every instance. Each Register method first removes subscribers whose method matches
 * the new handler, so registering the same method again replaces it rather than adding a
 * duplicate. The dependency properties expose tag kind, error state and acceptance flags, most
 * with change callbacks.
 */
using Editors.Controls.TagBrowser;
using Editors.tagmanaged;
using Editors.VisioShapes.Visualization;
using Editors.WPFConverters;
using Kernel;
using Kernel.Data;
using Kernel.Data.Values;
using Kernel.Messages;
using Kernel.Plc;
using Kernel.Screen;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace Editors.Controls
{
    public partial class TagPicker : System.Windows.Controls.UserControl, IDataErrorInfo, INotifyPropertyChanged
    {
        private static event GetActiveViewReferenceHandler GetActiveViewReference;

        /// <summary>
        /// Function for getting active screen view from main app
        /// </summary>
        /// <returns></returns>
        static private EditorReference OnGetActiveViewReference()
        {
            // Returns null when no host has registered, so callers must handle a missing view.
            if (GetActiveViewReference != null)
            {
                // With several distinct methods subscribed, a multicast delegate returns only the
                // last handler's result.
                return GetActiveViewReference();
            }

            return null;
        }

        public static void RegisterOnGetActiveViewReference(GetActiveViewReferenceHandler handler)
        {
            if (GetActiveViewReference == null)
                GetActiveViewReference += (handler);
            else
            {
                // Removing the same method before adding keeps it subscribed once, even when
                // Register is called repeatedly.
                UnregisterOnGetActiveViewReference(handler);
                GetActiveViewReference += (handler);
            }
        }
        public static void UnregisterOnGetActiveViewReference(GetActiveViewReferenceHandler handler)
        {
            if (GetActiveViewReference == null)
                return;
            // The loop walks a snapshot array, so unsubscribing inside it does not shift the
            // elements still to be visited.
            var del = GetActiveViewReference.GetInvocationList();
            for (int i = 0; i < del.Length; i++)
            {
                var subscriber = del[i];
                // Matches on MethodInfo alone, ignoring the target object, so the same method
                // bound to another instance is also removed.
                if (subscriber.Method == handler.Method)
                    GetActiveViewReference -= (GetActiveViewReferenceHandler)subscriber;
            }
        }

        public static bool IsGetActiveViewReferenceEventRegistered(GetActiveViewReferenceHandler prospectiveHandler)
        {
            if (GetActiveViewReference == null)
                return false;
            var subscribers = GetActiveViewReference.GetInvocationList();
            for (int i = 0; i < subscribers.Length; i++)
            {
                // Only the method name is compared, a looser test than the MethodInfo match used
                // when unregistering: same-named methods on different types count as registered.
                if ((subscribers[i] as GetActiveViewReferenceHandler).Method.Name == prospectiveHandler.Method.Name)
                    return true;
            }
            return false;
        }

        public static event CanCreateNewTagHandler CanCreateNewTag;

        public static void RegisterOnCanCreateNewTag(CanCreateNewTagHandler handler)
        {
            if (CanCreateNewTag == null)
            {
                CanCreateNewTag += handler;
                return;
            }
            // Same replace-then-add rule as the view handler: a repeated registration of one
            // method leaves a single subscription.
            UnregisterOnCanCreateNewTag(handler);
            CanCreateNewTag += handler;
        }
        public static void UnregisterOnCanCreateNewTag(CanCreateNewTagHandler handler)
        {
            if (CanCreateNewTag == null)
                return;
            var del = CanCreateNewTag.GetInvocationList();
            for(int i = 0; i < del.Length; i++)
            {
                // Matches on MethodInfo alone, as in the view handler's unregister.
                if (del[i].Method == handler.Method)
                    CanCreateNewTag -= (CanCreateNewTagHandler)del[i];
            }
        }

        /// <summary>
        /// Function for checking if TagPicker can create new tags or not
        /// </summary>
        /// <returns></returns>
        public bool OnCanCreateNewTag()
        {
            // With no handler subscribed, creating tags is allowed; with several, only the last
            // handler's answer counts.
            if(CanCreateNewTag != null)
                return CanCreateNewTag();
            return true;
        }

        public static event UpdateScreenTagsDicHandler UpdateScreenTagsDicEvent;

        /// <summary>
        /// Instance method over a static event, so a registration made through one picker is seen
        /// by all pickers.
        /// </summary>
        public void RegisterOnUpdateScreenTags(UpdateScreenTagsDicHandler handler)
        {
            if (UpdateScreenTagsDicEvent == null)
                UpdateScreenTagsDicEvent += (handler);
            else
            {
                UnregisterOnUpdateScreenTags(handler);
                UpdateScreenTagsDicEvent += (handler);
            }
        }
        public void UnregisterOnUpdateScreenTags(UpdateScreenTagsDicHandler handler)
        {
            if (UpdateScreenTagsDicEvent == null)
                return;

            var delegates = UpdateScreenTagsDicEvent.GetInvocationList();
            for (int i = 0; i < delegates.Length; i++)
            {
                var subscriber = delegates[i];
                if (subscriber.Method == handler.Method)
                    UpdateScreenTagsDicEvent -= (UpdateScreenTagsDicHandler)subscriber;
            }
        }

        public bool IsUpdateScreenTagsDicRegistered(UpdateScreenTagsDicHandler prospectiveHandler)
        {
            if (UpdateScreenTagsDicEvent == null)
                return false;
            var subscribers = UpdateScreenTagsDicEvent.GetInvocationList();
            for (int i = 0; i < subscribers.Length; i++)
            {
                // Name-only comparison, as in the view handler check.
                if ((subscribers[i] as UpdateScreenTagsDicHandler).Method.Name == prospectiveHandler.Method.Name)
                    return true;
            }
            return false;
        }

        public static readonly DependencyProperty TagPickerErrorMessageProperty = DependencyProperty.Register(
                "TagPickerErrorMessage",
                typeof(TagPickerErrorMessage),
                typeof(TagPicker), new PropertyMetadata(
                    new PropertyChangedCallback(OnTagPickerErrorMessageChanged)));

        /// <summary>
        /// Same type, default (IndividualTag) and change callback as TagPickerType, so setting
        /// either property runs OnTagPickerTypeChanged.
        /// </summary>
        public static readonly DependencyProperty TagPickerProperty = DependencyProperty.Register(
            "TagPicker",
            typeof(Kernel.Screen.TagType),
            typeof(TagPicker),
            new System.Windows.PropertyMetadata(Kernel.Screen.TagType.IndividualTag, new PropertyChangedCallback(OnTagPickerTypeChanged)));

        public static readonly DependencyProperty TagPickerTypeProperty = DependencyProperty.Register(
            "TagPickerType",
            typeof(Kernel.Screen.TagType),
            typeof(TagPicker),
            new System.Windows.PropertyMetadata(Kernel.Screen.TagType.IndividualTag, new PropertyChangedCallback(OnTagPickerTypeChanged)));

        /// <summary>
        /// No default is given, so it starts false, and OnTPIsCorrectTag runs on each change.
        /// </summary>
        public static readonly DependencyProperty TPHasErrorProperty = DependencyProperty.Register(
            "TPHasError",
            typeof(bool),
            typeof(TagPicker), new PropertyMetadata(new PropertyChangedCallback(OnTPIsCorrectTag)));

        /// <summary>
        /// Starts false; OnAcceptTagIndexChanged runs on each change.
        /// </summary>
        public static readonly DependencyProperty AcceptTagIndexProperty = DependencyProperty.Register(
            "AcceptTagIndex",
            typeof(bool),
            typeof(TagPicker), new PropertyMetadata(false, new PropertyChangedCallback(OnAcceptTagIndexChanged)));

        /// <summary>
        /// Registered without metadata, so no callback fires when the address list changes and the
        /// default is null.
        /// </summary>
        public static readonly DependencyProperty AdressesITagProperty = DependencyProperty.Register(
            "AdressesITag",
            typeof(IEnumerable<Controls.RegisteredAddressITag>),
            typeof(TagPicker));


        /// <summary>
        /// Unlike the other acceptance flags, this one starts true.
        /// </summary>
        public static readonly DependencyProperty AcceptsDataTypeProperty = DependencyProperty.Register(
            "AcceptsDataType",
            typeof(bool),
            typeof(TagPicker),
            new PropertyMetadata(true, new PropertyChangedCallback(OnAcceptsDataTypeChanged)));

        /// <summary>
        /// Starts false; OnAcceptReservedWordChanged runs on each change.
        /// </summary>
        public static readonly DependencyProperty AcceptReservedWordsProperty = DependencyProperty.Register(
            "AcceptReservedWords",
            typeof(bool),
            typeof(TagPicker),
            new PropertyMetadata(false, new PropertyChangedCallback(OnAcceptReservedWordChanged)));

        /// <summary>
        /// Starts empty and uses the default string comparer, so lookups are case-sensitive.
        /// </summary>
        private HashSet<string> reservedWords = new HashSet<string>();
        private string validationMessage;
        /// <summary>
        /// A plain public field, not a dependency property, so it cannot be a binding target and
        /// raises no change notification.
        /// </summary>
        public bool IsValidating;
        /// <summary>
        /// No metadata, so it defaults to false and has no change callback.
        /// </summary>
        public static readonly DependencyProperty ActiveProperty = DependencyProperty.Register(
            "Active",
            typeof(bool),
            typeof(TagPicker));

        string previousTagName;
        string previousPhysicalName;
        bool previousAcceptsDataType;
        bool acceptIndex;
        bool acceptType;
        bool acceptReservedWords;
        bool acceptBit;
        bool forceDBTag;
        bool isDBTag;
        bool tagChanged;
        /// <summary>
        /// Starts false, so no tag counts as correct until one has been checked.
        /// </summary>
        bool lastIsCorrect = false;
        List<string> accessModifierList;
        /// <summary>
        /// Starts Hidden rather than Visible or Collapsed.
        /// </summary>
        Visibility _PreviousVisibility = System.Windows.Visibility.Hidden;
        /// <summary>
        /// Null until assigned.
        /// </summary>
        Dictionary<string, string> MergedTags;
        /// <summary>
        /// Starts as an empty string while physicalName starts null, so checks on the two need
        /// different empty tests.
        /// </summary>
        string tagName = "";
        bool correctTag;
        string physicalName;
    }
}
