/*
 * Carries paging, sorting and filter criteria for an alarm history query, and offers a teardown
 * that empties and drops its collections. Callers set the fields through the properties before
 * use.
 */
using System;
using System.Collections.Generic;

namespace Kernel.Alarm;

public class AlarmHistFilter
{
	private          int                                       limit;
	private          int                                       offset;
	private          string                                    sortProperty;
	private          string                                    sortDirection;
	private          Dictionary<string, List<object>>          filters;
	private          Dictionary<string, List<string>>          tagsGroup;
	private          bool                                      disposed;
	
	public int Limit
	{
		get => limit;
		set => limit = value;
	}
	
	public int Offset
	{
		get => offset;
		set => offset = value;
	}
	
	public string SortProperty
	{
		get => sortProperty;
		set => sortProperty = value;
	}
	
	public string SortDirection
	{
		get => sortDirection;
		set => sortDirection = value;
	}
	
	public Dictionary<string, List<object>> Filters
	{
		get => filters;
		set => filters = value;
	}
	
	public Dictionary<string, List<string>> TagsGroup
	{
		get => tagsGroup;
		set => tagsGroup = value;
	}
	
	/// <summary>
	/// Starts at offset 0 with empty sort strings and a filter map whose keys match regardless of
	/// case. TagsGroup stays null until a caller assigns it.
	/// </summary>
	public AlarmHistFilter(int limit)
	{
		Limit       = limit;
		Offset      = 0;
		SortDirection = "";
		SortProperty  = "";
		// Keys such as "Tag" and "tag" reach the same entry.
		Filters       = new(StringComparer.OrdinalIgnoreCase); // 2023-12-12, case insensitive
	}
	
	public void Dispose()
	{
		// ReSharper disable once RedundantExplicitCallToDisposeMethod
		Dispose(true);
		GC.SuppressFinalize(this);
	}
	
	/// <summary>
	/// The disposed flag turns repeat calls into no-ops. Afterwards the sort strings and both maps
	/// are null, so readers must not use them.
	/// </summary>
	protected virtual void Dispose(bool disposing)
	{
		if (disposed)
		{
			return;
		}
		
		if (disposing)
		{
			SortProperty  = null;
			SortDirection = null;
			
			// These null checks are needed because the constructor never sets TagsGroup, and
			// either map can be set to null through its setter.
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
		
		disposed = true;
	}
}
