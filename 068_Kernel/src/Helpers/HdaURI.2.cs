/*
 * Treats the Item string of a CommURI as a dash-separated list of history-read settings, exposing
 * each position as a typed property: name at 0, start index and time at 1 and 2, end index and
 * time at 3 and 4, then count, bounds, sync, type, initial tag, enabled flag and the start and end
 * date tag names. Getters parse Item on every read. Setters rebuild Item and call SetChanged with
 * the property name. ChangedTypeName parses two URI strings and classifies their most important
 * difference as Server, Group, Item or IsEnabled.
 */
using ConfigSuite;
using System;

namespace Kernel.Helpers
{
    /// <summary>
    /// A URI can have these props:
    /// Item (required)
    /// Start time
    /// End time
    /// Number Of Values
    /// Bounds
    /// Sync
    /// </summary>
    public class HdaURI : CommURI, IHdaURI
    {
        /// <summary>
        /// Passes the raw string to CommURI, which supplies Item, Server and Group; every property
        /// below reads or rewrites a position in Item on demand, so this class caches no parsed
        /// values.
        /// </summary>
        public HdaURI(string uri) : base(uri)
        {
        }



        public string ItemHda
        {
            get
            {
                return StringLine.GetElement(Item, 0, '-');
            }
            set
            {
                // Each setter compares against its own getter first, so Item is rewritten and
                // SetChanged fires only on a real change; the properties that follow use the same
                // pattern.
                if (ItemHda != value)
                {
                    Item = StringLine.SetElement(Item, 0, value, '-');
                    SetChanged("ItemHda");
                }
            }
        }
        public int IndexStartDate
        {
            get
            {
                return StringLine.GetElementInt(Item, 1, '-');
            }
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
            get
            {
                return StringLine.GetElementDateTime(Item, 2, '-');
            }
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
            get
            {
                return StringLine.GetElementInt(Item, 3, '-');
            }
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
            get
            {
                return StringLine.GetElementDateTime(Item, 4, '-');
            }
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
            get
            {
                int result = StringLine.GetElementInt(Item, 5, '-');
                // A stored count of 0 or less is reported as 1. Because the setter compares with
                // this clamped value, setting 1 while position 5 holds 0 leaves Item unchanged and
                // raises no change.
                if (result < 1)
                    return 1;
                return result;
            }
            set
            {
                if (NumberOfValues != value)
                {
                    Item = StringLine.SetElementInt(Item, 5, value, '-');
                    SetChanged("NumberOfValues");
                }
            }
        }
        public bool Bounds
        {
            get
            {
                return StringLine.GetElementBool(Item, 6, '-');
            }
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
            get
            {
                return StringLine.GetElement(Item, 7, '-');
            }
            set
            {
                if (Sync != value)
                {
                    Item = StringLine.SetElement(Item, 7, value, '-');
                    SetChanged("Sync");
                }
            }
        }

        public int SyncIndex
        {
            get
            {
                // Text at position 7 equal to the Synchronous enum name gives 0; any other text,
                // including empty, gives 1.
                if (Sync == eSync.Synchronous.ToString())
                    return 0;

                return 1;
            }
        }

        public string ItemType
        {
            get
            {
                string result = StringLine.GetElement(Item, 8, '-');
                // An empty position 8 reads as "Raw", so an Item without this element and one
                // holding "Raw" compare equal, both here in the setter and in ChangedTypeName.
                if (!String.IsNullOrEmpty(result))
                    return result;
                result = "Raw";
                return result;

            }
            set
            {
                if (ItemType != value)
                {
                    Item = StringLine.SetElement(Item, 8, value, '-');
                    SetChanged("ItemType");
                }
            }
        }
        public string InitialTag
        {
            get
            {
                return StringLine.GetElement(Item, 9, '-');
            }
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
                // Position 10 is not used by this class. This reads the raw text at 11 rather than
                // using GetElementBool, so an empty value means enabled, while any text other than
                // "True" (case-insensitive) means disabled.
                var resultEnabled = StringLine.GetElement(Item, 11, '-');
                if (string.IsNullOrEmpty(resultEnabled))
                    return true;

                return resultEnabled.Equals("True", StringComparison.CurrentCultureIgnoreCase);

            }
            set
            {
                if (IsEnabled != value)
                {
                    Item = StringLine.SetElementBool(Item, 11, value, '-');
                    SetChanged("IsEnabled");
                }
            }
        }

        public string StartDateTagName
        {
            get
            {
                return StringLine.GetElement(Item, 12, '-');
            }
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
            get
            {
                return StringLine.GetElement(Item, 13, '-');
            }
            set
            {
                if (EndDateTagName != value)
                {
                    Item = StringLine.SetElement(Item, 13, value, '-');
                    SetChanged("EndDateTagName");
                }
            }
        }

        public static string ChangedTypeName(string oldValue, string newValue)
        {
            // Both strings are parsed only to compare their properties; the checks run in priority
            // order, so a server change hides any group, item or enable change.
            HdaURI oldURI = new HdaURI(oldValue);
            HdaURI newURI = new HdaURI(newValue);
            if (oldURI.Server != newURI.Server)
                return "Server";
            if (oldURI.Group != newURI.Group)
            {
                // When both sides use the None server, a group difference is reported as no change
                // ("").
                if (oldURI.Server == ServerType.None.ToString() && newURI.Server == ServerType.None.ToString())
                    return "";
                return "Group";
            }
            // InitialTag is not among the compared fields, so a change limited to it returns "".
            // Comparisons go through the getters, so their defaults apply: stored counts of 0 and
            // 1 match, as do an empty type and "Raw".
            if (oldURI.Bounds != newURI.Bounds
                || oldURI.EndDateTagName != newURI.EndDateTagName
                || oldURI.EndTime != newURI.EndTime
                || oldURI.IndexEndDate != newURI.IndexEndDate
                || oldURI.IndexStartDate != newURI.IndexStartDate
                || oldURI.ItemHda != newURI.ItemHda
                || oldURI.ItemType != newURI.ItemType
                || oldURI.NumberOfValues != newURI.NumberOfValues
                || oldURI.StartDateTagName != newURI.StartDateTagName
                || oldURI.StartTime != newURI.StartTime
                || oldURI.Sync != newURI.Sync)
            {
                if (oldURI.Server == ServerType.None.ToString() && newURI.Server == ServerType.None.ToString())
                    return "";
                return "Item";
            }

            // IsEnabled is checked last, so it is reported only when nothing above differs, and
            // unlike the group and item checks it is not suppressed for the None server.
            if (oldURI.IsEnabled != newURI.IsEnabled)
                return "IsEnabled";

            return "";
        }

    }
}
