/*
 * Holds one alarm notification rule: which alarm kinds trigger it, the subject and body templates,
 * an enable condition kept as text, and the list of email or WhatsApp recipients. Each setter
 * raises PropertyChanging before and PropertyChanged after a stored change, so bound views see
 * every edit. IsEmail, ComboboxItems and ComboboxIndex form picker state: ComboboxItems is a
 * lazily built list of configured aliases of the chosen kind that are not yet recipients. AddItem
 * and RemoveItem move aliases between that list and NotificationItems. HasConfigured,
 * IsNotificationEnabled and ParseMessage let callers decide whether to send a notification and
 * build its text.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.Notifications;
using Kernel.Alarm;
using Kernel.Logic;
using Kernel.Tag;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using ConfigSuite.ProjectSettings;
using WPFHelpers.Dialogs;
using DynamicExpresso;
using System;
using System.Windows;
using System.ComponentModel;
using System.Linq;
using WPFHelpers.Collections;

namespace TagsGroupEditor
{
    /// <summary>
    /// Only fields marked DataMember are serialized; IsEmail, the picker list, ComboboxIndex and
    /// NotificationItemIndex are not.
    /// </summary>
    [DataContract(Name = "AlarmNotificationItem", Namespace = "TagsGroupEditor")]
    public class AlarmNotificationItem : INotifyPropertyChanged, INotifyPropertyChanging, ICloneable
    {
        //raised whenever the user enters a new Alias address.
        public delegate bool CheckAlias(string alias);
        public event CheckAlias CheckAliasEvent;
        /// <summary>
        /// Attaches an alias validator, first removing any attached handler that runs the same
        /// method, so repeated calls leave one copy. While LogicalCompiler.ValidatingApplication is
        /// set the call does nothing and the event stays as it was.
        /// </summary>
        public void RegisterCheckAliasEvent(CheckAlias handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;

            if (CheckAliasEvent != null)
                this.UnregisterCheckAliasEvent(handler);
            this.CheckAliasEvent += handler;
        }

        /// <summary>
        /// Removes every attached handler whose target method equals the given handler's method.
        /// The bound instance is not compared, so a handler for the same method on another object
        /// is removed as well. Does nothing when no handler is attached.
        /// </summary>
        public void UnregisterCheckAliasEvent(CheckAlias handler)
        {
            if (CheckAliasEvent == null)
                return;

            // GetInvocationList returns a separate array, so removing handlers from the event
            // inside the loop does not disturb the iteration.
            Delegate[] delegates = this.CheckAliasEvent.GetInvocationList();
            for (int i = 0; i < delegates.Length; i++)
            {
                Delegate singleRead = delegates[i];
                if (singleRead.Method == handler.Method)
                {
                    this.CheckAliasEvent -= (CheckAlias)singleRead;
                }
            }
        }
        /// <summary>
        /// Writes the field directly, bypassing the setter, so no validator runs and no change
        /// events fire.
        /// </summary>
        public AlarmNotificationItem(string alias) : base()
        {
            this.alias = alias;
        }
        public AlarmNotificationItem() : base()
        {
        }
        #region Properties
        [DataMember(Name = "Alias")]
        string alias = "";
        public string Alias
        {
            get
            {
                return this.alias;
            }
            set
            {
                if (this.alias != value)
                {
                    // A rejected value shows an error box and returns before any event fires, so
                    // the old alias is kept. With several validators attached, a multicast invoke
                    // yields only the last handler's result.
                    if (CheckAliasEvent != null &&
                        CheckAliasEvent.Invoke(value) == false)
                    {
                        CustomMessageBox.Show(StringTable.AlarmsNotification_InvalidAlias, StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }

                    OnPropertyChanging("Alias");
                    this.alias = value;
                    OnPropertyChanged("Alias");
                }
            }
        }
        /// <summary>
        /// Not serialized. True selects email settings and recipient type 0 for the picker; false
        /// selects WhatsApp settings and type 1.
        /// </summary>
        bool isEmail = true;
        public bool IsEmail
        {
            get
            {
                return this.isEmail;
            }
            set
            {
                if (this.isEmail != value)
                {
                    // The index drops to -1 while the cached list is discarded and the new list is
                    // announced, then moves to 0 to select the first alias of the other kind. If
                    // that list is empty the index is out of range, which AddItem's range check
                    // handles.
                    ComboboxIndex = -1;
                    comboboxItems = null;
                    this.isEmail = value;
                    OnPropertyChanged("IsEmail");
                    OnPropertyChanged("ComboboxItems");
                    ComboboxIndex = 0;
                }
            }
        }

        int comboboxIndex;
        public int ComboboxIndex
        {
            get
            {
                return this.comboboxIndex;
            }
            set
            {
                if (this.comboboxIndex != value)
                {
                    this.comboboxIndex = value;
                    OnPropertyChanged("ComboboxIndex");
                }
            }
        }

        /// <summary>
        /// Cache for ComboboxItems; null means the list is rebuilt on the next read.
        /// </summary>
        ObservableCollection<string> comboboxItems;
        public ObservableCollection<string> ComboboxItems
        {
            get
            {
                // Built from the project's email or WhatsApp settings, depending on IsEmail. Any
                // alias already in NotificationItems with the matching type is skipped, compared
                // by exact string equality. Example: emails A, B and C, with A already listed as
                // type 0, give [B, C].
                if (comboboxItems == null)
                {
                    comboboxItems = new ObservableCollection<string>();
                    if (this.IsEmail)
                    {
                        foreach (EmailSetting email in ProjectSettingsHandler.Emails)
                        {
                            if (NotificationItems.FirstOrDefault(n => n.Alias == email.Alias &&
                                  n.NotificationType == 0) == null)
                                comboboxItems.Add(email.Alias);
                        }
                    }
                    else
                    {
                        foreach (WhatsAppSetting whatsapp in ProjectSettingsHandler.WhatsApps)
                        {
                            if (NotificationItems.FirstOrDefault(n => n.Alias == whatsapp.Alias &&
                                  n.NotificationType == 1) == null)
                                comboboxItems.Add(whatsapp.Alias);
                        }
                    }
                }
                return comboboxItems;
            }
        }
        /// <summary>
        /// Drops the cache so the next read of ComboboxItems rebuilds it from current settings and
        /// recipients. ComboboxIndex is not changed here, only re-announced.
        /// </summary>
        public void UpdateComboboxItems()
        {
            comboboxItems = null;
            OnPropertyChanged("ComboboxItems");
            OnPropertyChanged("ComboboxIndex");
        }
        /// <summary>
        /// This and the eight flags that follow are serialized, and HasConfigured reads them by
        /// alarm kind.
        /// </summary>
        [DataMember(Name = "isLoLo")]
        bool isLoLo;
        public bool IsLoLo
        {
            get
            {
                return this.isLoLo;
            }
            set
            {
                if (this.isLoLo != value)
                {
                    OnPropertyChanging("IsLoLo");
                    this.isLoLo = value;
                    OnPropertyChanged("IsLoLo");
                }
            }
        }
        [DataMember(Name = "isLo")]
        bool isLo;
        public bool IsLo
        {
            get
            {
                return this.isLo;
            }
            set
            {
                if (this.isLo != value)
                {
                    OnPropertyChanging("IsLo");
                    this.isLo = value;
                    OnPropertyChanged("IsLo");
                }
            }
        }
        [DataMember(Name = "isHi")]
        bool isHi;
        public bool IsHi
        {
            get { return isHi; }
            set
            {
                if (isHi != value)
                {
                    OnPropertyChanging("IsHi");
                    isHi = value;
                    OnPropertyChanged("IsHi");
                }


            }
        }
        [DataMember(Name = "isHiHi")]
        bool isHiHi;
        public bool IsHiHi
        {
            get { return isHiHi; }
            set
            {
                if (isHiHi != value)
                {
                    OnPropertyChanging("IsHiHi");
                    isHiHi = value;
                    OnPropertyChanged("IsHiHi");
                }


            }
        }
        [DataMember(Name = "isDeviation")]
        bool isDeviation;
        public bool IsDeviation
        {
            get { return isDeviation; }
            set
            {
                if (isDeviation != value)
                {
                    OnPropertyChanging("IsDeviation");
                    isDeviation = value;
                    OnPropertyChanged("IsDeviation");
                }


            }
        }
        [DataMember(Name = "isFreeze")]
        bool isFreeze;
        public bool IsFreeze
        {
            get { return isFreeze; }
            set
            {
                if (isFreeze != value)
                {
                    OnPropertyChanging("IsFreeze");
                    isFreeze = value;
                    OnPropertyChanged("IsFreeze");
                }


            }
        }
        [DataMember(Name = "isWatchDog")]
        bool isWatchDog;
        public bool IsWatchDog
        {
            get { return isWatchDog; }
            set
            {
                if (isWatchDog != value)
                {
                    OnPropertyChanging("IsWatchDog");
                    isWatchDog = value;
                    OnPropertyChanged("IsWatchDog");
                }


            }
        }
        [DataMember(Name = "isTrue")]
        bool isTrue;
        public bool IsTrue
        {
            get { return isTrue; }
            set
            {
                if (isTrue != value)
                {
                    OnPropertyChanging("IsTrue");
                    isTrue = value;
                    OnPropertyChanged("IsTrue");
                }


            }
        }
        [DataMember(Name = "isFalse")]
        bool isFalse;
        public bool IsFalse
        {
            get { return isFalse; }
            set
            {
                if (isFalse != value)
                {
                    OnPropertyChanging("IsFalse");
                    isFalse = value;
                    OnPropertyChanged("IsFalse");
                }
            }
        }

        /// <summary>
        /// The property has no setter, so the recipient list is changed only through the
        /// collection's own methods, as AddItem and RemoveItem do.
        /// </summary>
        [DataMember(Name = "NotificationItems")]
        RENRIVANObservableCollectionWpf<NotificationItem> notificationItems = new RENRIVANObservableCollectionWpf<NotificationItem>();
        public RENRIVANObservableCollectionWpf<NotificationItem> NotificationItems
        {
            get
            {
                return notificationItems;
            }
        }

        [DataMember(Name = "Subject")]
        string subject = "QUAMELIN SmartView - Alarm fired";
        public string Subject
        {
            get
            {
                return this.subject;
            }
            set
            {
                if (this.subject != value)
                {
                    OnPropertyChanging("Subject");
                    this.subject = value;
                    OnPropertyChanged("Subject");
                }
            }
        }
        /// <summary>
        /// The default body uses the #type and #name placeholders that ParseMessage fills in.
        /// </summary>
        [DataMember(Name = "Body")]
        string body = "The #type of the tag #name has been alarmed";
        public string Body
        {
            get
            {
                return this.body;
            }
            set
            {
                if (this.body != value)
                {
                    OnPropertyChanging("Body");
                    this.body = value;
                    OnPropertyChanged("Body");
                }
            }
        }

        /// <summary>
        /// Selected row in the recipient list; not serialized. RemoveItem resets it to 0, or to -1
        /// when the list becomes empty.
        /// </summary>
        int notificationItemIndex;
        public int NotificationItemIndex
        {
            get
            {
                return notificationItemIndex;
            }
            set
            {
                if (this.notificationItemIndex != value)
                {
                    this.notificationItemIndex = value;
                    OnPropertyChanged("NotificationItemIndex");
                }
            }
        }

        /// <summary>
        /// Holds either a literal such as TRUE or an expression containing '@';
        /// IsNotificationEnabled interprets it. The default is TRUE.
        /// </summary>
        [DataMember(Name = "IsEnabled")]
        string isEnabled = "TRUE";
        public string IsEnabled
        {
            get
            {
                return this.isEnabled;
            }
            set
            {
                if (this.isEnabled != value)
                {
                    OnPropertyChanging("IsEnabled");
                    this.isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }
        #endregion

        /// <summary>
        /// Replaces #name, #type, #value and #message in that order, ignoring case, so text
        /// inserted by one step is scanned by the later steps. Example: the default body with type
        /// Hi and tag T1 gives "The Hi of the tag T1 has been alarmed". A null message throws.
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
        /// Moves the selected picker alias into NotificationItems; an index below 0 or past the end
        /// of the list returns with no change. Example: list [A, B] with index 1 adds B, leaving
        /// [A] and index 0. Adding the last alias leaves an empty list and index -1.
        /// </summary>
        public void AddItem()
        {
            if (ComboboxIndex < 0 ||
                ComboboxItems.Count <= ComboboxIndex)
                return;

            string selectedItem = ComboboxItems[ComboboxIndex];
            AddItem(selectedItem, IsEmail);
            // Taking the alias out of the cached picker list keeps it from being added twice.
            ComboboxItems.Remove(selectedItem);

            if (ComboboxItems.Count > 0)
                ComboboxIndex = 0;
            else
                ComboboxIndex = -1;
            OnPropertyChanged("ComboboxItems");
            OnPropertyChanged("ComboboxIndex");
        }

        /// <summary>
        /// Creates a recipient with type 0 for email and 1 otherwise. No duplicate check is made
        /// here; the parameterless AddItem avoids duplicates by removing the alias from the picker.
        /// </summary>
        public void AddItem(string alias, bool isEmail)
        {
            OnPropertyChanging("NotificationItems");
            NotificationItem item = new NotificationItem(alias, isEmail ? 0 : 1);
            NotificationItems.Add(item);
            OnPropertyChanged("NotificationItems");
        }

        /// <summary>
        /// Looks up the listed recipient whose alias matches ignoring case and whose type matches,
        /// so the passed item need not be the same instance. Nothing changes when there is no
        /// match.
        /// </summary>
        public void RemoveItem(NotificationItem item)
        {
            NotificationItem itemToRemove = NotificationItems.FirstOrDefault(n => n.Alias.ToUpper() == item.Alias.ToUpper() &&
                                                                                  n.NotificationType == item.NotificationType);
            if (itemToRemove == null)
                return;

            OnPropertyChanging("NotificationItems");
            NotificationItems.Remove(itemToRemove);
            // Selection returns to the first row, or to -1 when no recipients remain.
            NotificationItemIndex = this.NotificationItems.Count > 0 ? 0 : -1;
            OnPropertyChanged("NotificationItems");

            // The alias goes back to the picker only when its type matches the current IsEmail
            // mode. If the cache was null, reading ComboboxItems here rebuilds it after the
            // removal, so the alias is already present; the Contains check keeps it from appearing
            // twice.
            if ((IsEmail == true && item.NotificationType == 0 ||
                IsEmail == false && item.NotificationType == 1) &&
                !ComboboxItems.Contains(itemToRemove.Alias))
                ComboboxItems.Add(itemToRemove.Alias);

            // Selects the first entry when nothing was selected. If the picker is still empty,
            // AddItem's range check covers the out-of-range index.
            if (ComboboxIndex == -1)
                ComboboxIndex = 0;
            OnPropertyChanged("ComboboxItems");
        }
        /// <summary>
        /// Returns new recipient objects carrying only alias and type, outside this rule's
        /// collection, so changing them leaves NotificationItems untouched.
        /// </summary>
        public List<NotificationItem> CloneNotificationItems()
        {
            List<NotificationItem> returnItems = new List<NotificationItem>();
            foreach (NotificationItem item in NotificationItems)
            {
                returnItems.Add(new NotificationItem(item.Alias, item.NotificationType));
            }
            return returnItems;
        }

        #region Serializer aid
        /// <summary>
        /// DataContract deserialization runs neither constructors nor field initializers, so
        /// isEmail would come back false; resetting it restores email picker mode. The other
        /// unserialized fields keep their type defaults.
        /// </summary>
        [OnDeserialized]
        void OnDeserializedAlarm(StreamingContext c)
        {
            isEmail = true;
        }
        #endregion

        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        void OnPropertyChanged(string id)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(id));
        }

        /// <summary>
        /// Follows the same pattern as RegisterCheckAliasEvent: skipped while
        /// LogicalCompiler.ValidatingApplication is set. A handler running the same method is
        /// removed before adding, so repeated registration does not stack handlers.
        /// </summary>
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;
            if (PropertyChanged != null)
                this.UnregisterOnPropertyChanged(handler);

            this.PropertyChanged += handler;
        }

        /// <summary>
        /// Matches on the target method only, as UnregisterCheckAliasEvent does.
        /// </summary>
        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (this.PropertyChanged == null)
                return;

            Delegate[] delegates = this.PropertyChanged.GetInvocationList();
            for (int i = 0; i < delegates.Length; i++)
            {
                Delegate singleRead = delegates[i];
                if (singleRead.Method == handler.Method)
                {
                    this.PropertyChanged -= (PropertyChangedEventHandler)singleRead;
                }
            }
        }
        #endregion

        #region HasConfigured
        /// <summary>
        /// Maps an alarm kind to its flag; any kind without a case returns false.
        /// </summary>
        public bool HasConfigured(AlarmFields type)
        {

            switch (type)
            {
                case AlarmFields.LoLo: return this.IsLoLo;
                case AlarmFields.Lo: return this.IsLo;
                case AlarmFields.Hi: return this.IsHi;
                case AlarmFields.HiHi: return this.IsHiHi;
                case AlarmFields.Deviation: return this.IsDeviation;
                case AlarmFields.Freeze: return this.IsFreeze;
                case AlarmFields.WatchDog: return this.IsWatchDog;
                case AlarmFields.True: return this.IsTrue;
                case AlarmFields.False: return this.IsFalse;
                default:
                    return false;
            }
        }
        #endregion

        #region isEnabled string parsing
        /// <summary>
        /// Null or empty text is false, and TRUE in any case is true. Any other text without '@' is
        /// false, including FALSE or 1. Text containing '@' goes through
        /// TagManager.UpdateTagsFromDataGridFilter, and the returned string is judged: null is
        /// false, TRUE or FALSE in any case is taken literally, and anything else is evaluated. Any
        /// exception yields false.
        /// </summary>
        public bool IsNotificationEnabled()
        {
            bool returnVal = false;
            string newExpr = null;
            if (string.IsNullOrEmpty(isEnabled))
                return false;
            try
            {
                if (isEnabled.ToUpper() == "TRUE")
                {
                    return true;
                }
                if (isEnabled.Contains('@'))
                {
                    newExpr = TagManager.UpdateTagsFromDataGridFilter(isEnabled, false, false);
                }
                else
                {
                    return false;
                }

                if (newExpr == null)
                {
                    return false;
                }
                else if (newExpr.ToUpper() == "TRUE")
                {
                    return true;
                }
                else if (newExpr.ToUpper() == "FALSE")
                {
                    return false;
                }
                else
                {
                    // A new DynamicExpresso interpreter is created on each call. A result that
                    // Convert.ToBoolean cannot convert lands in the catch and yields false.
                    // Example: a returned string "3 > 2" evaluates to true.
                    Interpreter interpreter = new Interpreter();
                    returnVal = Convert.ToBoolean(
                        interpreter.Eval(newExpr));
                }
            }
            catch
            {
                return false;
            }
            return returnVal;
        }
        #endregion

        #region PropertyChanging
        public event PropertyChangingEventHandler PropertyChanging;

        void OnPropertyChanging(string id)
        {
            if (PropertyChanging != null)
                PropertyChanging(this, new PropertyChangingEventArgs(id));
        }

        /// <summary>
        /// Mirrors RegisterOnPropertyChanged for the before-change event.
        /// </summary>
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;
            if (PropertyChanging != null)
                this.UnregisterOnPropertyChanging(handler);

            this.PropertyChanging += handler;
        }

        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (this.PropertyChanging == null)
                return;

            Delegate[] delegates = this.PropertyChanging.GetInvocationList();
            for (int i = 0; i < delegates.Length; i++)
            {
                Delegate singleRead = delegates[i];
                if (singleRead.Method == handler.Method)
                {
                    this.PropertyChanging -= (PropertyChangingEventHandler)singleRead;
                }
            }
        }
        #endregion

        #region Cloneable
        /// <summary>
        /// Builds a new rule by assigning through the setters. The clone has no handlers, so the
        /// alias setter runs no validator and the change events reach no listeners. Event
        /// subscriptions, IsEmail, the picker state and NotificationItemIndex are not copied. Each
        /// recipient is copied through its own Clone.
        /// </summary>
        public object Clone()
        {
            AlarmNotificationItem clone = new AlarmNotificationItem();
            clone.Alias = this.alias;
            clone.IsDeviation = this.isDeviation;
            clone.IsLoLo = this.isLoLo;
            clone.IsLo = this.isLo;
            clone.IsHi = this.isHi;
            clone.IsHiHi = this.isHiHi;
            clone.IsFreeze = this.isFreeze;
            clone.IsWatchDog = this.isWatchDog;
            clone.IsTrue = this.isTrue;
            clone.IsFalse = this.isFalse;
            clone.Subject = this.subject;
            clone.Body = this.Body;
            clone.IsEnabled = this.isEnabled;
            foreach (NotificationItem item in this.NotificationItems)
                clone.NotificationItems.Add(item.Clone() as NotificationItem);
            return clone;
        }
        #endregion

    }
}
