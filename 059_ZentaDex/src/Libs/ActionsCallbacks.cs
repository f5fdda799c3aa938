/*
 * Declares two callback signatures, one loading history into a tag and one returning history
 * items.
 */
using System;
using Kernel.History;

namespace ZentaDex.Libs;

public delegate void LoadHistoryToTagHandler(DateTime startDate, int daysCount, string sourceTagName, long numberOfValues, Kernel.Tag.ITypeString tag);

/// <summary>
/// Returns history items for one tag between start and end at the given interval.
/// </summary>
public delegate HistoryItem[] GetHistoryHandler(string tagName, DateTime start, DateTime end, long interval);
