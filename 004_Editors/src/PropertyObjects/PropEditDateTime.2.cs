/*
 * Holds a date range for an editor that is either absolute, with a stored start and end, or
 * relative, where the end comes from the start and a TimeSpan length in the forward or backward
 * direction. The undoable setters call SetChanging before a change unless InUndoRedo is set, and
 * call SetChanged after it. At runtime GetRealStartDate and GetRealEndDate choose, per side,
 * between the computed date and a tag value read through GetTagValue, and use DateTime.Now
 * wherever a value is missing. HasScreenTagConfig tells whether a tag name in use still has to be
 * resolved through a screen configuration.
 */
#nullable disable
using System;
using System.Windows;

namespace Editors.PropertyObjects;

public class PropEditDateTime : AbstractPropertyContainer, ICloneable
{
    /// <summary>
    /// Length of the relative range. The date getters add it to or subtract it from the stored
    /// start when IsAbsolut is false.
    /// </summary>
    private TimeSpan _dateRelative;
    private bool _isAbsolut;
    private bool _isEnabled;
    private Visibility _isVisible;
    /// <summary>
    /// Public field that raises no notification. Only the StartDate getter reads it: when it is set
    /// and the range is relative in both directions, the start is shifted back by DateRelative.
    /// </summary>
    public bool isRunning;

    private DateTime? _startDate;
    private DateTime? _endDate;

    private bool _isForward;
    private bool _forwardEnabled;
    private bool _isBackward;
    private int _indexCBStart;
    private string _tagNameStartDate;
    private int _indexCBEnd;
    private string _tagNameEndDate;

    public TimeSpan DateRelative
    {
        get => _dateRelative;
        set
        {
            if (_dateRelative == value)
                return;

            if (!InUndoRedo)
                SetChanging(nameof(DateRelative));

            _dateRelative = value;

            SetChanged(nameof(DateRelative));
        }
    }

    public bool IsAbsolut
    {
        get => _isAbsolut;
        set
        {
            if (_isAbsolut == value)
                return;

            if (!InUndoRedo)
                SetChanging(nameof(IsAbsolut));

            _isAbsolut = value;

            SetChanged(nameof(IsAbsolut));
        }
    }

    /// <summary>
    /// IsEnabled and IsVisible call only SetChanged and never SetChanging, unlike the other setters
    /// here.
    /// </summary>
    public bool IsEnabled
    {
        get => _isEnabled;
        set
        {
            if (_isEnabled == value)
                return;

            _isEnabled = value;

            SetChanged(nameof(IsEnabled));
        }
    }

    public Visibility IsVisible
    {
        get => _isVisible;
        set
        {
            if (_isVisible == value)
                return;

            _isVisible = value;

            SetChanged(nameof(IsVisible));
        }
    }

    public virtual DateTime? StartDate
    {
        get
        {
            // The raw start is returned in every case except a running, relative range with both
            // directions. Example: a start of 10:00 and DateRelative of 2 h give 08:00 in that
            // case, so the window reaches back as far as EndDate reaches forward.
            if (!isRunning
                || IsAbsolut
                || !IsForward
                || !IsBackward)
                return _startDate;

            var start = _startDate;
            var length = _dateRelative;

            return start.HasValue
                ? start.Value - length
                : null;
        }
        set
        {
            if (_startDate == value)
                return;

            if (!InUndoRedo)
                SetChanging(nameof(StartDate));

            _startDate = value;

            SetChanged(nameof(StartDate));
        }
    }

    public virtual DateTime? EndDate
    {
        get
        {
            // In absolute mode the stored end is used as it is. Otherwise _endDate is ignored and
            // the end follows from _startDate. Example with start 10:00 and 2 h: forward only
            // gives 12:00, backward only gives 08:00, both give 12:00, and neither returns the
            // start itself.
            if (IsAbsolut)
            {
                return _endDate;
            }

            if (IsForward && !IsBackward)
            {
                var start = _startDate;
                var length = _dateRelative;

                return start.HasValue
                    ? start.Value + length
                    : null;
            }
                
            if (!IsForward && IsBackward)
            {
                var start = _startDate;
                var length = _dateRelative;

                return start.HasValue
                    ? start.Value - length
                    : null;
            }

            if (IsForward && IsBackward)
            {
                var start = _startDate;
                var length = _dateRelative;

                return start.HasValue
                    ? start.Value + length
                    : null;
            }
            return _startDate;
        }
        set
        {
            if (_endDate == value)
                return;

            if (!InUndoRedo)
                SetChanging(nameof(EndDate));

            _endDate = value;

            SetChanged(nameof(EndDate));
        }
    }

    public bool IsForward
    {
        get => _isForward;
        set
        {
            if (_isForward == value)
                return;

            if (!InUndoRedo)
                SetChanging(nameof(IsForward));

            _isForward = value;

            SetChanged(nameof(IsForward));
        }
    }

    /// <summary>
    /// There is no equality check here, so every assignment, including those from IndexCBStart and
    /// the constructor, runs SetChanging and SetChanged.
    /// </summary>
    public bool ForwardEnabled
    {
        get => _forwardEnabled;
        set
        {
            if (!InUndoRedo)
                SetChanging(nameof(ForwardEnabled));

            _forwardEnabled = value;

            SetChanged(nameof(ForwardEnabled));
        }
    }

    public bool IsBackward
    {
        get => _isBackward;
        set
        {
            if (_isBackward == value)
                return;

            if (!InUndoRedo)
                SetChanging(nameof(IsBackward));

            _isBackward = value;

            SetChanged(nameof(IsBackward));
        }
    }

    public int IndexCBStart
    {
        get => _indexCBStart;
        set
        {
            if (_indexCBStart == value)
                return;

            if (!InUndoRedo)
                SetChanging(nameof(IndexCBStart));

            _indexCBStart = value;

            // Start source index 2 turns forward off. This nested setter records its own change
            // between this property's SetChanging and SetChanged.
            ForwardEnabled = value != 2;

            SetChanged(nameof(IndexCBStart));
        }
    }

    public string TagNameStartDate
    {
        get => _tagNameStartDate;
        set
        {
            if (_tagNameStartDate == value)
                return;

            if (!InUndoRedo)
                SetChanging(nameof(TagNameStartDate));

            _tagNameStartDate = value;

            SetChanged(nameof(TagNameStartDate));
        }
    }

    public int IndexCBEnd
    {
        get => _indexCBEnd;
        set
        {
            if (_indexCBEnd == value)
                return;

            if (!InUndoRedo)
                SetChanging(nameof(IndexCBEnd));

            _indexCBEnd = value;

            SetChanged(nameof(IndexCBEnd));
        }
    }

    public string TagNameEndDate
    {
        get => _tagNameEndDate;
        set
        {
            if (_tagNameEndDate == value)
                return;

            if (!InUndoRedo)
                SetChanging(nameof(TagNameEndDate));

            _tagNameEndDate = value;

            SetChanged(nameof(TagNameEndDate));
        }
    }

    public DateTime GetRealStartDate(Kernel.Helpers.IScreenTagProperty config)
    {
        var endDate = StartDate;

        // Index 1 reads the date from the tag in TagNameStartDate. Index 0 and any other index use
        // the StartDate getter, and fall back to now when it is null.
        return IndexCBStart switch
        {
            0 => endDate ?? DateTime.Now,
            1 => GetTagValue(TagNameStartDate, config),
            _ => endDate ?? DateTime.Now
        };
    }

    public DateTime GetRealEndDate(Kernel.Helpers.IScreenTagProperty config)
    {
        var endDate = EndDate;

        // The end side follows the same rule, using the EndDate getter and TagNameEndDate.
        return IndexCBEnd switch
        {
            0 => endDate ?? DateTime.Now,
            1 => GetTagValue(TagNameEndDate, config),
            _ => endDate ?? DateTime.Now
        };
    }

    /// <summary>
    /// Every failed lookup returns DateTime.Now instead of throwing: an empty name, a '#' name that
    /// resolves to empty, or a tag that is not found.
    /// </summary>
    public DateTime GetTagValue(string tagName, Kernel.Helpers.IScreenTagProperty config)
    {
        if (string.IsNullOrEmpty(tagName))
            return DateTime.Now;

        // While the viewer tag manager is running, names starting with '#' are first mapped
        // through config. With a null config the '#' name is passed on unchanged.
        if (Kernel.Tag.ViewerTagManager.IsRunning)
        {
            if (tagName.StartsWith('#'))
            {
                if (config != null)
                    tagName = config.GetScreenTag(tagName, false);

                if (string.IsNullOrEmpty(tagName))
                    return DateTime.Now;
            }

            // A leading '@' is removed in both branches before the lookup.
            if (tagName.StartsWith('@'))
                tagName = tagName[1..];

            var tagProperty = Kernel.Tag.ViewerTagManager.GetTagProperty(new ServiceCommonTypes.Tags.TagKey(tagName, 0), false);

            return tagProperty != null
                ? tagProperty.ValueDateTime
                : DateTime.Now;
        }

        // Outside the viewer the runtime tag manager is asked instead. A result that is not an
        // ITag counts as not found.
        if (tagName.StartsWith('@'))
            tagName = tagName[1..];

        var tag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(tagName) as Kernel.Tag.ITag;

        if (tag != null)
            return tag.Value.ValueDateTime;

        return DateTime.Now;
    }

    /// <summary>
    /// True when a side reads from a tag (index 1) whose name starts with '#'. GetTagValue can only
    /// map such a name when it is given a non-null config.
    /// </summary>
    public bool HasScreenTagConfig()
    {
        // TagNames enthalten variablen
        return (IndexCBStart == 1 && TagNameStartDate?.StartsWith('#') == true)
        || (IndexCBEnd == 1 && TagNameEndDate?.StartsWith('#') == true);
    }

    /// <summary>
    /// Because EndDate is read through the getter, a relative source gives the clone a stored end
    /// equal to its computed end. The clone's own getter still derives the end from its start
    /// unless the clone is absolute.
    /// </summary>
    public object Clone()
    {
        // The setters run here, so IndexCBStart also sets ForwardEnabled. StartDate is copied from
        // its field and EndDate through its getter. isRunning and IsVisible are not copied.
        return new PropEditDateTime
        {
            IsAbsolut = IsAbsolut,
            IsBackward = IsBackward,
            IsForward = IsForward,
            IsEnabled = IsEnabled,
            StartDate = _startDate,
            EndDate = EndDate,
            DateRelative = DateRelative,
            IndexCBStart = IndexCBStart,
            IndexCBEnd = IndexCBEnd,
            TagNameStartDate = TagNameStartDate,
            TagNameEndDate = TagNameEndDate
        };
    }

    #region konstruktor

    public PropEditDateTime()
    {
        // New instances start absolute and enabled. They cover the day up to the moment of
        // construction: the start is now minus one day and the end is now.
        _isAbsolut = true;
        _isEnabled = true;
        ForwardEnabled = true;

        _startDate = DateTime.Now.AddDays(-1);
        _endDate = DateTime.Now;
    }

    #endregion konstruktor
}
