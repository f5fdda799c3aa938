/*
 * Holds the settings of a date-range editor and turns them into concrete dates. The start and the
 * end each come from a fixed date, a tag name or the current time, as IndexCBStart and IndexCBEnd
 * choose. Outside absolute mode, the end is derived from the stored start plus or minus
 * DateRelative. Most setters call SetChanging before storing a new value (skipped while
 * InUndoRedo) and SetChanged after it. GetRealStartDate and GetRealEndDate resolve the dates in
 * .NET through GetTagValue, while GetHtmlDate builds matching JavaScript expressions and appends
 * tag variable declarations to a buffer the caller supplies.
 */
using Kernel.Helpers;
using Kernel.Tag;
using ServiceCommonTypes.Tags;
using System;
using System.Xml.Serialization;

namespace Editors.PropertyObjects
{
    public class PropEditDateTime : AbstractPropertyContainer, ICloneable
    {
        /// <summary>
        /// Offset used only outside absolute mode: EndDate adds it to or subtracts it from the
        /// stored start, and StartDate may subtract it.
        /// </summary>
        private TimeSpan dateRelative;
        private bool isAbsolut;
        private bool isEnabled;
        private System.Windows.Visibility isVisible;
        /// <summary>
        /// Read only by the StartDate getter, where it decides whether a start used in both
        /// directions is shifted back by the offset.
        /// </summary>
        public bool isRunning;
        private DateTime? startDate;
        private DateTime? endDate;
        private bool isForward;
        private bool forwardEnabled;
        private bool isBackward;
        /// <summary>
        /// Source of the start date: 0 means the fixed StartDate, 1 means the tag in
        /// TagNameStartDate, and any other value means the current time. The value 2 also clears
        /// ForwardEnabled.
        /// </summary>
        private int indexCBStart;
        private string tagNameStartDate;
        /// <summary>
        /// Source of the end date, with the same meaning as indexCBStart, except that it has no
        /// effect on ForwardEnabled.
        /// </summary>
        private int indexCBEnd;
        private string tagNameEndDate;


        public TimeSpan DateRelative
        {
            get
            {
                return dateRelative;
            }
            set
            {
                // The equality check means assigning the same value raises no notifications.
                // During undo or redo only SetChanging is skipped, so SetChanged still fires.
                if (dateRelative != value)
                {
                    if (!InUndoRedo)
                    {
                        SetChanging("DateRelative");
                    }
                    dateRelative = value;
                    SetChanged("DateRelative");
                }
            }
        }

        public bool IsAbsolut
        {
            get
            {
                return isAbsolut;
            }
            set
            {
                if (isAbsolut != value)
                {
                    if (!InUndoRedo)
                    {
                        SetChanging("IsAbsolut");
                    }
                    isAbsolut = value;
                    SetChanged("IsAbsolut");
                }
            }
        }

        /// <summary>
        /// Unlike most properties here, this one is stored without SetChanging or SetChanged.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                }
            }
        }

        public System.Windows.Visibility IsVisible
        {
            get
            {
                return isVisible;
            }
            // Stores any value, with no equality check and no change notifications.
            set
            {
                isVisible = value;
            }
        }

        public virtual DateTime? StartDate
        {
            get
            {
                // Running in relative mode with both directions makes the window span twice the
                // offset around the stored start. For example, a stored start of 10:00 and an
                // offset of 1h give a start of 09:00 and an end (from EndDate) of 11:00. When not
                // running, the start stays 10:00.
                if (isRunning && !IsAbsolut && IsForward && IsBackward)
                {
                    // The lifted operator keeps a null stored start null instead of throwing.
                    return startDate - dateRelative;
                }
                return startDate;
            }
            set
            {
                if (startDate != value)
                {
                    if (!InUndoRedo)
                    {
                        SetChanging("StartDate");
                    }
                    startDate = value;
                    SetChanged("StartDate");
                }
            }
        }

        public virtual DateTime? EndDate
        {
            get
            {
                // Only absolute mode returns the stored end. Every other mode ignores endDate and
                // derives the end from the stored startDate field, never from the shifted
                // StartDate getter.
                if (IsAbsolut)
                {
                    return endDate;
                }

                // With a stored start of 10:00 and an offset of 1h: forward only gives 11:00,
                // backward only gives 09:00 (an end before the start), both give 11:00, and
                // neither gives 10:00.
                if (IsForward && !IsBackward)
                {
                    return startDate + dateRelative;
                }
                else if (!IsForward && IsBackward)
                {
                    return startDate - dateRelative;
                }
                else if (IsForward && IsBackward)
                {
                    return startDate + dateRelative;
                }
                return startDate;
            }
            set
            {
                if (endDate != value)
                {
                    if (!InUndoRedo)
                    {
                        SetChanging("EndDate");
                    }
                    endDate = value;
                    SetChanged("EndDate");
                }
            }
        }

        public bool IsForward
        {
            get
            {
                return isForward;
            }
            set
            {
                if (isForward != value)
                {
                    if (!InUndoRedo)
                    {
                        SetChanging("IsForward");
                    }
                    isForward = value;
                    SetChanged("IsForward");
                }
            }
        }

        public bool ForwardEnabled
        {
            get
            {
                return forwardEnabled;
            }
            set
            {
                // This setter has no equality check, so every assignment, including each one made
                // by IndexCBStart, raises SetChanging and SetChanged.
                if (!InUndoRedo)
                {
                    SetChanging("ForwardEnabled");
                }
                forwardEnabled = value;
                SetChanged("ForwardEnabled");
            }
        }

        public bool IsBackward
        {
            get
            {
                return isBackward;
            }
            set
            {
                if (isBackward != value)
                {
                    if (!InUndoRedo)
                    {
                        SetChanging("IsBackward");
                    }
                    isBackward = value;
                    SetChanged("IsBackward");
                }
            }
        }

        public int IndexCBStart
        {
            get
            {
                return indexCBStart;
            }
            set
            {
                if (indexCBStart != value)
                {
                    if (!InUndoRedo)
                    {
                        SetChanging("IndexCBStart");
                    }
                    // Runs before indexCBStart is stored, so the ForwardEnabled notifications are
                    // raised between this property's SetChanging and SetChanged. Index 2 gives
                    // false; every other index gives true.
                    ForwardEnabled = !(value == 2);
                    indexCBStart = value;
                    SetChanged("IndexCBStart");
                }
            }
        }

        public string TagNameStartDate
        {
            get
            {
                return tagNameStartDate;
            }
            set
            {
                if (tagNameStartDate != value)
                {
                    if (!InUndoRedo)
                    {
                        SetChanging("TagNameStartDate");
                    }
                    tagNameStartDate = value;
                    SetChanged("TagNameStartDate");
                }
            }
        }

        public int IndexCBEnd
        {
            get
            {
                return indexCBEnd;
            }
            set
            {
                if (indexCBEnd != value)
                {
                    if (!InUndoRedo)
                    {
                        SetChanging("IndexCBEnd");
                    }
                    indexCBEnd = value;
                    SetChanged("IndexCBEnd");
                }
            }
        }


        public string TagNameEndDate
        {
            get
            {
                return tagNameEndDate;
            }
            set
            {
                if (tagNameEndDate != value)
                {
                    if (!InUndoRedo)
                    {
                        SetChanging("TagNameEndDate");
                    }
                    tagNameEndDate = value;
                    SetChanged("TagNameEndDate");
                }
            }
        }

        /// <summary>
        /// Index 1 reads the tag value. Index 0 uses the StartDate getter, so a running relative
        /// window returns the shifted start. A null start or any other index returns the current
        /// time.
        /// </summary>
        public DateTime GetRealStartDate(IScreenTagProperty config)
        {
            if (IndexCBStart == 1)
            {
                return GetTagValue(TagNameStartDate, config);
            }
            else if (IndexCBStart == 0)
            {
                var dateTime = StartDate;
                if (dateTime != null)
                {
                    return dateTime.Value;
                }
            }
            return DateTime.Now;
        }

        /// <summary>
        /// Index 0 uses the EndDate getter, so outside absolute mode the result is derived from the
        /// start and offset. A null result, or an index other than 0 or 1, returns the current
        /// time.
        /// </summary>
        public DateTime GetRealEndDate(IScreenTagProperty config)
        {
            if (IndexCBEnd == 0)
            {
                var dateTime = EndDate;
                if (dateTime != null)
                {
                    return dateTime.Value;
                }
            }
            else if (IndexCBEnd == 1)
            {
                return GetTagValue(TagNameEndDate, config);
            }
            return DateTime.Now;
        }


        /// <summary>
        /// Every lookup failure, including a null or empty name, returns DateTime.Now instead of
        /// throwing. Which registry is read depends on ViewerTagManager.IsRunning.
        /// </summary>
        public DateTime GetTagValue(string tagName, IScreenTagProperty config)
        {
            if (!string.IsNullOrEmpty(tagName))
            {
                if (ViewerTagManager.IsRunning)
                {
                    // A '#' name is first mapped through the screen configuration. The result may
                    // itself carry '@', which is stripped afterwards; for example "#T" mapped to
                    // "@A" is looked up as "A".
                    if (tagName.StartsWith('#'))
                    {
                        if (config != null)
                        {
                            tagName = config.GetScreenTag(tagName, false);
                        }
                        else
                        {
                            return DateTime.Now;
                        }

                        if (string.IsNullOrEmpty(tagName))
                        {
                            return DateTime.Now;
                        }

                        if (tagName.StartsWith('@'))
                        {
                            tagName = tagName.Substring(1);
                        }
                    }
                    else if (tagName.StartsWith('@'))
                    {
                        tagName = tagName.Substring(1);
                    }

                    var prop = ViewerTagManager.GetTagProperty(new TagKey(tagName, 0), false);
                    if (prop != null)
                    {
                        return prop.ValueDateTime;
                    }
                    else
                    {
                        return DateTime.Now;
                    }
                }
                else
                {
                    // This branch never maps '#' names: only a leading '@' is removed before the
                    // name goes to the runtime lookup.
                    if (tagName.StartsWith('@'))
                    {
                        tagName = tagName.Substring(1);
                    }

                    // The "as" cast yields null for an object that is not an ITag, and that case
                    // falls through to the current time.
                    var tag = TagManager.GetRuntimeTagFromTagName(tagName) as ITag;
                    if (tag != null)
                    {
                        return tag.Value.ValueDateTime;
                    }

                    return DateTime.Now;
                }
            }

            return DateTime.Now;
        }
        /// <summary>
        /// True when either side is sourced from a tag whose name starts with '#'. A null name
        /// gives false through the null-conditional comparison. The end is checked only when the
        /// start test fails.
        /// </summary>
        public bool HasScreenTagConfig()
        {
            if (IndexCBStart == 1 && TagNameStartDate?.StartsWith('#') == true)
            {
                return true;
            }
            if (IndexCBEnd == 1)
            {
                return TagNameEndDate?.StartsWith('#') == true;
            }
            return false;
        }
        /// <summary>
        /// Returns a JavaScript Date expression for the start or the end. For a tag source, a "var
        /// startdate" or "var enddate" line is appended to aux, and the returned expression refers
        /// to that variable, so the caller must emit aux ahead of the expression.
        /// </summary>
        public string GetHtmlDate(bool isStart, ref string aux)
        {
            string ret = "";
            string startOrEnd = "";
            string srtorndtime = "";

            switch (isStart ? IndexCBStart : IndexCBEnd)
            {
                case 0:
                    if (isStart)
                    {
                        // Converts to Unix milliseconds through DateTimeOffset. A DateTime that is
                        // not of UTC kind is taken as local time. This uses the StartDate getter,
                        // so the running relative shift applies here too.
                        ret = StartDate.HasValue ? $"new Date({new DateTimeOffset(StartDate.Value).ToUnixTimeMilliseconds()})" : "new Date()";
                    }
                    else
                    {
                        ret = EndDate.HasValue ? $"new Date({new DateTimeOffset(EndDate.Value).ToUnixTimeMilliseconds()})" : "new Date()";
                    }
                    break;
                case 1:
                    if (isStart)
                    {
                        // For example, "@Temp" appends "var startdate =
                        // ScriptTagValues[GetKey('Temp')];" to aux, and a plain name is quoted
                        // unchanged. A '#' name is reformatted and wrapped in a
                        // GetTagFromScreenTag call.
                        if (TagNameStartDate.StartsWith('@'))
                        {
                            startOrEnd = @"'" + TagNameStartDate.Substring(1) + "'";
                        }
                        else if (TagNameStartDate.StartsWith('#'))
                        {
                            startOrEnd = @"GetTagFromScreenTag('" + FormatScreenTagName(TagNameStartDate.Substring(1)) + "')";
                        }
                        else
                        {
                            startOrEnd = @"'" + TagNameStartDate + "'";
                        }

                        aux += "\t\t\t\tvar startdate = " + "ScriptTagValues[GetKey(" + startOrEnd + ")];\n";
                        ret = "startdate == null ? new Date() : new Date(ParseTimeStringToTime(startdate))";
                    }
                    else
                    {
                        if (TagNameEndDate.StartsWith('@'))
                        {
                            srtorndtime = @"'" + TagNameEndDate.Substring(1) + "'";
                        }
                        else if (TagNameEndDate.StartsWith('#'))
                        {
                            srtorndtime = @"GetTagFromScreenTag('" + FormatScreenTagName(TagNameEndDate.Substring(1)) + "')";
                        }
                        else
                        {
                            srtorndtime = @"'" + TagNameEndDate + "'";
                        }

                        aux += "\t\t\t\tvar enddate = " + "ScriptTagValues[GetKey(" + srtorndtime + ")];\n";
                        ret = "enddate == null ? new Date() : new Date(ParseTimeStringToTime(enddate))";
                    }
                    break;
                case 2:
                default:
                    ret = "new Date()";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Inserts '#' before the first '.' or '[' and upper-cases everything from that point on.
        /// For example, "Motor.speed" gives "Motor#.SPEED", "Arr[2].x" gives "Arr#[2].X" (the
        /// bracket comes first), and "Plain" gives "Plain#".
        /// </summary>
        private string FormatScreenTagName(string tagName)
        {
            string prefix = "";
            string suffix = "";
            int dotIndex = tagName.IndexOf(".");
            int bracketIndex = tagName.IndexOf("[");
            int splitIndex = -1;
            if (dotIndex != -1 && bracketIndex != -1)
            {
                splitIndex = Math.Min(dotIndex, bracketIndex);
            }
            else if (dotIndex == -1 && bracketIndex == -1)
            {
                prefix = tagName;
            }
            else if (dotIndex != -1)
            {
                splitIndex = dotIndex;
            }
            else
            {
                splitIndex = bracketIndex;
            }
            if (splitIndex != -1)
            {
                prefix = tagName.Substring(0, splitIndex);
                suffix = tagName.Substring(splitIndex);
            }
            return prefix + "#" + suffix.ToUpper();
        }


        /// <summary>
        /// The initializers run through the clone's setters in the order written, so each changed
        /// value raises notifications on the new object. ForwardEnabled is not copied; the
        /// IndexCBStart setter derives it, and only when the index differs from the constructor's
        /// 0. IsVisible and isRunning keep the clone's defaults.
        /// </summary>
        public object Clone()
        {
            // Values are read through the getters, except the start date, which is copied from
            // its stored field. In relative mode, the copy's stored end date
            // therefore holds the derived end, not the source's stored end.
            PropEditDateTime container = new PropEditDateTime()
            {
                IsAbsolut = this.IsAbsolut,
                IsBackward = this.IsBackward,
                IsForward = this.IsForward,
                IsEnabled = this.IsEnabled,
                StartDate = this.startDate,
                EndDate = this.EndDate,
                DateRelative = this.DateRelative,
                IndexCBStart = this.IndexCBStart,
                IndexCBEnd = this.IndexCBEnd,
                TagNameStartDate = this.TagNameStartDate,
                TagNameEndDate = this.TagNameEndDate
            };
            return container;
        }

        /// <summary>
        /// Starts in absolute mode with a window covering the past day. The two DateTime.Now reads
        /// are separate calls. Fields are set directly, so no change notifications are raised, and
        /// both index fields default to 0, meaning fixed dates.
        /// </summary>
        public PropEditDateTime() : base()
        {
            isAbsolut = true;
            isEnabled = true;
            startDate = DateTime.Now.AddDays(-1);
            endDate = DateTime.Now;
            forwardEnabled = true;
        }
    }
}
