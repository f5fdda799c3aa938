/*
 * Exposes a PI connection address as typed properties stored as fields of one '¨'-delimited string
 * held in the inherited Item. Each getter parses its field with a StringLine helper. Each setter
 * first compares against the current getter value, rewrites Item only on a real change, and then
 * calls SetChanged with the property name. ModeIndex adds a translation layer over Mode between
 * the ePIArchiveMode and ePIArchiveModeCombo enums.
 */
using System;
using Kernel;

namespace Kernel.Helpers
{
    /// <summary>
    /// PI URI type. Stored as one delimited string:
    /// [0] ItemPI, [1] Type, [2] InitialTag, [3..4] StartTime/EndTime,
    /// [5..8] IndexStartDate/IndexEndDate/StartDateTagName/EndDateTagName,
    /// [9] IsSync, [10] Interval, [11] Mode, [12] SummaryType,
    /// [13] CalculationBasis, [16] IsTimeInterval.
    /// </summary>
    public class PIURI : CommURI, IPIURI
    {
        /// <summary>
        /// Passes the raw address text to CommURI; every property below reads and writes the Item
        /// it keeps, so no field is parsed or cached here.
        /// </summary>
        public PIURI(string uri) 
            : base(uri)
        {
        }

        /// <summary>
        /// The setters share one pattern: reading the property again through its getter means
        /// assigning an equal value leaves Item untouched and raises no change notification; a
        /// different value replaces the whole Item string with the field rewritten.
        /// </summary>
        public string ItemPI
        {
            get { return (StringLine.GetElement(Item, 0, '¨'));  }
            set { if (ItemPI != value) { Item = StringLine.SetElement(Item, 0, value, '¨'); SetChanged("ItemPI"); } }
        }
        
        public int Type
        {
            get { return (StringLine.GetElementInt(Item, 1, '¨')); }
            set { if (Type != value) { Item = StringLine.SetElementInt(Item, 1, value, '¨'); SetChanged("Type"); } }
        }

        public string InitialTag
        {
            get { return (StringLine.GetElement(Item, 2, '¨')); }
            set { if (InitialTag != value) { Item = StringLine.SetElement(Item, 2, value, '¨'); SetChanged("InitialTag"); } }
        }

        public DateTime StartTime
        {
            get { return (StringLine.GetElementDateTime(Item, 3, '¨')); }
            set { if (StartTime != value) { Item = StringLine.SetElementDateTime(Item, 3, value, '¨'); SetChanged("StartTime"); } }
        }

        public DateTime EndTime
        {
            get { return (StringLine.GetElementDateTime(Item, 4, '¨')); }
            set { if (EndTime != value) { Item = StringLine.SetElementDateTime(Item, 4, value, '¨'); SetChanged("EndTime"); } }
        }

        public int IndexStartDate
        {
            get { return (StringLine.GetElementInt(Item, 5, '¨')); }
            set { if (IndexStartDate != value) { Item = StringLine.SetElementInt(Item, 5, value, '¨'); SetChanged("IndexStartDate"); } }
        }

        public int IndexEndDate
        {
            get { return (StringLine.GetElementInt(Item, 6, '¨')); }
            set { if (IndexEndDate != value) { Item = StringLine.SetElementInt(Item, 6, value, '¨'); SetChanged("IndexEndDate"); } }
        }

        public string StartDateTagName
        {
            get { return (StringLine.GetElement(Item, 7, '¨')); }
            set { if (StartDateTagName != value) { Item = StringLine.SetElement(Item, 7, value, '¨'); SetChanged("StartDateTagName"); } }
        }

        public string EndDateTagName
        {
            get { return (StringLine.GetElement(Item, 8, '¨')); }
            set { if (EndDateTagName != value) { Item = StringLine.SetElement(Item, 8, value, '¨'); SetChanged("EndDateTagName"); } }
        }

        public bool IsSync
        {
            get { return (StringLine.GetElementBool(Item, 9, '¨')); }
            set { if (IsSync != value) { Item = StringLine.SetElementBool(Item, 9, value, '¨'); SetChanged("IsSync"); } }
        }

        public string Interval
        {
            get { return (StringLine.GetElement(Item, 10, '¨')); }
            set { if (Interval != value) { Item = StringLine.SetElement(Item, 10, value, '¨'); SetChanged("Interval"); } }
        }

        /// <summary>
        /// Reads field 11 but never reports less than 1, so a stored 0 or any negative value reads
        /// as 1.
        /// </summary>
        public int Mode
        {
            get
            {
                int n = StringLine.GetElementInt(Item, 11, '¨');

                // The loop always returns on its first pass, so it acts as a plain if.
                while (n < 1)
                    return 1;

                return n;
            }
            set 
            { 
                // The comparison uses the adjusted getter value, so assigning 1 while the stored
                // field holds 0 writes nothing and raises no notification.
                if (Mode != value) 
                { 
                    Item = StringLine.SetElementInt(Item, 11, value, '¨'); 
                    SetChanged("Mode"); 
                } 
            }
        }

        /// <summary>
        /// Converts between the stored archive mode number and a combo position by matching enum
        /// member names. The getter turns Mode into its ePIArchiveMode name, then parses that name
        /// as ePIArchiveModeCombo and returns its number. A Mode of 9 skips the first lookup,
        /// leaving the name empty.
        /// </summary>
        public int ModeIndex
        {
            get 
            {
                string modeIndex = "";
                
                if(Mode != 9)
                    modeIndex = System.Enum.Parse(typeof(ePIArchiveMode), Mode.ToString()).ToString();

                return (int)System.Enum.Parse(typeof(ePIArchiveModeCombo), modeIndex); 
            }
            // A value of 5 is ignored. Any other position is mapped back through the member name
            // to an ePIArchiveMode number and stored through Mode, which raises "Mode" only if
            // that number differs. "ModeIndex" is raised on every accepted assignment.
            set 
            {
                if(value != 5)
                {
                    string modeIndex = System.Enum.Parse(typeof(ePIArchiveModeCombo), value.ToString()).ToString();
                    Mode = (int)System.Enum.Parse(typeof(ePIArchiveMode), modeIndex);
                    SetChanged("ModeIndex");
                } 
            }
        }

        public int SummaryType
        {
            get { return (StringLine.GetElementInt(Item, 12, '¨')); }
            set { if (SummaryType != value) { Item = StringLine.SetElementInt(Item, 12, value, '¨'); SetChanged("SummaryType"); } }
        }

        public int CalculationBasis
        {
            get { return (StringLine.GetElementInt(Item, 13, '¨')); }
            set { if (CalculationBasis != value) { Item = StringLine.SetElementInt(Item, 13, value, '¨'); SetChanged("CalculationBasis"); } }
        }

        /// <summary>
        /// Uses field 16; this class never reads or writes fields 14 and 15.
        /// </summary>
        public bool IsTimeInterval
        {
            get { return (StringLine.GetElementBool(Item, 16, '¨')); }
            set { if (IsTimeInterval != value) { Item = StringLine.SetElementBool(Item, 16, value, '¨'); SetChanged("IsTimeInterval"); } }
        }
    }
}
