/*
 * Wraps an alarm item for data binding in an alarm list, reading and writing every editable
 * property through the wrapped item. A setter that really changes a value raises PropertyChanging
 * first, unless InUndoRedo is set, and PropertyChanged afterwards. The boolean alarm flags are
 * bits of the single Fields mask, set with OR and cleared with AND-NOT. Assigning a new Tag
 * refreshes the tag description and then clears every flag, the history flag and Days with
 * InUndoRedo raised. TagObject clones the object stored by setMembers on first read and reports it
 * through OnCloneAlarm, and the automation id properties prefix the row Index to fixed suffixes.
 */
using Kernel.Alarm;
using Kernel.Tag;
using Memento;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using WPFHelpers.DataVirtualization;

namespace AlarmsEditor.Controls
{
    /// <summary>
    /// Handlers receive the wrapper and the original object that was cloned, not the copy.
    /// </summary>
    public delegate void CloneAlarmDelegate(AlarmItemWrapper sender, object alarm);

    /// <summary>
    /// Wrapper around the alarm type
    /// </summary>
    public class AlarmItemWrapper : INotifyPropertyChanged, INotifyPropertyChanging
    {
        /// <summary>
        /// Assigned only in the constructor; the flag, Days, Tag, Id and history properties all
        /// read and write through it.
        /// </summary>
        AlarmItem _item;
        /// <summary>
        /// While true, setters skip PropertyChanging but still raise PropertyChanged.
        /// </summary>
        bool inUndoRedo = false;
        /// <summary>
        /// Becomes true only when Clone returns a non-null copy, and nothing here clears it again.
        /// </summary>
        bool isCloned = false;
        bool isCloning = false;
        /// <summary>
        /// Row position in the list; it is -1 from construction until the view assigns a row.
        /// </summary>
        int rowIndex;
        AlarmView _owner;
        /// <summary>
        /// Object stored by setMembers; it stays null until then, and TagObject returns it rather
        /// than the copy.
        /// </summary>
        object itemObject = null;
        /// <summary>
        /// Copy produced by CloneAlarm, read back through ItemObject.
        /// </summary>
        object clone;
        bool isNew = false;

        /// <summary>
        /// Event that gets fired when alarm gets cloned
        /// </summary>
        public event CloneAlarmDelegate OnCloneAlarm;

        /// <summary>
        /// The view may be null: SetSelectedItem checks for it, but IsNumeric's error logging goes
        /// through the view.
        /// </summary>
        public AlarmItemWrapper(AlarmItem item, AlarmView view)
        {
            this._item = item;
            Index = -1;
            _owner = view;
        }

        internal AlarmView GetView()
        {
            return _owner;
        }

        /// <summary>
        /// Access the alarm item
        /// </summary>
        public AlarmItem Item
        {
            get { return _item; }
        }

        /// <summary>
        /// Mark if the history of this alarm is never deleted
        /// </summary>
        public bool NeverDeleteHistory
        {
            get
            {
                return Item.NeverDeleteHistory;
            }
            set
            {
                // An equal value returns without raising either event.
                if (value != Item.NeverDeleteHistory)
                {
                    if (!InUndoRedo)
                        SetChanging("NeverDeleteHistory");
                    Item.NeverDeleteHistory = value;
                    setChanged("NeverDeleteHistory");
                }
            }
        }

        /// <summary>
        /// Clone the given alarm and notify the view
        /// </summary>
        /// <param name="alarm"></param>
        protected void CloneAlarm(object alarm)
        {
            // Clone if object is cloneable
            if (alarm is ICloneable)
            {
                // IsCloning stays true through both the Clone call and the OnCloneAlarm handlers;
                // if Clone throws, it is left true.
                this.IsCloning = true;
                // Kept so that handlers receive the original object rather than the copy.
                var tmp = alarm;
                var copy = ((ICloneable)alarm).Clone();
                // A null copy leaves IsCloned false, so the next TagObject read tries to clone
                // again.
                if (copy != null)
                {
                    this.IsCloned = true;
                    this.clone = copy;
                }

                // Notify view
                if (OnCloneAlarm != null)
                    OnCloneAlarm(this, tmp);
                this.IsCloning = false;
            }
        }

        /// <summary>
        /// Return the cloned version of the alarm
        /// </summary>
        public object ItemObject
        {
            // Null until a clone has succeeded.
            get { return clone; }
        }

        /// <summary>
        /// Unlike TagObject, this returns the stored object without attempting a clone.
        /// </summary>
        internal object GetRawTagObject()
        {
            return itemObject;
        }

        /// <summary>
        /// Store any given object
        /// </summary>
        /// <param name="alarm"></param>
        protected void setMembers(object alarm)
        {
            // Replacing the object resets neither IsCloned nor the stored copy, so after a
            // successful clone a newly stored object is never cloned by TagObject.
            itemObject = alarm;
        }

        /// <summary>
        /// A given object linked to the Tag. It is used in a DataGrid to link the alaram model to a View
        /// </summary>
        public object TagObject
        {
            get
            {
                // A read with side effects: the first read clones the stored object and raises
                // OnCloneAlarm. If the object is null or not ICloneable, CloneAlarm does nothing,
                // so the attempt is repeated on each read.
                if (!IsCloned)
                {
                    CloneAlarm(itemObject);
                }
                return itemObject;
            }
        }
        /// <summary>
        /// Set this alarm as current in the datagrid
        /// </summary>
        public void SetSelectedItem()
        {
            // The row index is wrapped in the virtualization wrapper type before being handed to
            // ScrollIntoView.
            var data = new DataWrapper<AlarmItemWrapper>(Index);
            if (_owner != null)
            {
                // With Index still at -1, this clears the list box selection instead of selecting
                // a row.
                _owner.AlarmsListBox.SelectedIndex = Index;
                _owner.AlarmsListBox.ScrollIntoView(data);
            }
        }

        public bool IsCloned
        {
            get { return isCloned; }
            private set { isCloned = value; }
        }

        public bool IsCloning
        {
            get { return isCloning; }
            private set
            {
                isCloning = value;
            }
        }

        /// <summary>
        /// Setting Index raises no PropertyChanged, so the automation ids derived from it are not
        /// re-announced to bindings.
        /// </summary>
        public int Index
        {
            get { return rowIndex; }
            set { rowIndex = value; }
        }

        public int Days
        {
            get
            {
                return Item.Days;
            }
            set
            {
                if (value != Item.Days)
                {
                    if (!InUndoRedo)
                        SetChanging("Days");
                    Item.Days = value;
                    setChanged("Days");
                }
            }
        }

        public string Tag
        {
            get
            {
                return Item.Tag;
            }
            set
            {
                // A null value changes nothing, but the IsNumeric and IsBool notifications at the
                // end still fire.
                if (value != null && value != Item.Tag)
                {
                    // One leading '@' is stripped, so "@T1" becomes "T1". If the stripped name
                    // equals the current tag, the setter returns before every notification,
                    // including IsNumeric and IsBool.
                    if (value.StartsWith('@'.ToString()))
                    {
                        value = value.Substring(1);
                        if (value == Item.Tag)
                            return;
                    }

                    if (!InUndoRedo)
                        SetChanging("Tag");
                    Item.Tag = value;

                    // The description is copied only when the tag manager resolves the new name;
                    // otherwise the previous TagDescription stays.
                    ITag tag = null;
                    tag = TagManager.GetITag(Item.Tag);
                    if (tag != null)
                        Item.TagDescription = tag.Description.Value.ToString();

                    // Runs after the new name is stored, so every flag cleared here raises only
                    // PropertyChanged, before Tag's own PropertyChanged.
                    ResetAlarmFields();
                    setChanged("Tag");
                }

                // Raised on every path except the early '@' return, because both values are
                // computed from the current tag's type.
                setChanged("IsNumeric");
                setChanged("IsBool");
            }
        }

        /// <summary>
        /// Sets InUndoRedo to false at the end rather than restoring its earlier value, so calling
        /// it while InUndoRedo is already true leaves it false. Flags that are already clear stay
        /// silent, because each setter compares before acting.
        /// </summary>
        private void ResetAlarmFields()
        {
            InUndoRedo = true;
            Hi = false;
            HiHi = false;
            Lo = false;
            LoLo = false;
            Deviation = false;
            Freeze = false;
            WatchDog = false;
            True = false;
            False = false;
            NeverDeleteHistory = false;
            Days = 0;
            InUndoRedo = false;
        }

        /// <summary>
        /// Return true if the variable can be represented numerically
        /// </summary>
        public bool IsNumeric
        {
            // Each read resolves the tag again through the tag manager. A numeric tag gives true
            // and a bool tag gives false. Any other type, or a name that does not resolve, logs an
            // error and returns false. An empty tag returns false without logging.
            get
            {
                ITag tag = null;
                if (!string.IsNullOrEmpty(Tag))
                {
                    tag = TagManager.GetITag(Tag);

                    if (tag is ITagNumeric)
                        return true;

                    if (tag is ITagBool)
                        return false;

                    // The message uses the tag's atomic name and type when the tag resolved, and
                    // otherwise the raw Tag text with the enum's default type; the view's document
                    // provides its name, path and location.
                    Kernel.Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, new Kernel.Messages.MessageData(string.Format(ConfigSuite.Internationalization.StringTable.Alarm_ErrorTag, tag != null ? tag.AtomicName : Tag, tag != null ? tag.Type : default(EnumTagType))
                        , GetView().Document.FullNameDocument, null, GetView().Document.Path, new Kernel.Messages.AlarmEditorReference(Id)));
                    return false;
                }

                return false;
            }
        }

        /// <summary>
        /// True only for a resolved bool tag; unlike IsNumeric, it never logs.
        /// </summary>
        public bool IsBool
        {
            get
            {
                ITag tag = null;
                if (!string.IsNullOrEmpty(Tag))
                {
                    tag = TagManager.GetITag(Tag);
                    if (tag is ITagBool)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Is the alarm new?
        /// </summary>
        public bool IsNew
        {
            get
            {
                return isNew;
            }
            set
            {
                if (isNew != value)
                {
                    isNew = value;
                    setChanged("IsNew");
                }
            }
        }

        /// <summary>
        /// The setter writes the raw bitmask without raising events; the flag setters that call it
        /// raise their own.
        /// </summary>
        public Kernel.Alarm.AlarmFields Fields
        {
            get
            {
                return Item.Fields;
            }
            set
            {
                if (value != Item.Fields)
                {
                    Item.Fields = value;
                }
            }
        }

        /// <summary>
        /// The getter tests one bit. For example, with Fields = Hi|Lo, setting HiHi true gives
        /// Hi|Lo|HiHi, and then setting Hi false gives Lo|HiHi; the other bits are untouched.
        /// </summary>
        public bool HiHi
        {
            get
            {
                if (AlarmUtils.IsChecked(Fields, AlarmFields.HiHi))
                    return true;
                else
                    return false;
            }
            set
            {
                // Compares against the current bit, so re-setting the same state raises nothing.
                if (value != HiHi)
                {
                    if (!InUndoRedo)
                        SetChanging("HiHi");
                    if (value)
                        Fields |= AlarmFields.HiHi;
                    else
                        Fields &= ~AlarmFields.HiHi;
                    setChanged("HiHi");
                }
            }
        }

        /// <summary>
        /// Same bit pattern as HiHi, applied to the Hi bit.
        /// </summary>
        public bool Hi
        {
            get
            {
                if (AlarmUtils.IsChecked(Fields, AlarmFields.Hi))
                    return true;
                else
                    return false;
            }
            set
            {
                if (value != Hi)
                {
                    if (!InUndoRedo)
                        SetChanging("Hi");

                    if (value)
                        Fields |= AlarmFields.Hi;
                    else
                        Fields &= ~AlarmFields.Hi;

                    setChanged("Hi");
                }
            }
        }

        public bool Lo
        {
            get
            {
                if (AlarmUtils.IsChecked(Fields, AlarmFields.Lo))
                    return true;
                else
                    return false;
            }
            set
            {
                if (value != Lo)
                {
                    if (!InUndoRedo)
                        SetChanging("Lo");

                    if (value)
                        Fields |= AlarmFields.Lo;
                    else
                        Fields &= ~AlarmFields.Lo;

                    setChanged("Lo");
                }
            }
        }

        public bool LoLo
        {
            get
            {
                if (AlarmUtils.IsChecked(Fields, AlarmFields.LoLo))
                    return true;
                else
                    return false;
            }
            set
            {
                if (value != LoLo)
                {
                    if (!InUndoRedo)
                        SetChanging("LoLo");

                    if (value)
                        Fields |= AlarmFields.LoLo;
                    else
                        Fields &= ~AlarmFields.LoLo;

                    setChanged("LoLo");
                }
            }
        }

        /// <summary>
        /// Same bit pattern, applied to the Deviation bit.
        /// </summary>
        public bool Deviation
        {
            get
            {
                if (AlarmUtils.IsChecked(Fields, AlarmFields.Deviation))
                    return true;
                else
                    return false;
            }
            set
            {
                if (value != Deviation)
                {
                    if (!InUndoRedo)
                        SetChanging("Deviation");

                    if (value)
                        Fields |= AlarmFields.Deviation;
                    else
                        Fields &= ~AlarmFields.Deviation;

                    setChanged("Deviation");
                }
            }
        }

        public bool Freeze
        {
            get
            {
                if (AlarmUtils.IsChecked(Fields, AlarmFields.Freeze))
                    return true;
                else
                    return false;
            }
            set
            {
                if (value != Freeze)
                {
                    if (!InUndoRedo)
                        SetChanging("Freeze");

                    if (value)
                        Fields |= AlarmFields.Freeze;
                    else
                        Fields &= ~AlarmFields.Freeze;

                    setChanged("Freeze");
                }
            }
        }

        public bool WatchDog
        {
            get
            {
                if (AlarmUtils.IsChecked(Fields, AlarmFields.WatchDog))
                    return true;
                else
                    return false;
            }
            set
            {
                if (value != WatchDog)
                {
                    if (!InUndoRedo)
                        SetChanging("WatchDog");

                    if (value)
                        Fields |= AlarmFields.WatchDog;
                    else
                        Fields &= ~AlarmFields.WatchDog;

                    setChanged("WatchDog");
                }
            }
        }

        /// <summary>
        /// True and False are separate bits, so both can be set at the same time.
        /// </summary>
        public bool True
        {
            get
            {
                if (AlarmUtils.IsChecked(Fields, AlarmFields.True))
                    return true;
                else
                    return false;
            }
            set
            {
                if (value != True)
                {
                    if (!InUndoRedo)
                        SetChanging("True");

                    if (value)
                        Fields |= AlarmFields.True;
                    else
                        Fields &= ~AlarmFields.True;

                    setChanged("True");
                }
            }
        }

        public bool False
        {
            get
            {
                if (AlarmUtils.IsChecked(Fields, AlarmFields.False))
                    return true;
                else
                    return false;
            }
            set
            {
                if (value != False)
                {
                    if (!InUndoRedo)
                        SetChanging("False");

                    if (value)
                        Fields |= AlarmFields.False;
                    else
                        Fields &= ~AlarmFields.False;

                    setChanged("False");
                }
            }
        }
        /// <summary>
        /// Set if this alarm is part of the undo/redo (not to recreate all properties)
        /// </summary>
        public bool InUndoRedo
        {
            get { return inUndoRedo; }
            set { inUndoRedo = value; }
        }

        #region --- ICellCOntent & adapter ---
        /// <summary>
        /// Changing Id raises PropertyChanged without PropertyChanging, unlike the flag setters.
        /// </summary>
        public Guid Id
        {
            get { return this.Item.Id; }
            set { if (value != Item.Id)
                {
                    Item.Id = value;
                    setChanged("Id");
                }
            }
        }
        #endregion
        #region --- INotifyPropertyChanged ---
        private PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Add and remove read the current delegate, build the combined or reduced list, and swap
        /// it in only if the field still holds what was read; otherwise they retry with the newer
        /// value, so concurrent subscriptions are not lost.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler handler = _propertyChanged;
                PropertyChangedEventHandler tmp;
                do
                {
                    tmp = handler; PropertyChangedEventHandler newHandler =
                      (PropertyChangedEventHandler)Delegate.Combine(tmp, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, newHandler, tmp);
                }
                while (tmp != handler);
            }
            remove
            {
                PropertyChangedEventHandler handler = _propertyChanged;
                PropertyChangedEventHandler tmp;
                do
                {
                    tmp = handler; PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Remove(tmp, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, newHandler, tmp);
                }
                while (tmp != handler);
            }
        }
        /// <summary>
        /// With no subscribers, nothing is raised.
        /// </summary>
        protected void setChanged(string prop)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(prop));
        }
        #endregion
        #region --- INotifyPropertyChanging ---
        /// <summary>
        /// Occurs when a property value is changing.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        /// <summary>
        /// Raises the <see cref="PropertyChanging"/> event.
        /// </summary>
        /// <param name="name">Name of the property.</param>
        protected void SetChanging(string name)
        {
            // Called before the value changes, so handlers still see the old state.
            if (PropertyChanging != null)
                PropertyChanging(this, new PropertyChangingEventArgs(name));
        }
        #endregion
        /// <summary>
        /// Each id is the row Index followed by a fixed suffix; for example, row 3 gives
        /// "3tpAlarm", and an unassigned row gives "-1tpAlarm".
        /// </summary>
        public string TPAlarmAutomationId
        {
            get
            {
                return Index.ToString() + "tpAlarm";
            }
        }
        public string TxtDaysAutomationId
        {
            get
            {
                return Index.ToString() + "txtDays";
            }
        }
        public string ChkHiAutomationId
        {
            get
            {
                return Index.ToString() + "chkHi";
            }
        }
        public string ChkHiHiAutomationId
        {
            get
            {
                return Index.ToString() + "chkHiHi";
            }
        }
        public string ChkLoAutomationId
        {
            get
            {
                return Index.ToString() + "chkLo";
            }
        }
        public string ChkLoLoAutomationId
        {
            get
            {
                return Index.ToString() + "chkLoLo";
            }
        }
        public string ChkDeviationAutomationId
        {
            get
            {
                return Index.ToString() + "chkDeviation";
            }
        }
        public string ChkFreezeAutomationId
        {
            get
            {
                return Index.ToString() + "chkFreeze";
            }
        }
        public string ChkWatchDogAutomationId
        {
            get
            {
                return Index.ToString() + "chkWatchDog";
            }
        }
        public string ChkTrueAutomationId
        {
            get
            {
                return Index.ToString() + "chkTrue";
            }
        }
        public string ChkFalseAutomationId
        {
            get
            {
                return Index.ToString() + "chkFalse";
            }
        }
        public string ChkNeverDeleteHistoryAutomationId
        {
            get
            {
                return Index.ToString() + "chkNeverDeleteHistory";
            }
        }
        /// <summary>
        /// Follows the same pattern as the other ids, so two wrappers with the same Index produce
        /// identical ids.
        /// </summary>
        public string ExpAlarmsAutomationId
        {
            get
            {
                return Index.ToString() + "ExpAlarms";
            }
        }
    }
}
