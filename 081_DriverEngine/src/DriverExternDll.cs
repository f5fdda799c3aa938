/*
 * Groups reflection handles for a driver's operations, such as connect, read, write, subscribe and
 * the auto-read lifecycle, together with the objects they relate to: a configuration dictionary, a
 * runtime object and per-document item lists. Each property is a plain get/set over its own
 * backing field with no validation or side effects, so whatever code fills it decides which
 * members exist and whether they match. Nothing here invokes the handles; the class only carries
 * them between callers.
 */
using System.Collections.Generic;
using System.Reflection;
using System;
using System.Collections.Concurrent;
using DriverEditor;

namespace DriverEngine;

public class DriverExternDll
{
    /// <summary>
    /// Backing fields start null and stay null for any operation never assigned, so a caller
    /// invoking one has to handle that case.
    /// </summary>
    private MethodInfo getErrorInfoMethod;
    private MethodInfo isConnected;
    private MethodInfo connectMethod;
    private MethodInfo disconnectMethod;
    private MethodInfo readMethod;
    private MethodInfo writeMethod;
    private MethodInfo readWriteMethod;
    private MethodInfo subscribeMethod;
    private MethodInfo initializeAutoRead;
    private MethodInfo finalizeAutoRead;
    private MethodInfo updateAutoRead;
    private PropertyInfo _valuesProperty;
    private MethodInfo getStructureInfoMethod;

    public Dictionary<string, object> ConfigurationInstance { get; set; }
    public object RuntimeInstance { get; set; }
    /// <summary>
    /// Maps each document to its items held as untyped objects; lookups go through DriverDocument's
    /// own equality and hash code.
    /// </summary>
    public Dictionary<DriverDocument, List<Object>> DriverItemsDic { get; set; }
    public MethodInfo GetErrorInfoMethod
    {
        get => getErrorInfoMethod;
        set
        {
            getErrorInfoMethod = value;
        }
    }
    public MethodInfo IsConnected
    {
        get => isConnected;
        set
        {
            isConnected = value;
        }
    }
    public MethodInfo ConnectMethod
    {
        get => connectMethod;
        set
        {
            connectMethod = value;
        }
    }
    public MethodInfo DisconnectMethod
    {
        get => disconnectMethod;
        set
        {
            disconnectMethod = value;
        }
    }
    public MethodInfo ReadMethod
    {
        get => readMethod;
        set
        {
            readMethod = value;
        }
    }
    public MethodInfo WriteMethod
    {
        get => writeMethod;
        set
        {
            writeMethod = value;
        }
    }
    public MethodInfo ReadWriteMethod
    {
        get => readWriteMethod;
        set
        {
            readWriteMethod = value;
        }
    }
    public MethodInfo SubscribeMethod
    {
        get => subscribeMethod;
        set
        {
            subscribeMethod = value;
        }
    }
    public MethodInfo InitializeAutoRead
    {
        get => initializeAutoRead;
        set
        {
            initializeAutoRead = value;
        }
    }
    public MethodInfo FinalizeAutoRead
    {
        get => finalizeAutoRead;
        set
        {
            finalizeAutoRead = value;
        }
    }
    public MethodInfo UpdateAutoRead
    {
        set
        {
            updateAutoRead = value;
        }
        get => updateAutoRead;
    }
    public PropertyInfo ValuesProperty
    {
        get => _valuesProperty;
        set
        {
            _valuesProperty = value;
        }
    }
    public MethodInfo GetStructureInfoMethod
    {
        get => getStructureInfoMethod;
        set
        {
            getStructureInfoMethod = value;
        }
    }

    /// <summary>
    /// Leaves every property null, so members can only be filled in afterwards through the setters.
    /// </summary>
    public DriverExternDll()
    {
    }
}
