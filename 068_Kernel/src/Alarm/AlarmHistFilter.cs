/*
 * Narrows, orders and pages a sequence of event items for an alarm history query, using the limit,
 * offset, sort settings and filter lists stored on the instance. ApplyToEvents runs these stages
 * in order: it keeps only events within a time window, applies the group and priority filters,
 * sorts, and then skips and takes rows. Dispose clears the stored settings and collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Kernel.Alarm;

public class AlarmHistFilter
{
    private int _limit;
    private int _offset;
    private string _sortProperty;
    private string _sortDirection;
    /// <summary>
    /// Each key names a field to match, and each value is compared as a string. ApplyToEvents acts
    /// only on the "group" and "priority" keys and ignores any other key.
    /// </summary>
    private Dictionary<string, List<object>> _filters;
    /// <summary>
    /// The constructor leaves this null. Dispose clears it.
    /// </summary>
    private Dictionary<string, List<string>> _tagsGroup;
    private bool _disposed;

    public int Limit
    {
        get => _limit;
        set => _limit = value;
    }

    public int Offset
    {
        get => _offset;
        set => _offset = value;
    }

    public string SortProperty
    {
        get => _sortProperty;
        set => _sortProperty = value;
    }

    public string SortDirection
    {
        get => _sortDirection;
        set => _sortDirection = value;
    }

    public Dictionary<string, List<object>> Filters
    {
        get => _filters;
        set => _filters = value;
    }

    public Dictionary<string, List<string>> TagsGroup
    {
        get => _tagsGroup;
        set => _tagsGroup = value;
    }

    /// <summary>
    /// Limits a filter is created with (a Limit of zero or less returns every event).
    /// </summary>
    public static class FilterLevel
    {
        /// <summary>
        /// A query by tags: every event of the tags, no row limit.
        /// </summary>
        public const int TAGS = -1;
    }

    /// <summary>
    /// Filters is created with a case-insensitive key comparer, so "Group" and "group" refer to the
    /// same entry.
    /// </summary>
    public AlarmHistFilter(int limit)
    {
        Limit = limit;
        Offset = 0;
        SortProperty = "";
        SortDirection = "";
        Filters = new Dictionary<string, List<object>>(StringComparer.OrdinalIgnoreCase);
    }

    public EventItem[] ApplyToEvents(IEnumerable<EventItem> events, DateTime start, DateTime end)
    {
        // Both ends of the window are inclusive, and null items are dropped here so the later
        // lambdas can read their fields.
        var filtered = events.Where(item => item != null && item.EventTime >= start && item.EventTime <= end);

        if (Filters != null)
        {
            foreach (var filter in Filters)
            {
                var values = filter.Value?
                    .Where(value => value != null && !string.IsNullOrWhiteSpace(value.ToString()))
                    .Select(value => value.ToString())
                    .ToArray();

                // When a key has no usable values it is skipped, so it does not exclude every
                // event.
                if (values == null || values.Length == 0)
                {
                    continue;
                }

                // Each key narrows the result further, so the keys combine as AND, while any one
                // value within a key is enough to match, so the values combine as OR.
                switch (filter.Key?.ToLowerInvariant())
                {
                    case "group":
                        filtered = filtered.Where(item => values.Contains(item.GroupString ?? "", StringComparer.OrdinalIgnoreCase));
                        break;
                    case "priority":
                        // A value that does not parse as an int matches nothing, so ["2","x"]
                        // keeps only events whose priority is 2.
                        filtered = filtered.Where(item => values.Any(value => int.TryParse(value, out var priority) && priority == item.PriorityInt));
                        break;
                }
            }
        }

        // The comparison is exact and case-sensitive, so "descending" gives an ascending sort.
        var isDescending = SortDirection == "Descending";
        IOrderedEnumerable<EventItem> sorted;

        switch (SortProperty?.ToLowerInvariant())
        {
            case "gp":
            case "group":
            case "groupstring":
                sorted = isDescending
                    ? filtered.OrderByDescending(item => item.GroupString, StringComparer.OrdinalIgnoreCase)
                    : filtered.OrderBy(item => item.GroupString, StringComparer.OrdinalIgnoreCase);
                break;
            case "priorityint":
            case "priority":
                sorted = isDescending
                    ? filtered.OrderByDescending(item => item.PriorityInt)
                    : filtered.OrderBy(item => item.PriorityInt);
                break;
            case "ts":
            case "eventtime":
                sorted = isDescending
                    ? filtered.OrderByDescending(item => item.EventTime)
                    : filtered.OrderBy(item => item.EventTime);
                break;
            // An unknown or empty property ignores SortDirection and lists events by OrderTime,
            // newest first.
            default:
                sorted = filtered.OrderByDescending(item => item.OrderTime);
                break;
        }

        // Ties are broken by OrderTime, newest first. With Offset 20 and Limit 10, rows 21 to 30
        // are returned.
        filtered = sorted.ThenByDescending(item => item.OrderTime).Skip(Math.Max(0, Offset));

        // A negative offset gives an empty result.
        if (Offset < 0)
        {
            return Array.Empty<EventItem>();
        }

        // A limit of zero or less, such as FilterLevel.TAGS, returns every remaining row.
        if (Limit > 0)
        {
            filtered = filtered.Take(Limit);
        }

        return filtered.ToArray();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Repeated calls do nothing after the first call. After it, ApplyToEvents skips filtering and
    /// uses the default sort.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (_disposed)
        {
            return;
        }

        if (disposing)
        {
            SortProperty = null;
            SortDirection = null;

            if (Filters != null)
            {
                Filters.Clear();
                Filters = null;
            }

            if (TagsGroup != null)
            {
                TagsGroup.Clear();
                TagsGroup = null;
            }
        }

        _disposed = true;
    }
}
