/*
 * Holds shared names for stored history, alarm and event files, plus a serializable record for one
 * historical tag sample. HistoryDefinitions exposes the file extensions, the History folder name
 * and a mutex key as constants, and its constructor combines the redundancy project path from the
 * project settings with that folder. HistoryTagValues keeps value, quality and timestamp ticks in
 * fields marked for data-contract serialization in that order, with a DateTime view computed from
 * the ticks.
 */
#region Using Directives

using System;
using System.Runtime.Serialization;
using System.Timers;
using System.Xml.Serialization;
using ProtoBuf;


#endregion

namespace Kernel.Helpers
{    
    /// <summary>
    /// Used to describe the files for history, alarms and events
    /// </summary>
    public class HistoryDefinitions
    {
        #region Constructors

        public HistoryDefinitions()
        {
            // The path is read once at construction and stored as a string; for example, a project
            // path P gives P followed by the platform directory separator and History.
            _dbProjectPath = System.IO.Path.Combine(ConfigSuite.ProjectSettings.ProjectSettingsHandler.RedundancyProjectPath, HistoryFilesFolder);
        }

        #endregion

        #region Fibdings

        public const string HISTORY_FILE_EXTENSION = "HF";
        public const string ALARM_FILE_EXTENSION = "ALR";
        public const string EVENTS_FILE_EXTENSION = "EV";
        public const string HistoryFilesFolder = @"History";
        string _dbProjectPath = "";
        public const string MUTEX_KEY_READWRITE_FILE = "MUTEX_KEYFILE";
        #endregion
    }
    

    /// <summary>
    /// For use with ProtoBuf
    /// </summary>
    [ProtoContract]
    [DataContract(Name = "HistoryTagValues", Namespace = "Kernel.Helpers")]
    public class HistoryTagValues
    {
        [DataMember(Name = "Value", Order = 1)]
        private string _value;

        [DataMember(Name = "Quality", Order = 2)]
        private int _qualtiy;

        /// <summary>
        /// The timestamp is kept as DateTime ticks so it serializes as a plain long.
        /// </summary>
        [DataMember(Name = "Timestamp", Order = 3)]
        private long _timestampTicks;

        /// <summary>
        /// This field has no DataMember attribute, so data-contract serialization leaves it out.
        /// </summary>
        private DateTime _timestamp;

        public string Value
        {
            get { return _value; }

            set
            {
                if (_value != value)
                {
                    _value = value;
                }
            }
        }

        public int Quality
        {
            get { return _qualtiy; }

            set
            {
                if (_qualtiy != value)
                {
                    _qualtiy = value;
                }
            }
        }

        public long Timestamp
        {
            get
            {
                return _timestampTicks;
            }
            set
            {
                if (_timestampTicks != value)
                    _timestampTicks = value;
            }
        }

        public DateTime TimeFormatted
        {
            get
            {
                // Rebuilt from the stored ticks on every read; for example, 0 ticks gives
                // DateTime.MinValue.
                return new DateTime(_timestampTicks);
            }
            set
            {
                if (_timestamp != value)
                    _timestamp = value;
            }
        }
    }
}
