/*
 * Holds one alarm notification setup: the alarm kinds that trigger it, subject and body templates,
 * an enable setting, and a list of email or WhatsApp recipients, all persisted through
 * DataContract serialization. Recipient editing runs through the combobox members. ComboboxItems
 * lazily lists the configured aliases from ProjectSettingsHandler that are not yet in
 * NotificationItems for the current IsEmail mode, AddItem moves the selected alias into the list,
 * and RemoveItem puts it back. Every change is announced through PropertyChanging and
 * PropertyChanged, whose handler fields are shared by the event accessors and the
 * Register/Unregister methods. HasConfigured, IsNotificationEnabled and ParseMessage report
 * whether an alarm kind is covered, whether sending is switched on, and the filled-in text.
 */
using ConfigSuite.ProjectSettings;
using DynamicExpresso;
using Kernel.Alarm;
using Kernel.Collections;
using Kernel.Logic;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;

namespace TagsGroupEditor
{
    [DataContract(Name = "AlarmNotificationItem", Namespace = "TagsGroupEditor")]
    public class AlarmNotificationItem : INotifyPropertyChanged, INotifyPropertyChanging, ICloneable
    {
        #region Variables

        [DataMember(Name = "Alias")]
        string m_alias = string.Empty;
        [DataMember(Name = "isLoLo")]
        private bool m_isLoLo;
        [DataMember(Name = "isLo")]
        private bool m_isLo;
        [DataMember(Name = "isHi")]
        private bool m_isHi;
        [DataMember(Name = "isHiHi")]
        private bool m_isHiHi;
        [DataMember(Name = "isDeviation")]
        private bool m_isDeviation;
        [DataMember(Name = "isFreeze")]
        private bool m_isFreeze;
        [DataMember(Name = "isWatchDog")]
        private bool m_isWatchDog;
        [DataMember(Name = "isEnumeration")]
        private bool m_isEnumeration;
        [DataMember(Name = "isTrue")]
        private bool m_isTrue;
        [DataMember(Name = "isFalse")]
        private bool m_isFalse;
        /// <summary>
        /// Recipients of both kinds live in this one collection, each tagged with its
        /// NotificationType. The combobox logic therefore always filters by alias and type
        /// together.
        /// </summary>
        [DataMember(Name = "NotificationItems")]
        private PHIObservableCollection<NotificationItem> m_notificationItems = new PHIObservableCollection<NotificationItem>();
        [DataMember(Name = "Subject")]
        private string m_subject = "QUAMELIN SmartView - Alarm fired";
        /// <summary>
        /// Template text for ParseMessage. The #type and #name tokens here are replaced there, and
        /// so are #value and #message if they appear.
        /// </summary>
        [DataMember(Name = "Body")]
        private string m_body = "The #type of the tag #name has been alarmed";
        /// <summary>
        /// Stored as a string rather than a bool, so it can hold either a literal or an expression
        /// that IsNotificationEnabled evaluates. The default "TRUE" means enabled.
        /// </summary>
        [DataMember(Name = "IsEnabled")]
        private string m_isEnabled = "TRUE";

        /// <summary>
        /// Lets an owner veto an alias change. The Alias setter applies a new value only when this
        /// returns true or when no handler is registered.
        /// </summary>
        public delegate bool CheckAlias(string newAlias);
        public event CheckAlias CheckAliasEvent;
        /// <summary>
        /// Picks which recipient kind the combobox offers: email when true, WhatsApp when false. It
        /// is not a DataMember, so OnDeserialized resets it.
        /// </summary>
        bool _isEmail = true;

        /// <summary>
        /// Lazily built cache of aliases that can still be added. It is set to null whenever it
        /// must be rebuilt, and the ComboboxItems getter then repopulates it.
        /// </summary>
        private ObservableCollection<string> m_comboboxItems;
        private int m_comboboxIndex = 0;

        /// <summary>
        /// Selected row in NotificationItems. RemoveItem resets it to 0, or to -1 when the list
        /// becomes empty.
        /// </summary>
        private int _NotificationItemIndex = 0;

        /// <summary>
        /// Backing delegates for PropertyChanged and PropertyChanging. They are written both by the
        /// lock-free event accessors and by the Register methods.
        /// </summary>
        private PropertyChangedEventHandler _update;
        private PropertyChangingEventHandler _updating;
        #endregion



        /// <summary>
        /// Does nothing while LogicalCompiler.ValidatingApplication is set. Otherwise it first
        /// removes any handler with the same method, so registering again replaces the handler
        /// instead of stacking a duplicate.
        /// </summary>
        public void RegisterCheckAliasEvent(CheckAlias handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;

            if (this.CheckAliasEvent != null)
                UnregisterCheckAliasEvent(handler);

            this.CheckAliasEvent += handler;
        }

        public void UnregisterCheckAliasEvent(CheckAlias handler)
        {
            if (CheckAliasEvent == null)
                return;

            Delegate[] invocationList = CheckAliasEvent.GetInvocationList();

            for (int j = 0; j < invocationList.Length; j++)
            {
                Delegate d = invocationList[j];

                // Matching is by Method alone, not by target. Handlers from different instances
                // that share a method are all removed.
                if (d.Method == handler.Method)
                    CheckAliasEvent -= (CheckAlias)d;
            }
        }

        #region Constructors
        public AlarmNotificationItem(string alias)
        {
            m_alias = alias;
        }

        public AlarmNotificationItem() { }
        #endregion

        #region Properties
        public string Alias
        {
            get { return m_alias; }
            // A new alias is applied when no CheckAliasEvent handler is registered, or when the
            // handler accepts it.
            set
            {
                if (m_alias != value)
                {
                    if (CheckAliasEvent == null || CheckAliasEvent(value))
                    {
                        NotifyPropertyChanging("Alias");
                        m_alias = value;
                        NotifyPropertyChanged("Alias");
                    }
                }
            }
        }

        public bool IsEmail
        {
            get { return _isEmail; }
            set
            {
                if (_isEmail != value)
                {
                    // The selection is cleared before the cached list is dropped and reset to 0
                    // only after ComboboxItems is announced. Listeners then see the new index
                    // against the rebuilt list rather than a stale one.
                    ComboboxIndex = -1;
                    m_comboboxItems = null;
                    _isEmail = value;
                    NotifyPropertyChanged("IsEmail");
                    NotifyPropertyChanged("ComboboxItems");
                    ComboboxIndex = 0;
                }
            }
        }

        public int ComboboxIndex
        {
            get { return m_comboboxIndex; }
            set
            {
                if (m_comboboxIndex != value)
                {
                    m_comboboxIndex = value;
                    NotifyPropertyChanged("ComboboxIndex");
                }
            }
        }

        /// <summary>
        /// An alias counts as already used only if NotificationItems holds an entry with the same
        /// alias and the current type; the comparison is case-sensitive. Example: Emails has A and
        /// B, and NotificationItems holds WhatsApp B and email A. In email mode the list is then
        /// [B].
        /// </summary>
        public ObservableCollection<string> ComboboxItems
        {
            get
            {
                if (m_comboboxItems == null)
                {
                    m_comboboxItems = new ObservableCollection<string>();

                    if (_isEmail)
                    {
                        foreach (var mail in ProjectSettingsHandler.Emails)
                        {
                            if ((from s in NotificationItems
                                 where ((s.Alias == mail.Alias) && (s.NotificationType == (int)NotificationType.EMAIL))
                                 select s).FirstOrDefault() == null)
                                m_comboboxItems.Add(mail.Alias);
                        }
                    }
                    else
                    {
                        foreach (var whatsapp in ProjectSettingsHandler.WhatsApps)
                        {
                            if ((from s in NotificationItems
                                 where ((s.Alias == whatsapp.Alias) && (s.NotificationType == (int)NotificationType.WHATSAPP))
                                 select s).FirstOrDefault() == null)
                                m_comboboxItems.Add(whatsapp.Alias);
                        }
                    }
                }

                return m_comboboxItems;
            }
        }

        /// <summary>
        /// Forces the next ComboboxItems read to rebuild from ProjectSettingsHandler and the
        /// current NotificationItems.
        /// </summary>
        public void UpdateComboboxItems()
        {
            m_comboboxItems = null;
            NotifyPropertyChanged("ComboboxItems");
            NotifyPropertyChanged("ComboboxIndex");
        }

        /// <summary>
        /// This flag and the nine alarm flags after it all use the same pattern. Setting a flag to
        /// its current value raises no events, and otherwise PropertyChanging fires before the
        /// field changes and PropertyChanged after.
        /// </summary>
        public bool IsLoLo
        {
            get { return m_isLoLo; }
            set
            {
                if (m_isLoLo != value)
                {
                    NotifyPropertyChanging("IsLoLo");
                    m_isLoLo = value;
                    NotifyPropertyChanged("IsLoLo");
                }
            }
        }

        public bool IsLo
        {
            get { return m_isLo; }
            set
            {
                if (m_isLo != value)
                {
                    NotifyPropertyChanging("IsLo");
                    m_isLo = value;
                    NotifyPropertyChanged("IsLo");
                }
            }
        }

        public bool IsHi
        {
            get { return m_isHi; }
            set
            {
                if (m_isHi != value)
                {
                    NotifyPropertyChanging("IsHi");
                    m_isHi = value;
                    NotifyPropertyChanged("IsHi");
                }
            }
        }

        public bool IsHiHi
        {
            get { return m_isHiHi; }
            set
            {
                if (m_isHiHi != value)
                {
                    NotifyPropertyChanging("IsHiHi");
                    m_isHiHi = value;
                    NotifyPropertyChanged("IsHiHi");
                }
            }
        }

        public bool IsDeviation
        {
            get { return m_isDeviation; }
            set
            {
                if (m_isDeviation != value)
                {
                    NotifyPropertyChanging("IsDeviation");
                    m_isDeviation = value;
                    NotifyPropertyChanged("IsDeviation");
                }
            }
        }

        public bool IsFreeze
        {
            get { return m_isFreeze; }
            set
            {
                if (m_isFreeze != value)
                {
                    NotifyPropertyChanging("IsFreeze");
                    m_isFreeze = value;
                    NotifyPropertyChanged("IsFreeze");
                }
            }
        }

        public bool IsWatchDog
        {
            get { return m_isWatchDog; }
            set
            {
                if (m_isWatchDog != value)
                {
                    NotifyPropertyChanging("IsWatchDog");
                    m_isWatchDog = value;
                    NotifyPropertyChanged("IsWatchDog");
                }
            }
        }

        public bool IsEnumeration
        {
            get { return m_isEnumeration; }
            set
            {
                if (m_isEnumeration != value)
                {
                    NotifyPropertyChanging("IsEnumeration");
                    m_isEnumeration = value;
                    NotifyPropertyChanged("IsEnumeration");
                }
            }
        }

        public bool IsTrue
        {
            get { return m_isTrue; }
            set
            {
                if (m_isTrue != value)
                {
                    NotifyPropertyChanging("IsTrue");
                    m_isTrue = value;
                    NotifyPropertyChanged("IsTrue");
                }
            }
        }

        public bool IsFalse
        {
            get { return m_isFalse; }
            set
            {
                if (m_isFalse != value)
                {
                    NotifyPropertyChanging("IsFalse");
                    m_isFalse = value;
                    NotifyPropertyChanged("IsFalse");
                }
            }
        }

        /// <summary>
        /// Read-only reference. Callers change the contents, and AddItem and RemoveItem wrap those
        /// changes in change notifications.
        /// </summary>
        public PHIObservableCollection<NotificationItem> NotificationItems
        {
            get { return m_notificationItems; }
        }

        public string Subject
        {
            get { return m_subject; }
            set
            {
                if (m_subject != value)
                {
                    NotifyPropertyChanging("Subject");
                    m_subject = value;
                    NotifyPropertyChanged("Subject");
                }
            }
        }

        public string Body
        {
            get { return m_body; }
            set
            {
                if (m_body != value)
                {
                    NotifyPropertyChanging("Body");
                    m_body = value;
                    NotifyPropertyChanged("Body");
                }
            }
        }

        public int NotificationItemIndex
        {
            get { return _NotificationItemIndex; }
            set
            {
                if (_NotificationItemIndex != value)
                {
                    _NotificationItemIndex = value;
                    NotifyPropertyChanged("NotificationItemIndex");
                }
            }
        }

        public string IsEnabled
        {
            get { return m_isEnabled; }
            set
            {
                if (m_isEnabled != value)
                {
                    NotifyPropertyChanging("IsEnabled");
                    m_isEnabled = value;
                    NotifyPropertyChanged("IsEnabled");
                }
            }
        }

        /// <summary>
        /// Token matching ignores case under the current culture, and replacements run in order.
        /// Text inserted for #name is therefore itself searched for #type, #value and #message.
        /// Example: the default body with type "Hi" and name "T1" gives "The Hi of the tag T1 has
        /// been alarmed".
        /// </summary>
        public string ParseMessage(string message, string tagName, string type, string tagValue, string alarmMessage)
        {
            message = message.Replace("#name", tagName, StringComparison.CurrentCultureIgnoreCase);
            message = message.Replace("#type", type, StringComparison.CurrentCultureIgnoreCase);
            message = message.Replace("#value", tagValue, StringComparison.CurrentCultureIgnoreCase);
            message = message.Replace("#message", alarmMessage, StringComparison.CurrentCultureIgnoreCase);

            return message;
        }

        /// <summary>
        /// Does nothing unless ComboboxIndex points inside ComboboxItems. Example: items [A, B]
        /// with index 1 adds B, leaves [A] and sets the index to 0. Removing the last alias sets
        /// the index to -1.
        /// </summary>
        public void AddItem()
        {
            if (ComboboxIndex >= 0 && ComboboxItems.Count > ComboboxIndex)
            {
                string alias = this.ComboboxItems[ComboboxIndex];

                AddItem(alias, IsEmail);

                // The alias is removed from the cached list directly instead of by rebuilding it.
                // This keeps the remaining order and saves a fresh query of
                // ProjectSettingsHandler.
                ComboboxItems.Remove(alias);

                ComboboxIndex = ComboboxItems.Count > 0 ? 0 : -1;

                NotifyPropertyChanged("ComboboxItems");
                NotifyPropertyChanged("ComboboxIndex");
            }
        }

        /// <summary>
        /// The entry type comes only from isEmail, not from the current IsEmail mode, so callers
        /// can add either kind.
        /// </summary>
        public void AddItem(string alias, bool isEmail)
        {
            NotifyPropertyChanging("NotificationItems");

            NotificationItems.Add(new NotificationItem(alias, isEmail ? (int)NotificationType.EMAIL : (int)NotificationType.WHATSAPP));

            NotifyPropertyChanged("NotificationItems");
        }

        public void RemoveItem(NotificationItem item)
        {
            // Unlike ComboboxItems, this lookup ignores alias case. An item whose alias differs
            // only in case still finds and removes the stored entry, and the stored entry's alias
            // is the one put back.
            NotificationItem notificationItem = NotificationItems.FirstOrDefault(n => n.Alias.ToUpper() == item.Alias.ToUpper() && n.NotificationType == item.NotificationType);
            if (notificationItem == null)
                return;

            NotifyPropertyChanging("NotificationItems");

            NotificationItems.Remove(notificationItem);

            NotificationItemIndex = NotificationItems.Count > 0 ? 0 : -1;

            NotifyPropertyChanged("NotificationItems");

            // The alias goes back into the combobox only if its type matches the current mode,
            // because the list shows one type at a time. The Contains check stops it appearing
            // twice.
            if ((IsEmail && item.NotificationType == (int)NotificationType.EMAIL ||
               !IsEmail && item.NotificationType == (int)NotificationType.WHATSAPP) &&
                !ComboboxItems.Contains(notificationItem.Alias))
            {
                ComboboxItems.Add(notificationItem.Alias);
            }

            // After a removal the list holds at least one alias whenever that alias was put back,
            // so a cleared selection is restored to the first row.
            if (ComboboxIndex == -1)
                ComboboxIndex = 0;

            NotifyPropertyChanged("ComboboxItems");
        }

        /// <summary>
        /// Returns new NotificationItem instances built from Alias and NotificationType only,
        /// unlike Clone, which calls NotificationItem.Clone for each entry.
        /// </summary>
        public List<NotificationItem> CloneNotificationItems()
        {
            List<NotificationItem> items = new List<NotificationItem>();

            foreach (NotificationItem item in NotificationItems)
            {
                items.Add(new NotificationItem(item.Alias, item.NotificationType));
            }

            return items;
        }

        /// <summary>
        /// DataContract deserialization does not run constructors or field initializers. Without
        /// this, _isEmail would be false after loading, and the combobox would start in WhatsApp
        /// mode.
        /// </summary>
        [OnDeserialized]
        void OnDeserialized(StreamingContext context)
        {
            _isEmail = true;
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Lock-free add: the current list is read, combined with the new handler, and written back
        /// only if no other thread changed the field in between. Otherwise the loop retries with
        /// the fresh value.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                System.ComponentModel.PropertyChangedEventHandler p_old, p_new;

                do
                {
                    p_old = _update;

                    p_new = (PropertyChangedEventHandler)Delegate.Combine(p_old, value);
                }
                while (p_old != Interlocked.CompareExchange(ref _update, p_new, p_old));
            }
            remove
            {
                System.ComponentModel.PropertyChangedEventHandler p_old, p_new;

                do
                {
                    p_old = _update;

                    p_new = (PropertyChangedEventHandler)Delegate.Remove(p_old, value);
                }
                while (p_old != Interlocked.CompareExchange(ref _update, p_new, p_old));
            }
        }
        /// <summary>
        /// Handlers run synchronously on the calling thread. An exception from one of them reaches
        /// the property setter that raised the event.
        /// </summary>
        private void NotifyPropertyChanged(string name)
        {
            if (_update != null)
            {
                _update(this, new PropertyChangedEventArgs(name));
            }
        }
        /// <summary>
        /// Registers event handler for on property changed event.
        /// </summary>
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;

            // Clears any earlier registration of the same method before adding. Repeated
            // registration from the same code path then does not keep extra delegates alive on
            // this object.
            if (_update != null) //prevent memory leak
                UnregisterOnPropertyChanged(handler);

            _update += handler;
        }
        /// <summary>
        /// Unregisters event handler for on property changed event.
        /// </summary>
        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (_update == null)
                return;

            Delegate[] invocationList = _update.GetInvocationList();

            for (int j = 0; j < invocationList.Length; j++)
            {
                Delegate d = invocationList[j];

                if (d.Method == handler.Method)
                    this._update -= (PropertyChangedEventHandler)d;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Maps an AlarmFields value to the matching trigger flag. A value not listed here returns
        /// false, so it never triggers a notification.
        /// </summary>
        public bool HasConfigured(AlarmFields type)
        {
            switch (type)
            {
                case AlarmFields.LoLo:
                    return IsLoLo;
                case AlarmFields.Lo:
                    return IsLo;
                case AlarmFields.Hi:
                    return IsHi;
                case AlarmFields.HiHi:
                    return IsHiHi;
                case AlarmFields.Deviation:
                    return IsDeviation;
                case AlarmFields.Freeze:
                    return IsFreeze;
                case AlarmFields.WatchDog:
                    return IsWatchDog;
                case AlarmFields.Enumeration:
                    return IsEnumeration;
                case AlarmFields.True:
                    return IsTrue;
                case AlarmFields.False:
                    return IsFalse;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns false for null or empty. "TRUE" in any case returns true. Any other value
        /// without '@' returns false: "1" and "yes" both give false.
        /// </summary>
        public bool IsNotificationEnabled()
        {
            if (string.IsNullOrEmpty(m_isEnabled))
                return false;

            try
            {
                if (m_isEnabled.ToUpper() == "TRUE")
                    return true;

                if (m_isEnabled.Contains('@'))
                {
                    // Values containing '@' are passed through
                    // TagManager.UpdateTagsFromDataGridFilter. If the result is null, control
                    // falls through to the final return false.
                    string script = TagManager.UpdateTagsFromDataGridFilter(m_isEnabled, false, false);

                    if (script != null)
                    {
                        if (script.ToUpper() == "FALSE")
                            return false;

                        if (script.ToUpper() == "TRUE")
                            return true;

                        // Any remaining text is evaluated as an expression by DynamicExpresso and
                        // converted with Convert.ToBoolean. An expression that fails to parse or
                        // convert is caught below and yields false.
                        return Convert.ToBoolean(new Interpreter().Eval(script));
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        #endregion

        #region INotifyPropertyChanging Members

        /// <summary>
        /// Uses the same compare-and-swap retry loop as PropertyChanged, here on _updating.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                PropertyChangingEventHandler p_old, p_new;

                do
                {
                    p_old = _updating;

                    p_new = (PropertyChangingEventHandler)Delegate.Combine(p_old, value);
                }
                while (p_old != Interlocked.CompareExchange(ref _updating, p_new, p_old));
            }
            remove
            {
                PropertyChangingEventHandler p_old, p_new;

                do
                {
                    p_old = _updating;

                    p_new = (PropertyChangingEventHandler)Delegate.Remove(p_old, value);
                }
                while (p_old != Interlocked.CompareExchange(ref _updating, p_new, p_old));
            }
        }
        private void NotifyPropertyChanging(string name)
        {
            if (_updating != null)
            {
                _updating(this, new PropertyChangingEventArgs(name));
            }
        }
        /// <summary>
        /// Registers event handler for on property changing event.
        /// </summary>
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;

            // As with RegisterOnPropertyChanging's counterpart for PropertyChanged, a same-method
            // handler is removed first, so the handler list holds it at most once.
            if (_updating != null) //prevent memory leak
                UnregisterOnPropertyChanging(handler);

            this._updating += handler;
        }
        /// <summary>
        /// Unregisters event handler for on property changing event.
        /// </summary>
        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (_updating == null)
                return;

            // Removes every registered entry whose Method equals the handler's method, whatever
            // its target instance.
            Delegate[] invocationList = _updating.GetInvocationList();

            for (int j = 0; j < invocationList.Length; j++)
            {
                Delegate d = invocationList[j];

                if (d.Method == handler.Method)
                    this._updating -= (PropertyChangingEventHandler)d;
            }
        }
        #endregion


        /// <summary>
        /// Builds the copy through the public setters. The fresh object has no CheckAliasEvent
        /// handler, so the Alias setter always accepts the value, and no events reach anyone since
        /// nothing is subscribed. IsEmail, the combobox state, NotificationItemIndex and all
        /// registered handlers are not copied.
        /// </summary>
        public object Clone()
        {
            AlarmNotificationItem item = new AlarmNotificationItem();

            item.Alias = m_alias;

            item.IsLoLo = m_isLoLo;

            item.IsLo = m_isLo;

            item.IsHi = m_isHi;

            item.IsHiHi = m_isHiHi;

            item.IsDeviation = m_isDeviation;

            item.IsFreeze = m_isFreeze;

            item.IsWatchDog = m_isWatchDog;

            item.IsEnumeration = m_isEnumeration;

            item.IsTrue = m_isTrue;

            item.IsFalse = m_isFalse;

            // Each recipient is cloned, so editing the copy's list or entries leaves this object's
            // entries unchanged.
            foreach (NotificationItem nItem in m_notificationItems)
            {
                item.NotificationItems.Add(nItem.Clone() as NotificationItem);
            }

            item.Subject = m_subject;

            item.Body = m_body;

            item.IsEnabled = m_isEnabled;

            return item;
        }
    }
}
