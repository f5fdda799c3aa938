/*
 * Mirrors a monthly "on" calendar rule as two groups of integer check-box flags, one for the
 * occurrence in the month (1 to 4, with 5 for last) and one for the weekday (1 for Sunday through
 * 7 for Saturday). The event's SelectedOn and SelectedWeekDays strings hold the chosen numbers
 * joined by semicolons. The constructor parses those strings through ParseStr and sets the
 * matching flags. Each flag setter updates a sorted selection list and writes the rebuilt string
 * back to the event, so flags and model stay in step after every change. Automation ids are formed
 * from the base ItemIndex.
 */
using System;
using System.Windows.Controls;
using System.Collections.Generic;
using EventsEditor.EventKernel;

namespace EventsEditor.Controls
{
    /// <summary>
    /// Raises PropertyChanging before a flag is stored and PropertyChanged after the model string
    /// has been rewritten.
    /// </summary>
    public class CalendarMonthlyOn : WrapperAutomationModel, System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.INotifyPropertyChanging
    {
        List<CheckBox> ThirdWeek;
        List<CheckBox> WeekDays;
        IEvent m_Event;
        /// <summary>
        /// Sorted occurrence numbers currently ticked; SetMonthlyOn_OccurCheckBox rebuilds
        /// SelectedOn from this list on every change.
        /// </summary>
        List<int> selectedThirdWeek;
        /// <summary>
        /// Sorted weekday numbers currently ticked; SetMonthlyOn_DaysCheckBox rebuilds
        /// SelectedWeekDays from this list on every change.
        /// </summary>
        List<int> selectedWeekDays;
        /// <summary>
        /// Weekday and occurrence flags hold 1 for ticked and 0 for clear; other values are stored
        /// but leave the lists and model untouched.
        /// </summary>
        int m_cbSunday;
        int m_cbMonday;
        int m_cbTuesday;
        int m_cbWednesday;
        int m_cbThursday;
        int m_cbFriday;
        int m_cbSaturday;
        int m_cbFirst;
        int m_cbSecond;
        int m_cbThird;
        int m_cbFourth;
        int m_cbLast;

        public CalendarMonthlyOn(IEvent m_Event)
        {
            // The event must be assigned first because Occurence_On and Occurence_Days read
            // through it during parsing below.
            this.m_Event = m_Event;
            WeekDays = new List<CheckBox>();
            ThirdWeek = new List<CheckBox>();
            // The selection lists must exist before parsing, since each flag setter fed by the
            // parse adds to them and writes the model string back.
            selectedWeekDays = new List<int>();
            selectedThirdWeek = new List<int>();

            // Each string is read once into a list before any flag is set, so the write-backs made
            // while ticking do not disturb the parse. Example: SelectedOn "3;1" ticks Third,
            // giving "3", then First, giving "1;3". No handlers can be attached yet, so no change
            // events reach anyone here.
            ParseOccurrenceOnStr(this.Occurence_On);
            ParseOccurrenceDaysStr(this.Occurence_Days);
        }

        public int cbFirst
        {
            get { return m_cbFirst; }
            set
            {
                // The equality guard makes repeat assignments no-ops, so a duplicate number in the
                // stored string, such as "2;2", ticks the flag only once.
                if (m_cbFirst != value)
                {
                    OnPropertyChanging("DaysOn");
                    m_cbFirst = value;
                    // Occurrence index 1 here; cbSecond to cbLast pass 2 to 5, so Last is stored
                    // as 5.
                    SetMonthlyOn_OccurCheckBox(1, value);
                    OnPropertyChanged("cbFirst");
                }
            }
        }
        public int cbSecond
        {
            get { return m_cbSecond; }
            set
            {
                if (m_cbSecond != value)
                {
                    OnPropertyChanging("DaysOn");
                    m_cbSecond = value;
                    SetMonthlyOn_OccurCheckBox(2, value);
                    OnPropertyChanged("cbSecond");
                }
            }
        }
        public int cbThird
        {
            get { return m_cbThird; }
            set
            {
                if (m_cbThird != value)
                {
                    OnPropertyChanging("DaysOn");
                    m_cbThird = value;
                    SetMonthlyOn_OccurCheckBox(3, value);
                    OnPropertyChanged("cbThird");
                }
            }
        }
        public int cbFourth
        {
            get { return m_cbFourth; }
            set
            {
                if (m_cbFourth != value)
                {
                    OnPropertyChanging("DaysOn");
                    m_cbFourth = value;
                    SetMonthlyOn_OccurCheckBox(4, value);
                    OnPropertyChanged("cbFourth");
                }
            }
        }
        public int cbLast
        {
            get { return m_cbLast; }
            set
            {
                if (m_cbLast != value)
                {
                    OnPropertyChanging("DaysOn");
                    m_cbLast = value;
                    SetMonthlyOn_OccurCheckBox(5, value);
                    OnPropertyChanged("cbLast");
                }
            }
        }

        public int cbSunday
        {
            get { return m_cbSunday; }
            set
            {
                if (m_cbSunday != value)
                {
                    OnPropertyChanging("DayOfWeekOn");
                    m_cbSunday = value;
                    // Weekday index 1 is Sunday; the following setters pass 2 for Monday up to 7
                    // for Saturday, matching the numbers ParseOccurrenceDaysStr expects.
                    SetMonthlyOn_DaysCheckBox(1, value);
                    OnPropertyChanged("cbSunday");
                }
            }
        }
        public int cbMonday
        {
            get { return m_cbMonday; }
            set
            {
                if (m_cbMonday != value)
                {
                    OnPropertyChanging("DayOfWeekOn");
                    m_cbMonday = value;
                    SetMonthlyOn_DaysCheckBox(2, value);
                    OnPropertyChanged("cbMonday");
                }
            }
        }
        public int cbTuesday
        {
            get { return m_cbTuesday; }
            set
            {
                if (m_cbTuesday != value)
                {
                    OnPropertyChanging("DayOfWeekOn");
                    m_cbTuesday = value;
                    SetMonthlyOn_DaysCheckBox(3, value);
                    OnPropertyChanged("cbTuesday");
                }
            }
        }
        public int cbWednesday
        {
            get { return m_cbWednesday; }
            set
            {
                if (m_cbWednesday != value)
                {
                    OnPropertyChanging("DayOfWeekOn");
                    m_cbWednesday = value;
                    SetMonthlyOn_DaysCheckBox(4, value);
                    OnPropertyChanged("cbWednesday");
                }
            }
        }
        public int cbThursday
        {
            get { return m_cbThursday; }
            set
            {
                if (m_cbThursday != value)
                {
                    OnPropertyChanging("DayOfWeekOn");
                    m_cbThursday = value;
                    SetMonthlyOn_DaysCheckBox(5, value);
                    OnPropertyChanged("cbThursday");
                }
            }
        }
        public int cbFriday
        {
            get { return m_cbFriday; }
            set
            {
                if (m_cbFriday != value)
                {
                    OnPropertyChanging("DayOfWeekOn");
                    m_cbFriday = value;
                    SetMonthlyOn_DaysCheckBox(6, value);
                    OnPropertyChanged("cbFriday");
                }
            }
        }
        public int cbSaturday
        {
            get { return m_cbSaturday; }
            set
            {
                if (m_cbSaturday != value)
                {
                    OnPropertyChanging("DayOfWeekOn");
                    m_cbSaturday = value;
                    SetMonthlyOn_DaysCheckBox(7, value);
                    OnPropertyChanged("cbSaturday");
                }
            }
        }

        /// <summary>
        /// Splits a semicolon-separated list of integers in order. Example: "1;3;5" yields 1 and
        /// leaves "3;5", then 3 leaving "5", then finds no separator, converts "5" and stops. A
        /// null argument throws at IndexOf, which is why both callers check for null or empty
        /// first.
        /// </summary>
        public List<int> ParseStr(string strDays)
        {
            List<int> days = new List<int>();
            string del = ";";
            int index = 0;
            do
            {
                index = strDays.IndexOf(del);
                // A separator at position 0 is not treated as a split, so a leading ";" makes the
                // whole string go to Convert.ToInt32 below and throws FormatException.
                if (index > 0)
                {
                    int dayValue;
                    string day = strDays.Substring(0, index);
                    dayValue = Convert.ToInt32(day);
                    // Drops the parsed number and its separator, keeping the rest for the next
                    // pass.
                    strDays = strDays.Substring(index + 1,
                        strDays.Length - (index + 1));
                    days.Add(dayValue);
                    // In a do-while, continue jumps to the condition, so this repeats while a
                    // separator was found.
                    continue;
                }

                
                    int lastValue;
                    // The remaining text has no separator and is taken as the last number. A
                    // trailing ";" leaves an empty string here, which Convert.ToInt32 rejects with
                    // FormatException, as it does any non-numeric text.
                    lastValue = Convert.ToInt32(strDays);
                    days.Add(lastValue);
                    // index is -1 or 0 at this point, so the loop condition ends the parse.
                    continue;
                
            }
            while (index > 0);
            return days;
        }
        /// <summary>
        /// Ticks one weekday flag for each number in the stored list; the setters then sync the
        /// list and model.
        /// </summary>
        public void ParseOccurrenceDaysStr(string strOccurrenceDays)
        {
            if (!string.IsNullOrEmpty(strOccurrenceDays))
            {

                foreach (int day in ParseStr(strOccurrenceDays))
                {
                    // Numbers outside 1 to 7 match no case and are skipped.
                    switch (day)
                    {
                        case 1: //Sunday
                            {
                                cbSunday = 1;
                                continue;
                            }
                        case 2: //Monday
                            {
                                cbMonday = 1;
                                continue;
                            }
                        case 3: //Tuesday
                            {
                                cbTuesday = 1;
                                continue;
                            }
                        case 4: //Wednesday
                            {
                                cbWednesday = 1;
                                continue;
                            }
                        case 5: //Thursday
                            {
                                cbThursday = 1;
                                continue;
                            }
                        case 6: //Friday
                            {
                                cbFriday = 1;
                                continue;
                            }
                        case 7: //Saturday
                            {
                                cbSaturday = 1;
                                continue;
                            }
                    }
                }
            }
            return;
        }
        /// <summary>
        /// Ticks one occurrence flag for each number in the stored list, in the same way as the
        /// weekday parse.
        /// </summary>
        public void ParseOccurrenceOnStr(string strOccurrenceOn)
        {
            if (!string.IsNullOrEmpty(strOccurrenceOn))
            {
                foreach (int occur in ParseStr(strOccurrenceOn))
                {
                    // Numbers outside 1 to 5 match no case and are skipped.
                    switch (occur)
                    {
                        case 1: //First
                            {
                                cbFirst = 1;
                                continue;
                            }
                        case 2: //Second
                            {
                                cbSecond = 1;
                                continue;
                            }
                        case 3: //Third
                            {
                                cbThird = 1;
                                continue;
                            }
                        case 4: //Fourth
                            {
                                cbFourth = 1;
                                continue;
                            }
                        case 5: //Last
                            {
                                cbLast = 1;
                                continue;
                            }
                    }
                }
            }
            return;
        }


        /// <summary>
        /// Adds or removes wDay in the sorted weekday selection and rewrites SelectedWeekDays from
        /// it. Example: with 2 and 5 selected, ticking 3 gives "2;3;5"; clearing 5 afterwards gives
        /// "2;3".
        /// </summary>
        public void SetMonthlyOn_DaysCheckBox(int wDay, int val)
        {
            string str = "";
            if (selectedWeekDays == null)
            {
                return;
            }
            //sorted days
            if (!selectedWeekDays.Contains(wDay) && val == 1)
            {
                selectedWeekDays.Add(wDay);
                // Sorting keeps the stored string in ascending order whatever order the boxes were
                // ticked in.
                selectedWeekDays.Sort();
                foreach (int day in selectedWeekDays)
                {
                    // The first number is written without a leading separator; every later one is
                    // prefixed with ";".
                    if (string.IsNullOrEmpty(str))
                    {
                        str = day.ToString();
                        continue;
                    }
                    str = str + ";" + day.ToString();
                }
                Occurence_Days = str;
                return;
            }
            // Remove is a no-op for a day not in the list, yet the string is still rebuilt and
            // written. When the last day is cleared, an empty string is stored.
            if (val == 0)
            {
                selectedWeekDays.Remove(wDay);
                selectedWeekDays.Sort();
                foreach (int day in selectedWeekDays)
                {
                    if (string.IsNullOrEmpty(str))
                    {
                        str = day.ToString();
                        continue;
                    }
                    str = str + ";" + day.ToString();
                }
                Occurence_Days = str;
                return;
            }
            // Values other than 0 and 1 fall through here without touching the list or the model.
            return;
        }

        /// <summary>
        /// Same add, sort and join sequence as the weekday version, but over occurrence numbers 1
        /// to 5, writing SelectedOn. Example: with 1 selected, ticking 5 (Last) stores "1;5".
        /// </summary>
        public void SetMonthlyOn_OccurCheckBox(int occur, int val)
        {
            string str = "";
            if (selectedThirdWeek == null)
            {
                return;
            }
            // A repeat tick of a selected occurrence does nothing, so no duplicate enters the list
            // or the string.
            if (!selectedThirdWeek.Contains(occur) && val == 1)
            {
                selectedThirdWeek.Add(occur);
                selectedThirdWeek.Sort();
                foreach (int o in selectedThirdWeek)
                {
                    if (string.IsNullOrEmpty(str))
                    {
                        str = o.ToString();
                        continue;
                    }
                    str = str + ";" + o.ToString();
                }
                Occurence_On = str;
                return;
            }
            // Clearing rebuilds from what remains; clearing the only selection stores an empty
            // string.
            if (val == 0)
            {
                selectedThirdWeek.Remove(occur);
                selectedThirdWeek.Sort();
                foreach (int o in selectedThirdWeek)
                {
                    if (string.IsNullOrEmpty(str))
                    {
                        str = o.ToString();
                        continue;
                    }
                    str = str + ";" + o.ToString();
                }
                Occurence_On = str;
                return;
            }
            return;
        }

        #region model properties
        public string Occurence_On
        {
            // Each access walks the cast chain from the event through evWrapper and evMthWrapper;
            // an object of another type at any step throws InvalidCastException.
            get { return ((EventMonthlyOnCalendar)((EventMonthlyCalendar)((EventCalendar)m_Event).evWrapper).evMthWrapper).SelectedOn; }
            set { ((EventMonthlyOnCalendar)((EventMonthlyCalendar)((EventCalendar)m_Event).evWrapper).evMthWrapper).SelectedOn = value; }
        }
        /// <summary>
        /// Backs the weekday list; the setter is reached only through SetMonthlyOn_DaysCheckBox in
        /// this class.
        /// </summary>
        public string Occurence_Days
        {
            get { return ((EventMonthlyOnCalendar)((EventMonthlyCalendar)((EventCalendar)m_Event).evWrapper).evMthWrapper).SelectedWeekDays; }
            set { ((EventMonthlyOnCalendar)((EventMonthlyCalendar)((EventCalendar)m_Event).evWrapper).evMthWrapper).SelectedWeekDays = value; }
        }
        #endregion

        #region INotifyPropertyChanged Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        // Create the OnPropertyChanged method to raise the event
        void OnPropertyChanged(string name)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }

        #endregion

        #region INotifyPropertyChanging Members

        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        // Create the OnPropertyChanging method to raise the event
        void OnPropertyChanging(string name)
        {
            // Same local-copy pattern as OnPropertyChanged, for the before-change event.
            System.ComponentModel.PropertyChangingEventHandler handler = PropertyChanging;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangingEventArgs(name));
            }
        }
        #endregion

        /// <summary>
        /// Prefixes the fixed box name with the item's index, so each repeated item gets distinct
        /// ids. Example: ItemIndex 2 gives "2chkSunday".
        /// </summary>
        public string ChkSundayAutomationId
        {
            get
            {
                int day = base.ItemIndex;
                return ((day.ToString() + "chkSunday"));
            }
        }
        public string ChkMondayAutomationId
        {
            get
            {
                int day = base.ItemIndex;
                return ((day.ToString() + "chkMonday"));
            }
        }
        public string ChkTuesdayAutomationId
        {
            get
            {
                int day = base.ItemIndex;
                return ((day.ToString() + "chkTuesday"));
            }
        }
        public string ChkWednesdayAutomationId
        {
            get
            {
                int day = base.ItemIndex;
                return ((day.ToString() + "chkWednesday"));
            }
        }
        public string ChkThursdayAutomationId
        {
            get
            {
                int day = base.ItemIndex;
                return ((day.ToString() + "chkThursday"));
            }
        }
        public string ChkFridayAutomationId
        {
            get
            {
                int day = base.ItemIndex;
                return ((day.ToString() + "chkFriday"));
            }
        }
        public string ChkSaturdayAutomationId
        {
            get
            {
                int day = base.ItemIndex;
                return ((day.ToString() + "chkSaturday"));
            }
        }



        /// <summary>
        /// Occurrence ids follow the same rule as the weekday ids. Example: ItemIndex 0 gives
        /// "0chkFirst".
        /// </summary>
        public string ChkFirstAutomationId
        {
            get
            {
                int weekDay = base.ItemIndex;
                return ((weekDay.ToString() + "chkFirst"));
            }
        }
        public string ChkSecondAutomationId
        {
            get
            {
                int weekDay = base.ItemIndex;
                return ((weekDay.ToString() + "chkSecond"));
            }
        }
        public string ChkThirdAutomationId
        {
            get
            {
                int weekDay = base.ItemIndex;
                return ((weekDay.ToString() + "chkThird"));
            }
        }
        public string ChkFourthAutomationId
        {
            get
            {
                int weekDay = base.ItemIndex;
                return ((weekDay.ToString() + "chkFourth"));
            }
        }
        /// <summary>
        /// The Last occurrence id pairs with flag index 5 used by cbLast.
        /// </summary>
        public string ChkLastAutomationId
        {
            get
            {
                int weekDay = base.ItemIndex;
                return ((weekDay.ToString() + "chkLast"));
            }
        }


    }
}
