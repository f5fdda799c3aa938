/*
 * Lets a caller change an object temporarily, for example inside a using block. The chosen
 * property values are read on creation and restored on Dispose, and empty, unknown, read-only or
 * write-only names are skipped.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Kernel.Helpers.Drivers;

/// <summary>
/// Captures the values of the named readable and writable properties of an object;
/// Dispose writes the captured values back.
/// </summary>
public sealed class DriverStructureWriteScope : IDisposable
{
    private readonly object _item;
    private readonly List<(PropertyInfo Property, object? Value)> _savedValues;

    public DriverStructureWriteScope(object item, IEnumerable<string> propertyNames)
    {
        _savedValues = [];
        _item = item;
        foreach (var propertyName in propertyNames)
        {
            if (string.IsNullOrEmpty(propertyName))
                continue;
            var property = item.GetType().GetProperty(propertyName);
            if (property == null || !property.CanRead || !property.CanWrite)
                continue;
            // Reference values are restored as the same reference, so changes made inside the
            // referenced object are not undone.
            _savedValues.Add((property, property.GetValue(item)));
        }
    }

    public void Dispose()
    {
        try
        {
            foreach (var (property, value) in _savedValues)
                property.SetValue(_item, value);
        }
        finally
        {
            // Clearing in finally means a second Dispose writes nothing, even if an earlier
            // SetValue threw and left later properties unrestored.
            _savedValues.Clear();
        }
    }
}
