/*
 * Undo steps for the alarm view, all working on one ArrayList of controls in which slot 0 holds
 * the row collection and later slots hold combo boxes. Each Restore applies the stored state and
 * returns the opposite step, so restoring the returned step reverses it. Value, snapshot and combo
 * steps read the current state before writing, and that state becomes the returned step. Insert
 * and remove steps return each other. Rows are found by position, so a stored index must still
 * match the row's place in the collection when Restore runs.
 */
using System.Collections;
using System.Windows.Controls;
using AlarmsEditor.Controls;
using Memento;
using WPFHelpers.DataVirtualization;

namespace AlarmsEditor.Mementos
{
    /// <summary>
    /// An undo step of the alarm view. Its subject is the view's control list: [0] the alarm rows (the
    /// VirtualizingCollection of the list box), then the alarm type and the connection combo boxes. Restore puts back
    /// the stored state and returns the step that puts back the state it replaced.
    /// </summary>
    public abstract class AlarmsMemento : IMemento<ArrayList>
    {
        /// <summary>
        /// Implementations write their stored state into the control list and return a step that
        /// would bring back what they overwrote.
        /// </summary>
        public abstract IMemento<ArrayList> Restore(ArrayList target);

        /// <summary>
        /// The direct cast throws InvalidCastException when slot 0 holds anything other than a
        /// VirtualizingCollection&lt;AlarmItemWrapper&gt;.
        /// </summary>
        protected static VirtualizingCollection<AlarmItemWrapper> Rows(ArrayList target)
        {
            return (VirtualizingCollection<AlarmItemWrapper>)target[0];
        }
    }

    /// <summary>
    /// One value of the alarm row at an index.
    /// </summary>
    public abstract class AlarmValueChange<T> : AlarmsMemento
    {
        /// <summary>
        /// Position of the row in the collection at restore time, not an id of the alarm.
        /// </summary>
        private readonly int index;
        /// <summary>
        /// Not readonly because the clone made in Restore gets its value replaced with the row's
        /// current one.
        /// </summary>
        private T value;

        protected AlarmValueChange(int index, T value)
        {
            this.index = index;
            this.value = value;
        }

        /// <summary>
        /// Subclasses pair Get and Set on one property of the row, so Restore can save the old
        /// value before writing the new one.
        /// </summary>
        protected abstract T Get(AlarmItemWrapper item);

        protected abstract void Set(AlarmItemWrapper item, T value);

        /// <summary>
        /// Example: DaysChange(2, 30) run against a row 2 that holds 7 sets Days to 30 and returns
        /// a DaysChange for row 2 holding 7.
        /// </summary>
        public override IMemento<ArrayList> Restore(ArrayList target)
        {
            AlarmItemWrapper item = Rows(target)[index].Data;
            // MemberwiseClone keeps the concrete subclass and the index, so the returned step
            // touches the same property of the same row.
            var redo = (AlarmValueChange<T>)MemberwiseClone();
            // The current value has to be read before Set runs, or the returned step would hold
            // the new value instead of the old one.
            redo.value = Get(item);
            Set(item, value);
            return redo;
        }
    }

    /// <summary>
    /// The only value step holding a number; every other single-field step below holds a bool.
    /// </summary>
    public class DaysChange : AlarmValueChange<int>
    {
        public DaysChange(int index, int days) : base(index, days) { }
        protected override int Get(AlarmItemWrapper item) { return item.Days; }
        protected override void Set(AlarmItemWrapper item, int value) { item.Days = value; }
    }

    /// <summary>
    /// The bool flag steps differ only in the property that Get and Set reach.
    /// </summary>
    public class HiChange : AlarmValueChange<bool>
    {
        public HiChange(int index, bool value) : base(index, value) { }
        protected override bool Get(AlarmItemWrapper item) { return item.Hi; }
        protected override void Set(AlarmItemWrapper item, bool value) { item.Hi = value; }
    }

    public class HiHiChange : AlarmValueChange<bool>
    {
        public HiHiChange(int index, bool value) : base(index, value) { }
        protected override bool Get(AlarmItemWrapper item) { return item.HiHi; }
        protected override void Set(AlarmItemWrapper item, bool value) { item.HiHi = value; }
    }

    public class LoChange : AlarmValueChange<bool>
    {
        public LoChange(int index, bool value) : base(index, value) { }
        protected override bool Get(AlarmItemWrapper item) { return item.Lo; }
        protected override void Set(AlarmItemWrapper item, bool value) { item.Lo = value; }
    }

    public class LoLoChange : AlarmValueChange<bool>
    {
        public LoLoChange(int index, bool value) : base(index, value) { }
        protected override bool Get(AlarmItemWrapper item) { return item.LoLo; }
        protected override void Set(AlarmItemWrapper item, bool value) { item.LoLo = value; }
    }

    public class DeviationChange : AlarmValueChange<bool>
    {
        public DeviationChange(int index, bool value) : base(index, value) { }
        protected override bool Get(AlarmItemWrapper item) { return item.Deviation; }
        protected override void Set(AlarmItemWrapper item, bool value) { item.Deviation = value; }
    }

    public class FreezeChange : AlarmValueChange<bool>
    {
        public FreezeChange(int index, bool value) : base(index, value) { }
        protected override bool Get(AlarmItemWrapper item) { return item.Freeze; }
        protected override void Set(AlarmItemWrapper item, bool value) { item.Freeze = value; }
    }

    public class WatchDogChange : AlarmValueChange<bool>
    {
        public WatchDogChange(int index, bool value) : base(index, value) { }
        protected override bool Get(AlarmItemWrapper item) { return item.WatchDog; }
        protected override void Set(AlarmItemWrapper item, bool value) { item.WatchDog = value; }
    }

    public class TrueChange : AlarmValueChange<bool>
    {
        public TrueChange(int index, bool value) : base(index, value) { }
        protected override bool Get(AlarmItemWrapper item) { return item.True; }
        protected override void Set(AlarmItemWrapper item, bool value) { item.True = value; }
    }

    public class FalseChange : AlarmValueChange<bool>
    {
        public FalseChange(int index, bool value) : base(index, value) { }
        protected override bool Get(AlarmItemWrapper item) { return item.False; }
        protected override void Set(AlarmItemWrapper item, bool value) { item.False = value; }
    }

    /// <summary>
    /// The "never delete history" flag of the row at an index.
    /// </summary>
    public class AlarmIndexState : AlarmValueChange<bool>
    {
        public AlarmIndexState(int index, bool neverDeleteHistory) : base(index, neverDeleteHistory) { }
        protected override bool Get(AlarmItemWrapper item) { return item.NeverDeleteHistory; }
        protected override void Set(AlarmItemWrapper item, bool value) { item.NeverDeleteHistory = value; }
    }

    /// <summary>
    /// The tag and the alarm flags of a row. The tag is written first: a new tag clears the flags.
    /// </summary>
    public class AlarmSnapshot : AlarmsMemento
    {
        /// <summary>
        /// Protected so AlarmItemMemento can find the same row.
        /// </summary>
        protected readonly int index;
        private readonly string tag;
        /// <summary>
        /// Fixed order: hi, hiHi, lo, loLo, deviation, freeze, watchDog, true, false; Apply reads
        /// the same positions.
        /// </summary>
        private readonly bool[] flags;

        public AlarmSnapshot(int index, string tag, bool hi, bool hiHi, bool lo, bool loLo, bool deviation, bool freeze,
                             bool watchDog, bool isTrue, bool isFalse)
        {
            this.index = index;
            this.tag = tag;
            flags = new[] { hi, hiHi, lo, loLo, deviation, freeze, watchDog, isTrue, isFalse };
        }

        public override IMemento<ArrayList> Restore(ArrayList target)
        {
            AlarmItemWrapper item = Rows(target)[index].Data;
            // Captured before Apply, so the returned step holds the row's tag and flags as they
            // were.
            AlarmsMemento redo = new AlarmSnapshot(index, item.Tag, item.Hi, item.HiHi, item.Lo, item.LoLo, item.Deviation,
                                                   item.Freeze, item.WatchDog, item.True, item.False);
            Apply(item);
            return redo;
        }

        /// <summary>
        /// Shared with AlarmItemMemento so both steps write the tag and flags in the same order.
        /// </summary>
        protected void Apply(AlarmItemWrapper item)
        {
            item.Tag = tag;
            item.Hi = flags[0];
            item.HiHi = flags[1];
            item.Lo = flags[2];
            item.LoLo = flags[3];
            item.Deviation = flags[4];
            item.Freeze = flags[5];
            item.WatchDog = flags[6];
            item.True = flags[7];
            item.False = flags[8];
        }
    }

    /// <summary>
    /// Every field of a row (an import that overwrites it).
    /// </summary>
    public class AlarmItemMemento : AlarmSnapshot
    {
        /// <summary>
        /// The fields below are the ones AlarmSnapshot does not cover.
        /// </summary>
        private readonly bool neverDeleteHistory;
        private readonly int days;
        private readonly string tagDescription;

        public AlarmItemMemento(int index, string tag, bool hi, bool hiHi, bool lo, bool loLo, bool deviation, bool freeze,
                                bool watchDog, bool isTrue, bool isFalse, bool neverDeleteHistory, int days, string tagDescription)
            : base(index, tag, hi, hiHi, lo, loLo, deviation, freeze, watchDog, isTrue, isFalse)
        {
            this.neverDeleteHistory = neverDeleteHistory;
            this.days = days;
            this.tagDescription = tagDescription;
        }

        public override IMemento<ArrayList> Restore(ArrayList target)
        {
            AlarmItemWrapper item = Rows(target)[index].Data;
            // TagDescription is read from the wrapped Item rather than the wrapper, and written
            // back the same way.
            AlarmsMemento redo = new AlarmItemMemento(index, item.Tag, item.Hi, item.HiHi, item.Lo, item.LoLo, item.Deviation,
                                                      item.Freeze, item.WatchDog, item.True, item.False,
                                                      item.NeverDeleteHistory, item.Days, item.Item.TagDescription);
            // The three extra fields are set only after Apply has written the tag and flags.
            Apply(item);
            item.NeverDeleteHistory = neverDeleteHistory;
            item.Days = days;
            item.Item.TagDescription = tagDescription;
            return redo;
        }
    }

    /// <summary>
    /// The database connection chosen in the connection combo box (its index in the control list).
    /// </summary>
    public class ConnectionMemento : AlarmsMemento
    {
        private readonly int controlIndex;
        private readonly string connection;

        public ConnectionMemento(int controlIndex, string connection)
        {
            this.controlIndex = controlIndex;
            this.connection = connection;
        }

        public override IMemento<ArrayList> Restore(ArrayList target)
        {
            // The index points at a slot that holds a ComboBox; any other object there makes the
            // cast throw.
            var comboBox = (ComboBox)target[controlIndex];
            // A selected item that is not a string is saved as null, and restoring null leaves the
            // combo box with no selection.
            AlarmsMemento redo = new ConnectionMemento(controlIndex, comboBox.SelectedItem as string);
            comboBox.SelectedItem = connection;
            return redo;
        }
    }

    /// <summary>
    /// The alarm type chosen in the alarm type combo box (its index in the control list).
    /// </summary>
    public class AlarmTypeMemento : AlarmsMemento
    {
        private readonly int controlIndex;
        private readonly int alarmType;

        public AlarmTypeMemento(int controlIndex, int alarmType)
        {
            this.controlIndex = controlIndex;
            this.alarmType = alarmType;
        }

        public override IMemento<ArrayList> Restore(ArrayList target)
        {
            var comboBox = (ComboBox)target[controlIndex];
            // SelectedIndex is -1 when nothing is selected, and restoring -1 clears the selection
            // again.
            AlarmsMemento redo = new AlarmTypeMemento(controlIndex, comboBox.SelectedIndex);
            comboBox.SelectedIndex = alarmType;
            return redo;
        }
    }

    /// <summary>
    /// An inserted row: undoing it removes the row (the last one unless an index is given).
    /// </summary>
    public class ArrayListMemento : AlarmsMemento
    {
        /// <summary>
        /// A negative index means the last row at the moment Restore runs.
        /// </summary>
        private readonly int index;

        /// <summary>
        /// Used when the row was appended, so its position is not fixed until Restore runs.
        /// </summary>
        public ArrayListMemento() : this(-1) { }

        public ArrayListMemento(int index)
        {
            this.index = index;
        }

        public override IMemento<ArrayList> Restore(ArrayList target)
        {
            VirtualizingCollection<AlarmItemWrapper> rows = Rows(target);
            // Example: with 5 rows and index -1 the row at 4 is removed, while index 2 removes the
            // row at 2.
            int at = index < 0 ? rows.Count - 1 : index;
            // The removed DataWrapper is kept by reference, so restoring the returned step puts
            // the same object back at the same position.
            AlarmsMemento redo = new ItemMemento(at, rows[at]);
            rows.RemoveAt(at);
            return redo;
        }
    }

    /// <summary>
    /// A removed row: undoing it puts the row back at its index.
    /// </summary>
    public class ItemMemento : AlarmsMemento
    {
        private readonly int index;
        /// <summary>
        /// The row object itself, not a copy of its values, so its data and any changes made to it
        /// come back together with it.
        /// </summary>
        private readonly DataWrapper<AlarmItemWrapper> row;

        public ItemMemento(int index, DataWrapper<AlarmItemWrapper> row)
        {
            this.index = index;
            this.row = row;
        }

        public override IMemento<ArrayList> Restore(ArrayList target)
        {
            // An index beyond Count makes the collection's Insert fail, so rows removed after this
            // one have to be restored first.
            Rows(target).Insert(index, row);
            // The explicit index makes the reverse step remove exactly this position instead of
            // the last row.
            return new ArrayListMemento(index);
        }
    }
}
