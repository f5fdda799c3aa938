/*
 * PIURI presents the delimited string in the inherited item field as typed properties, each tied
 * to a fixed field position. Getters read their field through StringLine helpers split on
 * CommURI.DelimiterInItem. Setters compare against the current value, rewrite only their own field
 * in item, and then call SetChanged with the property name. Positions 0 to 13 and 16 are used, and
 * ModeIndex maps between Mode and ePIArchiveModeCombo by enum member name.
 */
using System;

namespace Kernel.Helpers
{
    public class PIURI : CommURI, IPIURI
    {
        /// <summary>
        /// Hands the uri straight to CommURI and adds no parsing of its own, so every property
        /// reads item exactly as the base leaves it.
        /// </summary>
        public PIURI(string uri) : base(uri) { }
        #region
        public string ItemPI
        { 
            // Field 0 of item; the index passed to both the getter and the setter must match, or a
            // write would land in a different field than the read.
            get { return StringLine.GetElement(item, 0, CommURI.DelimiterInItem); }
            set 
            { 
                // The inequality guard skips rewriting item and raising SetChanged when the value
                // is unchanged; every setter below repeats this pattern.
                if (ItemPI != value) 
                {
                    item = StringLine.SetElement(item, 0, value, CommURI.DelimiterInItem);
                    SetChanged("ItemPI");
                } 
            }
        }

        public int Type
        {
            // Field 1 is read as an integer; how a non-numeric field converts is left to
            // StringLine.GetElementInt.
            get { return StringLine.GetElementInt(item, 1, CommURI.DelimiterInItem); }
            set
            {
                if (Type != value)
                {
                    item = StringLine.SetElementInt(item, 1, value, CommURI.DelimiterInItem);
                    SetChanged("Type");
                }
            }
        }

        public string InitialTag
        {
            get { return StringLine.GetElement(item, 2, CommURI.DelimiterInItem); }
            set
            {
                if (InitialTag != value)
                {
                    item = StringLine.SetElement(item, 2, value, CommURI.DelimiterInItem);
                    SetChanged("InitialTag");
                }
            }
        }

        public DateTime StartTime
        {
            // The text-to-DateTime conversion for field 3 belongs to StringLine, so
            // GetElementDateTime and SetElementDateTime must share a format for a value to
            // round-trip.
            get { return StringLine.GetElementDateTime(item, 3, CommURI.DelimiterInItem); }
            set
            {
                // DateTime equality compares ticks only, so a value that differs only in Kind
                // counts as unchanged and is not written.
                if (StartTime != value)
                {
                    item = StringLine.SetElementDateTime(item, 3, value, CommURI.DelimiterInItem);
                    SetChanged("StartTime");
                }
            }
        }

        public DateTime EndTime
        {
            get { return StringLine.GetElementDateTime(item, 4, CommURI.DelimiterInItem); }
            set
            {
                if (EndTime != value)
                {
                    item = StringLine.SetElementDateTime(item, 4, value, CommURI.DelimiterInItem);
                    SetChanged("EndTime");
                }
            }
        }

        public int IndexStartDate
        {
            get { return StringLine.GetElementInt(item, 5, CommURI.DelimiterInItem); }
            set
            {
                if (IndexStartDate != value)
                {
                    item = StringLine.SetElementInt(item, 5, value, CommURI.DelimiterInItem);
                    SetChanged("IndexStartDate");
                }
            }
        }

        public int IndexEndDate
        {
            get { return StringLine.GetElementInt(item, 6, CommURI.DelimiterInItem); }
            set
            {
                if (IndexEndDate != value)
                {
                    item = StringLine.SetElementInt(item, 6, value, CommURI.DelimiterInItem);
                    SetChanged("IndexEndDate");
                }
            }
        }

        public string StartDateTagName
        {
            get { return StringLine.GetElement(item, 7, CommURI.DelimiterInItem); }
            set
            {
                if (StartDateTagName != value)
                {                    
                    item = StringLine.SetElement(item, 7, value, CommURI.DelimiterInItem);
                    SetChanged("StartDateTagName");
                }
            }
        }
        
        public string EndDateTagName
        {
            get { return StringLine.GetElement(item, 8, CommURI.DelimiterInItem); }
            set
            {
                if (EndDateTagName != value)
                {
                    item = StringLine.SetElement(item, 8, value, CommURI.DelimiterInItem);
                    SetChanged("EndDateTagName");
                }
            }
        }


        public bool IsSync
        {
            get { return StringLine.GetElementBool(item, 9, CommURI.DelimiterInItem); }
            set
            {
                if (IsSync != value)
                {
                    item = StringLine.SetElementBool(item, 9, value, CommURI.DelimiterInItem);
                    SetChanged("IsSync");
                }
            }
        }
        
        public string Interval
        {
            // Field 10 is kept as raw text; nothing here parses or checks it.
            get { return StringLine.GetElement(item, 10, CommURI.DelimiterInItem); }
            set
            {
                if (Interval != value)
                {
                    item = StringLine.SetElement(item, 10, value, CommURI.DelimiterInItem);
                    SetChanged("Interval");
                }
            }
        }

        public int Mode
        {
            get
            {
                int ret = StringLine.GetElementInt(item, 11, CommURI.DelimiterInItem);
                // Any stored value below 1 reads back as 1. For example, with 0 stored, setting
                // Mode to 1 compares 1 with 1 and writes nothing, so the field keeps 0, while
                // setting Mode to 0 compares 1 with 0 and does write 0.
                if (ret < 1)
                    ret = 1;
                return ret;
            }
            set
            {
                if (Mode != value)
                {
                    item = StringLine.SetElementInt(item, 11, value, CommURI.DelimiterInItem);
                    SetChanged("Mode");
                }
            }
        }

        public int ModeIndex
        {
            get 
            {
                // Enum.Parse accepts Mode's numeric text and yields the ePIArchiveMode member,
                // whose name is then parsed in ePIArchiveModeCombo, so the two enums are linked by
                // member name, not by value. A name that exists only in ePIArchiveMode makes the
                // second Parse throw ArgumentException.
                string sAux = Enum.Parse(typeof(ePIArchiveMode), Mode.ToString()).ToString();
                return (int)Enum.Parse(typeof(ePIArchiveModeCombo), sAux);
            }
            set
            {
                // The reverse lookup: the combo position becomes a member name, and that name
                // gives the ePIArchiveMode value stored through Mode, including Mode's own change
                // guard.
                string sAux = Enum.Parse(typeof(ePIArchiveModeCombo), value.ToString()).ToString();
                Mode = (int)Enum.Parse(typeof(ePIArchiveMode), sAux);
                // Raised unconditionally and after Mode's setter, so when the mode changes the
                // listeners see "Mode" first and then "ModeIndex", and they see "ModeIndex" even
                // when nothing changed.
                SetChanged("ModeIndex");
            }
        }

        public int SummaryType
        {
            get { return StringLine.GetElementInt(item, 12, CommURI.DelimiterInItem); }
            set
            {
                if (SummaryType != value)
                {
                    item = StringLine.SetElementInt(item, 12, value, CommURI.DelimiterInItem);
                    SetChanged("SummaryType");
                }
            }
        }

        public int CalculationBasis
        {
            get { return StringLine.GetElementInt(item, 13, CommURI.DelimiterInItem); }
            set
            {
                if (CalculationBasis != value)
                {
                    item = StringLine.SetElementInt(item, 13, value, CommURI.DelimiterInItem);
                    SetChanged("CalculationBasis");
                }
            }
        }

        public bool IsTimeInterval
        {
            // This flag lives at position 16, not 14, so positions 14 and 15 are skipped over and
            // left untouched by this class.
            get { return StringLine.GetElementBool(item, 16, CommURI.DelimiterInItem); }
            set
            {
                if (IsTimeInterval != value)
                {
                    item = StringLine.SetElementBool(item, 16, value, CommURI.DelimiterInItem);
                    SetChanged("IsTimeInterval");
                }
            }
        }
        #endregion
    }
}
