/*
 * Stores access permissions for one object as a serializable map from a long profile id to an
 * allow/deny flag, plus a permission type, and keeps a list of PermissionConfig items used for
 * display in step with that map. getPermissions copies stored flags into display items.
 * setPermissions compares display items with the map, reports whether they differ and can write
 * the differences back. Subscribers to the configure-permissions event run from Configure and
 * UpdateItemsSource. UpdateItemsSource then hooks each item so that an item's PermissionSource
 * change is raised again as this object's PermissionSource change. Dispose unhooks and disposes
 * the items and drops both collections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Runtime.Serialization;

namespace ConfigSuite.Security
{
    /// <summary>
    /// Only the permission map and the type are data members; the handlers, the update flag and the
    /// display list are not serialized.
    /// </summary>
    [DataContract(Name = "LocalSecurityConfig", Namespace = "ConfigSuite.Security")]
    public class LocalSecurityConfig : INotifyPropertyChanged, IDisposable
    {
        #region Members
        /// <summary>
        /// Keyed by profile id; the value is the allow or deny flag stored for that profile.
        /// </summary>
        [DataMember(Name = "Permissions")]
        protected Dictionary<long, bool> m_mPermissions;
        [DataMember(Name = "Type")]
        protected EPermissionType m_type;
        private ConfigurePermissionsHandler _configurePermissions;
        /// <summary>
        /// Guards UpdateItemsSource so that its work runs once; it is cleared there and set again
        /// by UpdateMementoItemsSource.
        /// </summary>
        public bool canUpdateSource = true;
        protected List<PermissionConfig> m_lPermissionSource = new List<PermissionConfig>();
        #endregion Members

        #region Properties
        public Dictionary<long, bool> Permissions
        {
            get { return m_mPermissions; }
            set { m_mPermissions = value; }
        }
        public EPermissionType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        #endregion Properties

        #region  Events
        /// <summary>
        /// Событие создания вида прав доступа
        /// </summary>
        public event ConfigurePermissionsHandler ConfigurePermissionsEvent
        {
            // Lock-free add: the combined delegate is built from a snapshot and stored only if the
            // field still holds that snapshot. If another thread changed the field meanwhile,
            // CompareExchange returns the newer value and the loop retries with it.
            add
            {
                ConfigurePermissionsHandler original, given, tmphandler;
                do
                {
                    original = _configurePermissions;
                    tmphandler = (ConfigurePermissionsHandler)Delegate.Combine(original, value);
                    given = Interlocked.CompareExchange(ref _configurePermissions, tmphandler, original);
                }
                while (given != original);
            }
            // Same retry loop as add; removing a handler that is not subscribed leaves the
            // delegate unchanged, so the exchange succeeds on the first pass.
            remove
            {
                ConfigurePermissionsHandler original, given, tmphandler;
                do
                {
                    original = _configurePermissions;
                    tmphandler = (ConfigurePermissionsHandler)Delegate.Remove(original, value);
                    given = Interlocked.CompareExchange(ref _configurePermissions, tmphandler, original);
                }
                while (given != original);
            }
        }

        /// <summary>
        /// Re-registering drops earlier subscriptions of the same handler first, so a handler is
        /// never invoked twice for one event.
        /// </summary>
        public void RegisterOnConfigurePermissions(ConfigurePermissionsHandler handler)
        {
            // With no subscribers there is nothing to drop, so the handler is simply added.
            if (_configurePermissions == null)
                ConfigurePermissionsEvent += handler;
            else
            {
                // Otherwise every existing subscription with the same method and target is removed
                // first, so the handler ends up subscribed once after the add.
                UnregisterOnConfigurePermissions(handler);
                ConfigurePermissionsEvent += handler;
            }
        }

        public void UnregisterOnConfigurePermissions(ConfigurePermissionsHandler handler)
        {
            if (_configurePermissions != null)
            {
                // The invocation list is a snapshot array, so removing subscriptions inside the
                // loop does not disturb the iteration.
                Delegate[] delList = _configurePermissions.GetInvocationList();
                for (int i = 0; i < delList.Length; i++)
                {
                    // Matching is by Method and Target, so only this instance's subscription of
                    // the method is removed; other instances keep theirs.
                    Delegate del = delList[i];
                    if (del.Method == handler.Method && del.Target == handler.Target)
                    {
                        ConfigurePermissionsEvent -= (ConfigurePermissionsHandler)del;
                    }
                }
            }
        }
        #endregion Events

        #region Constructors

        /// <summary>
        /// Конструктор класса LocalSecurityConfig
        /// </summary>
        public LocalSecurityConfig()
        {
            m_mPermissions = new Dictionary<long, bool>();
        }

        /// <summary>
        /// Конструктор класса LocalSecurityConfig
        /// </summary>
        public LocalSecurityConfig(EPermissionType type)
        {
            m_mPermissions = new Dictionary<long, bool>();
            Type = type;
        }

        /// <summary>
        /// Регистрация события при изменении доступа
        /// </summary>
        void OnPermissionConfigPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only an item's PermissionSource change is forwarded; changes to its other properties
            // are not raised again here.
            if (e.PropertyName == "PermissionSource")
                SetChanged(e.PropertyName);
        }
        #endregion Constructors

        /// <summary>
        /// Возвращает список прав доступа, которые не заданы по умолчанию
        /// </summary>
        public List<PermissionConfig> NotDefaultPermissions
        {
            // Builds a new list on each call, keeping source order and only the items whose
            // UseDefault is false.
            get { return PermissionSource.Cast<PermissionConfig>().Where(config => !config.UseDefault).ToList(); }
        }

        /// <summary>
        /// Возвращает разрешения на объект на уровне политики
        /// </summary>
        /// <returns>bool или null</returns>
        public bool? getLocalPermission(long nProfileId)
        {
            bool bPermission;
            // Tri-state result: null means the profile has no entry in the map, which is distinct
            // from a stored false.
            bool? bRes = null;
            if (m_mPermissions.TryGetValue(nProfileId, out bPermission))
            {
                bRes = bPermission;
            }
            return bRes;
        }

        /// <summary>
        /// Задает права доступа
        /// </summary>
        /// <param name="permissions"> Список прав доступа для объектов на уровне политики и по умолчанию</param>
        /// <param name="useDefault"> Флаг использования прав доступа по умолчанию</param>
        public void getPermissions(ref List<PermissionConfig> permissions, bool useDefault, EPermissionLocation location)
        {
            // Only items whose ProfileId has an entry in the map are touched; for them the flag,
            // UseDefault and Location are overwritten, and other items keep their values. The list
            // reference itself is never replaced despite the ref parameter.
            foreach (PermissionConfig config in permissions)
            {
                bool bPermission;
                if (m_mPermissions.TryGetValue(config.ProfileId, out bPermission))
                {
                    config.Permission = bPermission;
                    config.UseDefault = useDefault;
                    config.Location = location;
                }
            }
        }

        /// <summary>
        /// Вызывается при создании. Может создать новые объекты сохранения прав доступа.
        /// </summary>
        public void Configure()
        {
            // Each subscriber receives this instance; with no subscribers the call does nothing.
            if (_configurePermissions != null)
                _configurePermissions(this);
        }
        /// <summary>
        /// Список разрешений установленных для конфигурации (значения обновляюутся при добавлении
        /// или сохранении конфигурации). Необходимо для правильного отображения данных
        /// </summary>
        public virtual List<PermissionConfig> PermissionSource
        {
            get { return m_lPermissionSource; }
            set
            {
                // Assigning a list that IsPermissionSourceEquals judges equal keeps the current
                // reference and raises no notification.
                if (!IsPermissionSourceEquals(value))
                {
                    m_lPermissionSource = value;
                    //получать обновления также при установке значения через set
                    SetChanged("PermissionSource");
                }
            }
        }

        //определяем, равны ли списки прав
        public bool IsPermissionSourceEquals(List<PermissionConfig> comparable)
        {
            // Two null lists count as equal; a null list never equals a non-null one.
            if (m_lPermissionSource == null && comparable == null)
                return true;
            if ((m_lPermissionSource == null && comparable != null) ||
                (m_lPermissionSource != null && comparable == null) ||
                (m_lPermissionSource.Count != comparable.Count))
                return false;

            // Comparison is positional: items at the same index must compare as zero, so [A, B]
            // and [B, A] differ unless A and B compare equal.
            for (int i = 0; i < m_lPermissionSource.Count; i++)
            {
                if (m_lPermissionSource[i].CompareTo(comparable[i]) != 0) return false;
            }
            return true;
        }


        /// <summary>
        /// обновляет список прав
        /// </summary>
        public virtual void UpdateItemsSource()
        {
            if (canUpdateSource)
            {
                // Subscribers run before the items are hooked, so the items a subscriber places
                // into the list are the ones that get the PropertyChanged hook.
                if (_configurePermissions != null)
                    _configurePermissions(this);
                foreach (PermissionConfig permissionValues in m_lPermissionSource)
                    permissionValues.RegisterOnPropertyChanged(OnPermissionConfigPropertyChanged);
                // Cleared only after a full pass; later calls do nothing until canUpdateSource is
                // set true again.
                canUpdateSource = false;
            }
        }

        public void UpdateMementoItemsSource()
        {
            // Forces another pass even after UpdateItemsSource has already run, running the
            // configure subscribers again and hooking the current items.
            canUpdateSource = true;
            UpdateItemsSource();
        }

        /// <summary>
        /// Returns true when the list and the map disagree in any way: a changed flag, a listed
        /// profile missing from the map, or a map profile absent from the list. The map is changed
        /// only when canSetPermition is true; otherwise the call only reports. Example: map {1:
        /// true, 2: false} and list [(1, true), (3, false)] leave 1 unchanged, add 3 and remove 2,
        /// giving {1: true, 3: false} and returning true.
        /// </summary>
        public bool setPermissions(List<PermissionConfig> lPermission, bool canSetPermition)
        {
            bool res = false;
            // Every existing profile starts unmarked, and a profile still unmarked after the list
            // pass was not listed. Keeping the marks in a separate dictionary lets the final loop
            // remove entries from m_mPermissions without enumerating it.
            Dictionary<long, bool> mCheckPermissions = new Dictionary<long, bool>();
            foreach (long nProfileId in m_mPermissions.Keys)
                mCheckPermissions.Add(nProfileId, false);

            foreach (PermissionConfig config1 in lPermission)
            {
                bool bPermission;
                if (m_mPermissions.TryGetValue(config1.ProfileId, out bPermission))
                {
                    // The indexer also creates a mark for a profile added by an earlier duplicate
                    // item in the same list, so that profile is not removed below.
                    mCheckPermissions[config1.ProfileId] = true;
                    if (bPermission != config1.Permission)
                    {
                        if (canSetPermition) m_mPermissions[config1.ProfileId] = config1.Permission;
                        res = true;
                    }
                }
                else
                {
                    if (canSetPermition) m_mPermissions.Add(config1.ProfileId, config1.Permission);
                    res = true;
                }
            }
            // Removes map profiles that the list did not mention.
            foreach (long nProfileId in mCheckPermissions.Keys)
                if (!mCheckPermissions[nProfileId])
                {
                    if (canSetPermition) m_mPermissions.Remove(nProfileId);
                    res = true;
                }
            return res;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        protected void SetChanged(string sProp)
        {
            // Raised with the given property name; with no subscribers nothing happens.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(sProp));
        }

        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            // Same replace-then-add rule as RegisterOnConfigurePermissions, applied to
            // PropertyChanged.
            if (PropertyChanged == null)
                PropertyChanged += handler;
            else
            {
                UnregisterOnPropertyChanged(handler);
                PropertyChanged += handler;
            }
        }
        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (PropertyChanged != null)
            {
                Delegate[] delList = PropertyChanged.GetInvocationList();

                for (int i = 0; i < delList.Length; i++)
                {
                    Delegate del = delList[i];
                    // Same rule as the configure event: a delegate is dropped only when both its
                    // method and its target match, so other subscribers survive re-registration.
                    if (del.Method == handler.Method && del.Target == handler.Target)
                    {
                        PropertyChanged -= (PropertyChangedEventHandler)del;
                    }
                }
            }
        }

        /// <summary>
        /// Matches on the method name alone; target and declaring type are not compared, so a
        /// handler of the same name on another object also yields true.
        /// </summary>
        public bool IsPropertyChangedEventHandlerRegistered(PropertyChangedEventHandler prospectiveHandler)
        {
            if (PropertyChanged != null)
            {
                Delegate[] delList = PropertyChanged.GetInvocationList();
                for (int i = 0; i < delList.Length; i++)
                {
                    if (((PropertyChangedEventHandler)delList[i]).Method.Name == prospectiveHandler.Method.Name)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same name-only match as IsPropertyChangedEventHandlerRegistered, applied to the
        /// configure event.
        /// </summary>
        public bool IsConfigurePermissionsEventHandlerRegistered(ConfigurePermissionsHandler prospectiveHandler)
        {
            if (_configurePermissions != null)
            {
                Delegate[] delList = _configurePermissions.GetInvocationList();
                for (int i = 0; i < delList.Length; i++)
                {
                    if (((ConfigurePermissionsHandler)delList[i]).Method.Name == prospectiveHandler.Method.Name)
                        return true;
                }
            }
            return false;
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        bool disposed;
        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag makes repeat calls do nothing; the collections are cleaned up only
            // when disposing is true, as it is when called from Dispose.
            if (!disposed)
            {
                if (disposing)
                {
                    if (m_mPermissions != null)
                    {
                        m_mPermissions.Clear();
                        m_mPermissions = null;
                    }
                    if (m_lPermissionSource != null)
                    {
                        for (int i = 0; i < m_lPermissionSource.Count; i++)
                        {
                            // Each item is unhooked before it is disposed, so it no longer holds
                            // this instance's handler; the slot is then set to null, and the list
                            // is cleared after the loop.
                            m_lPermissionSource[i].UnregisterOnPropertyChanged(OnPermissionConfigPropertyChanged);
                            m_lPermissionSource[i].Dispose();
                            m_lPermissionSource[i] = null;
                        }
                        m_lPermissionSource.Clear();
                        // After disposal both Permissions and PermissionSource return null.
                        m_lPermissionSource = null;
                    }
                }

                disposed = true;
            }
        }

        #endregion
    }
}
