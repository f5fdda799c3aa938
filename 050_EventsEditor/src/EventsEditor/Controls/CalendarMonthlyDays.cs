/*
 * Keeps a calendar event's set of selected days of the month in step with 31 integer flags, cbDay1
 * to cbDay31. The stored form is a semicolon-separated string such as "1;15;30", which is read and
 * written through SelectedDays on the event's nested monthly-days calendar object. The constructor
 * parses that string once and sets each listed day's flag to 1. Every flag setter that changes a
 * value calls SetMonthlyDaysCheckBox, which updates the sorted _checkedDays list and writes the
 * whole list back as a new string. Flag changes raise PropertyChanging and PropertyChanged through
 * handler fields, and a set of automation id properties names each day's checkbox per item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using EventsEditor.EventKernel;
using System.Windows.Controls;

namespace EventsEditor.Controls
{
    /// <summary>
    /// Each instance wraps a single event. Its flags hold 1 for a checked day and 0 otherwise, and
    /// they start at 0 until the constructor's parse sets some of them.
    /// </summary>
    public class CalendarMonthlyDays : WrapperAutomationModel, INotifyPropertyChanged, INotifyPropertyChanging
    {

        List<CheckBox> chkMonthlyDays = new List<CheckBox>();

        /// <summary>
        /// The event whose SelectedDays string is edited. SelectedDays casts it down a chain of
        /// wrapper types on every access, so it must be an EventCalendar whose nested wrappers are
        /// the monthly and monthly-days calendar types.
        /// </summary>
        private IEvent _event;

        /// <summary>
        /// Backing delegate for PropertyChanged. The add and remove accessors at the end of the
        /// class swap it atomically, and OnPropertyChanged reads it once into a local.
        /// </summary>
        private PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Backing delegate for PropertyChanging, managed the same way as the PropertyChanged
        /// field.
        /// </summary>
        private PropertyChangingEventHandler _propertyChanging;

        public CalendarMonthlyDays(IEvent m_Event)
    {
	    _event = m_Event;
            // The list must exist before parsing. SetMonthlyDaysCheckBox returns early while it is
            // null, so without this the parsed days would be set as flags but never enter the
            // list.
            _checkedDays = new List<int>();
            // Reads the event's current string and sets each listed flag to 1. Each of those
            // setters writes SelectedDays back in sorted form, so "15;3" is finally stored as
            // "3;15": first "15", then the list [3, 15] gives "3;15".
            ParseStrSelectedDays(SelectedDays);
    }

    /// <summary>
    /// Backing value for day 1's flag. The parser only ever stores 1 here, and
    /// SetMonthlyDaysCheckBox treats 1 as checked and 0 as unchecked.
    /// </summary>
    private int _day1;
        /// <summary>
        /// Same pattern for all 31 day properties. An unchanged value returns at once, so
        /// re-checking an already checked day raises no events and leaves SelectedDays untouched. A
        /// value other than 0 or 1 is stored in the field, but SetMonthlyDaysCheckBox ignores it,
        /// so the list and string stay as they were.
        /// </summary>
        public int cbDay1
    {
	    get
	    {
	        return _day1;
	    }
	    set
	    {
	        if (_day1 == value)
	        {
	            return;
	        }

	        // The changing notification comes before the field is written, and the changed
	        // notification only after SelectedDays has been rewritten. A PropertyChanged handler
	        // that reads SelectedDays therefore already sees the new string.
	        OnPropertyChanging("Days");
	        _day1 = value;
	        // Writes through to the event. For example, with days 1 and 15 checked, setting cbDay1
	        // to 0 leaves the list [15] and stores "15".
	        SetMonthlyDaysCheckBox(1, value);
	        OnPropertyChanged("cbDay1");
	    }
    }

    private int _day2;
        public int cbDay2
    {
	    get
	    {
	        return _day2;
	    }
	    set
	    {
	        if (_day2 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day2 = value;
	        SetMonthlyDaysCheckBox(2, value);
	        OnPropertyChanged("cbDay2");
	    }
    }


    private int _day3;
        public int cbDay3
    {
	    get
	    {
	        return _day3;
	    }
	    set
	    {
	        if (_day3 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day3 = value;
	        SetMonthlyDaysCheckBox(3, value);
	        OnPropertyChanged("cbDay3");
	    }
    }

    private int _day4;
        public int cbDay4
    {
	    get
	    {
	        return _day4;
	    }
	    set
	    {
	        if (_day4 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day4 = value;
	        SetMonthlyDaysCheckBox(4, value);
	        OnPropertyChanged("cbDay4");
	    }
    }

    private int _day5;
        public int cbDay5
    {
	    get
	    {
	        return _day5;
	    }
	    set
	    {
	        if (_day5 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day5 = value;
	        SetMonthlyDaysCheckBox(5, value);
	        OnPropertyChanged("cbDay5");
	    }
    }

    private int _day6;
        public int cbDay6
    {
	    get
	    {
	        return _day6;
	    }
	    set
	    {
	        if (_day6 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day6 = value;
	        SetMonthlyDaysCheckBox(6, value);
	        OnPropertyChanged("cbDay6");
	    }
    }
    private int _day7;
        public int cbDay7
    {
	    get
	    {
	        return _day7;
	    }
	    set
	    {
	        if (_day7 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day7 = value;
	        SetMonthlyDaysCheckBox(7, value);
	        OnPropertyChanged("cbDay7");
	    }
    }

    private int _day8;
        public int cbDay8
    {
	    get
	    {
	        return _day8;
	    }
	    set
	    {
	        if (_day8 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day8 = value;
	        SetMonthlyDaysCheckBox(8, value);
	        OnPropertyChanged("cbDay8");
	    }
    }

    private int _day9;
        public int cbDay9
    {
	    get
	    {
	        return _day9;
	    }
	    set
	    {
	        if (_day9 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day9 = value;
	        SetMonthlyDaysCheckBox(9, value);
	        OnPropertyChanged("cbDay9");
	    }
    }

    private int _day10;
        public int cbDay10
    {
	    get
	    {
	        return _day10;
	    }
	    set
	    {
	        if (_day10 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day10 = value;
	        SetMonthlyDaysCheckBox(10, value);
	        OnPropertyChanged("cbDay10");
	    }
    }

    private int _day11;
        public int cbDay11
    {
	    get
	    {
	        return _day11;
	    }
	    set
	    {
	        if (_day11 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day11 = value;
	        SetMonthlyDaysCheckBox(11, value);
	        OnPropertyChanged("cbDay11");
	    }
    }

    private int _day12;
        public int cbDay12
    {
	    get
	    {
	        return _day12;
	    }
	    set
	    {
	        if (_day12 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day12 = value;
	        SetMonthlyDaysCheckBox(12, value);
	        OnPropertyChanged("cbDay12");
	    }
    }

    private int _day13;
        public int cbDay13
    {
	    get
	    {
	        return _day13;
	    }
	    set
	    {
	        if (_day13 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day13 = value;
	        SetMonthlyDaysCheckBox(13, value);
	        OnPropertyChanged("cbDay13");
	    }
    }

    private int _day14;
        public int cbDay14
    {
	    get
	    {
	        return _day14;
	    }
	    set
	    {
	        if (_day14 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day14 = value;
	        SetMonthlyDaysCheckBox(14, value);
	        OnPropertyChanged("cbDay14");
	    }
    }

    private int _day15;
        public int cbDay15
    {
	    get
	    {
	        return _day15;
	    }
	    set
	    {
	        if (_day15 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day15 = value;
	        SetMonthlyDaysCheckBox(15, value);
	        OnPropertyChanged("cbDay15");
	    }
    }

    private int _day16;
        public int cbDay16
    {
	    get
	    {
	        return _day16;
	    }
	    set
	    {
	        if (_day16 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day16 = value;
	        SetMonthlyDaysCheckBox(16, value);
	        OnPropertyChanged("cbDay16");
	    }
    }

    private int _day17;
        public int cbDay17
    {
	    get
	    {
	        return _day17;
	    }
	    set
	    {
	        if (_day17 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day17 = value;
	        SetMonthlyDaysCheckBox(17, value);
	        OnPropertyChanged("cbDay17");
	    }
    }

    private int _day18;
        public int cbDay18
    {
	    get
	    {
	        return _day18;
	    }
	    set
	    {
	        if (_day18 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day18 = value;
	        SetMonthlyDaysCheckBox(18, value);
	        OnPropertyChanged("cbDay18");
	    }
    }

    private int _day19;
        public int cbDay19
    {
	    get
	    {
	        return _day19;
	    }
	    set
	    {
	        if (_day19 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day19 = value;
	        SetMonthlyDaysCheckBox(19, value);
	        OnPropertyChanged("cbDay19");
	    }
    }

    private int _day20;
        public int cbDay20
    {
	    get
	    {
	        return _day20;
	    }
	    set
	    {
	        if (_day20 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day20 = value;
	        SetMonthlyDaysCheckBox(20, value);
	        OnPropertyChanged("cbDay20");
	    }
    }

    private int _day21;
        public int cbDay21
    {
	    get
	    {
	        return _day21;
	    }
	    set
	    {
	        if (_day21 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day21 = value;
	        SetMonthlyDaysCheckBox(21, value);
	        OnPropertyChanged("cbDay21");
	    }
    }

    private int _day22;
        public int cbDay22
    {
	    get
	    {
	        return _day22;
	    }
	    set
	    {
	        if (_day22 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day22 = value;
	        SetMonthlyDaysCheckBox(22, value);
	        OnPropertyChanged("cbDay22");
	    }
    }

    private int _day23;
        public int cbDay23
    {
	    get
	    {
	        return _day23;
	    }
	    set
	    {
	        if (_day23 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day23 = value;
	        SetMonthlyDaysCheckBox(23, value);
	        OnPropertyChanged("cbDay23");
	    }
    }

    private int _day24;
        public int cbDay24
    {
	    get
	    {
	        return _day24;
	    }
	    set
	    {
	        if (_day24 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day24 = value;
	        SetMonthlyDaysCheckBox(24, value);
	        OnPropertyChanged("cbDay24");
	    }
    }

    private int _day25;
        public int cbDay25
    {
	    get
	    {
	        return _day25;
	    }
	    set
	    {
	        if (_day25 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day25 = value;
	        SetMonthlyDaysCheckBox(25, value);
	        OnPropertyChanged("cbDay25");
	    }
    }

    private int _day26;
        public int cbDay26
    {
	    get
	    {
	        return _day26;
	    }
	    set
	    {
	        if (_day26 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day26 = value;
	        SetMonthlyDaysCheckBox(26, value);
	        OnPropertyChanged("cbDay26");
	    }
    }

    private int _day27;
        public int cbDay27
    {
	    get
	    {
	        return _day27;
	    }
	    set
	    {
	        if (_day27 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day27 = value;
	        SetMonthlyDaysCheckBox(27, value);
	        OnPropertyChanged("cbDay27");
	    }
    }

    private int _day28;
        public int cbDay28
    {
	    get
	    {
	        return _day28;
	    }
	    set
	    {
	        if (_day28 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day28 = value;
	        SetMonthlyDaysCheckBox(28, value);
	        OnPropertyChanged("cbDay28");
	    }
    }

    private int _day29;
        public int cbDay29
    {
	    get
	    {
	        return _day29;
	    }
	    set
	    {
	        if (_day29 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day29 = value;
	        SetMonthlyDaysCheckBox(29, value);
	        OnPropertyChanged("cbDay29");
	    }
    }

    private int _day30;
        public int cbDay30
    {
	    get
	    {
	        return _day30;
	    }
	    set
	    {
	        if (_day30 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day30 = value;
	        SetMonthlyDaysCheckBox(30, value);
	        OnPropertyChanged("cbDay30");
	    }
    }

    /// <summary>
    /// Day 31 is the last flag. The parser's switch maps the numbers 1 to 31 onto these properties
    /// and ignores any other number.
    /// </summary>
    private int _day31;
        public int cbDay31
    {
	    get
	    {
	        return _day31;
	    }
	    set
	    {
	        if (_day31 == value)
	        {
	            return;
	        }

	        OnPropertyChanging("Days");
	        _day31 = value;
	        SetMonthlyDaysCheckBox(31, value);
	        OnPropertyChanged("cbDay31");
	    }
    }
    #region Parse Selected Days

    /// <summary>
    /// Parse selected days with semicolon as delimiter seperating each day. Initializes checkboxes with the selected days.
    /// </summary>
    /// <param name="strDays">A string of selected days</param>
    public void ParseStrSelectedDays(string strDays)
    {
	    // The loop consumes one leading number per semicolon, shortening strDays each time. The
	    // text left after the last semicolon is handled after the loop.
	    int semicoloni;
	    int j;
	    string semicolon;

	    // Null or empty input does nothing and leaves every flag as it was. The method only sets
	    // flags to 1 and never clears days that are missing from the string.
	    if (!string.IsNullOrEmpty(strDays))
	    {
		    semicolon = ";";
		    semicoloni = strDays.IndexOf(semicolon);

		    // Trace for "1;15;30": the first pass reads 1 and leaves "15;30", and the second reads
		    // 15 and leaves "30". IndexOf then returns -1, and the loop ends with "30" still to
		    // parse.
		    while (semicoloni > 0)
		    {
			    // Convert.ToInt32 throws FormatException for non-numeric text and
			    // OverflowException for numbers outside the int range. Nothing in this method
			    // catches either one.
			    j = Convert.ToInt32(strDays.Substring(0, semicoloni));

			    // Drops the parsed number and its semicolon. Only the local parameter is
			    // shortened; SelectedDays itself changes only through the setters called below.
			    strDays = strDays.Substring(semicoloni + 1, strDays.Length - (semicoloni + 1));
			    // Each case goes through the property setter rather than the field, so the day is
			    // also added to _checkedDays and SelectedDays is rewritten.
			    switch (j)
			    {
				    case 1:
					    cbDay1 = 1;
					    break;
				    case 2:
					    cbDay2 = 1;
					    break;
				    case 3:
					    cbDay3 = 1;
					    break;
				    case 4:
					    cbDay4 = 1;
					    break;
				    case 5:
					    cbDay5 = 1;
					    break;
				    case 6:
					    cbDay6 = 1;
					    break;
				    case 7:
					    cbDay7 = 1;
					    break;
				    case 8:
					    cbDay8 = 1;
					    break;
				    case 9:
					    cbDay9 = 1;
					    break;
				    case 10:
					    cbDay10 = 1;
					    break;
				    case 11:
					    cbDay11 = 1;
					    break;
				    case 12:
					    cbDay12 = 1;
					    break;
				    case 13:
					    cbDay13 = 1;
					    break;
				    case 14:
					    cbDay14 = 1;
					    break;
				    case 15:
					    cbDay15 = 1;
					    break;
				    case 16:
					    cbDay16 = 1;
					    break;
				    case 17:
					    cbDay17 = 1;
					    break;
				    case 18:
					    cbDay18 = 1;
					    break;
				    case 19:
					    cbDay19 = 1;
					    break;
				    case 20:
					    cbDay20 = 1;
					    break;
				    case 21:
					    cbDay21 = 1;
					    break;
				    case 22:
					    cbDay22 = 1;
					    break;
				    case 23:
					    cbDay23 = 1;
					    break;
				    case 24:
					    cbDay24 = 1;
					    break;
				    case 25:
					    cbDay25 = 1;
					    break;
				    case 26:
					    cbDay26 = 1;
					    break;
				    case 27:
					    cbDay27 = 1;
					    break;
				    case 28:
					    cbDay28 = 1;
					    break;
				    case 29:
					    cbDay29 = 1;
					    break;
				    case 30:
					    cbDay30 = 1;
					    break;
				    case 31:
					    cbDay31 = 1;
					    break;
				    // Numbers outside 1 to 31, such as 0 or 32, are skipped without error.
				    default:
					    break;
			    }

			    semicoloni = strDays.IndexOf(semicolon);
		    }

		    // With no semicolon in the input, such as "7", the loop never runs and this conversion
		    // handles the whole string.
		    int i = System.Convert.ToInt32(strDays);
		    switch (i)
		    {
			    case 1:
				    cbDay1 = 1;
				    break;
			    case 2:
				    cbDay2 = 1;
				    break;
			    case 3:
				    cbDay3 = 1;
				    break;
			    case 4:
				    cbDay4 = 1;
				    break;
			    case 5:
				    cbDay5 = 1;
				    break;
			    case 6:
				    cbDay6 = 1;
				    break;
			    case 7:
				    cbDay7 = 1;
				    break;
			    case 8:
				    cbDay8 = 1;
				    break;
			    case 9:
				    cbDay9 = 1;
				    break;
			    case 10:
				    cbDay10 = 1;
				    break;
			    case 11:
				    cbDay11 = 1;
				    break;
			    case 12:
				    cbDay12 = 1;
				    break;
			    case 13:
				    cbDay13 = 1;
				    break;
			    case 14:
				    cbDay14 = 1;
				    break;
			    case 15:
				    cbDay15 = 1;
				    break;
			    case 16:
				    cbDay16 = 1;
				    break;
			    case 17:
				    cbDay17 = 1;
				    break;
			    case 18:
				    cbDay18 = 1;
				    break;
			    case 19:
				    cbDay19 = 1;
				    break;
			    case 20:
				    cbDay20 = 1;
				    break;
			    case 21:
				    cbDay21 = 1;
				    break;
			    case 22:
				    cbDay22 = 1;
				    break;
			    case 23:
				    cbDay23 = 1;
				    break;
			    case 24:
				    cbDay24 = 1;
				    break;
			    case 25:
				    cbDay25 = 1;
				    break;
			    case 26:
				    cbDay26 = 1;
				    break;
			    case 27:
				    cbDay27 = 1;
				    break;
			    case 28:
				    cbDay28 = 1;
				    break;
			    case 29:
				    cbDay29 = 1;
				    break;
			    case 30:
				    cbDay30 = 1;
				    break;
			    case 31:
				    cbDay31 = 1;
				    break;
			    default:
				    break;
		    }
	    }
    }
    
    #endregion

    /// <summary>
    /// Pass-through to the string stored on the event's monthly-days calendar object. Setting it
    /// raises no change notification here, so listeners learn of day changes only through the cbDay
    /// property notifications.
    /// </summary>
    public string SelectedDays
    {
	    get
	    {
		    // Each cast throws InvalidCastException if the event or one of its wrappers is of
		    // another type. The chain is walked again on every read and write.
		    return ((EventMonthlyDaysCalendar)((EventMonthlyCalendar)((EventCalendar)_event).evWrapper).evMthWrapper).SelectedDays;
	    }
	    set
	    {
		    ((EventMonthlyDaysCalendar)((EventMonthlyCalendar)((EventCalendar)_event).evWrapper).evMthWrapper).SelectedDays = value;
	    }
    }

    /// <summary>
    /// A list that contains the days checked in the month
    /// </summary>
    private List<int> _checkedDays;

    /// <summary>
    /// Updates the list of checked month days and stores it as the selected days
    /// </summary>
    /// <param name="day">The day of the month</param>
    /// <param name="val">1 if the day is checked, 0 if it is unchecked</param>
    public void SetMonthlyDaysCheckBox(int day, int val)
    {
	    // Rebuilds the whole string from the list on every accepted change instead of editing the
	    // old string. The stored text is therefore sorted and free of duplicates, because the list
	    // only gains a day it does not already contain and is sorted after each change.
	    string days;

	    // Guards calls made while the list does not exist; in that case nothing is recorded or
	    // stored.
	    if (_checkedDays == null) { return; }

	    //if checkbox is checked, else if checkbox is unchecked
	    if (val == 1 && _checkedDays.Contains(day) == false)
	    {
		    //add numbers of checked days to collection
		    _checkedDays.Add(day);
		    //sort selected days in ascending order
		    _checkedDays.Sort();
	    }
	    else if (val == 0)
	    {
		    //remove numbers of checked days from collection
		    _checkedDays.Remove(day);
		    //sort in ascending order
		    _checkedDays.Sort();
	    }
	    else
	    {
		    // Reached when the day being checked is already listed, or when val is neither 0 nor
		    // 1. SelectedDays is then left alone.
		    return;
	    }


	    //get days of month checked
	    var enumerator = _checkedDays.GetEnumerator();
	    // Unchecking a day that was never listed still reaches this point, because Remove simply
	    // returns false, and writes back an identical string.
	    days = "";

	    try
	    {
		    while (enumerator.MoveNext())
		    {
			    // The first number starts the string and each later one gets a semicolon in front.
			    // So [1, 15, 30] gives "1;15;30", and an empty list stores an empty string.
			    if (string.IsNullOrEmpty(days))
			    {
				    days = enumerator.Current.ToString();
			    }
			    else
			    {
				    days = days + ";" + enumerator.Current.ToString();
			    }

		    }
	    }
	    finally
	    {
		    // Disposes the enumerator in the same way a foreach loop would.
		    enumerator.Dispose();
	    }

	    //store days checked as the selected days
	    SelectedDays = days;
    }


    /// <summary>
    /// Copies the delegate to a local before the null test, so a concurrent removal between the
    /// test and the call cannot cause a call on null.
    /// </summary>
    private void OnPropertyChanged(string e)
    {
	    var handler = _propertyChanged;
	    if (handler != null) handler(this, new System.ComponentModel.PropertyChangedEventArgs(e));
    }

    /// <summary>
    /// Same copy-then-invoke pattern for PropertyChanging, raised by each cbDay setter before its
    /// field changes.
    /// </summary>
    private void OnPropertyChanging(string e)
    {
	    var handler = _propertyChanging;
	    if (handler != null) handler(this, new System.ComponentModel.PropertyChangingEventArgs(e));
    }
    
    /// <summary>
    /// Each id puts the inherited ItemIndex in front of the checkbox name, so with ItemIndex 2 day
    /// 1's id is "2chkDay1". Ids stay distinct across instances with different ItemIndex values.
    /// </summary>
    public string ChkDay1AutomationId => $"{ItemIndex}chkDay1";

    public string ChkDay2AutomationId => $"{ItemIndex}chkDay2";

    public string ChkDay3AutomationId => $"{ItemIndex}chkDay3";

    public string ChkDay4AutomationId => $"{ItemIndex}chkDay4";

    public string ChkDay5AutomationId => $"{ItemIndex}chkDay5";

    public string ChkDay6AutomationId => $"{ItemIndex}chkDay6";

    public string ChkDay7AutomationId => $"{ItemIndex}chkDay7";

    public string ChkDay8AutomationId => $"{ItemIndex}chkDay8";

    public string ChkDay9AutomationId => $"{ItemIndex}chkDay9";

    public string ChkDay10AutomationId => $"{ItemIndex}chkDay10";

    public string ChkDay11AutomationId => $"{ItemIndex}chkDay11";

    public string ChkDay12AutomationId => $"{ItemIndex}chkDay12";

    public string ChkDay13AutomationId => $"{ItemIndex}chkDay13";

    public string ChkDay14AutomationId => $"{ItemIndex}chkDay14";

    public string ChkDay15AutomationId => $"{ItemIndex}chkDay15";

    public string ChkDay16AutomationId => $"{ItemIndex}chkDay16";

    public string ChkDay17AutomationId => $"{ItemIndex}chkDay17";

    public string ChkDay18AutomationId => $"{ItemIndex}chkDay18";

    public string ChkDay19AutomationId => $"{ItemIndex}chkDay19";

    public string ChkDay20AutomationId => $"{ItemIndex}chkDay20";

    public string ChkDay21AutomationId => $"{ItemIndex}chkDay21";

    public string ChkDay22AutomationId => $"{ItemIndex}chkDay22";

    public string ChkDay23AutomationId => $"{ItemIndex}chkDay23";

    public string ChkDay24AutomationId => $"{ItemIndex}chkDay24";

    public string ChkDay25AutomationId => $"{ItemIndex}chkDay25";

    public string ChkDay26AutomationId => $"{ItemIndex}chkDay26";

    public string ChkDay27AutomationId => $"{ItemIndex}chkDay27";

    public string ChkDay28AutomationId => $"{ItemIndex}chkDay28";

    public string ChkDay29AutomationId => $"{ItemIndex}chkDay29";

    public string ChkDay30AutomationId => $"{ItemIndex}chkDay30";

    /// <summary>
    /// Last of the 31 ids, all built the same way with only the day number changing.
    /// </summary>
    public string ChkDay31AutomationId => $"{ItemIndex}chkDay31";

    /// <summary>
    /// Reads the current delegate, builds the combined list, and publishes it with
    /// Interlocked.CompareExchange only if the field still holds what was read. If another thread
    /// changed it in the meantime, the loop retries with the newer value, so concurrent
    /// subscriptions and removals are not lost.
    /// </summary>
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged { add { var handler = _propertyChanged; System.ComponentModel.PropertyChangedEventHandler compare; do { compare = handler; var combined = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(compare, value); handler = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, combined, compare); } while (handler != compare); } remove { var handler = _propertyChanged; System.ComponentModel.PropertyChangedEventHandler compare; do { compare = handler; var removed = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(compare, value); handler = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, removed, compare); } while (handler != compare); } }
    /// <summary>
    /// Same lock-free add and remove logic for the PropertyChanging delegate. Delegate.Remove with
    /// a handler that is not subscribed returns the list unchanged, so that exchange succeeds at
    /// once.
    /// </summary>
    public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging { add { var handler = _propertyChanging; System.ComponentModel.PropertyChangingEventHandler compare; do { compare = handler; var combined = (System.ComponentModel.PropertyChangingEventHandler)System.Delegate.Combine(compare, value); handler = System.Threading.Interlocked.CompareExchange(ref _propertyChanging, combined, compare); } while (handler != compare); } remove { var handler = _propertyChanging; System.ComponentModel.PropertyChangingEventHandler compare; do { compare = handler; var removed = (System.ComponentModel.PropertyChangingEventHandler)System.Delegate.Remove(compare, value); handler = System.Threading.Interlocked.CompareExchange(ref _propertyChanging, removed, compare); } while (handler != compare); } }
    }
}
