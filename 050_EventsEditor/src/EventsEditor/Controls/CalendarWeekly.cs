/*
 * Keeps a weekly calendar trigger's selected days in step with seven 0/1 checkbox properties and
 * exposes its week interval. The stored day list is a semicolon-separated string on the event's
 * weekly trigger. The constructor parses that string into the checkbox properties. Each checkbox
 * setter then calls SetWeeklyCheckBox, which updates a sorted in-memory list and writes the joined
 * string back to the trigger. Setters raise change notifications, and the automation-id properties
 * prefix control names with ItemIndex.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using EventsEditor.EventKernel;

namespace EventsEditor.Controls;

public class CalendarWeekly : WrapperAutomationModel, INotifyPropertyChanged, INotifyPropertyChanging
{
    #region Variables
    /// <summary>
    /// Every SelectedDays and recurEvery_Weeks access casts this to EventCalendar and its evWrapper
    /// to IEventCalWeeklyTrigger. Any other IEvent implementation throws InvalidCastException.
    /// </summary>
    private IEvent referEvent;
    /// <summary>
    /// Checkbox state for day 1; SetWeeklyCheckBox treats 1 as checked and 0 as unchecked. The next
    /// six fields do the same for days 2 to 7.
    /// </summary>
    private int _WeekDay1;
    private int _WeekDay2;
    private int _WeekDay3;
    private int _WeekDay4;
    private int _WeekDay5;
    private int _WeekDay6;
    private int _WeekDay7;
    /// <summary>
    /// Sorted, duplicate-free day numbers that are currently checked; it is the source each write
    /// to SelectedDays is rebuilt from.
    /// </summary>
    private List<int> _selectedDays;
    #endregion

    #region Constructors
    public CalendarWeekly(IEvent evt)
    {
        referEvent = evt;
        // The list must exist before parsing, because the weekDayN setters called during parsing
        // add to it.
        _selectedDays = new List<int>();
        // Rewrites the stored string in sorted order. For example, "3;1" sets weekDay3, giving
        // "3", then weekDay1, giving "1;3".
        ParseStrSelectedDays(SelectedDays);
    }
    #endregion

    #region Properties
    /// <summary>
    /// PropertyChanging fires only when the value differs. SetWeeklyCheckBox and PropertyChanged
    /// run on every set, even an unchanged one. Days 2 to 7 follow the same pattern.
    /// </summary>
    public int weekDay1
    {
        get { return _WeekDay1; }
        set
        {
            if (_WeekDay1 != value)
            {
                OnPropertyChanging("WeekDays");
            }
            _WeekDay1 = value;
            SetWeeklyCheckBox(1, value);
            OnPropertyChanged("weekDay1");
        }
    }

    public int weekDay2
    {
        get { return _WeekDay2; }
        set
        {
            if (_WeekDay2 != value)
            {
                OnPropertyChanging("WeekDays");
            }
            _WeekDay2 = value;
            SetWeeklyCheckBox(2, value);
            OnPropertyChanged("weekDay2");
        }
    }

    public int weekDay3
    {
        get { return _WeekDay3; }
        set
        {
            if (_WeekDay3 != value)
            {
                OnPropertyChanging("WeekDays");
            }
            _WeekDay3 = value;
            SetWeeklyCheckBox(3, value);
            OnPropertyChanged("weekDay3");
        }
    }

    public int weekDay4
    {
        get { return _WeekDay4; }
        set
        {
            if (_WeekDay4 != value)
            {
                OnPropertyChanging("WeekDays");
            }
            _WeekDay4 = value;
            SetWeeklyCheckBox(4, value);
            OnPropertyChanged("weekDay4");
        }
    }

    public int weekDay5
    {
        get { return _WeekDay5; }
        set
        {
            if (_WeekDay5 != value)
            {
                OnPropertyChanging("WeekDays");
            }
            _WeekDay5 = value;
            SetWeeklyCheckBox(5, value);
            OnPropertyChanged("weekDay5");
        }
    }

    public int weekDay6
    {
        get { return _WeekDay6; }
        set
        {
            if (_WeekDay6 != value)
            {
                OnPropertyChanging("WeekDays");
            }
            _WeekDay6 = value;
            SetWeeklyCheckBox(6, value);
            OnPropertyChanged("weekDay6");
        }
    }

    public int weekDay7
    {
        get { return _WeekDay7; }
        set
        {
            if (_WeekDay7 != value)
            {
                OnPropertyChanging("WeekDays");
            }
            _WeekDay7 = value;
            SetWeeklyCheckBox(7, value);
            OnPropertyChanged("weekDay7");
        }
    }

    /// <summary>
    /// Four cases depend on membership and val. With val 1 and the day absent, it adds the day and
    /// rewrites the string. With val 0, it removes the day and rewrites. With val 1 and the day
    /// present, nothing happens. Any other val changes nothing.
    /// </summary>
    public void SetWeeklyCheckBox(int cbDay, int val)
    {
        string sel_days = "";
        int d;
        if (_selectedDays != null)
        {
            if (_selectedDays.Contains(cbDay) || val != 1)
            {
                // With val 0 and the day absent, Remove is a no-op, but the string is still
                // rebuilt and written.
                if (val == 0)
                {
                    _selectedDays.Remove(cbDay);
                    _selectedDays.Sort();
                    // Joins the sorted days with ';', so [1, 3, 5] becomes "1;3;5" and an empty
                    // list becomes "".
                    foreach (int i in _selectedDays)
                    {
                        d = i;
                        if (string.IsNullOrEmpty(sel_days))
                        {
                            sel_days = d.ToString();
                        }
                        else
                        {
                            sel_days = sel_days + ";" + d.ToString();
                        }
                    }
                    SelectedDays = sel_days;
                }
            }
            else
            {
                // Sorting after the add keeps the written string ascending whatever order days are
                // checked in.
                _selectedDays.Add(cbDay);
                _selectedDays.Sort();
                foreach (int i in _selectedDays)
                {
                    d = i;
                    if (string.IsNullOrEmpty(sel_days))
                    {
                        sel_days = d.ToString();
                    }
                    else
                    {
                        sel_days = sel_days + ";" + d.ToString();
                    }
                }
                SelectedDays = sel_days;
            }
        }
    }

    /// <summary>
    /// Sets weekDayN to 1 for each listed day. It never clears days that are absent from the
    /// string. Null or empty input returns at once. Numbers outside 1 to 7 are ignored, and a
    /// repeated day has no further effect.
    /// </summary>
    public void ParseStrSelectedDays(string strDays)
    {
        string[] s;
        int j;

        if (string.IsNullOrEmpty(strDays))
        {
            return;
        }

        s = strDays.Split(';');

        foreach (string ss in s)
        {
            // A non-numeric or empty segment throws FormatException, for example from "1;;2" or a
            // trailing ';'.
            j = Convert.ToInt32(ss);
            switch (j)
            {
                case 1:
                    weekDay1 = 1;
                    break;
                case 2:
                    weekDay2 = 1;
                    break;
                case 3:
                    weekDay3 = 1;
                    break;
                case 4:
                    weekDay4 = 1;
                    break;
                case 5:
                    weekDay5 = 1;
                    break;
                case 6:
                    weekDay6 = 1;
                    break;
                case 7:
                    weekDay7 = 1;
                    break;
            }
        }
    }
    /// <summary>
    /// Reads and writes the trigger's string directly, with no notification; the weekDayN setters
    /// are what raise events.
    /// </summary>
    public string SelectedDays
    {
        get
        {
            return ((IEventCalWeeklyTrigger)((EventKernel.EventCalendar)referEvent).evWrapper).SelectedDays;
        }
        set
        {
            ((IEventCalWeeklyTrigger)((EventKernel.EventCalendar)referEvent).evWrapper).SelectedDays = value;
        }
    }


    /// <summary>
    /// Writes through to the trigger and raises the notifications only when the new interval
    /// differs from the stored one.
    /// </summary>
    public int recurEvery_Weeks
    {
        get { return ((IEventCalWeeklyTrigger)((EventKernel.EventCalendar)referEvent).evWrapper).RecurEvery_Weeks; }
        set
        {
            if (((IEventCalWeeklyTrigger)((EventKernel.EventCalendar)referEvent).evWrapper).RecurEvery_Weeks != value)
            {
                OnPropertyChanging("RecurEvery_Week");
                ((IEventCalWeeklyTrigger)((EventKernel.EventCalendar)referEvent).evWrapper).RecurEvery_Weeks = value;
                OnPropertyChanged("recurEvery_Weeks");
            }
        }
    }
    #endregion
    #region Interface Implementation
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Raises PropertyChanged only when there is at least one subscriber.
    /// </summary>
    private void OnPropertyChanged(string info)
    {
        if (PropertyChanged is not null)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(info));
        }
    }
    public event PropertyChangingEventHandler PropertyChanging;

    private void OnPropertyChanging(string info)
    {
        if (PropertyChanging is not null)
        {
            PropertyChanging(this, new PropertyChangingEventArgs(info));
        }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Each id is the ItemIndex value followed by a fixed control-name suffix.
    /// </summary>
    public string TxtRecurEveryWeeksAutomationId
    {
        get { return ItemIndex + "txtRecurEveryWeeks"; }

    }
    public string ChkWeekDay1AutomationId
    {
        get { return ItemIndex + "chkWeekDay1"; }
    }
    public string ChkWeekDay2AutomationId
    {
        get { return ItemIndex + "chkWeekDay2"; }
    }
    public string ChkWeekDay3AutomationId
    {
        get { return ItemIndex + "chkWeekDay3"; }
    }
    public string ChkWeekDay4AutomationId
    {
        get { return ItemIndex + "chkWeekDay4"; }
    }
    public string ChkWeekDay5AutomationId
    {
        get { return ItemIndex + "chkWeekDay5"; }
    }
    public string ChkWeekDay6AutomationId
    {
        get { return ItemIndex + "chkWeekDay6"; }
    }
    public string ChkWeekDay7AutomationId
    {
        get { return ItemIndex + "chkWeekDay7"; }
    }
    #endregion
}
