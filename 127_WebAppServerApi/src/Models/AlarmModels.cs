/*
 * Plain data holders for alarm queries and changes. Each class keeps values in private backing
 * fields behind get/set properties, with no validation, parsing or side effects. No class refers
 * to another, and no call order is required. Reference-typed members stay null until assigned,
 * while int and bool members start at 0 and false.
 */
using System;
using System.Collections.Generic;

namespace WebAppServerApi.Models
{

    /// <summary>
    /// One tag's alarm data; StartDate is kept as raw text, so any date format check falls to
    /// whoever reads it.
    /// </summary>
    public class TagAlarmModel
    {
        string? tagName;
        string? startDate;
        List<string>? types;
        /// <summary>
        /// Starts at 0 when never assigned, so an omitted value cannot be told apart from an
        /// explicit 0.
        /// </summary>
        int state;

        public string? TagName
        {
            get
            {
                return tagName;
            }
            set
            {
                tagName = value;
            }
        }
        public string? StartDate
        {
            get
            {
                return startDate;
            }
            set
            {
                startDate = value;
            }
        }
        public List<string>? Types
        {
            get
            {
                return types;
            }
            set
            {
                types = value;
            }
        }

        public int State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
            }
        }
    }

    /// <summary>
    /// Pairs one tag name with one type as two independent strings; nothing checks that either is
    /// present.
    /// </summary>
    public class AlarmStatusModel
    {
        string? tagName;
        string? type;
        public string? TagName
        {
            get
            {
                return tagName;
            }
            set
            {
                tagName = value;
            }
        }
        public string? Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }
    }
    /// <summary>
    /// Holds an alarm name, connection item, tag, update and removal sets and a day count; every
    /// member is set independently and none constrains another.
    /// </summary>
    public class AlarmsRTManipulationModel
    {
        string? alarmName;
        string? connectionItem;
        string? tagName;
        /// <summary>
        /// Maps a string key to a list of ints; an absent key, an empty list and a null dictionary
        /// are all kept as given.
        /// </summary>
        Dictionary<string, List<int>>? tagsToUpdate;
        List<string>? tagsToRemove;
        /// <summary>
        /// NeverDelete and DaysToKeep are stored separately, so both may be set at once; deciding
        /// which wins falls to the reader.
        /// </summary>
        bool neverDelete;
        /// <summary>
        /// Defaults to 0 and accepts negative values; no range is enforced.
        /// </summary>
        int daysToKeep;

        public string? AlarmName
        {
            get
            {
                return alarmName;
            }
            set
            {
                alarmName = value;
            }
        }
        public string? ConnectionItem
        {
            get
            {
                return connectionItem;
            }
            set
            {
                connectionItem = value;
            }
        }
        public string? TagName
        {
            get
            {
                return tagName;
            }
            set
            {
                tagName = value;
            }
        }
        public Dictionary<string, List<int>>? TagsToUpdate
        {
            get
            {
                return tagsToUpdate;
            }
            set
            {
                tagsToUpdate = value;
            }
        }

        public List<string>? TagsToRemove
        {
            get
            {
                return tagsToRemove;
            }
            set
            {
                tagsToRemove = value;
            }
        }
        public bool NeverDelete
        {
            get
            {
                return neverDelete;
            }
            set
            {
                neverDelete = value;
            }
        }
        public int DaysToKeep
        {
            get
            {
                return daysToKeep;
            }
            set
            {
                daysToKeep = value;
            }
        }
    }
    /// <summary>
    /// Export filters: a file path, four lists, and a start and end kept as strings with no parsing
    /// or ordering check, so Start may be later than End.
    /// </summary>
    public class AlarmExportModel
    {
        string? filePath;
        List<string>? tags;
        List<string>? groups;
        List<string>? alarmTypes;
        List<int>? priorities;
        string? start;
        string? end;
        public string? FilePath
        {
            get
            {
                return filePath;
            }
            set
            {
                filePath = value;
            }
        }

        /// <summary>
        /// Returns null until assigned, as do Groups, AlarmTypes and Priorities, so readers should
        /// check before enumerating.
        /// </summary>
        public List<string> Tags
        {
            get
            {
                return tags;
            }
            set
            {
                tags = value;
            }
        }

        public List<string> Groups
        {
            get
            {
                return groups;
            }
            set
            {
                groups = value;
            }
        }
        public List<string> AlarmTypes
        {
            get
            {
                return alarmTypes;
            }
            set
            {
                alarmTypes = value;
            }
        }
        public List<int> Priorities
        {
            get
            {
                return priorities;
            }
            set
            {
                priorities = value;
            }
        }
        public string? Start
        {
            get
            {
                return start;
            }
            set
            {
                start = value;
            }
        }
        public string? End
        {
            get
            {
                return end;
            }
            set
            {
                end = value;
            }
        }
    }
}
