/*
 * View-model behind the monthly calendar trigger editor. It exposes twelve month flags and two
 * radio flags as int properties (1 set, 0 clear) and keeps the event's monthly trigger in step
 * with them. Each month setter goes through SetMonthlyCheckBox, which rebuilds a sorted,
 * semicolon-separated month string and writes it straight into the event through SelectedMonths.
 * Setting a radio flag to 1 calls CalendarMthlyChanged, which swaps the nested days/on wrapper on
 * the event, builds a matching child view-model and forwards that child's change notifications as
 * this object's own. The event-taking constructor loads the radio state first and then the stored
 * months.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using EventsEditor.EventKernel;

namespace EventsEditor.Controls
{
	/// <summary>
	/// Monthly modifier type wrapper
	/// </summary>
	public class CalendarMonthly : WrapperAutomationModel, INotifyPropertyChanged, INotifyPropertyChanging
	{
        #region Private members

        /// <summary>
        /// The event being edited; every access casts it to EventCalendar and its evWrapper to the
        /// monthly types, so it must carry a monthly wrapper for those calls to work.
        /// </summary>
        private IEvent eInstance = null;
        /// <summary>
        /// Child view-model for the chosen monthly mode: a CalendarMonthlyDays, a
        /// CalendarMonthlyOn, or null when neither mode is selected.
        /// </summary>
        private object eMthlyTp = null;
        private int rdTpMonthlyDays_ = 0;
        private int rdTpMonthlyOn_ = 0;
        private List<CheckBox> lstCheckBoxes = null;
        /// <summary>
        /// Months currently selected, kept sorted by SetMonthlyCheckBox; when this is null, month
        /// changes are not written back to the event.
        /// </summary>
        private List<int> lstSelectedMonths = null;
        /// <summary>
        /// Month flags in calendar order, each 1 when checked and 0 when not; only
        /// SetMonthlyCheckBox turns them into the stored string.
        /// </summary>
        private int chkJanuary_ = 0;
        private int chkFebruary_ = 0;
        private int chkMarch_ = 0;
        private int chkApril_ = 0;
        private int chkMay_ = 0;
        private int chkJune_ = 0;
        private int chkJuly_ = 0;
        private int chkAugust_ = 0;
        private int chkSeptember_ = 0;
        private int chkOctober_ = 0;
        private int chkNovember_ = 0;
        private int chkDecember_ = 0;

        #endregion Private members

        #region Constructors

        /// <summary>
		/// Parameterless constructor
		/// </summary>
		public CalendarMonthly() :
			base()
		{
			// Only the check box list is created here, so eInstance and lstSelectedMonths stay
			// null and SetMonthlyCheckBox returns at once for every month flag.
			lstCheckBoxes = new List<CheckBox>();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="m_Event">the Event instance</param>
		public CalendarMonthly(IEvent m_Event) :
			base()
        {
            eInstance = m_Event;

            lstCheckBoxes = new List<CheckBox>();
            // The selection list must exist before the month parse below, because each parsed
            // month is added to it and written back through it.
            lstSelectedMonths = new List<int>();

            // With no wrapper on the event, both radio flags stay 0 and no child view-model is
            // built.
            if (((EventCalendar)eInstance).evWrapper != null)
            {
                if (((EventMonthlyCalendar)((EventCalendar)eInstance).evWrapper).evMthWrapper is EventMonthlyDaysCalendar)
                {
                    // Going through the property, not the field, also runs
                    // CalendarMthlyChanged(1), so the child editor is built while the event is
                    // loaded.
                    rdTpMonthlyDays = 1;
                }

                if (((EventMonthlyCalendar)((EventCalendar)eInstance).evWrapper).evMthWrapper is EventMonthlyOnCalendar)
                {
                    rdTpMonthlyOn = 1;
                }
            }

            // Parse selected months string
            if (((EventCalendar)eInstance).evWrapper != null)
            {
                // The stored string is read, and each month flag set from it writes a rebuilt
                // string back; e.g. "3;1" is written as "3" after March and then as "1;3" after
                // January, so the stored value ends up sorted.
                ParseSelectedMonthsStr(SelectedMonths);
            }
        }

        #endregion Constructors

        #region Events

        #region Checkboxes Events

        #region Months of the Year

        /// <summary>
        /// Gets or sets the chkJanuary_ value
        /// </summary>
        public int cbJan
		{
			get
			{
				return chkJanuary_;
			}
			set
			{
				// Only PropertyChanging, under the shared name "Monthes", depends on a real
				// change. The write-back and PropertyChanged run even when the value is unchanged,
				// and the other eleven month setters follow the same pattern.
				if (chkJanuary_ != value)
				{
                    FireNameChanging("Monthes");
                }

                chkJanuary_ = value;

                // The number passed here is the month in calendar order and must match the values
                // ParseSelectedMonthsStr switches on.
                SetMonthlyCheckBox(1, value);
                FireNameChanged("cbJan");
			}
		}

		/// <summary>
		/// Gets or sets the chkFebruary_ value
		/// </summary>
		public int cbFeb
		{
			get
			{
				return chkFebruary_;
			}
			set
			{
				if (chkFebruary_ != value)
				{
                    FireNameChanging("Monthes");
                }

                chkFebruary_ = value;

                SetMonthlyCheckBox(2, value);
                FireNameChanged("cbFeb");
			}
		}

		/// <summary>
		/// Gets or sets the chkMarch_ value
		/// </summary>
		public int cbMar
		{
			get
			{
				return chkMarch_;
			}
			set
			{
				if (chkMarch_ != value)
				{
                    FireNameChanging("Monthes");
                }

                chkMarch_ = value;

                SetMonthlyCheckBox(3, value);
                FireNameChanged("cbMar");
			}
		}

		/// <summary>
		/// Gets or sets the chkApril_ value
		/// </summary>
		public int cbApr
		{
			get
			{
				return chkApril_;
			}
			set
			{
				if (chkApril_ != value)
				{
                    FireNameChanging("Monthes");
                }

                chkApril_ = value;

                SetMonthlyCheckBox(4, value);
                FireNameChanged("cbApr");
			}
		}

		/// <summary>
		/// Gets or sets the chkMay_ value
		/// </summary>
		public int cbMay
		{
			get
			{
				return chkMay_;
			}
			set
			{
				if (chkMay_ != value)
				{
                    FireNameChanging("Monthes");
                }

                chkMay_ = value;

                SetMonthlyCheckBox(5, value);
                FireNameChanged("cbMay");
			}
		}

		/// <summary>
		/// Gets or sets the chkJune_ value
		/// </summary>
		public int cbJun
		{
			get
			{
				return chkJune_;
			}
			set
			{
				if (chkJune_ != value)
				{
                    FireNameChanging("Monthes");
                }

                chkJune_ = value;

                SetMonthlyCheckBox(6, value);
                FireNameChanged("cbJun");
			}
		}

		/// <summary>
		/// Gets or sets the chkJuly_ value
		/// </summary>
		public int cbJul
		{
			get
			{
				return chkJuly_;
			}
			set
			{
				if (chkJuly_ != value)
				{
                    FireNameChanging("Monthes");
                }

                chkJuly_ = value;

                SetMonthlyCheckBox(7, value);
                FireNameChanged("cbJul");
			}
		}

		/// <summary>
		/// Gets or sets the chkAugust_ value
		/// </summary>
		public int cbAug
		{
			get
			{
				return chkAugust_;
			}
			set
			{
				if (chkAugust_ != value)
				{
                    FireNameChanging("Monthes");
                }

                chkAugust_ = value;

                SetMonthlyCheckBox(8, value);
                FireNameChanged("cbAug");
			}
		}

		/// <summary>
		/// Gets or sets the chkSeptember_ value
		/// </summary>
		public int cbSep
		{
			get
			{
				return chkSeptember_;
			}
			set
			{
				if (chkSeptember_ != value)
				{
                    FireNameChanging("Monthes");
                }

                chkSeptember_ = value;

                SetMonthlyCheckBox(9, value);
                FireNameChanged("cbSep");
			}
		}

		/// <summary>
		/// Gets or sets the chkOctober_ value
		/// </summary>
		public int cbOct
		{
			get
			{
				return chkOctober_;
			}
			set
			{
				if (chkOctober_ != value)
				{
                    FireNameChanging("Monthes");
                }

                chkOctober_ = value;

                SetMonthlyCheckBox(10, value);
                FireNameChanged("cbOct");
			}
		}

		/// <summary>
		/// Gets or sets the chkNovember_ value
		/// </summary>
		public int cbNov
		{
			get
			{
				return chkNovember_;
			}
			set
			{
				if (chkNovember_ != value)
				{
                    FireNameChanging("Monthes");
                }

                chkNovember_ = value;

                SetMonthlyCheckBox(11, value);
                FireNameChanged("cbNov");
			}
		}

		/// <summary>
		/// Gets or sets the chkDecember_ value
		/// </summary>
		public int cbDec
		{
			get
			{
				return chkDecember_;
			}
			set
			{
				if (chkDecember_ != value)
				{
                    FireNameChanging("Monthes");
                }

                chkDecember_ = value;

                SetMonthlyCheckBox(12, value);
                FireNameChanged("cbDec");
			}
		}

		#endregion Months of the Year

		#region Checkbox Events

		/// <summary>
		/// Splits a semicolon separated string into its numbers
		/// </summary>
		/// <returns>the parsed numbers</returns>
		public List<Int32> ParseStr(string strDays)
		{
			// Reads one number per pass and cuts the string after its first ';'. For "1;5;12" that
			// gives 1 with "5;12" left, then 5 with "12" left, then 12 with no separator, which
			// ends the loop.
			List<Int32> values = new List<Int32>();
			string strDaySeperator = ";";

			int offset;
			do
			{
				offset = strDays.IndexOf(strDaySeperator);

				int temp;
				// The test is offset > 0, so a separator at index 0 falls into the else branch.
				// Convert.ToInt32 then gets the whole string and throws a FormatException, as it
				// also does for an empty remainder after a trailing ';'.
				if (offset > 0)
				{
					temp = Convert.ToInt32(strDays.Substring(0, offset));
					strDays = strDays.Substring((offset + 1), (strDays.Length - (offset + 1)));
				}
				else
				{
					temp = Convert.ToInt32(strDays);
				}

				values.Add(temp);
			}
			while (offset > 0);

			return values;
		}

		public void ParseSelectedMonthsStr(string strSelectedMonths)
		{
			// A null or empty string selects nothing. This method only ever sets flags to 1, so
			// months that are already checked but missing from the string stay checked.
			if (!String.IsNullOrEmpty(strSelectedMonths))
			{
				foreach (int month in ParseStr(strSelectedMonths))
				{
					// Numbers outside 1 to 12 match no case and are dropped without error.
					switch (month)
					{
						case 1: cbJan = 1; break;
						case 2: cbFeb = 1; break;
						case 3: cbMar = 1; break;
						case 4: cbApr = 1; break;
						case 5: cbMay = 1; break;
						case 6: cbJun = 1; break;
						case 7: cbJul = 1; break;
						case 8: cbAug = 1; break;
						case 9: cbSep = 1; break;
						case 10: cbOct = 1; break;
						case 11: cbNov = 1; break;
						case 12: cbDec = 1; break;
					}
				}
			}
		}

		public void SetMonthlyCheckBox(int month, int val)
		{
			string newSelectedMonths = "";

			// Null only after the parameterless constructor. The flag field still changes, but the
			// event is not touched.
			if (lstSelectedMonths == null)
			{
				return;
			}

			// A month already in the list with a nonzero value is left alone, so a repeated month
			// such as "1;1" is added only once.
			if (lstSelectedMonths.Contains(month))
			{
				if (val != 0)
				{
					return;
				}

				lstSelectedMonths.Remove(month);
			}
			else
			{
				// A value other than 0 or 1 for a month not in the list changes nothing. Value 0
				// for an absent month still rebuilds and rewrites the string.
				if (val == 1)
				{
					lstSelectedMonths.Add(month);
				}
				else if (val == 0)
				{
					lstSelectedMonths.Remove(month);
				}
				else
				{
					return;
				}
			}

			// Sorting keeps the stored order independent of click order; e.g. [7, 2] plus 5
			// becomes "2;5;7".
			lstSelectedMonths.Sort();

			foreach (int m in lstSelectedMonths)
			{
				if (string.IsNullOrEmpty(newSelectedMonths))
				{
					newSelectedMonths = m.ToString();
				}
				else
				{
					newSelectedMonths = $"{newSelectedMonths};{m}";
				}
			}

			// An empty selection writes an empty string, not null.
			SelectedMonths = newSelectedMonths;
		}

		public string SelectedMonths
		{
			get 
			{
				// No local copy is kept. Both accessors go straight to the event's wrapper as
				// IEventCalMonthlyTrigger, so they need eInstance and its wrapper to be set.
				return ((IEventCalMonthlyTrigger)((EventCalendar)eInstance).evWrapper).SelectedMonths;
			}
			set 
			{
                ((IEventCalMonthlyTrigger)((EventCalendar)eInstance).evWrapper).SelectedMonths = value;
            }
		}

		#endregion Checkbox Events

		#region Monthly Radio Buttons

		/// <summary>
		/// Type 1 selects the days mode, 2 the on mode, and any other value clears the mode. The
		/// PropertyChanged notification for "MthlyTypeWrapper" at the end lets bound views pick up
		/// the new child.
		/// </summary>
		public void CalendarMthlyChanged(int type)
		{
			// The previous child's GetIndex registration is dropped before it is replaced, so only
			// the current child is tied to this object's index handler.
			if (eMthlyTp != null)
			{
				((WrapperAutomationModel)eMthlyTp).UnregisterGetItemIndex(new WrapperAutomationModel.GetItemIndexHandler(GetIndex));
			}

			if (type == 1)
			{
				// The event's nested wrapper is replaced only when its type differs, so settings
				// already stored for the same mode are kept.
				if (!(((EventMonthlyCalendar)((EventCalendar)eInstance).evWrapper).evMthWrapper is EventMonthlyDaysCalendar))
				{
					((EventMonthlyCalendar)((EventCalendar)eInstance).evWrapper).evMthWrapper = new EventMonthlyDaysCalendar();
				}

				// A new child is built on each call, even when the mode is unchanged, and its
				// notifications are re-raised through the handlers at the end of the class.
				eMthlyTp = new CalendarMonthlyDays(eInstance);
				((CalendarMonthlyDays)eMthlyTp).PropertyChanged += new PropertyChangedEventHandler(OnWrapperPropertyChanged);
				((CalendarMonthlyDays)eMthlyTp).PropertyChanging += new PropertyChangingEventHandler(OnWrapperPropertyChanging);
			}
			else if (type == 2)
			{
				if (!(((EventMonthlyCalendar)((EventCalendar)eInstance).evWrapper).evMthWrapper is EventMonthlyOnCalendar))
				{
					((EventMonthlyCalendar)((EventCalendar)eInstance).evWrapper).evMthWrapper = new EventMonthlyOnCalendar();
				}

				eMthlyTp = new CalendarMonthlyOn(eInstance);
				((CalendarMonthlyOn)eMthlyTp).PropertyChanged += new PropertyChangedEventHandler(OnWrapperPropertyChanged);
				((CalendarMonthlyOn)eMthlyTp).PropertyChanging += new PropertyChangingEventHandler(OnWrapperPropertyChanging);
			}
			else
			{
				// Any other type clears the event's nested wrapper and the child, so
				// MthlyTypeWrapper then returns null.
				if (((EventMonthlyCalendar)((EventCalendar)eInstance).evWrapper).evMthWrapper != null)
				{
					((EventMonthlyCalendar)((EventCalendar)eInstance).evWrapper).evMthWrapper = null;
				}

				eMthlyTp = null;
			}

			// Registering the GetIndex handler is the last step before notifying, so the new child
			// has it before any view reads the child.
			if (eMthlyTp != null)
			{
				((WrapperAutomationModel)eMthlyTp).RegisterGetItemIndex(new WrapperAutomationModel.GetItemIndexHandler(GetIndex));
			}

			// Notify a change has been made
			FireNameChanged("MthlyTypeWrapper");
		}

		#endregion Monthly Radio Buttons

		#endregion Checkboxes Events

		#region Monthly Controls Events

        /// <summary>
        /// Gets or sets the rdTpMonthlyDays_ value
        /// </summary>
        public int rdTpMonthlyDays
		{
			get
			{
				return rdTpMonthlyDays_;
			}
			set
			{
				// PropertyChanging fires only when the flag is switching to 1, which is the only
				// case that rebuilds the child.
				if (rdTpMonthlyDays_ != value && value == 1)
				{
                    FireNameChanging("RdTpMonthly");
                }

                rdTpMonthlyDays_ = value;

                // Setting 0 only stores the flag and does not clear the mode. Setting 1 does not
                // reset rdTpMonthlyOn either, so the paired radio buttons must clear the other
                // flag themselves.
                if (rdTpMonthlyDays_ == 1)
                {
                    CalendarMthlyChanged(1);
                }

                FireNameChanged("rdTpMonthlyDays");
			}
		}

		public string RdTpMonthlyDaysAutomationId
		{
			get
			{
				int index = this.ItemIndex;
				// The item index from the base class is put in front so that ids stay distinct
				// when several editors are listed; e.g. index 3 gives "3rdTpMonthlyDays".
				return index.ToString() + "rdTpMonthlyDays";
			}
		}

		/// <summary>
		/// Gets or sets the rdTpMonthlyOn_ value
		/// </summary>
		public int rdTpMonthlyOn
		{
			get
			{
				return rdTpMonthlyOn_;
			}
			set
			{
				if (rdTpMonthlyOn_ != value && value == 1)
				{
                    FireNameChanging("RdTpMonthly");
                }

                rdTpMonthlyOn_ = value;

                // Works like rdTpMonthlyDays, but selects mode 2 through CalendarMthlyChanged.
                if (rdTpMonthlyOn_ == 1)
                {
                    CalendarMthlyChanged(2);
                }

                FireNameChanged("rdTpMonthlyOn");
			}
		}

		public string RdTpMonthlyOnAutomationId
		{
			get
			{
				int index = this.ItemIndex;
				return index.ToString() + "rdTpMonthlyOn";
			}
		}

        #endregion Monthly Controls Events

        #region MonthlyTypeWrapper Events

        /// <summary>
        /// Read-only; it changes only through CalendarMthlyChanged, which announces each
        /// replacement under this property's name.
        /// </summary>
        public object MthlyTypeWrapper
        {
            get { return eMthlyTp; }
        }

        #endregion MonthlyTypeWrapper Events

        #region AutomationIds

        /// <summary>
        /// Gets the January check box automation id
        /// </summary>
        public string ChkJanuaryAutomationId
        {
            get
            {
                // All month check box ids are built the same way, as the item index followed by a
                // fixed suffix; e.g. index 0 gives "0chkJanuary".
                int index = this.ItemIndex;
                return index.ToString() + "chkJanuary";
            }
        }

        /// <summary>
        /// Gets the February check box automation id
        /// </summary>
        public string ChkFebruaryAutomationId
        {
            get
            {
                int index = this.ItemIndex;
                return index.ToString() + "chkFebruary";
            }
        }

        /// <summary>
        /// Gets the March check box automation id
        /// </summary>
        public string ChkMarchAutomationId
        {
            get
            {
                int index = this.ItemIndex;
                return index.ToString() + "chkMarch";
            }
        }

        /// <summary>
        /// Gets the April check box automation id
        /// </summary>
        public string ChkAprilAutomationId
        {
            get
            {
                int index = this.ItemIndex;
                return index.ToString() + "chkApril";
            }
        }

        /// <summary>
        /// Gets the May check box automation id
        /// </summary>
        public string ChkMayAutomationId
        {
            get
            {
                int index = this.ItemIndex;
                return index.ToString() + "chkMay";
            }
        }

        /// <summary>
        /// Gets the June check box automation id
        /// </summary>
        public string ChkJuneAutomationId
        {
            get
            {
                int index = this.ItemIndex;
                return index.ToString() + "chkJune";
            }
        }

        /// <summary>
        /// Gets the July check box automation id
        /// </summary>
        public string ChkJulyAutomationId
        {
            get
            {
                int index = this.ItemIndex;
                return index.ToString() + "chkJuly";
            }
        }

        /// <summary>
        /// Gets the August check box automation id
        /// </summary>
        public string ChkAugustAutomationId
        {
            get
            {
                int index = this.ItemIndex;
                return index.ToString() + "chkAugust";
            }
        }

        /// <summary>
        /// Gets the September check box automation id
        /// </summary>
        public string ChkSeptemberAutomationId
        {
            get
            {
                int index = this.ItemIndex;
                return index.ToString() + "chkSeptember";
            }
        }

        /// <summary>
        /// Gets the October check box automation id
        /// </summary>
        public string ChkOctoberAutomationId
        {
            get
            {
                int index = this.ItemIndex;
                return index.ToString() + "chkOctober";
            }
        }

        /// <summary>
        /// Gets the November check box automation id
        /// </summary>
        public string ChkNovemberAutomationId
        {
            get
            {
                int index = this.ItemIndex;
                return index.ToString() + "chkNovember";
            }
        }

        /// <summary>
        /// Gets the December check box automation id
        /// </summary>
        public string ChkDecemberAutomationId
        {
            get
            {
                int index = this.ItemIndex;
                return index.ToString() + "chkDecember";
            }
        }

        #endregion AutomationIds

        #region Other Event Wiring

        private void OnWrapperPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Re-raises the child's notification with this object as sender and the child's
			// property name unchanged, so one subscription here also covers the child's
			// properties.
			FireNameChanged(e.PropertyName);
		}

		private void OnWrapperPropertyChanging(object sender, PropertyChangingEventArgs e)
		{
			FireNameChanging(e.PropertyName);
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private void FireNameChanged(string name)
		{
			// Raising without this check would throw a NullReferenceException while no handler is
			// attached, for example while the constructor loads the event.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(name));
		}

		/// <summary>
		/// Declared with new, so FireNameChanging raises this event and not the base class member
		/// of the same name.
		/// </summary>
		public new event PropertyChangingEventHandler PropertyChanging;

		private void FireNameChanging(string name)
		{
			if (PropertyChanging != null)
				PropertyChanging(this, new PropertyChangingEventArgs(name));
		}
		#endregion Other Event Wiring

		#endregion Events
	}
}
