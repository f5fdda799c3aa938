/*
 * Holds the reflection handles for an external driver. These are the configuration and runtime
 * instances, lists of driver items kept per document, and the methods and property that other code
 * calls through reflection.
 */
namespace DriverEngine
{
  using DriverEditor;
  using Kernel.Base;
  using System.Collections.Concurrent;
  using System.Collections.Generic;
  using System.Reflection;
  using DriverEditor.Collections;

  public class DriverExternDll
  {
    public Dictionary<string, object> ConfigurationInstance { get; set; }
    public object RuntimeInstance { get; set; }
    /// <summary>
    /// Keys are DriverDocument instances, so lookups use that type's equality, and each document
    /// maps to its own list of untyped items.
    /// </summary>
    public Dictionary<DriverDocument, List<object>> DriverItemsDic { get; set; }
    /// <summary>
    /// Each MethodInfo is invoked through reflection, so argument and return types are checked only
    /// at run time.
    /// </summary>
    public MethodInfo GetErrorInfoMethod { get; set; }
    public MethodInfo IsConnected { get; set; }
    public MethodInfo ConnectMethod { get; set; }
    public MethodInfo DisconnectMethod { get; set; }
    public MethodInfo ReadMethod { get; set; }
    public MethodInfo WriteMethod { get; set; }
    public MethodInfo ReadWriteMethod { get; set; }
    public MethodInfo SubscribeMethod { get; set; }
    public MethodInfo InitializeAutoRead { get; set; }
    public MethodInfo FinalizeAutoRead { get; set; }
    public MethodInfo UpdateAutoRead { get; set; }
    public PropertyInfo ValuesProperty { get; set; }
  }
}
