/*
 * Keeps a second, redundant runtime server in step with this one. Small wrappers forward
 * dynamic-tag changes and project settings to the partner only while RedundancyHelper reports it
 * as Running. The sync methods move history (.HF), alarm (.ALR), event (.EV) and recipe files
 * between the servers, with a flag that picks the direction. When sending, local files are read,
 * trimmed to entries newer than a per-tag value from the dictionary where one exists, and uploaded
 * through Client in 16384-byte blocks; when receiving, a callback is registered and the request
 * goes to Client, and the callback hands downloaded items to the history or alarm engine. History,
 * alarm and event syncs take the named system mutex "MUTEX_KEYFILE" (alarm and event only when
 * sending) and recipes take "MUTEX_RECIPE", so one holder at a time works on those files.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Alarm;
using Kernel.Helpers;
using Kernel.History;
using Kernel.Messages;
using Kernel.ProjectInfo;
using Kernel.Tag;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {
        #region InternalMethodsRedundancy

        /// <summary>
        /// Returns up to four entries (state, start, return and ack time) for one alarm kind of the
        /// tag, keyed by the upper-cased type plus a suffix: type "hihi" on a numeric tag gives
        /// "HIHI.STATE", "HIHI.STARTTIME", "HIHI.RETURNTIME" and "HIHI.ACKTIME". A null or empty
        /// type, an unknown type, or a tag that is neither ITagNumeric nor ITagBool yields an empty
        /// dictionary.
        /// </summary>
        private Dictionary<string, string> GetAlarmProps(ITag itag, string type)
        {
            var ret = new Dictionary<string, string>();            

            if (!string.IsNullOrEmpty(type))
            {
                // Each stays null unless a case below matches, and only non-null ones become
                // entries, so an unmatched type adds nothing.
                ITagProperty tp_state = null, tp_stime = null, tp_rtime = null, tp_atime = null;

                var tn = itag as ITagNumeric;
                if (tn != null)
                {
                    // Numeric kinds are matched after upper-casing, so "lo" and "LO" both pick
                    // LimitAlarmLo.
                    switch (type.ToUpper())
                    {
                        case "LOLO":
                            tp_state = tn.LimitAlarmLoLo.AlarmState;
                            tp_stime = tn.LimitAlarmLoLo.StartTime;
                            tp_rtime = tn.LimitAlarmLoLo.ReturnTime;
                            tp_atime = tn.LimitAlarmLoLo.AckTime;
                            break;
                        case "LO":
                            tp_state = tn.LimitAlarmLo.AlarmState;
                            tp_stime = tn.LimitAlarmLo.StartTime;
                            tp_rtime = tn.LimitAlarmLo.ReturnTime;
                            tp_atime = tn.LimitAlarmLo.AckTime;
                            break;
                        case "HI":
                            tp_state = tn.LimitAlarmHi.AlarmState;
                            tp_stime = tn.LimitAlarmHi.StartTime;
                            tp_rtime = tn.LimitAlarmHi.ReturnTime;
                            tp_atime = tn.LimitAlarmHi.AckTime;
                            break;
                        case "HIHI":
                            tp_state = tn.LimitAlarmHiHi.AlarmState;
                            tp_stime = tn.LimitAlarmHiHi.StartTime;
                            tp_rtime = tn.LimitAlarmHiHi.ReturnTime;
                            tp_atime = tn.LimitAlarmHiHi.AckTime;
                            break;
                        case "DEVIATION":
                            tp_state = tn.DeviationAlarm.AlarmState;
                            tp_stime = tn.DeviationAlarm.StartTime;
                            tp_rtime = tn.DeviationAlarm.ReturnTime;
                            tp_atime = tn.DeviationAlarm.AckTime;
                            break;
                        case "FREEZE":
                            tp_state = tn.FreezeAlarm.AlarmState;
                            tp_stime = tn.FreezeAlarm.StartTime;
                            tp_rtime = tn.FreezeAlarm.ReturnTime;
                            tp_atime = tn.FreezeAlarm.AckTime;
                            break;
                        case "WATCHDOG":
                            tp_state = tn.WatchDogAlarm.AlarmState;
                            tp_stime = tn.WatchDogAlarm.StartTime;
                            tp_rtime = tn.WatchDogAlarm.ReturnTime;
                            tp_atime = tn.WatchDogAlarm.AckTime;
                            break;
                    }
                }
                else
                {
                    var tb = itag as ITagBool;
                    if (tb != null)
                    {
                        // Unlike the numeric branch, this switch uses type as given, so only
                        // exactly "TRUE" or "FALSE" select an alarm; "true" matches nothing and
                        // the result stays empty.
                        switch (type)
                        {
                            case "TRUE":
                                tp_state = tb.BooleanAlarm.AlarmState;
                                tp_stime = tb.BooleanAlarm.StartTime;
                                tp_rtime = tb.BooleanAlarm.ReturnTime;
                                tp_atime = tb.BooleanAlarm.AckTime;
                                break;
                            case "FALSE":
                                tp_state = tb.BooleanAlarmFalse.AlarmState;
                                tp_stime = tb.BooleanAlarmFalse.StartTime;
                                tp_rtime = tb.BooleanAlarmFalse.ReturnTime;
                                tp_atime = tb.BooleanAlarmFalse.AckTime;
                                break;
                        }
                    }
                }

                // Keys are upper-cased here so they agree whatever case the numeric branch
                // accepted; values are the Convert.ToString of the property object itself.
                if (tp_state != null)
                    ret.Add(type.ToUpper() + ".STATE", Convert.ToString(tp_state));
                if (tp_stime != null)
                    ret.Add(type.ToUpper() + ".STARTTIME", Convert.ToString(tp_stime));
                if (tp_rtime != null)
                    ret.Add(type.ToUpper() + ".RETURNTIME", Convert.ToString(tp_rtime));
                if (tp_atime != null)
                    ret.Add(type.ToUpper() + ".ACKTIME", Convert.ToString(tp_atime));
            }

            return ret;
        }

        #region Dynamic tags

        /// <summary>
        /// Forwards a new dynamic tag only while the partner is Running; unlike the clear and
        /// remove wrappers, an exception from Client is not caught here and reaches the caller.
        /// </summary>
        private void AddDynamicTagRedundant(string tagName, Dictionary<string, object> properties)
        {
            if (RedundancyHelper.OtherServerStatus == RedundancyHelper.StatusOfServer.Running)
                Client.AddDynamicTag(tagName, properties);
        }
        
        /// <summary>
        /// Forwards a clear only while the partner is Running; any exception from the status check
        /// or the client call is swallowed, so the caller never learns whether the forward failed.
        /// </summary>
        private void ClearDynamicTagRedundant(string tagName)
        {
            try
            {
                if (RedundancyHelper.OtherServerStatus == RedundancyHelper.StatusOfServer.Running)
                    Client.ClearDynamicTag(tagName);

            }
            catch
            {
                
            }
        }
        
        /// <summary>
        /// Same pattern as the clear wrapper: returns early unless the partner is Running, and
        /// swallows client errors.
        /// </summary>
        private void RemoveDynamicTagRedundant(string tagName, int index)
        {

            try
            {
                if (RedundancyHelper.OtherServerStatus != RedundancyHelper.StatusOfServer.Running)
                    return;

                Client.RemoveDynamicTag(tagName, index);
            }
            catch
            {
                
            }
        }

        #endregion Dynamic tags

        #region Project settings

        /// <summary>
        /// Pushes project settings to the partner only when it is Running; otherwise nothing is
        /// sent.
        /// </summary>
        private void ProjectSetting_SendToRedundant()
        {
            if (RedundancyHelper.OtherServerStatus == RedundancyHelper.StatusOfServer.Running)
                Client.SendProjectSettings();
        }

        #endregion Projects settings

        #region History
        
        private void LoadRedundancyHistory()
        {
            
        }

        private void UnloadRedundancyHistory()
        {

        }

        /// <summary>
        /// True when the project's History folder or any subfolder holds at least one .HF file; a
        /// missing folder counts as none.
        /// </summary>
        private bool ContainsHistoryFiles(ProjectInfo _proj)
        {
            string path = Paths.AppendProjectPath("History");
            if (Directory.Exists(path))
            {
                var dir = new DirectoryInfo(path);
                return dir.GetFiles("*.HF", System.IO.SearchOption.AllDirectories).ToList().Count() > 0;
            }
            else
                return false;
        }

        /// <summary>
        /// With sendToRedundant set, uploads every .HF file under the History folder; when dic has
        /// an entry for a file's tag, only items with a Timestamp greater than that value are sent,
        /// through a temporary copy. Otherwise dic goes to Client to download the partner's
        /// history, and ProcessDownloadHistoryRedundancy writes what arrives.
        /// </summary>
        private void SyncronizeHistoryFiles(ProjectInfo _proj, Dictionary<string, long> dic, bool sendToRedundant)
        {
            bool IsNew;
            // initiallyOwned is true, but ownership is granted only when the mutex is newly
            // created; when another holder created it first, IsNew is false and WaitOne blocks
            // until it is released.
            Mutex mutex = new Mutex(true, "MUTEX_KEYFILE", out IsNew);
            if (!IsNew)
                mutex.WaitOne();

            if (sendToRedundant)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Redundancy, StringTable.Redundancy_HistorySynchro_M_R);

                if (Directory.Exists(Paths.AppendProjectPath("History")))
                {
                    try
                    {
                        //Recorro todos los archivos de historicos
                        var dir = new DirectoryInfo(Paths.AppendProjectPath("History"));
                        // The file list is taken once up front, so files created during the pass
                        // are not sent.
                        foreach (var file in dir.GetFiles("*.HF", System.IO.SearchOption.AllDirectories).ToList())
                        {
                            //Abro el archivo en modo de solo lectura y lo bloqueo para evitar que se pueda escribir datos mientras se envia.
                            var fs = file.Open(FileMode.Open, FileAccess.Read);

                            // The tag key is the part of the name before the first underscore, so
                            // "PUMP_01.HF" looks up "PUMP"; a name without an underscore keeps its
                            // extension and is looked up as "PUMP.HF".
                            var tagName = file.Name;
                            if (tagName.Contains("_"))
                                tagName = tagName.Split('_')[0];
                            // The filtered copy sits next to the source with a "_red" suffix and
                            // is deleted in the finally block after each file.
                            var tempFile = file.FullName + "_red";
                            try
                            {

                                //si el archivo esta en el diccionario, significa que es un archivo parcial que debe filtrarse y completar de su contraparte
                                if (dic != null && dic.TryGetValue(tagName, out long time))
                                {
                                    List<HistoryEngItem> historyItems = new List<HistoryEngItem>();
                                    // Items are read as Base128 length-prefixed protobuf messages,
                                    // the same framing used to write the temp file below.
                                    foreach (var item in Serializer.DeserializeItems<HistoryEngItem>(fs, PrefixStyle.Base128, 0).ToList())
                                    {
                                        //Solo se envian los datos posteriores al ultimo tiempo de ese tag.
                                        if (item.Timestamp > time)
                                            historyItems.Add(item);
                                    }

                                    // Skips the file when nothing is newer than the partner's
                                    // value; continue still runs the finally block, so the source
                                    // stream is closed and the temp file removed.
                                    if (historyItems.Count == 0)
                                        continue;

                                    // Append mode adds to any existing temp file; the per-file
                                    // delete in finally is what keeps each pass starting without
                                    // one.
                                    using (FileStream tempFs = new FileStream(tempFile, FileMode.Append, FileAccess.Write))
                                    {
                                        foreach (var item in historyItems)
                                        {
                                            Serializer.SerializeWithLengthPrefix(tempFs, item, PrefixStyle.Base128);
                                        }
                                    }

                                    fs.Close();
                                    fs.Dispose();

                                    // From here fs reads the filtered temp copy, so the block loop
                                    // uploads only the newer items, still under the source file
                                    // name.
                                    fs = new FileStream(tempFile, FileMode.Open, FileAccess.Read);
                                }
                                var Filename = Path.GetFileName(file.FullName);
                                // A 40000-byte file gives 2 full blocks (32768 bytes) and a last
                                // block of 7232 bytes; a file of exactly 32768 bytes sends 2 full
                                // blocks and then an empty last block.
                                long numBlocksToSend = fs.Length / 16384;
                                long remainingbytes = fs.Length % 16384;
                                for (int i = 0; i < numBlocksToSend; i++)
                                {
                                    var block = new byte[16384];
                                    fs.Read(block, 0, 16384);
                                    // Blocks of one file go out in order under the same project
                                    // and file name.
                                    Client.UploadHistoryFile(_proj.ProjectName, Filename, block);
                                }

                                // The trailing block is always sent, even when remainingbytes is
                                // zero.
                                var lastBlock = new byte[remainingbytes];
                                fs.Read(lastBlock, 0, (int)remainingbytes);
                                Client.UploadHistoryFile(_proj.ProjectName, Filename, lastBlock);
                            }
                            catch (Exception ex)
                            {
                                // A failure on one file is logged and the loop moves on to the
                                // next file.
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Redundancy, ex.Message);
                            }
                            finally
                            {
                                if (fs != null)
                                {
                                    fs.Close();
                                    fs.Dispose();
                                    fs = null;
                                }

                                // This runs on success, on the skip above and after errors, so no
                                // "_red" file outlives its pass.
                                if (File.Exists(tempFile))
                                    File.Delete(tempFile);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                // In receive mode an empty dictionary requests nothing and leaves the mutex to the
                // release after the branch.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Redundancy, StringTable.Redundancy_HistorySynchro_R_M);

                //si tiene algo pedimos el contenido de los historicos para descargarlos
                if (dic.Count > 0)
                {
                    try
                    {
                        // The callback is registered before the download is requested, so the
                        // handler is in place for the items the client delivers.
                        Client.RegisterOnProcessHistItemRedundancyEvent(ProcessDownloadHistoryRedundancy);
                        Client.DownloadHistoryFiles(dic);
                    }
                    finally
                    {
                        // Nulling the variable after releasing keeps the common release below from
                        // releasing a second time.
                        mutex.ReleaseMutex();
                        mutex = null;
                    }
                }
            }

            // Reached with the mutex still held after the send path and after an empty receive
            // dictionary.
            if (mutex != null)
            {
                mutex.ReleaseMutex();
                mutex = null;
            }

            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Redundancy, StringTable.Redundancy_HistorySynchronized);
        }
        
        /// <summary>
        /// Callback for downloaded history: items are merged through WriteDiscrepantItems, then
        /// WriteFiles(null) is called on the same manager, in that order.
        /// </summary>
        private void ProcessDownloadHistoryRedundancy(Dictionary<string, HistoryItem[]> historyItems)
        {
            _historyEngine.Manager.WriteDiscrepantItems(historyItems);
            _historyEngine.Manager.WriteFiles(null);
        }
        #endregion History
        
        #region Alarm
        
        /// <summary>
        /// Same check as for history, but for .ALR files under the alarms path.
        /// </summary>
        private bool ContainsAlarmsHistoryFiles()
        {
            string path = Paths.AlarmsPath;
            if (Directory.Exists(path))
            {
                var dir = new DirectoryInfo(path);
                return dir.GetFiles("*.ALR", System.IO.SearchOption.AllDirectories).ToList().Count() > 0;
            }
            else
                return false;
        }
        
        /// <summary>
        /// Alarm counterpart of the history sync; the files are text with one serialized
        /// AlarmEngItem per line. The mutex is taken only when sending and the alarms folder
        /// exists; the receiving branch runs without it.
        /// </summary>
        private void SyncronizeAlarmHistoryFiles(ProjectInfo _proj, Dictionary<string, long> dic, bool sendToRedudant)
        {
            if (sendToRedudant)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Alarm, StringTable.Redundancy_AlarmHistorySynchro_M_R);

                if (Directory.Exists(Paths.AlarmsPath))
                {
                    bool IsNew;
                    Mutex mutex = new Mutex(true, "MUTEX_KEYFILE", out IsNew);
                    if (!IsNew)
                        mutex.WaitOne();

                    try
                    {
                        var dir = new DirectoryInfo(Paths.AlarmsPath);
                        foreach (var file in dir.GetFiles("*.ALR", System.IO.SearchOption.AllDirectories).ToList())
                        {
                            //Abro el archivo en modo de solo lectura y lo bloqueo para evitar que se pueda escribir datos mientras se envia.
                            var fs = file.Open(FileMode.Open, FileAccess.Read);
                            var tagName = file.Name;
                            if (tagName.Contains("_"))
                                tagName = tagName.Split('_')[0];
                            var tempFile = file.FullName + "_red";
                            try
                            {
                            //si el archivo esta en el diccionario, significa que es un archivo parcial que debe filtrarse y completar de su contraparte
                            if (dic != null && dic.TryGetValue(tagName, out long time))
                            {
                                List<AlarmEngItem> alarmItems = new List<AlarmEngItem>();
                                // Disposing the reader also disposes fs, which is then replaced by
                                // the temp stream or skipped; the later Close and Dispose on the
                                // disposed stream have no further effect.
                                using (StreamReader sr = new StreamReader(fs))
                                {
                                    while (!sr.EndOfStream)
                                    {
                                        var line = sr.ReadLine();
                                        var item = AlarmEngItem.Deserialize(line);
                                        // Lines that fail to deserialize or carry no tag name are
                                        // dropped.
                                        if (item != null && !string.IsNullOrEmpty(item.TagName))
                                        {
                                            //Si el tiempo es menor a el ultimo tiempo de ese tag, no se envia.
                                            if (item.OrderTime.Ticks <= time)
                                                continue;

                                            //No reenvio dato con el mismo tiempo del ultimo envio.
                                            alarmItems.Add(item);
                                        }
                                    }
                                }

                                if (alarmItems.Count == 0)
                                    continue;

                                // StreamWriter with a path overwrites any existing temp file,
                                // unlike the Append mode used for history.
                                using (StreamWriter sw = new StreamWriter(tempFile))
                                {
                                    foreach (var item in alarmItems)
                                    {
                                        sw.WriteLine(item.Serialize());
                                    }
                                }

                                fs.Close();
                                fs.Dispose();

                                fs = new FileStream(tempFile, FileMode.Open, FileAccess.Read);

                            }
                            // The upload uses the source file name even when fs now reads the
                            // filtered temp copy.
                            var Filename = Path.GetFileName(file.FullName);
                            long numBlocksToSend = fs.Length / 16384;
                            long remainingbytes = fs.Length % 16384;
                            for (int i = 0; i < numBlocksToSend; i++)
                            {
                                var block = new byte[16384];
                                fs.Read(block, 0, 16384);
                                Client.UploadAlarmHistoryFile(_proj.ProjectName, Filename, block);
                            }

                            var lastBlock = new byte[remainingbytes];
                            fs.Read(lastBlock, 0, (int)remainingbytes);
                            Client.UploadAlarmHistoryFile(_proj.ProjectName, Filename, lastBlock);
                            }
                            catch (Exception ex)
                            {
                                // Per-file errors are logged and processing continues with the
                                // next file.
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Alarm, ex.Message);
                            }
                            finally
                            {
                            // Runs after every file, skipped ones included, and then removes the
                            // temp copy.
                            fs.Close();
                            fs.Dispose();
                            fs = null;

                            if (File.Exists(tempFile))
                                File.Delete(tempFile);
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // Errors outside a single file, such as listing the folder, are logged and
                        // end the pass; the finally below still releases the mutex.
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Alarm, ex.Message);
                    }
                    finally
                    {
                        mutex.ReleaseMutex();
                        mutex = null;
                    }
                }
            }
            else
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Redundancy, StringTable.Redundancy_AlarmHistorySynchro_R_M);
                //si tiene algo pedimos el contenido de los historicos para descargarlos
                if (dic.Count > 0)
                {
                    // The callback is registered before asking Client for alarm entries newer than
                    // the per-tag values; no mutex is taken on this path.
                    Client.RegisterOnProcessAlarmItemRedundancyEvent(ProcessDownloadAlarmRedundancy);
                    Client.DownloadAlarmFiles(dic);
                }
            }

            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Redundancy, StringTable.Redundancy_AlarmHistorySynchronized);
        }
        
        /// <summary>
        /// Callback for downloaded alarms, handed to the alarm manager's WriteDiscrepantItems;
        /// unlike history, no separate write call follows.
        /// </summary>
        private void ProcessDownloadAlarmRedundancy(Dictionary<string, AlarmEngItem[]> alarmsItems)
        {
            _alarmEngine.AlarmManager.WriteDiscrepantItems(alarmsItems);
        }
        
        #endregion Alarm

        #region Events
        
        /// <summary>
        /// Event files (.EV) are looked for under the alarms path, the same folder that holds the
        /// alarm files.
        /// </summary>
        private bool ContainsEventsHistoryFiles()
        {
            string path = Paths.AlarmsPath;
            if (Directory.Exists(path))
            {
                var dir = new DirectoryInfo(path);
                return dir.GetFiles("*.EV", System.IO.SearchOption.AllDirectories).ToList().Count() > 0;
            }
            else
                return false;
        }
        
        /// <summary>
        /// Event counterpart of the alarm sync. The mutex starts null and, when sending, is taken
        /// before checking that the folder exists; it is released once after the branch.
        /// </summary>
        private void SyncronizeEventsHistoryFiles(ProjectInfo _proj, Dictionary<string, long> dic, bool sendToRedudant)
        {
            Mutex mutex = null;
            if (sendToRedudant)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Alarm, StringTable.Redundancy_EventHistorySynchro_M_R);

                bool IsNew;
                mutex = new Mutex(true, "MUTEX_KEYFILE", out IsNew);
                if (!IsNew)
                    mutex.WaitOne();

                if (Directory.Exists(Paths.AlarmsPath))
                {
                    try
                    {
                        //Recorro todos los archivos de historicos
                        var dir = new DirectoryInfo(Paths.AlarmsPath);
                        foreach (var file in dir.GetFiles("*.EV", System.IO.SearchOption.AllDirectories).ToList())
                        {
                            //Abro el archivo en modo de solo lectura y lo bloqueo para evitar que se pueda escribir datos mientras se envia.
                            var fs = file.Open(FileMode.Open, FileAccess.Read);


                            var tagName = file.Name;
                            if (tagName.Contains("_"))
                                tagName = tagName.Split('_')[0];
                            var tempFile = file.FullName + "_red";

                            // This try has no catch of its own: an exception goes through the
                            // finally below and then to the outer empty catch, which ends the
                            // whole pass without logging.
                            try
                            {
                            //si el archivo esta en el diccionario, significa que es un archivo parcial que debe filtrarse y completar de su contraparte
                            if (dic != null && dic.TryGetValue(tagName, out long time))
                            {
                                List<EventEngItem> eventItems = new List<EventEngItem>();
                                using (StreamReader sr = new StreamReader(fs))
                                {
                                    while (!sr.EndOfStream)
                                    {
                                        var line = sr.ReadLine();
                                        var item = EventEngItem.Deserialize(line);
                                        // Unlike alarms, any non-null event item is kept
                                        // regardless of tag name, as long as it is newer than the
                                        // stored ticks.
                                        if (item != null)
                                        {
                                            //Si el tiempo es menor a el ultimo tiempo de ese tag, no se envia.
                                            if (item.OrderTime.Ticks <= time)
                                                continue;

                                            //No reenvio dato con el mismo tiempo del ultimo envio.
                                            eventItems.Add(item);
                                        }
                                    }
                                }

                                if (eventItems.Count == 0)
                                    continue;

                                // Same filtered temp-file approach as for alarms, overwriting any
                                // earlier temp copy.
                                using (StreamWriter sw = new StreamWriter(tempFile))
                                {
                                    foreach (var item in eventItems)
                                    {
                                        sw.WriteLine(item.Serialize());
                                    }
                                }

                                fs.Close();
                                fs.Dispose();

                                fs = new FileStream(tempFile, FileMode.Open, FileAccess.Read);

                            }
                            var Filename = Path.GetFileName(file.FullName);
                            long numBlocksToSend = fs.Length / 16384;
                            long remainingbytes = fs.Length % 16384;
                            for (int i = 0; i < numBlocksToSend; i++)
                            {
                                var block = new byte[16384];
                                fs.Read(block, 0, 16384);
                                Client.UploadEventHistoryFile(_proj.ProjectName, Filename, block);
                            }

                            var lastBlock = new byte[remainingbytes];
                            fs.Read(lastBlock, 0, (int)remainingbytes);
                            Client.UploadEventHistoryFile(_proj.ProjectName, Filename, lastBlock);
                            }
                            finally
                            {
                            fs.Close();
                            fs.Dispose();
                            fs = null;

                            if (File.Exists(tempFile))
                                File.Delete(tempFile);
                            }
                        }

                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Redundancy, StringTable.Redundancy_EventHistorySynchro_R_M);
                //si tiene algo pedimos el contenido de los historicos para descargarlos
                if (dic.Count > 0)
                {
                    Client.RegisterOnProcessEventItemRedundancyEvent(ProcessDownloadEventRedundancy);
                    Client.DownloadEventFiles(dic);
                }
            }

            // Only the send path assigned the mutex, so receive mode has nothing to release.
            if (mutex != null)
            {
                mutex.ReleaseMutex();
                mutex = null;
            }

            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Redundancy, StringTable.Redundancy_EventHistorySynchronized);
        }
        
        /// <summary>
        /// Callback for downloaded events, which arrive as a list rather than a per-tag dictionary.
        /// </summary>
        private void ProcessDownloadEventRedundancy(List<EventEngItem> eventItems)
        {
            _alarmEngine.EventsManager.WriteDiscrepantItems(eventItems);
        }
        
        #endregion Events

        #region Recipes
        
        /// <summary>
        /// Sends or fetches recipe files named by full paths. Null or empty paths return at once
        /// without taking "MUTEX_RECIPE"; otherwise the mutex is held in either direction.
        /// </summary>
        private void SyncronizeRecipeFiles(ProjectInfo _proj, List<string> paths, bool sendToRedundant)
        {
            if (paths == null || paths.Count == 0)
                return;

            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Redundancy, StringTable.Redundancy_HistorySynchro_M_R);
            bool IsNew;
            Mutex mutex = new Mutex(true, "MUTEX_RECIPE", out IsNew);
            if (!IsNew)
                mutex.WaitOne();

            if (sendToRedundant)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Recipe, StringTable.Redundancy_RecipeSynchro_M_R);
                // Paths that do not exist locally are skipped without logging.
                foreach (var file in paths)
                {
                    if (File.Exists(file))
                    {
                        using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                        {
                            // Any error while reading or uploading a recipe is swallowed and the
                            // loop continues with the next path; the using block still closes the
                            // stream.
                            try
                            {
                                //Abro el archivo en modo de solo lectura y lo bloqueo para evitar que se pueda escribir datos mientras se envia.
                                long numBlocksToSend = fs.Length / 16384;
                                long remainingbytes = fs.Length % 16384;
                                for (int i = 0; i < numBlocksToSend; i++)
                                {
                                    var block = new byte[16384];
                                    fs.Read(block, 0, 16384);
                                    // The full local path is passed as the file identifier, not
                                    // only the file name as in the other syncs.
                                    Client.UploadRecipeFile(_proj.ProjectName, file, block);
                                }

                                var lastBlock = new byte[remainingbytes];
                                fs.Read(lastBlock, 0, (int)remainingbytes);
                                Client.UploadRecipeFile(_proj.ProjectName, file, lastBlock);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            else
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Recipe, StringTable.Redundancy_RecipeSynchro_R_M);
                try
                {
                    // The whole path list goes to Client in one call; the finally releases the
                    // mutex even when that call throws.
                    Client.DownloadRecipeFiles(paths);
                }
                finally
                {
                    mutex.ReleaseMutex();
                    mutex = null;
                }
            }
            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Redundancy, StringTable.Redundancy_HistorySynchronized);

            // Only the send path still holds the mutex here.
            if (mutex != null)
            {
                mutex.ReleaseMutex();
                mutex = null;

            }

            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Recipe, StringTable.Redundancy_RecipeSynchronized);
        }
        
        #endregion Recipes
        #endregion InternalMethodsRedundancy
    }
}
