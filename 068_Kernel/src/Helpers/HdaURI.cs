/*
 * Gives typed read and write access to the '-'-separated parts of the Item portion of a
 * historical-data address, building on CommURI. Each property getter asks StringLine for the
 * element at a fixed index and converts it to a string, int, DateTime or bool, some with defaults.
 * Each setter first compares against its own getter and rewrites Item and raises SetChanged with
 * the property name only when the value differs. ChangedTypeName builds two instances from address
 * strings and reports the first setting that differs between them.
 */
#region Using Directives

using System;
using System.Text.RegularExpressions;

#endregion

namespace Kernel.Helpers
{
    /// <summary>
    /// Element indexes used by the properties are 0 item, 1 start index, 2 start time, 3 end index,
    /// 4 end time, 5 value count, 6 bounds, 7 sync, 8 type, 9 initial tag, 11 enabled, and 12 and
    /// 13 the start and end date tag names.
    /// </summary>
    public class HdaURI : CommURI, IHdaURI
    {
        #region C# URL Param definition

        public HdaURI(string uri) : base(uri)
        {
        }

        //    OS:HDA/SERVER/GROUP/HDA@INDEXSTARTDATE-STARTTIME-INDEXENDDATE-ENDTIME-NUMBEROFVALUES-BOUNDS-SYNC#TYPE@INITIALTAG?ISENABLED

        public string ItemHda
            {
            get { return StringLine.GetElement(Item, 0, '-'); }
            set
        {
            // Comparing through the getter means a value equal to the current parsed form leaves
            // Item untouched and raises no change notification; every setter below follows the
            // same pattern.
            if (ItemHda != value)
                    {
                Item = StringLine.SetElement(Item, 0, value, '-');

                        SetChanged("ItemHda");
                    }
        }
    }

    public int IndexStartDate
            {
            get { return StringLine.GetElementInt(Item, 1, '-'); }
            set
        {
            if (IndexStartDate != value)
                {
                Item = StringLine.SetElementInt(Item, 1, value, '-');

                SetChanged("IndexStartDate");
            }
        }
    }
    public DateTime StartTime
            {
            get { return StringLine.GetElementDateTime(Item, 2, '-'); }
            set
        {
            if (StartTime != value)
            {
                Item = StringLine.SetElementDateTime(Item, 2, value, '-');

                            SetChanged("StartTime");
                        }
            }
    }
    public int IndexEndDate
        {
            get { return StringLine.GetElementInt(Item, 3, '-'); }
            set
        {
            if (IndexEndDate != value)
                {
                    Item = StringLine.SetElementInt(Item, 3, value, '-');

            SetChanged("IndexEndDate");
                }
    }
    }
    public DateTime EndTime
            {
            get { return StringLine.GetElementDateTime(Item, 4, '-'); }
            set
        {
            if (EndTime != value)
            {
                Item = StringLine.SetElementDateTime(Item, 4, value, '-');

                            SetChanged("EndTime");
                        }
            }
    }
    public int NumberOfValues
            {
            // Stored values below 1, including an empty or zero element, read as 1; for example,
            // an element of -3 gives 1.
            get { var i = StringLine.GetElementInt(Item, 5, '-'); return i < 1 ? 1 : i; }
            set
        {
                // Because the comparison uses the clamped getter, setting 1 while the element
                // holds 0 writes nothing, so Item keeps 0.
                if (NumberOfValues != value)
                {
                    Item = StringLine.SetElementInt(Item, 5, value, '-');

                            SetChanged("NumberOfValues");
                        }
            }
    }
    public bool Bounds
            {
            get { return StringLine.GetElementBool(Item, 6, '-'); }
            set
        {
            if (Bounds != value)
            {
                    Item = StringLine.SetElementBool(Item, 6, value, '-');

                SetChanged("Bounds");
                }
            }
    }
    public string Sync
            {
            get { return StringLine.GetElement(Item, 7, '-'); }
            set
    {
                if (Sync != value)
                {
                    Item = StringLine.SetElement(Item, 7, value, '-');

                            SetChanged("Sync");
                        }
            }
    }

    /// <summary>
    /// Returns 0 only when Sync exactly matches the name of eSync.Synchronous; any other text,
    /// including an empty element, yields 1.
    /// </summary>
    public int SyncIndex => Sync == eSync.Synchronous.ToString() ? 0 : 1;

    public string ItemType
            {
            // An empty or missing element reads as "Raw".
            get { var i = StringLine.GetElement(Item, 8, '-'); return string.IsNullOrEmpty(i) ? "Raw" : i; }
    set
        {
            // Assigning "Raw" while the element is empty therefore writes nothing, since the
            // getter already reports "Raw".
            if (ItemType != value)
            {
                Item = StringLine.SetElement(Item, 8, value, '-');

                            SetChanged("ItemType");
                        }
            }
    }

    public string InitialTag
        {
            get { return StringLine.GetElement(Item, 9, '-'); }
            set
        {
            if (InitialTag != value)
                {
                Item = StringLine.SetElement(Item, 9, value, '-');

                SetChanged("InitialTag");
            }
        }
    }



    public bool IsEnabled
            {
            get
        {
                    var isEnable = StringLine.GetElement(Item, 11, '-');

            // An empty element means enabled; otherwise only text equal to "True", ignoring case,
            // counts as true, so "yes" or "1" read as false.
            return !string.IsNullOrEmpty(isEnable) ? isEnable.Equals(bool.TrueString, StringComparison.CurrentCultureIgnoreCase) : true;
        }
            set
        {
            // As with ItemType, setting true while the element is empty writes nothing because the
            // getter already returns true.
            if (IsEnabled != value)
            {
                Item = StringLine.SetElementBool(Item, 11, value, '-');

                            SetChanged("IsEnabled");
                        }
            }
    }

    public string StartDateTagName
            {
            get { return StringLine.GetElement(Item, 12, '-'); }
            set
        {
            if (StartDateTagName != value)
                {
                Item = StringLine.SetElement(Item, 12, value, '-');

                SetChanged("StartDateTagName");
            }
        }
    }

    public string EndDateTagName
            {
            get { return StringLine.GetElement(Item, 13, '-'); }
            set
        {
            if (EndDateTagName != value)
            {
                Item = StringLine.SetElement(Item, 13, value, '-');

                            SetChanged("EndDateTagName");
                        }
            }
    }
    

        /// <summary>
        /// Checks settings in a fixed order and returns the name of the first that differs, with
        /// ItemHda reported as "Item"; because server and group come first, a server change hides
        /// any later difference. Sync and InitialTag are not compared, so addresses differing only
        /// there give an empty string.
        /// </summary>
        public static string ChangedTypeName(string oldValue, string newValue)
        {
            var oldConfig = new HdaURI(oldValue);

            var newConfig = new HdaURI(newValue);

    // Server is also reported when the old server is the None name and the new one is the External
    // name.
    if (oldConfig.Server != newConfig.Server || (oldConfig.Server == ServerType.None.ToString()
        && newConfig.Server == ServerType.External.ToString()))
        return "Server";
    else

            if (oldConfig.Group != newConfig.Group || (oldConfig.Server == ServerType.None.ToString()
            && newConfig.Server == ServerType.External.ToString()))
        return "Group";
    else

            if (oldConfig.ItemHda != newConfig.ItemHda)
        return "Item";
    else

            if (oldConfig.IndexStartDate != newConfig.IndexStartDate)
        return "IndexStartDate";
    else

            if (oldConfig.StartTime != newConfig.StartTime)
        return "StartTime";
    else

            if (oldConfig.IndexEndDate != newConfig.IndexEndDate)
        return "IndexEndDate";
    else

            if (oldConfig.EndTime != newConfig.EndTime)
        return "EndTime";
    else

            if (oldConfig.NumberOfValues != newConfig.NumberOfValues)
        return "NumberOfValues";
    else

            if (oldConfig.Bounds != newConfig.Bounds)
        return "Bounds";
    else

            if (oldConfig.ItemType != newConfig.ItemType)
        return "ItemType";
    else

            if (oldConfig.IsEnabled != newConfig.IsEnabled)
        return "IsEnabled";
    else

            if (oldConfig.StartDateTagName != newConfig.StartDateTagName)
        return "StartDateTagName";
    else

            if (oldConfig.EndDateTagName != newConfig.EndDateTagName)
        return "EndDateTagName";

            // An empty string signals that none of the compared settings differ.
            return "";
        }

        #endregion
    }    
}
