using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Kernel;
using Kernel.Messages;
using System.IO;
using Kernel.Tag;
using ConfigSuite.DriversInfo;
using Kernel.Engine;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using DriverEditor;
using ConfigSuite.MainSettings;
using ConfigSuite.Drivers;
using System.Collections.Concurrent;
using Kernel.Tag.DataTypes;
using System.Linq.Expressions;
using ConfigSuite.Engines;
using Editors;
using ConfigSuite.ProjectSettings;
using ConfigSuite.ProjectSettings.LogLevel;
using ConfigSuite.ProjectSettings.DriverExternDlls;
using Kernel.Authentication;

namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        #region Private Fields

        /// <summary>
        /// Each driver document maps to the type-string tags it owns; FindDocumentForTypeString
        /// searches these lists before the TagManager lists.
        /// </summary>
        private Dictionary<DriverDocument, List<ITypeString>> typeStringsByDocument;

        /// <summary>
        /// TagManagers grouped by the driver document that owns them; this map is searched only
        /// after typeStringsByDocument finds no owner.
        /// </summary>
        private Dictionary<DriverDocument, List<TagManager>> documentTagManagers;

        /// <summary>
        /// Exists when Driver need to comunicate with an external dll
        /// </summary>
        private Dictionary<string, DriverExternDll> externDlls;

        #endregion
        #region Private Methods

        /// <summary>
        /// Handles a write completion: sets the tag quality, optionally resets the driver status,
        /// then logs the written value at Debug level. Returns early if the tag or the result
        /// object is null.
        /// </summary>
        private void WriteTagValues(ITag d, object i, int o, bool p)
        {
            if (d == null || i == null)
                return;

            // Quality is set before the group filter below, so a tag whose group has no log output
            // still gets this quality.
            d.Quality.Value = 192;

            if (p)
                ProcessDriverStatus(d, 0, false);

            // Only the debug log is filtered by group; the quality and status updates above always
            // run.
            if (!IsDriverGroupConfigured(d.CommUri.Group))
                return;

            // Pega o nome do device porque pode haver mais de um na mesma dll
            string deviceName = (d.Name.ValueString.Contains("/")) ? d.Name.ValueString.Split('/')[1] : ((ITypeString)d).AtomicName;

            object value = null;
            // The result object is read through reflection. A "ValuesWrited" queue takes
            // precedence over a "Values" list, and "Values" is only checked when "ValuesWrited"
            // does not exist.
            var drLog = i.GetType().GetProperty("ValuesWrited");

            if (drLog != null)
            {
                var vpd = drLog.GetValue(i) as Queue<object>;

                // Dequeue removes the head of the queue, not the item at index o. o only sets the
                // minimum count, so with o = 2 a queue of three items still yields the first one.
                if (vpd != null && vpd.Count > o)
                {
                    value = vpd.Dequeue();
                }
            }
            else
            {
                var proj = i.GetType().GetProperty("Values");
                if (proj != null)
                {
                    var vp = proj.GetValue(i) as List<object>;
                    if (vp != null)
                    {
                        // Nested lists are flattened so that o indexes the leaf values. For
                        // example, [[1,2],[3]] becomes [1,2,3], and o = 2 selects 3.
                        List<object> s = FlattenList(vp);

                        if (s.Count > o)
                        {
                            value = s[o];
                        }
                    }
                }
            }

            // If no written value was found, the tag's current value is logged instead.
            if (value == null)
                value = d.Value.Value;

            RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Engine_Driver, string.Format(StringTable.DriverExternDll_WriteFinished, deviceName, value));
        }

        /// <summary>
        /// Make a flat list of nested lists
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static List<object> FlattenList(List<object> input)
        {
            List<object> ret = new();
            foreach (var o in input)
            {
                // Recurses only into List<object>. Other collection types are added as single
                // items, and a list that contains itself would recurse without end.
                if (o is List<object> l)
                    ret.AddRange(FlattenList(l));
                else
                    ret.Add(o);
            }
            return ret;
        }

        /// <summary>
        /// Trata o erro que vem da dll externa (quando acontece)
        /// </summary>
        /// <param name="d">O objeto que retornou com erro</param>
        /// <param name="i">As flags de erro</param>
        /// <param name="o">Lista de tags comunicantes</param>
        /// <param name="p">Se falso, o retorno foi de write, caso contrário, foi de read</param>
        private void ProcessDriverItemsResult(object d, object i, List<ITagComm> o, bool p)
        {
            if (externDlls == null)
                return;

            DriverExternDll owner = null;
            bool stopSearch = false;
            if (externDlls != null)
            {
                // Finds the extern dll whose item lists contain d. The inner break only leaves the
                // inner loop and stopSearch is never set, so the scan goes on and the last
                // matching dll wins.
                foreach (var dexd in externDlls.Values)
                {
                    if (stopSearch)
                        break;

                    if (dexd != null && dexd.DriverItemsDic != null)
                    {
                        foreach (var dicList in dexd.DriverItemsDic.Values)
                        {
                            if (dicList.Contains(d))
                            {
                                owner = dexd;
                                break;
                            }
                        }
                    }
                }
            }

            if(owner != null)
            {
                // The error text is looked up once and then reused for every tag in o.
                var ems = GetDriverErrorInfo(owner, i);

                foreach (var loopTag in o)
                {
                    // The cast requires i to be a boxed int; any other type throws here.
                    ProcessDriverStatus(loopTag, (int)i, (p));

                    string errorWhat = StringTable.DriverExternDll_WriteFinish_Error;
                    RuntimeSource everySource = RuntimeSource.Engine_Driver;

                    if (p)
                    {
                        errorWhat = StringTable.DriverExternDll_ReadFinish_Error;
                        everySource = RuntimeSource.Engine_Driver_Read;
                    }

                    // Filtra grupos para não mostrar erros para TagManager.
                    // TagManager pode possuir um grupo com mesmo id de outro driver com dlls
                    if (IsDriverGroupConfigured(loopTag.CommUri.Group))
                    {
                        string deviceName = null;

                        if(loopTag is ITag t)
                            deviceName = t.Name.ValueString.Contains("/") ? t.Name.ValueString.Split('/')[1] : ((ITypeString)t).AtomicName;
                        else if(loopTag is TagManager tm)
                        {
                            deviceName = Paths.GetParcialPath(tm.Name);
                        }

                        // A tag with no derivable device name skips the log and also skips the
                        // quality reset below.
                        if (string.IsNullOrEmpty(deviceName))
                            continue;

                        RuntimeLogger.Log(MessageSeverity.Error, everySource, string.Format(errorWhat, deviceName, ems));
                    }

                    // A TagManager's own quality is not set; its flattened child tags are set
                    // instead.
                    if (loopTag is ITag tag)
                        SetTagQuality(tag, 0);
                    else if(loopTag is TagManager tg)
                    {
                        foreach (var eTag in tg.FlatTags)
                        {
                            if(eTag is ITag localTag)
                                SetTagQuality(localTag, 0);
                        }
                    }
                }   
            }            
        }

        private bool IsDriverConfiguredForDocument(DriverDocument d)
        {
            string key = null;
            var ret = false;

            // A null driver configuration means no per-driver filtering, so every driver is
            // treated as enabled.
            if (ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured is null)
                return true;// Caso só tenha Enginees logando.

            if (d == null)
                return ret;

            key = d.FullNameDocument;

            // The check looks for either separator, but the cut uses only the platform separator.
            // If that separator is absent, IndexOf returns -1 and the full key is kept.
            if (key != null && key.IndexOfAny(new[] { '/', '\\' }) > 0)
                key = key.Substring(key.IndexOf(System.IO.Path.DirectorySeparatorChar.ToString()) + 1);

            ret = HasConfiguredDriverItem(d.DriverType, key);

            return ret;
        }

        private bool IsDriverGroupConfigured(string d)
        {
            if (ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured is null)
                return true; // Caso só tenha Enginees logando.

            if (!string.IsNullOrEmpty(d))
            {
                var v = 0;
                v = d.IndexOfAny(new[] { '/', '\\' });

                // The group is split at its first separator into a driver type and an item name.
                // For example, "Modbus/Dev1" becomes "Modbus" and "Dev1". A group with no
                // separator returns false.
                if (v >= 0)
                {
                    var header = d.Substring(0, v);
                    string ext = d.Substring(v + 1);

                    return HasConfiguredDriverItem(header, ext);
                }
            }

            return false;
        }

        private bool HasConfiguredDriverItem(string key, string ext)
        {
            if (ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured is null)
                return true; // Caso só tenha Enginees logando.

            // A "Lnx" suffix is stripped so that Linux driver variants share the settings of the
            // base driver. For example, "ModbusLnx" becomes "Modbus".
            if (key.EndsWith("Lnx"))
                key = key.Substring(0, key.Length - 3);

            if (ext == null)
                return false;

            if (ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured.TryGetValue(key, out List<string> s))
            {
                return s.IndexOf(ext) >= 0;
            }

            return false;
        }
        /// <summary>
        /// Maps a driver's numeric severity onto MessageSeverity. 0 is the most severe level, and
        /// any value outside 0 to 3 falls back to Debug. Messages are dropped while the engine is
        /// not running.
        /// </summary>
        public void Driver_SendLogEvent(int severity, string message)
        {
            MessageSeverity level;
            switch (severity)
            {
                case 0:
                    level = MessageSeverity.Critical;
                    break;
                case 1:
                    level = MessageSeverity.Error;
                    break;
                case 2:
                    level = MessageSeverity.Warning;
                    break;
                case 3:
                    level = MessageSeverity.Informational;
                    break;
                case 4:
                default:
                    level = MessageSeverity.Debug;
                    break;
            }

            if(IsRunning)
                RuntimeLogger.Log(level, RuntimeSource.Driver_Log, message);

        }

        /// <summary>
        /// Processar e retorna o erro que veio na Mensagem
        /// </summary>
        /// <param name="d"></param>
        /// <param name="i"></param>
        /// <returns>A descrição do erro</returns>
        private string GetDriverErrorInfo(DriverExternDll d, object i)
        {
            string erro = null;

            // The code goes through ToString and TryParse, so any value whose text parses as an
            // int is accepted.
            if (d != null && i != null && int.TryParse(i.ToString(), out int m))
            {
                // The reflected GetErrorInfo method is looked up once and cached on the dll. If it
                // is not found, the lookup is repeated on every call.
                if (d.GetErrorInfoMethod == null)
                    d.GetErrorInfoMethod = d.RuntimeInstance.GetType().GetMethod("GetErrorInfo");

                if (d.GetErrorInfoMethod != null)
                {
                    object[] paramErr = { m };
                    object retErr = d.GetErrorInfoMethod.Invoke(d.RuntimeInstance, paramErr);
                    if (retErr != null)
                    {
                        erro = retErr.ToString();
                    }
                }
            }

            if (erro == null)
            {
                erro = StringTable.Error_NotSpecified;
            }

            return erro;
        }


        /// <summary>
        /// Returns the owning document, or null if none owns the tag. A TagManager list is matched
        /// only for tags that are themselves TagManagers, and Cast throws if a list item is not an
        /// ITypeString.
        /// </summary>
        private DriverDocument FindDocumentForTypeString(ITypeString tag)
        {
            if (tag == null)
                return null;

            if (typeStringsByDocument != null)
                foreach (var item in typeStringsByDocument)
                {
                    if (item.Value.Contains(tag))
                        return item.Key;
                }
            
            if (documentTagManagers != null)
                foreach (var item in documentTagManagers)
                {
                    if (item.Value.Cast<ITypeString>().Contains(tag))
                        return item.Key;
                }

            return null;
        }

        #endregion
    }
}
