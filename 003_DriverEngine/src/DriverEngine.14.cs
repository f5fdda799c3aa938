/*
 * Sends the current values of a document's tags to a driver DLL that was loaded at runtime,
 * calling its Write, IsConnected and GetStructureInfo members through reflection and keeping the
 * MethodInfo and PropertyInfo it finds on the DLL entry. WriteThread enqueues the calling thread's
 * id in a queue per item (EnqueueJob), waits while HasQueuedItem reports that item as pending for
 * this thread, and then builds the driver arguments under a lock on the DLL entry. Each item's
 * argument is dequeued as soon as it is built, and every id the call still holds is released in
 * its outer finally. Whole structures are sent as nested value lists from CollectTagValues. A
 * single element write briefly rewrites the argument's addressing properties with
 * CombineWriteStructuresName and restores them after the driver call. FormatValueList renders
 * nested lists for the simulation log.
 */
using ConfigSuite;
using ConfigSuite.Helpers;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings.Settings;
using DriverEditor;
using DriverEditor.Configurations;
using DriverEditor.DriverFile;
using Editors.Filtering;
using Editors.Sorting;
using Kernel;
using Kernel.Comunications;
using Kernel.Engine;          // AbstractEngine
using Kernel.Fitting;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using Kernel.Sharing;
using Kernel.Tag;           // TagManager, ITypeString
using Kernel.Core;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace DriverEngine
{
    /// <summary>
    /// Engine class for interact with diferent document driver engines
    /// </summary>
    public partial class DriverEngine : AbstractEngine
    {
        /// <summary>
        /// Writes all the tags of a document
        /// </summary>
        /// <param name="doc">Tags' document</param>
        public void WriteThread(DriverDocument doc, List<object> items, string singleTagName)
        {
            // Nothing is queued or written when there is no document or when the document or
            // engine is shutting down, so no queue entries are left for this thread.
            if (doc == null || doc.IsFinishing || IsStopping)
            {
                return;
            }

            // The managed thread id is the token placed in each item's queue, and later calls use
            // it to wait for and release this call's turn.
            var threadIdentifier = Environment.CurrentManagedThreadId;
            try
            {
                // Encola el hilo en la cola respectiva al criterio (escritura por agrupacion)
                foreach (var item in items)
                {
                    // The id is queued once per item, so a thread already waiting on that item
                    // keeps its place ahead of this one.
                    EnqueueJob(threadIdentifier, item);
                }

                // Only documents whose driver key has a loaded DLL entry are written; any other
                // key falls through to the finally, which releases the queued ids.
                var docKey = doc.GetDriverKey();
                if (ExternDlls != null && ExternDlls.ContainsKey(docKey))
                {
                    var externDll = ExternDlls[docKey];
                    // A DLL without a runtime instance cannot be called, and the return still
                    // passes through the finally, so the ids queued above are released.
                    if (externDll.RuntimeInstance == null || items == null)
                    {
                        return;
                    }
                    // A missing IsConnected member skips the connection check entirely and the
                    // write goes ahead.
                    var isConnectedMethod = externDll.IsConnected;
                    if (isConnectedMethod != null)
                    {
                        var isConnectedResult = isConnectedMethod.Invoke(externDll.RuntimeInstance, null);
                        // Only a result whose text is "False" in any casing (a boolean false, for
                        // example) counts as disconnected; null, true or any other value lets the
                        // write continue.
                        if (isConnectedResult != null && isConnectedResult.ToString().ToUpper() == "FALSE")
                        {
                            // On a failed connection check the driver status tag is updated, every
                            // tag behind the requested items gets quality 0, and the method
                            // returns without calling Write.
                            UpdateDriverStatusTag(doc.GetDriverKey(), -1, 2, doc);
                            foreach (var item in items)
                            {
                                // Un item puede ser un tag o un structure o un array (tagmanager son structures)
                                if (tagsByItem.TryGetValue(item, out List<ITag> tagsItem))
                                {
                                    // Item es un tag simple
                                    foreach (ITag tag in tagsItem)
                                    {
                                        // A simple tag item maps to one or more tags, and each one
                                        // gets quality 0.
                                        SetTagQuality(tag, 0);
                                    }
                                }
                                else if (ItemTagManagers.TryGetValue(item, out List<TagManager> tagManagersItem))
                                {
                                    // Item es un structure o array
                                    foreach (TagManager flatTagManager in tagManagersItem)
                                    {
                                        // Obtengo todos los tag simples del structure/array y les registro sin conexion
                                        foreach (ITag tag in flatTagManager.FlatTags)
                                        {
                                            // For a structure or array only the leaf tags from
                                            // FlatTags are marked, not the TagManager itself.
                                            SetTagQuality(tag, 0);
                                        }
                                    }
                                }
                            }

                            // Logging is limited to supported documents; a grouped write gets one
                            // document-level line, and a single item gets one line per tag or
                            // TagManager.
                            if (IsSupportedDocument(doc))
                            {
                                // Flag de log de documento (escritura) se establece en true, verifico si es un log por documento o por items
                                if (items.Count > 1)
                                {
                                    // Es una escritura agrupada, por ende queda log por documento
                                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.DriverDll, $"Document: '{doc.Name}' write error - Not Connected");
                                }
                                else
                                {
                                    // Es una escritura unica, por ende queda log por tags
                                    if (tagsByItem.TryGetValue(items[0], out List<ITag> tagsItem))
                                    {
                                        foreach (ITag tag in tagsItem)
                                        {
                                            // Tag names with a slash log only the segment after
                                            // the first slash (e.g. "Doc/Level" logs "Level");
                                            // names without one use AtomicName.
                                            var tagName = tag.Name.ValueString.Contains("/") ? tag.Name.ValueString.Split('/')[1] : tag.AtomicName;
                                            RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.DriverDll, $"Document: '{doc.Name}' | Item: '{tagName}' write error - Not Connected");
                                        }
                                    }
                                    // This is not an else branch, so an item registered both as a
                                    // tag and as a TagManager logs both sets of lines.
                                    if (ItemTagManagers.TryGetValue(items[0], out List<TagManager> tagManagersItem))
                                    {
                                        foreach (TagManager tm in tagManagersItem)
                                        {
                                            // Structures and arrays are logged by the partial path
                                            // of the TagManager name from Paths.GetParcialPath.
                                            var tagName = Paths.GetParcialPath(tm.Name);
                                            RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.DriverDll, $"Document: '{doc.Name}' | Item: '{tagName}' write error - Not Connected");
                                        }
                                    }
                                }
                            }
                            // The return skips the write, and the outer finally still dequeues
                            // this thread from every item.
                            return;
                        }
                    }

                    // The Write method is looked up once per DLL entry and kept there, so later
                    // calls skip the reflection lookup.
                    var writeMethod = externDll.WriteMethod;
                    if (writeMethod == null)
                    {
                        // Guarda el método Write intercambiable
                        writeMethod = externDll.RuntimeInstance.GetType().GetMethod("Write");
                        externDll.WriteMethod = writeMethod;
                    }
                    // When the runtime type has no public Write method nothing is sent, yet the
                    // queued ids are still released in the finally.
                    if (writeMethod != null)
                    {
                        foreach (object dllStructureArgument in items)
                        {
                            // Espera a estar primero en la cola y no ser repetido (escritura por agrupacion)
                            // The wait is outside the driver lock below, so the thread first in the queue can take it meanwhile.
                            var maxTime = doc.Timeout;
                            // The wait budget is the document timeout plus one interval. For
                            // example, a Timeout of 1000 gives 1010 ms, so at most 101 sleeps of
                            // 10 ms per item. The budget resets for each item, so a group of items
                            // can wait several times that in total.
                            var interval = 10;
                            var globalTimeToWait = maxTime + interval;
                            // The loop ends when HasQueuedItem stops reporting the item as pending
                            // for this thread, or when the budget runs out. Either way the write
                            // goes ahead, so a timeout does not abort it.
                            while (HasQueuedItem(threadIdentifier, dllStructureArgument))
                            {
                                Thread.Sleep(interval);
                                globalTimeToWait -= interval;
                                if (globalTimeToWait <= 0)
                                {
                                    // En caso que pase mucho tiempo, forzado sale al segundo full
                                    break;
                                }
                            }
                        }

                        // Locking the DLL entry lets only one thread at a time build arguments for
                        // this driver and call its Write, which also covers the shared cached
                        // PropertyInfo and MethodInfo on the entry.
                        lock (externDll)
                        {
                            Dictionary<object, (
                                (string, object) writeStructurePropName,
                                (string, object) writeStructurePropSubStructuresPath,
                                (string, object) writeStructurePropArrayCount)> writeValueByStructuresPropRestore = null;

                            // Write must take at least two parameters, and the second must be a
                            // type with a parameterless constructor that implements IList, because
                            // the arguments are collected into it through an IList cast.
                            var writeArgsArrayType = writeMethod.GetParameters()[1].ParameterType;
                            var writeArgsArray = Activator.CreateInstance(writeArgsArrayType);

                            // The Values property is cached on the DLL entry from the first
                            // argument type found, and that same PropertyInfo is reused for every
                            // later argument of this DLL.
                            PropertyInfo valuesPropertyInfo = externDll.ValuesProperty;
                            foreach (object dllStructureArgument in items)
                            {
                                // simulationEnabled is set per argument, and when true each value
                                // sent is also logged at Critical level.
                                bool simulationEnabled = false;
                                Dictionary<string, object> propertysAndValues = new Dictionary<string, object>();

                                // An argument found in tagsByItem is taken as simple tags, and the
                                // TagManager branch is tried only when it is absent there.
                                if (tagsByItem.TryGetValue(dllStructureArgument, out List<ITag> tagsList))
                                {
                                    // dllStructureArgument es un tag simple
                                    foreach (var tag in tagsList)
                                    {
                                        object value = tag.Value.Value;

                                        // Despite its name, the AddValues factor is subtracted.
                                        // For example, a value of 25 with factor 5 becomes 20.
                                        // This runs before the DivValues scaling, and only when
                                        // the current value parses as a double.
                                        if (AddValues.TryGetValue(tag, out double multiFactor) && double.TryParse(value.ToString(), out double multiValue))
                                        {
                                            value = multiValue - multiFactor;
                                        }
                                        // In DivValues a positive factor multiplies and a negative
                                        // one divides by its absolute value. For example, 20 with
                                        // factor 4 gives 80, and 20 with factor -4 gives 5. A
                                        // factor of 0 leaves the value untouched.
                                        if (DivValues.TryGetValue(tag, out double deltaFactor) && double.TryParse(value.ToString(), out double deltaValue))
                                        {
                                            if (deltaFactor != 0)
                                            {
                                                if (deltaFactor > 0)
                                                {
                                                    value = deltaValue * deltaFactor;
                                                }
                                                else
                                                {
                                                    deltaFactor = Math.Abs(deltaFactor);
                                                    value = deltaValue / deltaFactor;
                                                }
                                                // Integer tags are rounded to whole numbers after
                                                // scaling. Math.Round without a mode rounds halves
                                                // to even, so 2.5 becomes 2 and 3.5 becomes 4.
                                                if (tag.Type == Kernel.Tag.EnumTagType.TagInt && double.TryParse(value.ToString(), out double valueToInt))
                                                {
                                                    value = Math.Round(valueToInt, 0);
                                                }
                                            }
                                        }

                                        // The key sent to the driver is the part after the first
                                        // slash, or AtomicName when there is no slash, as in the
                                        // disconnection log.
                                        var tagName = tag.Name.ValueString.Contains("/") ? tag.Name.ValueString.Split('/')[1] : tag.AtomicName;
                                        // Dictionary.Add throws on a repeated key, so two tags of
                                        // one item with the same short name raise an exception.
                                        // The outer catch logs it and nothing is written for the
                                        // whole call.
                                        propertysAndValues.Add(tagName, value);
                                        // With several tags in one item, the group of the last tag
                                        // decides whether simulation logging happens.
                                        simulationEnabled = IsSupportedGroup(tag.CommUri.Group); // Solo por si llego a lanzar error en el bloque del structure, pensando que nunca pudiera ser tag a la vez
                                    }
                                }
                                else if (ItemTagManagers.TryGetValue(dllStructureArgument, out List<TagManager> tagManagerList))
                                {
                                    foreach (TagManager tm in tagManagerList)
                                    {
                                        // An empty singleTagName means the whole structure is
                                        // written; otherwise only the element named by
                                        // singleTagName is written.
                                        if (string.IsNullOrEmpty(singleTagName))
                                        {
                                            simulationEnabled = IsSupportedGroup(tm.CommUri.Group);

                                            // dllStructureArgument es un structure
                                            var tagName = Paths.GetParcialPath(tm.Name);
                                            // The whole structure travels as one entry whose value
                                            // is a nested list of its tag values, built by
                                            // CollectTagValues.
                                            propertysAndValues.Add(tagName, CollectTagValues(tm));
                                        }
                                        else
                                        {
                                            // dllStructureArgument es un array (se hace de manera parcial)

                                            // Siempre es array de ints
                                            // El nombre de la propiedad del array (siempre existe)

                                            writeValueByStructuresPropRestore ??= new Dictionary<object, (
                                                    (string, object) writeStructurePropName,
                                                    (string, object) writeStructurePropSubStructuresPath,
                                                    (string, object) writeStructurePropArrayCount)>();


                                            // These hold the names of the addressing properties
                                            // the driver reports, and the values they had before,
                                            // so the finally below can put them back.
                                            string writeStructurePropName = string.Empty;
                                            string writeStructurePropSubStructuresPath = string.Empty;
                                            string writeStructurePropArrayCount = string.Empty;

                                            object writeStructurePropNameOriginalValue = null;
                                            object writeStructurePropSubStructuresPathOriginalValue = null;
                                            object writeStructurePropArrayCountOriginalValue = null;

                                            // GetStructureInfo is resolved once and cached on the
                                            // DLL entry, in the same way as Write.
                                            MethodInfo getStructureInfoMethod = externDll.GetStructureInfoMethod;
                                            if (getStructureInfoMethod == null)
                                            {
                                                // Guarda el método GetStructureInfoMethod intercambiable
                                                getStructureInfoMethod = externDll.RuntimeInstance.GetType().GetMethod("GetStructureInfo");
                                                externDll.GetStructureInfoMethod = getStructureInfoMethod;
                                            }
                                            if (getStructureInfoMethod == null)
                                            {
                                                // Without GetStructureInfo the break leaves the
                                                // TagManager loop with no values added. The argument
                                                // is still given an empty Values list and is still
                                                // sent to the driver.
                                                break;
                                            }
                                            var getStructureInfoMethodResult = getStructureInfoMethod.Invoke(externDll.RuntimeInstance, null);
                                            // The driver must return a string array. It names up
                                            // to three properties of the argument object: the
                                            // structure name, the sub-structure path and the array
                                            // count, in that order.
                                            if (!(getStructureInfoMethodResult is string[] structNamesList))
                                            {
                                                break;
                                            }
                                            if (structNamesList.Length > 0)
                                            {
                                                // The first name is the property holding the
                                                // structure address, which is rewritten to point at
                                                // the single element.
                                                writeStructurePropName = structNamesList[0];

                                                var argStructureProp = dllStructureArgument.GetType().GetProperty(writeStructurePropName);
                                                if (argStructureProp != null)
                                                {
                                                    writeStructurePropNameOriginalValue = argStructureProp.GetValue(dllStructureArgument);

                                                    if (writeStructurePropNameOriginalValue != null)
                                                    {
                                                        // The argument's Length property decides between
                                                        // array and structure addressing. A null Length
                                                        // keeps the default of 1, while a value that does
                                                        // not parse makes TryParse set 0. Both cases go down
                                                        // the structure path of CombineWriteStructuresName.
                                                        var structLength = dllStructureArgument.GetType().GetProperty("Length").GetValue(dllStructureArgument);
                                                        int structLengthTryParse = 1;
                                                        if (structLength != null)
                                                        {
                                                            int.TryParse(structLength.ToString(), out structLengthTryParse);
                                                        }
                                                        // For example, an address "ST[0]" with singleTagName
                                                        // "ST[2].VALOR" and length 1 becomes "ST[2].VALOR".
                                                        // With a length of 2 or more the address is kept as
                                                        // it is.
                                                        var newStructName = CombineWriteStructuresName(writeStructurePropNameOriginalValue.ToString(), singleTagName, structLengthTryParse);

                                                        argStructureProp.SetValue(dllStructureArgument, newStructName);
                                                    }
                                                }

                                                // The value sent is the single runtime tag named by
                                                // singleTagName. If no tag matches, the argument is
                                                // sent with an empty Values list.
                                                if (TagManager.GetRuntimeTagFromTagName(singleTagName) is ITag tag)
                                                {
                                                    simulationEnabled = IsSupportedGroup(tag.CommUri.Group);

                                                    var tagName = Paths.GetParcialPath(tag.Name.ValueString);
                                                    propertysAndValues.Add(tagName, tag.Value.Value);
                                                }

                                            }
                                            // The sub-structure path is recalculated only when the
                                            // argument has that property and the TagManager's type
                                            // has a registered DriverStructure.
                                            if (structNamesList.Length > 1)
                                            {
                                                writeStructurePropSubStructuresPath = structNamesList[1];

                                                var argSubStructuresPath = dllStructureArgument.GetType().GetProperty(writeStructurePropSubStructuresPath);
                                                if (argSubStructuresPath != null && driverStructures.TryGetValue(tm.StringType, out DriverStructure driverStructure))
                                                {
                                                    writeStructurePropSubStructuresPathOriginalValue = argSubStructuresPath.GetValue(dllStructureArgument);
                                                    // On write tag string, structures paths must be recalculated
                                                    var splitStructures = singleTagName.Split('.');
                                                    // Everything after the first dot of the element name
                                                    // is the path. For example, "REG00.AA[0][0].VALOR"
                                                    // gives ["AA[0][0]", "VALOR"], which ResolveItemType
                                                    // turns into the driver's sub-structure path.
                                                    var paths = splitStructures.Skip(1).ToArray();

                                                    // An empty result from ResolveItemType keeps the
                                                    // argument's existing sub-structure path.
                                                    var newSubStructPath = ResolveItemType(driverStructure, paths);


                                                    if (!string.IsNullOrEmpty(newSubStructPath))
                                                    {
                                                        argSubStructuresPath.SetValue(dllStructureArgument, newSubStructPath);
                                                    }

                                                }
                                            }
                                            // The array count is forced to 1 so the driver writes
                                            // only the single element; its previous value is kept
                                            // for the restore.
                                            if (structNamesList.Length > 2)
                                            {
                                                writeStructurePropArrayCount = structNamesList[2];
                                                var argArrayCount = dllStructureArgument.GetType().GetProperty(writeStructurePropArrayCount);
                                                if (argArrayCount != null)
                                                {
                                                    writeStructurePropArrayCountOriginalValue = argArrayCount.GetValue(dllStructureArgument);
                                                    argArrayCount.SetValue(dllStructureArgument, 1);

                                                }
                                            }

                                            // The argument and its three name/original-value pairs
                                            // are recorded for the restore. A property that was
                                            // not found keeps an empty name and a null original,
                                            // so the restore skips it.
                                            writeValueByStructuresPropRestore.Add(
                                                    dllStructureArgument,
                                                    (new(writeStructurePropName, writeStructurePropNameOriginalValue),
                                                     new(writeStructurePropSubStructuresPath, writeStructurePropSubStructuresPathOriginalValue),
                                                     new(writeStructurePropArrayCount, writeStructurePropArrayCountOriginalValue)
                                                    )
                                                );


                                            // NamesByOwner records which element name this
                                            // argument was last written for. Its lock is taken
                                            // while the DLL entry lock is already held.
                                            lock (NamesByOwner)
                                            {
                                                NamesByOwner[dllStructureArgument] = singleTagName;
                                            }
                                            // In single element mode only the first TagManager of
                                            // the item is used.
                                            break;
                                        }
                                    }
                                }

                                // The last-change time of the argument is replaced with the
                                // current time; removing and re-adding has the same effect as
                                // overwriting the entry.
                                lock (LastChangedByOwner)
                                {
                                    if (!LastChangedByOwner.ContainsKey(dllStructureArgument))
                                    {
                                        LastChangedByOwner.Add(dllStructureArgument, DateTime.Now);
                                    }
                                    else
                                    {
                                        LastChangedByOwner.Remove(dllStructureArgument);
                                        LastChangedByOwner.Add(dllStructureArgument, DateTime.Now);
                                    }
                                    // This thread's id for the item is released once its argument
                                    // is built, before the driver call. A thread waiting on the
                                    // same item can then stop waiting, but it still blocks on the
                                    // DLL lock until this write ends.
                                    DequeueThread(threadIdentifier, dllStructureArgument);
                                }


                                // When no PropertyInfo is cached yet, it is read from this
                                // argument's type and stored on the DLL entry for every later
                                // call.
                                if (valuesPropertyInfo == null)
                                {
                                    // Reflection costly method, store
                                    valuesPropertyInfo = dllStructureArgument.GetType().GetProperty("Values");
                                    externDll.ValuesProperty = valuesPropertyInfo;
                                }
                                // An argument whose type has no Values property is not added to
                                // the write list, so the driver never receives it.
                                if (valuesPropertyInfo != null)
                                {
                                    // The values are passed in the dictionary's enumeration order,
                                    // one entry per tag or structure name; the names themselves
                                    // are not sent to the driver.
                                    List<object> valuesList = new List<object>(); // Si son varios tags
                                    foreach (KeyValuePair<string, object> keyVal in propertysAndValues)
                                    {
                                        // Guarda los valores en una lista
                                        valuesList.Add(keyVal.Value);

                                        if (simulationEnabled)
                                        {
                                            string simulationValue;
                                            // A structure value is a nested list, and it is
                                            // formatted as braces, for example {1, 2, {3, 4}},
                                            // instead of the list type's name.
                                            if (keyVal.Value is List<object> objectValue)
                                            {
                                                simulationValue = $"{FormatValueList(objectValue)}";
                                            }
                                            else
                                            {
                                                simulationValue = keyVal.Value.ToString();
                                            }
                                            // The simulation line uses the
                                            // StringTable.DriverExternDll_Write format with the
                                            // document name, the property name and the value text.
                                            RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Critical, RuntimeSource.DriverDll, string.Format(StringTable.DriverExternDll_Write, doc.Name, keyVal.Key, simulationValue));
                                        }
                                    }
                                    // Se las pasa a la clase correspondiente
                                    valuesPropertyInfo.SetValue(dllStructureArgument, valuesList);
                                    ((IList)writeArgsArray).Add(dllStructureArgument);
                                }
                            };
                            try
                            {
                            // Write is called only when at least one argument was built and the
                            // DLL has a configuration instance for this document's name; otherwise
                            // the call ends without writing, and the restore still runs.
                            if (((IList)writeArgsArray).Count > 0 && externDll.ConfigurationInstance.ContainsKey(doc.Name))
                            {
                                // Queda congelado escribiendo en un driver
                                var dllWriteMethodArgs = new object[] { externDll.ConfigurationInstance[doc.Name], writeArgsArray };
                                // The call blocks for as long as the driver takes, with the DLL
                                // lock held. Exceptions thrown inside the driver reach the outer
                                // catch wrapped by reflection.
                                writeMethod.Invoke(externDll.RuntimeInstance, dllWriteMethodArgs);
                            }
                            }
                            finally
                            {
                                // Restauracion de los valores de structure cuando fueron
                                if (writeValueByStructuresPropRestore != null)
                                {
                                    // This runs after the write attempt, so later writes that reuse these
                                    // argument objects start from their configured addressing.
                                    foreach (var keyValpairByObj in writeValueByStructuresPropRestore)
                                    {
                                        var obj = keyValpairByObj.Key;

                                        // Son null para structures completos (es para el array no mas)
                                        var structNamePropVal = keyValpairByObj.Value.writeStructurePropName;
                                        var subStructPathVal = keyValpairByObj.Value.writeStructurePropSubStructuresPath;
                                        var arrayLengthVal = keyValpairByObj.Value.writeStructurePropArrayCount;

                                        // Name and path properties are restored only when their
                                        // original value was a string, so a null original leaves
                                        // the rewritten value in place.
                                        if (structNamePropVal.Item2 is string structNamePropValOriginal)
                                        {
                                            PropertyInfo structArgProp = obj.GetType().GetProperty(structNamePropVal.Item1); ;
                                            if (structArgProp != null && structNamePropValOriginal != null)
                                            {
                                                structArgProp.SetValue(obj, structNamePropValOriginal);
                                            }
                                        }

                                        // The sub-structure path is put back on the same terms as
                                        // the structure name.
                                        if (subStructPathVal.Item2 is string subStructPathValOriginal)
                                        {
                                            PropertyInfo subStructPathProp = obj.GetType().GetProperty(subStructPathVal.Item1); ;
                                            if (subStructPathProp != null && subStructPathValOriginal != null)
                                            {
                                                subStructPathProp.SetValue(obj, subStructPathValOriginal);
                                            }
                                        }

                                        var arrayLengthPropOriginalValue = arrayLengthVal.Item2;
                                        // The array count is restored only when its original value
                                        // was a boxed int.
                                        if (arrayLengthPropOriginalValue is int arrayLengthPropOriginalValueInt)
                                        {
                                            PropertyInfo structArgProp = obj.GetType().GetProperty(arrayLengthVal.Item1); ;
                                            if (structArgProp != null)
                                            {
                                                structArgProp.SetValue(obj, arrayLengthPropOriginalValueInt);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions from any step are logged only for supported documents; for other
                // documents they are dropped silently.
                if (IsSupportedDocument(doc))
                {
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.DriverDll, e);
                }
            }
            finally
            {
                // Ids still queued by this call are released so later writers of these items do not wait on them.
                if (items != null)
                {
                    // Ids not already released per item, for example after an early return, a
                    // disconnect or an exception, are removed here. Removing an id that is already
                    // gone changes nothing.
                    foreach (var item in items)
                    {
                        DequeueThread(threadIdentifier, item);
                    }
                }
            }

        }

        /// <summary>
        /// Builds the address for writing one element of a structure from the configured address,
        /// the element's tag name and the argument length. A null tag name returns "", an empty one
        /// returns the address unchanged, and an empty address returns the tag name.
        /// </summary>
        public string CombineWriteStructuresName(string address, string tagName, int length)
        {
            if (tagName == null) return "";
            if (string.IsNullOrEmpty(tagName)) return address;
            if (string.IsNullOrEmpty(address)) return tagName;

            // Only the part before the first dot can carry the index that replaces the one in the
            // address. A name with no dot, such as "REG00[0][0]", is returned as it is.
            int index = tagName.IndexOf('.');
            if (index < 0) return tagName;
            string structProp = tagName.Substring(0, index);
            string bracketContent = null;

            // The lazy pattern anchored at the end captures from the first '[' that leads to a
            // final ']'. For example, "AA[1][2]" captures "1][2", so every trailing index is
            // carried over.
            Match arrayNameMatch = System.Text.RegularExpressions.Regex.Match(structProp, @"\[(.*?)\]$");

            if (arrayNameMatch.Success)
            {
                bracketContent = arrayNameMatch.Groups[1].Value;
            }

            // A name that ends right after its first dot has nothing to append, so the tag name is
            // returned unchanged.
            string remainingParts = tagName.Substring(index + 1);
            if (string.IsNullOrEmpty(remainingParts)) return tagName;

            // Datos de entrada para structures(REG00.AA[0][0].VALOR) y para arrys (REG00[0][0]) unicamente
            if (length > 1)
            {
                // Se trata de un array
                return address;
            }
            else
            {
                // Se trata de un structure
                if (!string.IsNullOrEmpty(bracketContent))
                {
                    // The address's own trailing index is replaced with the one taken from the tag
                    // name. For example, "ST[0]" with "ST[2].X" becomes "ST[2]" before the rest is
                    // appended.
                    string arrayNamePattern = @"\[(.*?)\]$";
                    bool matchFound = System.Text.RegularExpressions.Regex.IsMatch(address, arrayNamePattern);

                    if (matchFound)
                    {
                        // Existe el structure con el []
                        address = System.Text.RegularExpressions.Regex.Replace(address, arrayNamePattern, $"[{bracketContent}]");
                    }
                    else
                    {
                        // A tag name with an index whose address has no trailing index leaves the
                        // address unchanged, without appending the member path.
                        return address;
                    }
                }

                // Without brackets in the first segment the member path is appended. For example,
                // "DB1" with "REG00.AA[0][0].VALOR" gives "DB1.AA[0][0].VALOR".
                return address + "." + remainingParts;
            }

        }

        #region Testing


        /// <summary>
        /// Vectors write trace
        /// </summary>
        /// <param name="items">Arg items</param>
        private static string FormatValueList(List<object> items)
        {
            // Renders a possibly nested list as comma-separated text in braces. For example, [1,
            // "x", [2, 3]] gives "{1, x, {2, 3}}", and an empty list gives "{}".
            var valueString = new StringBuilder();
            valueString.Append("{");

            for (int i = 0; i < items.Count; i++)
            {
                // Strings are appended as they are, and nested lists recurse, so each level gets
                // its own braces.
                if (items[i] is string spl)
                {
                    valueString.Append(spl);
                }
                else if (items[i] is List<object> objects)
                {
                    valueString.Append(FormatValueList(objects));
                }
                else
                {
                    // A null element appends nothing, but its separating comma is still written.
                    valueString.Append(items[i]?.ToString());
                }

                // A separator follows every element except the last, so there is no trailing
                // comma.
                if (i < items.Count - 1)
                {
                    valueString.Append(", "); // Comma between each item
                }
            }
            valueString.Append("}");

            return valueString.ToString();
        }

        /// <summary>
        /// Obtiene los valores de structure de manera recursiva (para no tener que complicar a los drivers que usan structurees, exponiendo arrays)
        /// </summary>
        /// <param name="structureTagManager"></param>
        private List<object> CollectTagValues(TagManager structureTagManager)
        {
            // A null TagManager yields an empty list instead of failing, which also covers null
            // nested managers reached through recursion.
            if (structureTagManager == null)
            {
                return new List<object>();
            }

            List<object> dllFormatTagList = new List<object>();
            // Values follow the order of Tags. Tags become values, nested TagManagers become
            // nested lists, and items of any other kind are skipped.
            foreach (object objItem in structureTagManager.Tags)
            {
                if (objItem is ITag tag)
                {
                    dllFormatTagList.Add(tag.Value.Value);
                }
                else if (objItem is TagManager tagManager)
                {
                    // Each nested structure adds one element that is itself a list, so the nesting
                    // of the structure is kept.
                    dllFormatTagList.Add(CollectTagValues(tagManager));
                }
                else if (objItem is AbstractVector abstractVector)
                {
                    // Vectores simples y vectores de structures
                    foreach (var abstractTypeStringItem in abstractVector.GetTags())
                    {
                        // Vector elements are added inline at the current level rather than as a
                        // sub-list. For example, a structure {A, V[3], S{B}} gives [a, v0, v1, v2,
                        // [b]].
                        if (abstractTypeStringItem is ITag tagItem)
                        {
                            dllFormatTagList.Add(tagItem.Value.Value);
                        }
                        else if (abstractTypeStringItem is TagManager tagManagerItem)
                        {
                            dllFormatTagList.Add(CollectTagValues(tagManagerItem));
                        }
                    }
                }
            }
            return dllFormatTagList;
        }

        /// <summary>
        /// The queue for an item is created on first use, keyed by the item object itself. All
        /// access goes through the MessageQueues lock.
        /// </summary>
        private void EnqueueJob(int threadIdentifier, object statusKeyOutput)
        {
            lock (MessageQueues)
            {
                if (!MessageQueues.TryGetValue(statusKeyOutput, out var queue))
                {
                    queue = new System.Collections.Queue();
                    MessageQueues.Add(statusKeyOutput, queue);
                }

                // A thread id appears at most once per item queue, so enqueuing the same item
                // twice does not add a second turn.
                if (!queue.Contains(threadIdentifier))
                {
                    queue.Enqueue(threadIdentifier);
                }
            }
        }

        /// <summary>
        /// Removes this thread's id from the item's queue. When no queue exists yet, an empty one
        /// is created, so the item always has an entry after the call.
        /// </summary>
        private void DequeueThread(int threadIdentifier, object statusKeyOutput)
        {
            lock (MessageQueues)
            {
                if (!MessageQueues.TryGetValue(statusKeyOutput, out var queue))
                {
                    queue = new System.Collections.Queue();
                    MessageQueues.Add(statusKeyOutput, queue);
                }

                // Only this thread's id is removed, wherever it stands in the queue. The order of
                // the other ids is kept.
                if (queue.Contains(threadIdentifier))
                {
                    // Queue has no way to remove an element from the middle, so the queue is
                    // rebuilt from a filtered copy of its ids.
                    var remaining = queue.ToArray().Where(id => !threadIdentifier.Equals(id)).ToArray();
                    queue.Clear();
                    foreach (var id in remaining)
                    {
                        queue.Enqueue(id);
                    }
                }
            }
        }
        #endregion Operaciones generales threading

    }
}
