/*
 * Keeps, for each engine's listener rule, a cached set of the project's tags and dynamic vectors
 * that the rule accepts, and tells the engine's handlers when tags enter or leave that set. Sets
 * are built by walking manager snapshots recursively, and are updated when dynamic vector elements
 * are added, removed or cleared, or when a manager's file changes. The dynamic vector methods find
 * vectors through the name map m_dDynVectors, add or remove elements, and then notify listeners,
 * the redundancy callbacks and the owning file. The s_listeners lock guards both the listener list
 * and each listener's Tags list. Rule scans and handler calls run outside that lock, on copies
 * taken under it. On removal, listeners are told before the element leaves its vector; on
 * addition, only after the element is in place and its properties are set.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Kernel.Engine;
using Kernel.Helpers;
using ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Tag
{
    /// <summary>
    /// Engines' tag sets (listener rules), dynamic vectors at run time and the events other parts
    /// (gRPC service, web API, redundancy, editors) register on.
    /// </summary>
    public partial class TagManager
    {
        #region Delegates
        /// <summary>
        /// These are the signatures of the static callbacks below. Each backing field is multicast:
        /// Register appends a handler, and Unregister removes the last occurrence of that same
        /// delegate, so a handler registered twice fires twice.
        /// </summary>
        public delegate void AddDynamicTagToRedundant(string tagName, Dictionary<string, object> properties);
        public delegate void ClearDynamicTagToRedundant(string tagName);
        public delegate void RemoveDynamicTagToRedundant(string tagName, int index);
        public delegate void CommunicationChanged(string tagName);
        public delegate void RemoveEventSubscribe(IEvent ev);
        public delegate void OnTagManagerReloadedHandler(string name);
        public delegate void UpdateTagPickerFeederHandler(string name, string type, string document);
        public delegate void OnTagRemovedHandler(string[] tags, ServiceCommonTypes.Tags.ActionType action);
        public delegate void UpdateTagsAlarmEventHandler(ITag tag, Kernel.Alarm.AlarmFields field, bool isFirst);
        public delegate void UpdateTagsAlarmEnabledHandler(string tagName, int alarmId, bool enabled);
        #endregion

        #region Events
        /// <summary>
        /// These fields are shared by all managers and stay null until a handler registers. The
        /// raising code in this file checks for null before invoking.
        /// </summary>
        private static AddDynamicTagToRedundant s_addDynamicTagToRedundant;
        private static ClearDynamicTagToRedundant s_clearDynamicTagToRedundant;
        private static RemoveDynamicTagToRedundant s_removeDynamicTagToRedundant;
        private static CommunicationChanged s_communicationChanged;
        private static OnTagManagerReloadedHandler s_onTagManagerReloaded;
        private static UpdateTagPickerFeederHandler s_onUpdateTagPickerFeeder;
        private static OnTagRemovedHandler s_onTagRemoved;
        private static UpdateTagsAlarmEventHandler s_updateTagsAlarm;
        private static UpdateTagsAlarmEnabledHandler s_updateTagsAlarmEnabled;

        /// <summary>Called by a tag property for each event it drops (the gRPC service forgets the subscription).</summary>
        public static RemoveEventSubscribe RemoveEventSubscribeEvent = delegate { };

        /// <summary>
        /// Each Register/Unregister pair only combines or removes delegates on its field and does
        /// nothing else.
        /// </summary>
        public static void RegisterAddDynamicTagToRedundantEvent(AddDynamicTagToRedundant handler) { s_addDynamicTagToRedundant += handler; }
        public static void UnregisterAddDynamicTagToRedundantEvent(AddDynamicTagToRedundant handler) { s_addDynamicTagToRedundant -= handler; }
        public static void RegisterClearDynamicTagToRedundantEvent(ClearDynamicTagToRedundant handler) { s_clearDynamicTagToRedundant += handler; }
        public static void UnregisterClearDynamicTagToRedundantEvent(ClearDynamicTagToRedundant handler) { s_clearDynamicTagToRedundant -= handler; }
        public static void RegisterRemoveDynamicTagToRedundantEvent(RemoveDynamicTagToRedundant handler) { s_removeDynamicTagToRedundant += handler; }
        public static void UnregisterRemoveDynamicTagToRedundantEvent(RemoveDynamicTagToRedundant handler) { s_removeDynamicTagToRedundant -= handler; }
        public static void RegisterCommunicationChangedEvent(CommunicationChanged handler) { s_communicationChanged += handler; }
        public static void UnregisterCommunicationChangedEvent(CommunicationChanged handler) { s_communicationChanged -= handler; }
        /// <summary>
        /// RemoveEventSubscribeEvent starts with an empty anonymous delegate that Unregister can
        /// never remove. It therefore stays non-null, and callers may invoke it without a null
        /// check.
        /// </summary>
        public static void RegisterRemoveEventSubscribeEvent(RemoveEventSubscribe handler) { RemoveEventSubscribeEvent += handler; }
        public static void UnregisterRemoveEventSubscribeEvent(RemoveEventSubscribe handler) { RemoveEventSubscribeEvent -= handler; }
        public static void RegisterOnTagManagerReloaded(OnTagManagerReloadedHandler handler) { s_onTagManagerReloaded += handler; }
        public static void UnregisterOnTagManagerReloaded(OnTagManagerReloadedHandler handler) { s_onTagManagerReloaded -= handler; }
        public static void RegisterOnUpdateTagPickerFeeder(UpdateTagPickerFeederHandler handler) { s_onUpdateTagPickerFeeder += handler; }
        public static void UnregisterOnUpdateTagPickerFeeder(UpdateTagPickerFeederHandler handler) { s_onUpdateTagPickerFeeder -= handler; }
        public static void RegisterOnTagRemoved(OnTagRemovedHandler handler) { s_onTagRemoved += handler; }
        public static void UnregisterOnTagRemoved(OnTagRemovedHandler handler) { s_onTagRemoved -= handler; }
        public static void RegisterUpdateTagsAlarmEvent(UpdateTagsAlarmEventHandler handler) { s_updateTagsAlarm += handler; }
        public static void UnregisterUpdateTagsAlarmEvent(UpdateTagsAlarmEventHandler handler) { s_updateTagsAlarm -= handler; }
        public static void RegisterUpdateTagsAlarmEnabled(UpdateTagsAlarmEnabledHandler handler) { s_updateTagsAlarmEnabled += handler; }
        public static void UnregisterUpdateTagsAlarmEnabled(UpdateTagsAlarmEnabledHandler handler) { s_updateTagsAlarmEnabled -= handler; }

        /// <summary>
        /// Sends one removed member to the OnTagRemoved handlers as a one-element name array with
        /// action Delete. It is a no-op when nothing is registered.
        /// </summary>
        private static void RaiseTagRemoved(AbstractTypeString member)
        {
            // The field is copied to a local first, so an Unregister between the null check and
            // the call cannot leave a null delegate to invoke.
            OnTagRemovedHandler handler = s_onTagRemoved;
            if (handler == null)
                return;
            // Picks the reported name by type, testing in order: a tag gives its Name value, a
            // manager its Name, a dynamic vector its full name, and anything else its AtomicName.
            string name = member is ITag tag ? tag.Name.ValueString : member is TagManager m ? m.Name : member is DynamicVector dv ? GetVectorFullName(dv) : member.AtomicName;
            try
            {
                // A throwing handler is logged and swallowed, so the removal that raised the event
                // still completes.
                handler(new[] { name }, ServiceCommonTypes.Tags.ActionType.Delete);
            }
            catch (Exception ex)
            {
                Logger.Log(MessageSeverity.Error, "TagManager.OnTagRemoved: " + ex.Message);
            }
        }

        /// <summary>Tells the editors that a manager was reloaded (they refresh their views).</summary>
        internal static void RaiseTagManagerReloaded(string name)
        {
            // Unlike RaiseTagRemoved, exceptions from these handlers are not caught and reach the
            // caller.
            s_onTagManagerReloaded?.Invoke(name);
        }

        /// <summary>Tells the tag pickers about a new tag.</summary>
        internal static void RaiseUpdateTagPickerFeeder(string name, string type, string document)
        {
            s_onUpdateTagPickerFeeder?.Invoke(name, type, document);
        }
        #endregion

        #region Listeners (engines)
        /// <summary>The tag set of one engine: its rule and the handlers told about tags added or removed.</summary>
        private sealed class Listener
        {
            /// <summary>
            /// AddListener replaces Rule with the newest matching rule object, and that object is
            /// the sender of every change event.
            /// </summary>
            public IListenerRule Rule;
            /// <summary>
            /// Holds the multicast handlers of every engine registered under an equivalent rule.
            /// </summary>
            public NotifyCollectionChangedEventHandler Changed;
            /// <summary>
            /// The cached accepted set. It is read and replaced only under the s_listeners lock,
            /// and is replaced wholesale rather than mutated during rebuilds.
            /// </summary>
            public List<ITypeString> Tags = new List<ITypeString>();
        }

        /// <summary>
        /// Serves both as the list of all engine listeners and as the lock object for it and every
        /// Listener.Tags.
        /// </summary>
        private static readonly List<Listener> s_listeners = new List<Listener>();

        /// <summary>Rules are matched by name and value: an engine may build a new rule object for the same set.</summary>
        private static Listener FindListener(IListenerRule rule, bool create)
        {
            // A null rule yields null, which makes every public caller return silently.
            if (rule == null)
                return null;
            lock (s_listeners)
            {
                foreach (Listener l in s_listeners)
                {
                    // A rule matches by identity, or by equal Name together with equal
                    // Value.ToString(). Two null values match. Values 5 and "5" also match,
                    // because both print as "5".
                    if (ReferenceEquals(l.Rule, rule) || (l.Rule.Name == rule.Name && Equals(l.Rule.Value?.ToString(), rule.Value?.ToString())))
                        return l;
                }
                // Lookups for removal pass create false, so unregistering an unknown rule never
                // creates a listener.
                if (!create)
                    return null;
                Listener listener = new Listener { Rule = rule };
                s_listeners.Add(listener);
                return listener;
            }
        }

        /// <summary>Registers an engine's rule; its tag set is built now and after every Init.</summary>
        public static void AddListener(IListenerRule rule)
        {
            // Reuses an equivalent listener if one exists, so handlers registered earlier for an
            // equal rule are kept.
            Listener listener = FindListener(rule, true);
            if (listener == null)
                return;
            lock (s_listeners)
            {
                listener.Rule = rule;
                // The full project scan runs while s_listeners is held, so other listener
                // operations wait until it ends.
                listener.Tags = CollectForRule(rule);
            }
        }

        public static void RemoveListener(IListenerRule rule)
        {
            Listener listener = FindListener(rule, false);
            if (listener == null)
                return;
            lock (s_listeners)
            {
                // Removing the listener also drops every handler registered on it.
                s_listeners.Remove(listener);
            }
        }

        /// <summary>The handler receives Add/Remove with one item: the list of the tags (ITypeString) that came or went.</summary>
        public static void RegisterCollectionChanged(IListenerRule rule, NotifyCollectionChangedEventHandler handler)
        {
            Listener listener = FindListener(rule, true);
            if (listener == null)
                return;
            lock (s_listeners)
            {
                // The set is built only when it is empty. An existing non-empty set is kept, while
                // a rule that accepts nothing is rescanned on every registration.
                if (listener.Tags.Count == 0)
                    listener.Tags = CollectForRule(rule);
                listener.Changed += handler;
            }
        }

        public static void UnregisterCollectionChanged(IListenerRule rule, NotifyCollectionChangedEventHandler handler)
        {
            Listener listener = FindListener(rule, false);
            if (listener == null)
                return;
            lock (s_listeners)
            {
                listener.Changed -= handler;
            }
        }

        /// <summary>The tags and dynamic vectors of the project that the rule accepts.</summary>
        public static IList<ITypeString> RetrieveEngineTags(IListenerRule rule)
        {
            // Creates the listener if it is missing, so calling this also registers the rule. The
            // scan runs outside the lock, and only the swap of the set happens inside it.
            Listener listener = FindListener(rule, true);
            List<ITypeString> tags = CollectForRule(rule);
            if (listener != null)
            {
                lock (s_listeners)
                {
                    listener.Tags = tags;
                }
            }
            // Returns a copy, so callers cannot alter the cached set.
            return new List<ITypeString>(tags);
        }

        /// <summary>The tags of the engine registered under the name; without one, the tags whose server is that name.</summary>
        public static IList<ITypeString> RetrieveEngineTags(string engineName)
        {
            IListenerRule rule = null;
            lock (s_listeners)
            {
                // Takes the first listener whose rule name equals engineName, ignoring case.
                rule = s_listeners.FirstOrDefault(l => string.Equals(l.Rule.Name, engineName, StringComparison.OrdinalIgnoreCase))?.Rule;
            }
            // Without a match, a CommListenerRule built from the name is used for this one scan
            // and is not stored as a listener.
            return CollectForRule(rule ?? new CommListenerRule(engineName, engineName));
        }

        /// <summary>
        /// Walks snapshots of the managers and their members, so managers changing during the scan
        /// do not break enumeration. A null rule gives an empty list.
        /// </summary>
        private static List<ITypeString> CollectForRule(IListenerRule rule)
        {
            List<ITypeString> result = new List<ITypeString>();
            if (rule == null)
                return result;
            foreach (TagManager manager in ManagersSnapshot())
            {
                foreach (AbstractTypeString member in manager.Snapshot())
                    CollectForRule(rule, member, result);
            }
            return result;
        }

        /// <summary>
        /// Recursive walk. A tag is tested itself. A dynamic vector is tested itself and then its
        /// elements. A nested manager (an instance) and any other vector contribute only their
        /// members. Other types are ignored.
        /// </summary>
        private static void CollectForRule(IListenerRule rule, object item, List<ITypeString> result)
        {
            try
            {
                switch (item)
                {
                    case ITag tag:
                        if (rule.IsValid(tag))
                            result.Add(tag);
                        break;
                    // DynamicVector must be matched before AbstractVector, or a dynamic vector
                    // itself could never be accepted.
                    case DynamicVector dv:
                        if (rule.IsValid(dv))
                            result.Add(dv);
                        foreach (AbstractTypeString element in VectorElements(dv))
                            CollectForRule(rule, element, result);
                        break;
                    case TagManager manager:
                        foreach (AbstractTypeString member in manager.Snapshot())
                            CollectForRule(rule, member, result);
                        break;
                    case AbstractVector vector:
                        foreach (AbstractTypeString element in VectorElements(vector))
                            CollectForRule(rule, element, result);
                        break;
                }
            }
            catch (Exception ex)
            {
                // An exception ends only this subtree's walk. Tags already added to result stay
                // there, and the caller's loop continues.
                Logger.Log(MessageSeverity.Error, "TagManager listener " + rule.Name + ": " + ex.Message);
            }
        }

        /// <summary>After Init/Reset every listener gets its set again.</summary>
        private static void RebuildListeners()
        {
            // Copies the list under the lock and scans without it, taking the lock again only to
            // swap each set. No change events are raised, so handlers are not told of the
            // difference.
            List<Listener> listeners;
            lock (s_listeners)
            {
                listeners = s_listeners.ToList();
            }
            foreach (Listener l in listeners)
            {
                List<ITypeString> tags = CollectForRule(l.Rule);
                lock (s_listeners)
                {
                    l.Tags = tags;
                }
            }
        }

        /// <summary>Tells each engine whose rule accepts some of the item's tags that they were added or removed.</summary>
        private static void NotifyListeners(object item, bool added)
        {
            List<Listener> listeners;
            lock (s_listeners)
            {
                listeners = s_listeners.ToList();
            }
            foreach (Listener l in listeners)
            {
                // Only the part of item's subtree that this listener's rule accepts counts, and
                // listeners that accept nothing in it are skipped.
                List<ITypeString> changed = new List<ITypeString>();
                CollectForRule(l.Rule, item, changed);
                if (changed.Count == 0)
                    continue;
                NotifyCollectionChangedEventHandler handler;
                lock (s_listeners)
                {
                    // On add, tags already held are not appended twice. On removal, every tag
                    // found in the subtree leaves the set.
                    if (added)
                        l.Tags.AddRange(changed.Where(t => !l.Tags.Contains(t)));
                    else
                        l.Tags.RemoveAll(t => changed.Contains(t));
                    // The handler is read under the lock but invoked after it is released, so a
                    // slow handler does not hold up other listener operations.
                    handler = l.Changed;
                }
                RaiseCollectionChanged(l, handler, added, changed);
            }
        }

        /// <summary>Tells the listeners that held the tags before a change of communication that they left.</summary>
        private static void NotifyListenersRemoved(Dictionary<Listener, List<ITypeString>> before)
        {
            // Takes the per-listener map built by ListenersHolding before a change and rechecks
            // each held tag against the rule. For example, with A and B held before and only A
            // accepted now, gone is [B].
            foreach (KeyValuePair<Listener, List<ITypeString>> kv in before)
            {
                List<ITypeString> now = new List<ITypeString>();
                foreach (ITypeString t in kv.Value)
                    CollectForRule(kv.Key.Rule, t, now);
                // Only the tags no longer accepted are reported. Tags newly accepted are not
                // looked for here.
                List<ITypeString> gone = kv.Value.Where(t => !now.Contains(t)).ToList();
                if (gone.Count == 0)
                    continue;
                NotifyCollectionChangedEventHandler handler;
                lock (s_listeners)
                {
                    kv.Key.Tags.RemoveAll(t => gone.Contains(t));
                    handler = kv.Key.Changed;
                }
                RaiseCollectionChanged(kv.Key, handler, false, gone);
            }
        }

        /// <summary>
        /// A tag file saved at run time may carry changed communications (tags appended to a driver or database
        /// document): each listener gets the file's tags its rule now accepts and loses those it no longer does.
        /// </summary>
        private static void NotifyListenersOfManager(TagManager manager)
        {
            // Acts only when this exact object is the manager registered under its name, so a copy
            // that is not registered leaves the listeners alone.
            if (!s_managers.ContainsKey(manager.Name) || !ReferenceEquals(s_managers[manager.Name], manager))
                return;
            List<Listener> listeners;
            lock (s_listeners)
            {
                listeners = s_listeners.ToList();
            }
            foreach (Listener l in listeners)
            {
                List<ITypeString> now = new List<ITypeString>();
                CollectForRule(l.Rule, manager, now);
                List<ITypeString> added, gone;
                NotifyCollectionChangedEventHandler handler;
                lock (s_listeners)
                {
                    // Hash sets keep membership tests cheap for large sets.
                    HashSet<ITypeString> held = new HashSet<ITypeString>(l.Tags);
                    HashSet<ITypeString> taken = new HashSet<ITypeString>(now);
                    added = now.Where(t => !held.Contains(t)).ToList();
                    // Only held tags located inside this manager can be gone. With {A here, X
                    // elsewhere} held and {C} accepted now, added is [C], gone is [A], and X
                    // stays.
                    gone = l.Tags.Where(t => !taken.Contains(t) && t is AbstractTypeString a && IsInside(a, manager)).ToList();
                    l.Tags.RemoveAll(t => gone.Contains(t));
                    l.Tags.AddRange(added);
                    handler = l.Changed;
                }
                // The Remove event is raised before the Add event, each carrying only its own
                // list.
                if (gone.Count > 0)
                    RaiseCollectionChanged(l, handler, false, gone);
                if (added.Count > 0)
                    RaiseCollectionChanged(l, handler, true, added);
            }
        }

        /// <summary>
        /// Records, for every listener, the tags inside item that its rule accepts right now.
        /// Listeners with none are left out, and the map serves as the before state for
        /// NotifyListenersRemoved.
        /// </summary>
        private static Dictionary<Listener, List<ITypeString>> ListenersHolding(object item)
        {
            Dictionary<Listener, List<ITypeString>> result = new Dictionary<Listener, List<ITypeString>>();
            List<Listener> listeners;
            lock (s_listeners)
            {
                listeners = s_listeners.ToList();
            }
            foreach (Listener l in listeners)
            {
                List<ITypeString> held = new List<ITypeString>();
                CollectForRule(l.Rule, item, held);
                if (held.Count > 0)
                    result[l] = held;
            }
            return result;
        }

        /// <summary>
        /// Raises one event per change. The sender is the listener's current rule object.
        /// </summary>
        private static void RaiseCollectionChanged(Listener listener, NotifyCollectionChangedEventHandler handler, bool added, List<ITypeString> tags)
        {
            if (handler == null)
                return;
            try
            {
                // Casting the list to object selects the single-item constructor, so the event
                // carries one item that is the whole list, not a list of changed items.
                NotifyCollectionChangedEventArgs args = new NotifyCollectionChangedEventArgs(
                    added ? NotifyCollectionChangedAction.Add : NotifyCollectionChangedAction.Remove, (object)(IList<ITypeString>)tags);
                handler(listener.Rule, args);
            }
            catch (Exception ex)
            {
                // A throwing handler is logged, and the caller goes on to the next listener.
                Logger.Log(MessageSeverity.Error, "TagManager listener " + listener.Rule.Name + ": " + ex.Message);
            }
        }
        #endregion

        #region Dynamic vectors
        /// <summary>
        /// Names are compared ignoring case. Null and empty names are never stored.
        /// </summary>
        private static readonly HashSet<string> s_pendingReloadChangedTags = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Notes that the structure of a tag changed (a dynamic vector grew or shrank); cached lookups reload.</summary>
        public static void AddPendingReloadChangedTags(string tagName)
        {
            if (string.IsNullOrEmpty(tagName))
                return;
            lock (s_pendingReloadChangedTags)
            {
                s_pendingReloadChangedTags.Add(tagName);
            }
            // The version counter is bumped outside the set's lock, once per call, even when the
            // name was already pending.
            s_savedVersion++;
        }

        /// <summary>The dynamic vector of a name (registered full name, or any name that resolves to one).</summary>
        public static DynamicVector GetDynamicVector(string vectorName)
        {
            // Blank or null names give null. The name is trimmed, one leading "@" is dropped, and
            // the result is looked up upper-cased, so " @Line.Vec " is looked up as "LINE.VEC".
            if (string.IsNullOrWhiteSpace(vectorName))
                return null;
            string name = vectorName.Trim();
            if (name.StartsWith("@"))
                name = name.Substring(1);
            DynamicVector vector;
            if (m_dDynVectors.TryGetValue(name.ToUpper(), out vector))
                return vector;
            // Falls back to general name resolution. Anything found that is not a dynamic vector
            // becomes null.
            return ResolveName(name) as DynamicVector;
        }

        /// <summary>The Size1 property of a dynamic vector (its element count).</summary>
        public static ITagProperty GetDynamicVectorSize(string name)
        {
            DynamicVector vector = GetDynamicVector(name);
            // Null when the name is not a dynamic vector.
            return vector?.Size1;
        }

        /// <summary>Number of elements of a dynamic vector, -1 when the name is none.</summary>
        public static int DynamicLength(string tagName)
        {
            DynamicVector vector = GetDynamicVector(tagName);
            // -1 separates an unknown name from an existing empty vector, which gives 0.
            return vector == null ? -1 : vector.Count;
        }

        /// <summary>Number of atomic tags one new element adds (licence check before adding).</summary>
        public static int GetDynamicTagSampleLength(string vectorName)
        {
            // Gives 0 for an unknown vector and 1 for a vector of plain tags. For a data type it
            // gives the definition's flat tag count, at least 1: 3 flat tags give 3, none or a
            // missing definition give 1.
            DynamicVector vector = GetDynamicVector(vectorName);
            if (vector == null)
                return 0;
            if (!TagFactory.IsUDT(vector.StringType))
                return 1;
            TagManager type = GetManager(vector.StringType, true);
            return type == null ? 1 : Math.Max(1, type.FlatTags.Count);
        }

        /// <summary>Adds one element to the vector (an instance for a vector of a data type) and returns it.</summary>
        public static ITypeString AddTagToDynamicVector(DynamicVector vector, bool isUDT, bool isImport, bool canPauseUnpause)
        {
            // This overload always sends the addition to the redundant server and never saves the
            // owning file.
            if (vector == null)
                return null;
            AbstractTypeString element = CreateElement(vector, isUDT);
            if (element == null)
                return null;
            AddElement(vector, element, null, true);
            return element;
        }

        /// <summary>Adds an element for a recipe load (no redundancy message: the recipe is applied on both servers).</summary>
        public static ITypeString AddTagToDynamicVectorFromRecipe(DynamicVector vector)
        {
            // Neither sends to the redundant server nor saves the owning file.
            if (vector == null)
                return null;
            AbstractTypeString element = CreateElement(vector, false);
            if (element == null)
                return null;
            AddElement(vector, element, null, false);
            return element;
        }

        /// <summary>
        /// Adds an element to the named vector, sets the given properties (name to value, on the element or
        /// its members "Member.Property") and returns its index; -1 when the name is no dynamic vector.
        /// </summary>
        public static int AddTagToDynamicVector(string vectorName, Dictionary<string, object> properties, bool isUDT, bool isImport,
                                                bool canPauseUnpause, bool canSaveManager, bool sendToRedundant = true)
        {
            // Returns -1 both for an unknown vector and when no element can be created. The owning
            // file is saved only when canSaveManager is set.
            DynamicVector vector = GetDynamicVector(vectorName);
            if (vector == null)
                return -1;
            AbstractTypeString element = CreateElement(vector, isUDT);
            if (element == null)
                return -1;
            int index = AddElement(vector, element, properties, sendToRedundant);
            if (canSaveManager)
                SaveOwner(vector);
            return index;
        }

        public static int AddTagToDynamicVector(string vectorName, Dictionary<string, object> properties, bool canPauseUnpause = true, bool canSaveManager = true)
        {
            // Convenience form: it always sends the addition to the redundant server.
            return AddTagToDynamicVector(vectorName, properties, false, false, canPauseUnpause, canSaveManager, true);
        }

        private static AbstractTypeString CreateElement(DynamicVector vector, bool isUDT)
        {
            // The element kind follows the vector's StringType. A data type yields an instance of
            // its definition manager, and any other type yields a TagFactory tag. A missing
            // definition or a non-AbstractTypeString result gives null.
            string type = vector.StringType;
            object created;
            if (TagFactory.IsUDT(type))
            {
                TagManager definition = GetManager(type, true);
                created = definition?.CreateInstance();
            }
            else
            {
                created = new TagFactory().Create(type);
            }
            return created as AbstractTypeString;
        }

        private static int AddElement(DynamicVector vector, AbstractTypeString element, Dictionary<string, object> properties, bool sendToRedundant)
        {
            int index;
            // Adding and reading Count under the vector's lock makes index the position of this
            // element, even with other adders using the same lock.
            lock (vector)
            {
                vector.Add(element);
                index = vector.Count - 1;
            }
            // A new instance is rebound, and its nested dynamic vectors are keyed so names inside
            // it resolve at once.
            if (element is TagManager instance)
            {
                instance.Rebind();
                foreach (DynamicVector nested in instance.FlatDynamicVectors)
                    m_dDynVectors[DynamicVectorKey(nested)] = nested;
            }
            string fullName = GetVectorFullName(vector);
            // The vector is keyed again under its current key after growing.
            m_dDynVectors[DynamicVectorKey(vector)] = vector;
            // Properties are set before listeners are told, so an engine that reads the new tags
            // already finds these values.
            if (properties != null)
                SetValueToTagProperties(fullName, index, properties);
            NotifyListeners(element, true);
            if (sendToRedundant)
            {
                try
                {
                    // The redundant server gets the vector's full name and the properties (an
                    // empty map when none), but no index. A failure there is logged, and the local
                    // element stays added.
                    s_addDynamicTagToRedundant?.Invoke(fullName, properties ?? new Dictionary<string, object>());
                }
                catch (Exception ex)
                {
                    Logger.Log(MessageSeverity.Error, "TagManager.AddTagToDynamicVector redundancy: " + ex.Message);
                }
            }
            return index;
        }

        /// <summary>Sets properties of the element index of a vector: "Property" on an atomic element, "Member.Property" or "Member" (its value) on an instance.</summary>
        public static void SetValueToTagProperties(string vectorName, int index, Dictionary<string, object> properties)
        {
            if (properties == null)
                return;
            // Accepts a dynamic vector first and otherwise any vector the name resolves to. A
            // missing vector or index makes the call do nothing.
            AbstractVector vector = (AbstractVector)GetDynamicVector(vectorName) ?? ResolveName(vectorName) as AbstractVector;
            AbstractTypeString element = GetVectorElement(vector, new[] { index });
            if (element == null)
                return;
            foreach (KeyValuePair<string, object> kv in properties)
            {
                try
                {
                    // Each property is set on its own. An unknown path is skipped silently, and a
                    // failing one is logged without stopping the rest.
                    ITagProperty property = FindProperty(element, kv.Key);
                    if (property != null)
                        property.Value = kv.Value;
                }
                catch (Exception ex)
                {
                    Logger.Log(MessageSeverity.Error, "TagManager.SetValueToTagProperties " + kv.Key + ": " + ex.Message);
                }
            }
        }

        /// <summary>The property "Prop", "Member.Prop" or "Member" (its value) of an element.</summary>
        private static ITagProperty FindProperty(AbstractTypeString element, string path)
        {
            // An empty path means the element's own value, which exists only for an atomic tag.
            if (string.IsNullOrEmpty(path))
                return (element as ITag)?.Value;
            if (element is ITag tag)
            {
                // On an atomic element, the path is a property name of that tag.
                int i = tag.GetPropertyIndex(path);
                return i >= 0 ? tag.GetProperty(i) : null;
            }
            if (element is TagManager manager)
            {
                // On an instance, a path naming a member tag means that member's value.
                object member = ResolveMemberPath(manager, path);
                if (member is ITag m)
                    return m.Value;
                // Otherwise the last part is a property of the member named by the earlier parts.
                // For "Pump.Speed.Unit", the member is "Pump.Speed" and the property is "Unit".
                List<string> parts = SplitMembers(path);
                if (parts.Count > 1)
                {
                    ITag owner = ResolveMemberPath(manager, string.Join(".", parts.Take(parts.Count - 1))) as ITag;
                    if (owner != null)
                    {
                        int i = owner.GetPropertyIndex(parts[parts.Count - 1]);
                        return i >= 0 ? owner.GetProperty(i) : null;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Removes the element index of the named dynamic vector (its tags leave the engines). With
        /// applyinNextPlcCycle false the call replays a removal of the other server of a redundant pair
        /// (MasterListenerService), so it is not sent back to it.
        /// </summary>
        public static void RemoveTagFromDynamicVector(string vectorName, int index, bool isRemovingTun = false, bool canPauseUnpause = true,
                                                      bool canSaveManager = true, bool applyinNextPlcCycle = true)
        {
            DynamicVector vector = GetDynamicVector(vectorName);
            // An unknown vector or an index outside 0..Count-1 is logged, and nothing changes.
            if (vector == null || index < 0 || index >= vector.Count)
            {
                Logger.Log(MessageSeverity.Error, "TagManager.RemoveTagFromDynamicVector: " + vectorName + "[" + index + "]");
                return;
            }
            AbstractTypeString element = vector[index];
            // Listeners are told while the element is still in the vector.
            NotifyListeners(element, false);
            // Remove raises the vector's cleaning flag; a single removal gives it back as it was
            // (DynamicVector.Clear lowers it itself when its loop ends).
            bool wasCleaning = vector.isCleaning;
            vector.Remove(element);
            vector.isCleaning = wasCleaning;
            // Removing an instance renumbers the later instances, so all vector keys are rebuilt.
            if (element is TagManager)
                RebuildDynamicVectorKeys();
            try
            {
                // The index goes to the redundant server so it removes the same position.
                if (applyinNextPlcCycle)
                    s_removeDynamicTagToRedundant?.Invoke(GetVectorFullName(vector), index);
            }
            catch (Exception ex)
            {
                Logger.Log(MessageSeverity.Error, "TagManager.RemoveTagFromDynamicVector redundancy: " + ex.Message);
            }
            // Unlike ClearDynamicVector, this path does not dispose the removed element.
            if (canSaveManager)
                SaveOwner(vector);
        }

        /// <summary>Removes every element of the named dynamic vector.</summary>
        public static void ClearDynamicVector(string vectorName, bool isRemovingTun = false, bool canPauseUnpause = true, bool canSaveManager = true)
        {
            DynamicVector vector = GetDynamicVector(vectorName);
            if (vector == null)
                return;
            List<AbstractTypeString> elements;
            lock (vector)
            {
                // The elements are copied under the vector's lock, and null slots are skipped.
                elements = vector.GetTags().Where(e => e != null).ToList();
            }
            // An empty vector is left alone: nothing changes and nothing goes to the other server
            // (which ends the echo of a clear between the two servers of a redundant pair).
            if (elements.Count == 0)
                return;
            // Every element is reported to the listeners before any element is removed.
            foreach (AbstractTypeString element in elements)
                NotifyListeners(element, false);
            // The cleaning flag stays raised for the whole loop and is lowered in finally, even
            // when Remove or Dispose throws.
            vector.isCleaning = true;
            try
            {
                foreach (AbstractTypeString element in elements)
                {
                    vector.Remove(element);
                    element.Dispose();
                }
            }
            finally
            {
                vector.isCleaning = false;
            }
            // Size1 is set to the count left after the loop.
            vector.Size1.ValueInt = vector.Count;
            if (elements.Any(e => e is TagManager))
                RebuildDynamicVectorKeys();
            try
            {
                // The clear is sent to the redundant server even when canSaveManager is false.
                s_clearDynamicTagToRedundant?.Invoke(GetVectorFullName(vector));
            }
            catch (Exception ex)
            {
                Logger.Log(MessageSeverity.Error, "TagManager.ClearDynamicVector redundancy: " + ex.Message);
            }
            if (canSaveManager)
                SaveOwner(vector);
        }

        /// <summary>Keys the dynamic vectors again (the elements of a vector of instances were renumbered).</summary>
        private static void RebuildDynamicVectorKeys()
        {
            // Builds a new case-insensitive map from every manager's flat dynamic vectors and
            // swaps it in with one assignment, so readers see either the old map or the new one.
            Dictionary<string, DynamicVector> keys = new Dictionary<string, DynamicVector>(StringComparer.OrdinalIgnoreCase);
            foreach (TagManager manager in ManagersSnapshot())
                foreach (DynamicVector dv in manager.FlatDynamicVectors)
                    keys[DynamicVectorKey(dv)] = dv;
            m_dDynVectors = keys;
        }

        private static void SaveOwner(AbstractTypeString item)
        {
            // Saves the root file of the item's owner. An item with no parent, or one whose root
            // is a system manager, is not saved.
            TagManager owner = item.GetParent();
            if (owner == null)
                return;
            TagManager root = owner.Root;
            if (IsSystemManager(root))
                return;
            root.Save(root._isDataType);
        }
        #endregion
    }
}
