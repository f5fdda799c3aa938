/*
 * Holds per-profile permission flags keyed by a 64-bit profile id, together with a permission type
 * and a separate list of PermissionConfig items used as an editable source. Configure and
 * UpdateItemsSource call the configure-permissions subscribers with this instance, and those
 * subscribers can fill the source list. UpdateItemsSource then listens to each item and re-raises
 * its "PermissionSource" notifications as this object's own PropertyChanged. setPermissions merges
 * a list of PermissionConfig back into the dictionary, while getPermissions copies stored flags
 * out onto configs. canUpdateSource lets UpdateItemsSource do its work only while set, and Dispose
 * unhooks and disposes every item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
// ReSharper disable MemberCanBeMadeStatic.Local
// ReSharper disable InconsistentNaming

namespace ConfigSuite.Security
{
    [DataContract(Name = "LocalSecurityConfig", Namespace = "ConfigSuite.Security")]
    public class LocalSecurityConfig : System.ComponentModel.INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Maps a profile id to its allowed flag. Only this field and Type are serialized; the
        /// fields declared after them carry no DataMember.
        /// </summary>
        [DataMember(Name = "Permissions")]
        protected Dictionary<Int64, bool> m_mPermissions;
        [DataMember(Name = "Type")]
        protected EPermissionType m_type;
        private ConfigurePermissionsHandler configurePermissions;
        /// <summary>
        /// Gate for UpdateItemsSource: true from construction, cleared after a run that found a
        /// non-null source list, and set again by UpdateMementoItemsSource.
        /// </summary>
        public bool canUpdateSource;
        /// <summary>
        /// Items exposed through PermissionSource; they stay separate from m_mPermissions and are
        /// synced with it only through getPermissions and setPermissions.
        /// </summary>
        protected List<PermissionConfig> m_lPermissionSource;
        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;

        public Dictionary<Int64, bool> Permissions { get => m_mPermissions; set => m_mPermissions = value; }
        public EPermissionType Type { get => m_type; set => m_type = value; }

        /// <summary>
        /// Each accessor reads the field, builds the combined or reduced delegate and publishes it
        /// with CompareExchange. If another thread replaced the field in between, the exchange
        /// fails and the loop retries with the new value, so no concurrent add or remove is lost.
        /// </summary>
        public event ConfigurePermissionsHandler ConfigurePermissionsEvent
        {
            add
            {
                ConfigurePermissionsHandler original;
                ConfigurePermissionsHandler changedTo;
                do
                {
                    original = configurePermissions;
                    changedTo = (ConfigurePermissionsHandler)Delegate.Combine(original, value);
                } while (original != Interlocked.CompareExchange(ref configurePermissions, changedTo, original));
            }
            remove
            {
                ConfigurePermissionsHandler original;
                ConfigurePermissionsHandler changedTo;
                do
                {
                    original = configurePermissions;
                    changedTo = (ConfigurePermissionsHandler)Delegate.Remove(original, value);
                } while (original != Interlocked.CompareExchange(ref configurePermissions, changedTo, original));
            }
        }

        /// <summary>
        /// Drops any earlier subscription of the same handler before adding, so repeated
        /// registration never stacks. Matching is by Method and Target, so the same method bound
        /// to another instance is kept.
        /// </summary>
        public void RegisterOnConfigurePermissions(ConfigurePermissionsHandler handler)
        {
            // With no subscribers there is nothing to remove, so the handler is simply added.
            if (configurePermissions != null)
            {
                UnregisterOnConfigurePermissions(handler);
            }
            ConfigurePermissionsEvent += handler;
        }

        public void UnregisterOnConfigurePermissions(ConfigurePermissionsHandler handler)
        {
            if (configurePermissions is null)
            {
                return;
            }
            // GetInvocationList returns a copy, so removing entries inside the loop does not
            // disturb the iteration; every entry with the same Method and Target is removed, not
            // just the first.
            var list = configurePermissions.GetInvocationList();
            for (var index = 0; index < list.Length; index++)
            {
                var ev = (System.Delegate)list[index];
                if (ev.Method != handler.Method || ev.Target != handler.Target)
                {
                    continue;
                }
                ConfigurePermissionsEvent -= (ConfigurePermissionsHandler)ev;
            }
        }

        public LocalSecurityConfig()
        {
            m_mPermissions = new Dictionary<long, bool>();
            canUpdateSource = true;
            m_lPermissionSource = new List<PermissionConfig>();
        }
        /// <summary>
        /// Same setup as the parameterless constructor, plus the permission type.
        /// </summary>
        public LocalSecurityConfig(EPermissionType type)
        {
            m_mPermissions = new Dictionary<long, bool>();
            canUpdateSource = true;
            m_lPermissionSource = new List<PermissionConfig>();
            Type = type;
        }

        /// <summary>
        /// UpdateItemsSource subscribes this to every source item. Any other property name from an
        /// item is ignored, and "PermissionSource" is re-raised with this object as sender.
        /// </summary>
        private void PermissionPropertyChanged(object c, System.ComponentModel.PropertyChangedEventArgs p)
        {
            if (!(p.PropertyName == "PermissionSource"))
            {
                return;
            }
            SetChanged(p.PropertyName);
        }

        /// <summary>
        /// Builds a new list on each read, holding the source items whose UseDefault is false;
        /// PermissionSource must not be null here, since Cast throws on a null source.
        /// </summary>
        public List<PermissionConfig> NotDefaultPermissions => PermissionSource.Cast<PermissionConfig>().Where(config => !config.UseDefault).ToList();

        /// <summary>
        /// Returns null when the profile has no entry, so callers can tell "not set" apart from an
        /// explicit false.
        /// </summary>
        public bool? getLocalPermission(Int64 nProfileId)
        {
            bool permit;
            return m_mPermissions.TryGetValue(nProfileId, out permit) ? (bool?)permit : null;
        }

        /// <summary>
        /// Only configs whose ProfileId has an entry are updated, each getting the stored flag plus
        /// the given useDefault and location; others are left unchanged. The list reference itself
        /// is never reassigned.
        /// </summary>
        public void getPermissions(ref List<PermissionConfig> permissions, bool useDefault, EPermissionLocation location)
        {
            foreach (var config in permissions)
            {
                if (!m_mPermissions.TryGetValue(config.ProfileId, out var permit))
                {
                    continue;
                }
                config.Permission = permit;
                config.UseDefault = useDefault;
                config.Location = location;
            }
        }

        /// <summary>
        /// Calls each configure-permissions subscriber with this instance and does nothing when
        /// none are subscribed; unlike UpdateItemsSource it ignores canUpdateSource.
        /// </summary>
        public void Configure()
        {
            configurePermissions?.Invoke(this);
        }

        public virtual List<PermissionConfig> PermissionSource
        {
            get => m_lPermissionSource;
            set
            {
                // Equality is checked item by item through CompareTo, so a new list whose items
                // compare equal is not stored and raises no change notification.
                if (IsPermissionSourceEquals(value))
                {
                    return;
                }
                m_lPermissionSource = value;
                SetChanged(nameof(PermissionSource));
            }
        }
        /// <summary>
        /// True when both lists are null, or when both have the same count and each pair at the
        /// same index compares as zero. Order matters, so the same items in another order are
        /// unequal.
        /// </summary>
        public bool IsPermissionSourceEquals(List<PermissionConfig> comparable)
        {
            if (m_lPermissionSource == null && comparable == null)
            {
                return true;
            }
            if (m_lPermissionSource == null && comparable != null ||
                m_lPermissionSource != null && comparable == null ||
                m_lPermissionSource.Count != comparable.Count)
            {
                return false;
            }
            for (var index = 0; index < m_lPermissionSource.Count; index++)
            {
                if (m_lPermissionSource[index].CompareTo(comparable[index]) != 0)
                {
                    return false;
                }
            }
            return true;
        }
        public virtual void UpdateItemsSource()
        {
            if (!canUpdateSource)
            {
                return;
            }
            // Subscribers run first, so any source list they assign is the one whose items get
            // subscribed below.
            configurePermissions?.Invoke(this);
            // With no list the gate stays open, so a later call runs the subscribers again.
            if (m_lPermissionSource is null)
            {
                return;
            }
            foreach (var permissionConfig in m_lPermissionSource)
            {
                permissionConfig.RegisterOnPropertyChanged(PermissionPropertyChanged);
            }
            // Closing the gate keeps repeated calls from invoking the subscribers and subscribing
            // the items again.
            canUpdateSource = false;
        }
        /// <summary>
        /// Reopens the gate and runs UpdateItemsSource at once, so the subscribers run again and
        /// the current items are subscribed again.
        /// </summary>
        public void UpdateMementoItemsSource()
        {
            canUpdateSource = true;
            UpdateItemsSource();
        }
        /// <summary>
        /// Compares lPermission with the stored map and returns whether they differ; with
        /// canSetPermition false nothing is written, so the call only reports whether a merge would
        /// change anything. Example: stored {1:true, 2:false} and input [(1,true),(3,false)]:
        /// profile 1 matches and is kept, 3 is new and added, and 2 is absent from the input and
        /// removed, so the result is true.
        /// </summary>
        public bool setPermissions(List<PermissionConfig> lPermission, bool canSetPermition)
        {
            var permitsChanged = false;
            var allowedProfiles = new Dictionary<Int64, bool>();
            // Every stored profile starts unmarked, and a profile still unmarked after the input
            // pass is one the input no longer contains.
            foreach (long profileId in m_mPermissions.Keys)
            {
                allowedProfiles.Add(profileId, false);
            }
            foreach (PermissionConfig config in lPermission)
            {
                if (m_mPermissions.TryGetValue(config.ProfileId, out var permit))
                {
                    // The indexer setter also adds the key when an earlier input entry added this
                    // profile in the same call, so repeated profile ids do not throw here.
                    allowedProfiles[config.ProfileId] = true;
                    if (permit == config.Permission)
                    {
                        continue;
                    }
                    if (canSetPermition)
                    {
                        m_mPermissions[config.ProfileId] = config.Permission;
                    }
                    permitsChanged = true;
                }
                else
                {
                    if (canSetPermition)
                    {
                        m_mPermissions.Add(config.ProfileId, config.Permission);
                    }
                    permitsChanged = true;
                }
            }
            // Removal enumerates allowedProfiles rather than m_mPermissions, so the dictionary
            // being changed is never the one being enumerated.
            foreach (var profileId in allowedProfiles.Keys)
            {
                if (allowedProfiles[profileId])
                {
                    continue;
                }
                if (canSetPermition)
                {
                    m_mPermissions.Remove(profileId);
                }
                permitsChanged = true;
            }
            return permitsChanged;
        }
        #region INotifyPropertyChanged Members

        /// <summary>
        /// Uses the same lock-free compare-and-swap loop as ConfigurePermissionsEvent.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                System.ComponentModel.PropertyChangedEventHandler original;
                System.ComponentModel.PropertyChangedEventHandler changedTo;
                do
                {
                    original = propertyChanged;
                    changedTo = (System.ComponentModel.PropertyChangedEventHandler)Delegate.Combine(original, value);
                } while (original != Interlocked.CompareExchange(ref propertyChanged, changedTo, original));
            }
            remove
            {
                System.ComponentModel.PropertyChangedEventHandler original;
                System.ComponentModel.PropertyChangedEventHandler changedTo;
                do
                {
                    original = propertyChanged;
                    changedTo = (System.ComponentModel.PropertyChangedEventHandler)Delegate.Remove(original, value);
                } while (original != Interlocked.CompareExchange(ref propertyChanged, changedTo, original));
            }
        }

        #endregion

        /// <summary>
        /// Raises PropertyChanged with the given name and does nothing when there are no
        /// subscribers.
        /// </summary>
        protected void SetChanged(string sProp)
        {
            propertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(sProp));
        }

        /// <summary>
        /// Same de-duplication by Method and Target as RegisterOnConfigurePermissions.
        /// </summary>
        public void RegisterOnPropertyChanged(System.ComponentModel.PropertyChangedEventHandler handler)
        {
            if (propertyChanged != null)
            {
                UnregisterOnPropertyChanged(handler);
            }
            PropertyChanged += handler;
        }

        public void UnregisterOnPropertyChanged(System.ComponentModel.PropertyChangedEventHandler handler)
        {
            if (propertyChanged is null)
            {
                return;
            }
            var deleguate = propertyChanged.GetInvocationList();
            for (var i = 0; i < deleguate.Length; i++)
            {
                var ev = (System.Delegate)deleguate[i];
                if (ev.Method != handler.Method || ev.Target != handler.Target)
                {
                    continue;
                }
                PropertyChanged -= (System.ComponentModel.PropertyChangedEventHandler)ev;
            }
        }

        /// <summary>
        /// Matches only by method name, ignoring Target and declaring type, so any subscribed
        /// handler whose method has the same name counts as registered.
        /// </summary>
        public bool IsPropertyChangedEventHandlerRegistered(System.ComponentModel.PropertyChangedEventHandler prospectiveHandler)
        {
            if (propertyChanged != null)
            {
                var deleg = propertyChanged.GetInvocationList();
                for (var i = 0; i < deleg.Length; i++)
                {
                    if (((System.ComponentModel.PropertyChangedEventHandler)deleg[i]).Method.Name == prospectiveHandler.Method.Name)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Applies the same name-only match as IsPropertyChangedEventHandlerRegistered to the
        /// configure-permissions subscribers.
        /// </summary>
        public bool IsConfigurePermissionsEventHandlerRegistered(ConfigurePermissionsHandler prospectiveHandler)
        {
            if (configurePermissions != null)
            {
                var deleg = configurePermissions.GetInvocationList();
                for (var i = 0; i < deleg.Length; i++)
                {
                    if (((ConfigurePermissionsHandler)deleg[i]).Method.Name == prospectiveHandler.Method.Name)
                        return true;
                }
            }
            return false;
        }

        // Track whether Dispose has been called.
        private bool disposed = false;

        public void Dispose()
        {
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag makes repeated calls return at once; with disposing false, only the
        /// flag is set.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (disposed)
            {
                return;
            }
            if (disposing)
            {
                // Dispose managed resources.
                if (m_mPermissions != null)
                {
                    m_mPermissions.Clear();
                }
                m_mPermissions = null;
                if (m_lPermissionSource != null)
                {
                    for (var index = 0; index < m_lPermissionSource.Count; index++)
                    {
                        // Unsubscribing before disposing each item stops it from calling back into
                        // this object, and clearing the slot drops the reference before the list
                        // itself is cleared and released.
                        m_lPermissionSource[index].UnregisterOnPropertyChanged(PermissionPropertyChanged);
                        m_lPermissionSource[index].Dispose();
                        m_lPermissionSource[index] = null;
                    }
                    m_lPermissionSource.Clear();
                }
                m_lPermissionSource = null;
            }

            // Note disposing has been done.
            disposed = true;
        }
    }
}
