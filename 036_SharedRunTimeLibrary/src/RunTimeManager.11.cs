/*
 * Builds alarm-property maps for numeric and boolean tags, and sends dynamic-tag changes, project
 * settings and data files to the partner server of a redundant pair when that partner is reported
 * connected. The history, alarm and event synchronizers share one pattern. When uploading, they
 * take the named system mutex "MUTEX_KEYFILE". For each local file, they keep only the items newer
 * than the timestamp the partner reported for it, then upload the result through Client in 16 KB
 * chunks. When receiving, they register a callback that writes the downloaded items into the local
 * engine, then ask Client to download. Recipe files are uploaded whole under a separate mutex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Kernel.Helpers;
using Kernel.ProjectInfo;
using System.IO;
using Kernel.AppClient;
using Kernel.Tag;
using Kernel.History;
using RecipeEngine.Engine;
using GrpcService;
using static Kernel.Helpers.RedundancyHelper;
using Kernel.Alarm;
using RecipeEditor.Model;
using RecipeEditor.Utilities;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using FunctionLibrary;
using TunnelingEngine;
using Kernel;
using System.Windows.Forms;
using Kernel.Events;
using Kernel.Messages;
using Kernel.Backup;
using Kernel.Alarm.Condition;
using DriverEngine;
using TagsGroupEditor;
using PersistencyHelper;
using System.Linq.Expressions;
using Kernel.EngineeringEngine;
using ScriptEngine;
using System.Runtime.CompilerServices;
using ConfigSuite.ProjectSettings.LogLevel;
using VXLEngine;
using MigratorVersionHelper;
using Editors;
using Kernel.ProjectInfo.VXLComponents;
using EventsEngine;
using AlarmsEngine;
using HistoryEngine;
using OPCDAClientEngine;
using ReportEngine;
using SimulationEngine;
using RuleBasedSystemEngine;

namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {
        #region Private fields

        /// <summary>
        /// Search all the alarm properties in function of the alarm type received.
        /// </summary>
        /// <param name="itag"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private Dictionary<string, string> GetAlarmProps(ITag itag, string type)
        {
            // The result stays empty when type is null or empty, when type matches no case below,
            // or when the tag is neither numeric nor boolean.
            var itagProps = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(type))
            {
                ITagProperty state = null;
                ITagProperty startTime = null;
                ITagProperty returnTime = null;
                ITagProperty ackTime = null;

                // A tag that casts to ITagNumeric is never tried as ITagBool, so the numeric alarm
                // names take precedence.
                var numTag = itag as ITagNumeric;

                if (numTag != null)
                {
                    // Type is matched case-insensitively through ToUpper. An unknown name leaves
                    // all four properties null, so nothing is added below.
                    switch (type.ToUpper())
                    {
                        case "LOLO":
                            state = numTag.LimitAlarmLoLo.AlarmState;
                            startTime = numTag.LimitAlarmLoLo.StartTime;
                            returnTime = numTag.LimitAlarmLoLo.ReturnTime;
                            ackTime = numTag.LimitAlarmLoLo.AckTime;
                            break;
                        case "LO":
                            state = numTag.LimitAlarmLo.AlarmState;
                            startTime = numTag.LimitAlarmLo.StartTime;
                            returnTime = numTag.LimitAlarmLo.ReturnTime;
                            ackTime = numTag.LimitAlarmLo.AckTime;
                            break;
                        case "HI":
                            state = numTag.LimitAlarmHi.AlarmState;
                            startTime = numTag.LimitAlarmHi.StartTime;
                            returnTime = numTag.LimitAlarmHi.ReturnTime;
                            ackTime = numTag.LimitAlarmHi.AckTime;
                            break;
                        case "HIHI":
                            state = numTag.LimitAlarmHiHi.AlarmState;
                            startTime = numTag.LimitAlarmHiHi.StartTime;
                            returnTime = numTag.LimitAlarmHiHi.ReturnTime;
                            ackTime = numTag.LimitAlarmHiHi.AckTime;
                            break;
                        case "DEVIATION":
                            state = numTag.DeviationAlarm.AlarmState;
                            startTime = numTag.DeviationAlarm.StartTime;
                            returnTime = numTag.DeviationAlarm.ReturnTime;
                            ackTime = numTag.DeviationAlarm.AckTime;
                            break;
                        case "FREEZE":
                            state = numTag.FreezeAlarm.AlarmState;
                            startTime = numTag.FreezeAlarm.StartTime;
                            returnTime = numTag.FreezeAlarm.ReturnTime;
                            ackTime = numTag.FreezeAlarm.AckTime;
                            break;
                        case "WATCHDOG":
                            state = numTag.WatchDogAlarm.AlarmState;
                            startTime = numTag.WatchDogAlarm.StartTime;
                            returnTime = numTag.WatchDogAlarm.ReturnTime;
                            ackTime = numTag.WatchDogAlarm.AckTime;
                            break;
                    }
                }
                else
                {
                    // Reached only for tags that are not numeric; for any other tag kind the four
                    // properties stay null.
                    var boolTag = itag as ITagBool;

                    if (boolTag != null)
                    {
                        // Boolean types "TRUE" and "FALSE" match in any letter case.
                        switch (type.ToUpper())
                        {
                            case "TRUE":
                                state = boolTag.BooleanAlarm.AlarmState;
                                startTime = boolTag.BooleanAlarm.StartTime;
                                returnTime = boolTag.BooleanAlarm.ReturnTime;
                                ackTime = boolTag.BooleanAlarm.AckTime;
                                break;
                            case "FALSE":
                                state = boolTag.BooleanAlarmFalse.AlarmState;
                                startTime = boolTag.BooleanAlarmFalse.StartTime;
                                returnTime = boolTag.BooleanAlarmFalse.ReturnTime;
                                ackTime = boolTag.BooleanAlarmFalse.AckTime;
                                break;
                        }
                    }
                }

                // Keys use the upper-cased type plus a suffix, so type "hi" gives "HI.STATE",
                // "HI.STARTTIME", "HI.RETURNTIME" and "HI.ACKTIME". Each key is added only when
                // its property object is non-null, and its value is Convert.ToString of that
                // object.
                if (state != null)
                    itagProps.Add(type.ToUpper() + ".STATE", Convert.ToString(state));

                if (startTime != null)
                    itagProps.Add(type.ToUpper() + ".STARTTIME", Convert.ToString(startTime));

                if (returnTime != null)
                    itagProps.Add(type.ToUpper() + ".RETURNTIME", Convert.ToString(returnTime));

                if (ackTime != null)
                    itagProps.Add(type.ToUpper() + ".ACKTIME", Convert.ToString(ackTime));
            }
            return itagProps;
        }

        #endregion
        #region Public Methods

        #region RUNTIME REDUNDANCY
        /// <summary>
        /// Call to MasterListenerClientHelper for dynamic item creation, but only if redundancy is connected.
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="properties"></param>
        private void AddDynamicTagRedundant(string tagName, Dictionary<string, object> properties)
        {
            // When the partner is not connected, the call is skipped silently; nothing here queues
            // the change to send later.
            if (RedundancyHelper.OtherServerStatus == StatusOfServer.CONNECTED)
                Client.AddDynamicTag(tagName, properties);
        }

        /// <summary>
        /// Call to MasterListenerClientHelper to clear a dynamic tag created on redundant, but only if redundancy is connected.
        /// </summary>
        /// <param name="tagName"></param>
        private void ClearDynamicTagRedundant(string tagName)
        {
            if (RedundancyHelper.OtherServerStatus == StatusOfServer.CONNECTED)
                Client.ClearDynamicTag(tagName);
        }

        /// <summary>
        /// Call to MasterListenerClientHelper to remove a dynamic element created on redundant, but only if redundancy is connected.
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="index"></param>
        private void RemoveDynamicTagRedundant(string tagName, int index)
        {
            // Same connection guard as the other redundant calls, written as an early return.
            if (RedundancyHelper.OtherServerStatus != StatusOfServer.CONNECTED)
                return;

            Client.RemoveDynamicTag(tagName, index);
        }

        private void ProjectSetting_SendToRedundant()
        {
            // Project settings are pushed only while the partner is connected; otherwise nothing
            // is sent.
            if (RedundancyHelper.OtherServerStatus == StatusOfServer.CONNECTED)
            {
                Client.SendProjectSettings();
            }
        }

        private void LoadRedundancyHistory()
        {
        }

        private void UnloadRedundancyHistory()
        {
        }

        #endregion //REDUNDANCY
        #region Data files.

        /// <summary>
        /// Check if file already exists
        /// </summary>
        /// <param name="_proj"></param>
        /// <returns></returns>
        private bool ContainsHistoryFiles(ProjectInfo _proj)
        {
            // Looks in the History folder under the project path; a missing folder counts as
            // having no files.
            string projectfolder = Paths.AppendProjectPath("History");
            if (!Directory.Exists(projectfolder))
                return false;

            DirectoryInfo dir = new DirectoryInfo(projectfolder);
            // Subfolders are searched as well, so a single .HF file anywhere below History makes
            // this true.
            return dir.GetFiles("*.HF",SearchOption.AllDirectories).ToList().Count > 0;
        }

        /// <summary>
        /// Syncronize local history file and redundant history file after the connection is established with <see cref="Redundancy_Ready"/>
        /// </summary>
        /// <param name="_proj">Project info</param>
        /// <param name="dic">Dictionary that contains last data in redundant history</param>
        /// <param name="sendToRedundant">True to send local files to redundant, or receive files from redudant <see cref="Settings.Default.Redundant"/></param>
        private void SyncronizeHistoryFiles(ProjectInfo _proj, Dictionary<string, long> dic, bool sendToRedundant)
        {
            Mutex m;
            bool a = false;
            // The mutex is named, so it is shared across processes, and the alarm and event
            // synchronizers use the same name. It is requested as initially owned; when it already
            // existed, a is false and the thread waits until it gets ownership. It is held for
            // both directions.
            m = new Mutex(true, "MUTEX_KEYFILE", out a);
            if (!a)
                m.WaitOne();

            if (sendToRedundant)
            {
                RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Redundancy, StringTable.Redundancy_HistorySynchro_M_R);
                string path = Paths.AppendProjectPath("History");
                if (Directory.Exists(path))
                {
                    try
                    {
                        DirectoryInfo dir = new DirectoryInfo(path);
                        foreach (FileInfo fileInfo in dir.GetFiles("*.HF",SearchOption.AllDirectories).ToList())
                        {
                            FileStream fs = fileInfo.Open(FileMode.Open, FileAccess.Read);
                            string filename = fileInfo.Name;
                            // The dictionary key is the file name up to the first underscore, so
                            // "Level_03.HF" looks up "Level". A name without an underscore is used
                            // whole, extension included.
                            if (filename.Contains("_"))
                                filename = filename.Split('_')[0];

                            // A temporary filtered copy sits beside the original, for example
                            // "Level_03.HF_red"; the finally block deletes it.
                            string newfilepath = fileInfo.FullName
                                  + "_red";

                            // Any failure while reading or uploading one file is logged, and
                            // the loop moves on to the next file.
                            try
                            {
                                // When the partner reported a last timestamp for this key, only
                                // newer items are sent. Otherwise, the whole original file is
                                // uploaded unchanged.
                                if (dic != null && dic.TryGetValue(filename, out long datetime))
                                {
                                    List<HistoryEngItem> syncItems = new List<HistoryEngItem>();
                                    // The history file is read as a sequence of Base128
                                    // length-prefixed protobuf HistoryEngItem records, all loaded
                                    // into memory before filtering.
                                    foreach (var item in ProtoBuf.Serializer.DeserializeItems<HistoryEngItem>(fs, ProtoBuf.PrefixStyle.Base128, 0).ToList())
                                    {
                                        // The comparison is strict, so an item whose timestamp
                                        // equals the reported value is treated as already held by
                                        // the partner.
                                        if (item.Timestamp > datetime)
                                            syncItems.Add(item);
                                    }
                                    // When no item is newer, the file is skipped with no upload;
                                    // the finally block still closes the stream.
                                    if (syncItems.Count == 0) continue;

                                    // The filtered items are written in the same length-prefixed
                                    // format. FileMode.Append adds to any existing file at that
                                    // path.
                                    using (FileStream newfs = new FileStream(newfilepath, FileMode.Append, FileAccess.Write))
                                        foreach (var item in syncItems)
                                            ProtoBuf.Serializer.SerializeWithLengthPrefix<HistoryEngItem>(newfs, item, ProtoBuf.PrefixStyle.Base128);
                                    fs.Close();
                                    fs.Dispose();
                                    // The original stream is closed and fs is switched to the
                                    // filtered copy, so the chunk loop below uploads only the
                                    // newer items.
                                    fs = new FileStream(newfilepath, FileMode.Open, FileAccess.Read);
                                }

                                // Despite its name, this holds the original file name with
                                // extension, which is sent as the remote file name even when the
                                // filtered copy is uploaded.
                                String ProjectName = Path.GetFileName(fileInfo.FullName);

                                // Example: a 40,000-byte file gives partes = 2 (two 16,384-byte
                                // chunks) and cola = 7,232, so there are three upload calls. When
                                // the length is an exact multiple of 16 KB, or the file is empty,
                                // the final call sends a zero-length buffer.
                                long partes = fs.Length / (16 * 1024);
                                long cola = fs.Length % (16 * 1024);
                                for (int i = 0; i < partes; i++)
                                {
                                    var o = new byte[16 * 1024];
                                    fs.Read(o, 0, (16 * 1024));
                                    Client.UploadHistoryFile(_proj.ProjectName, ProjectName, o);
                                }
                                var buf = new byte[cola];
                                fs.Read(buf, 0, (int)cola);
                                Client.UploadHistoryFile(_proj.ProjectName, ProjectName, buf);
                            }
                            catch (Exception ex)
                            {
                                // Only the message is logged, and the loop continues with the next
                                // file.
                                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Redundancy, ex.Message);
                            }
                            finally
                            {
                                // Runs for every file, including skipped ones, so neither the
                                // original nor the filtered stream stays open, and the temporary
                                // copy is removed.
                                if (fs != null)
                                {
                                    fs.Close();
                                    fs.Dispose();
                                    fs = null;
                                }
                                if (File.Exists(newfilepath))
                                {
                                    File.Delete(newfilepath);
                                }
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
                // Receiving direction: the partner's files are requested instead of local files
                // being uploaded.
                RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Redundancy, StringTable.Redundancy_HistorySynchro_R_M);

                // An empty dictionary means there is nothing to request, so no callback is
                // registered and no download starts.
                if (dic.Count > 0)
                {
                    try
                    {
                        // The callback is registered before the download starts, so that items
                        // arriving during DownloadHistoryFiles reach
                        // ProcessDownloadHistoryRedundancy.
                        Client.RegisterOnProcessHistItemRedundancyEvent(ProcessDownloadHistoryRedundancy);
                        Client.DownloadHistoryFiles(dic);
                    }
                    finally
                    {
                        // The mutex is released even if the download throws. Setting m to null
                        // keeps the release below from running a second time.
                        m.ReleaseMutex();
                        m = null;
                    }
                }
            }
            // Releases the mutex for the upload path and for a receive with an empty dictionary.
            if (m != null)
            {
                m.ReleaseMutex();
                m = null;
            }

            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Redundancy, StringTable.Redundancy_HistorySynchronized);
        }

        private void ProcessDownloadHistoryRedundancy(Dictionary<string, HistoryItem[]> historyItems)
        {
            // Downloaded items are handed to the history manager grouped by key, and then the
            // manager's WriteFiles is called with null.
            _historyEngine.Manager.WriteDiscrepantItems(historyItems);

            _historyEngine.Manager.WriteFiles(null);
        }

        /// <summary>
        /// Check if file already exists
        /// </summary>
        /// <returns></returns>
        private bool ContainsAlarmsHistoryFiles()
        {
            // Alarm history files are .ALR files under the alarms folder and its subfolders; a
            // missing folder counts as none.
            string path = Paths.AlarmsPath;

            if (!Directory.Exists(path))
                return false;

            DirectoryInfo dir = new DirectoryInfo(path);
            return dir.GetFiles("*.ALR", SearchOption.AllDirectories).ToList().Count > 0;
        }

        /// <summary>
        /// Syncronize local alarms history file and redundant alarms history file after the connection is established with <see cref="Redundancy_Ready"/>
        /// </summary>
        /// <param name="_proj">Project info</param>
        /// <param name="dic">Dictionary that contains last alarm item in redundant history</param>
        /// <param name="sendToRedudant">True to send local files to redundant, or receive files from redudant <see cref="Settings.Default.Redundant"/></param>
        private void SyncronizeAlarmHistoryFiles(ProjectInfo _proj, Dictionary<string, long> dic, bool sendToRedudant)
        {
            // Unlike history, the mutex is taken only when uploading and only if the alarms folder
            // exists; the receive branch runs without it.
            if (sendToRedudant)
            {
                RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Alarms, StringTable.Redundancy_AlarmHistorySynchro_M_R);
                if (Directory.Exists(Paths.AlarmsPath))
                {
                    Mutex m;
                    bool a = false;
                    // Same mutex name as history and events, so the three uploads cannot overlap
                    // each other.
                    m = new Mutex(true, "MUTEX_KEYFILE", out a);
                    if (!a)
                        m.WaitOne();

                    try
                    {
                        DirectoryInfo dir = new DirectoryInfo(Paths.AlarmsPath);
                        // An exception on one alarm file is logged and the loop goes on with the
                        // remaining files.
                        foreach (FileInfo fileInfo in dir.GetFiles("*.ALR", SearchOption.AllDirectories).ToList())
                        {
                            FileStream fs = fileInfo.Open(FileMode.Open, FileAccess.Read);
                            string filename = fileInfo.Name;
                            if (filename.Contains("_"))
                                filename = filename.Split('_')[0];

                            string newfilepath = fileInfo.FullName
                                  + "_red";

                            try
                            {
                            if (dic != null && dic.TryGetValue(filename, out long datetime))
                            {
                                List<AlarmEngItem> syncItems = new List<AlarmEngItem>();
                                // Alarm files are text with one serialized item per line.
                                // Disposing the reader also closes the original stream.
                                using (StreamReader sr = new StreamReader(fs))
                                {
                                    while (!sr.EndOfStream)
                                    {
                                        AlarmEngItem item = AlarmEngItem.Deserialize(sr.ReadLine());
                                        // Lines that deserialize to null or to an item without a
                                        // tag name are dropped. The reported value is compared
                                        // with OrderTime.Ticks, so here the dictionary holds tick
                                        // counts.
                                        if (item != null && !string.IsNullOrEmpty(item.TagName))
                                            if (item.OrderTime.Ticks > datetime)
                                                syncItems.Add(item);
                                    }
                                }
                                // With nothing newer, the file is skipped and the finally block
                                // closes the stream and cleans up.
                                if (syncItems.Count == 0) continue;

                                // This StreamWriter overwrites any existing file at the path, one
                                // serialized item per line.
                                using (StreamWriter newfs = new StreamWriter(newfilepath))
                                    foreach (var item in syncItems)
                                        newfs.WriteLine(item.Serialize());
                                fs.Close();
                                fs.Dispose();
                                fs = new FileStream(newfilepath, FileMode.Open, FileAccess.Read);
                            }

                            String ProjectName = Path.GetFileName(fileInfo.FullName);
                           
                            // Same 16 KB chunking as the history upload, with a final zero-length
                            // call when the size divides evenly.
                            long partes = fs.Length / (16 * 1024);
                            long cola = fs.Length % (16 * 1024);
                            for (int i = 0; i < partes; i++)
                            {
                                var o = new byte[16 * 1024];
                                fs.Read(o, 0, (16 * 1024));
                                Client.UploadAlarmHistoryFile(_proj.ProjectName, ProjectName, o);
                            }
                            var buf = new byte[cola];
                            fs.Read(buf, 0, (int)cola);
                            Client.UploadAlarmHistoryFile(_proj.ProjectName, ProjectName, buf);
                            }
                            catch (Exception ex)
                            {
                                // A failure on one alarm file is logged, and the remaining files
                                // are still processed.
                                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarms, ex.Message);
                            }
                            finally
                            {
                            fs.Close();
                            fs.Dispose();
                            fs = null;
                            if (File.Exists(newfilepath))
                            {
                                File.Delete(newfilepath);
                            }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures outside the per-file block, such as listing the folder, are
                        // logged, and the finally block always releases the mutex.
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Alarms, ex.Message);
                    }
                    finally
                    {
                        m.ReleaseMutex();
                        m = null;
                    }
                }
            }
            else
            {
                RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Redundancy, StringTable.Redundancy_AlarmHistorySynchro_R_M);
                // Receive path: the callback is registered before the download is requested, as in
                // the history case.
                if (dic.Count > 0)
                {
                    Client.RegisterOnProcessAlarmItemRedundancyEvent(ProcessDownloadAlarmRedundancy);
                    Client.DownloadAlarmFiles(dic);
                }
            }

            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Redundancy, StringTable.Redundancy_AlarmHistorySynchronized);
        }

        private void ProcessDownloadAlarmRedundancy(Dictionary<string, AlarmEngItem[]> alarmsItems)
        {
            // Received alarm items, grouped by key, are passed to the alarm manager to write.
            _alarmEngine.AlarmManager.WriteDiscrepantItems(alarmsItems);
        }

        /// <summary>
        /// Check if file already exists
        /// </summary>
        /// <returns></returns>
        private bool ContainsEventsHistoryFiles()
        {
            // Event files are looked for in the alarms folder too, by the .EV extension.
            string path = Paths.AlarmsPath;

            if (!Directory.Exists(path))
                return false;

            DirectoryInfo dir = new DirectoryInfo(path);
            return dir.GetFiles("*.EV", SearchOption.AllDirectories).ToList().Count > 0;
        }

        /// <summary>
        /// Syncronize local events history file and redundant events history file after the connection is established with <see cref="Redundancy_Ready"/>
        /// </summary>
        /// <param name="_proj">Project info</param>
        /// <param name="dic">Dictionary that contains last event item in redundant history</param>
        /// <param name="sendToRedudant">True to send local files to redundant, or receive files from redudant <see cref="Settings.Default.Redundant"/></param>
        private void SyncronizeEventsHistoryFiles(ProjectInfo _proj, Dictionary<string, long> dic, bool sendToRedudant)
        {
            // Starting as null lets the release at the end run only when the upload branch took
            // the mutex.
            Mutex m = null;

            if (sendToRedudant)
            {
                RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Alarms, StringTable.Redundancy_EventHistorySynchro_M_R);
                bool a = false;
                // Same shared mutex name as the history and alarm synchronizers.
                m = new Mutex(true, "MUTEX_KEYFILE", out a);
                if (!a)
                    m.WaitOne();

                if (Directory.Exists(Paths.AlarmsPath))
                {
                    try
                    {
                        DirectoryInfo dir = new DirectoryInfo(Paths.AlarmsPath);
                        foreach (FileInfo fileInfo in dir.GetFiles("*.EV", SearchOption.AllDirectories).ToList())
                        {
                            FileStream fs = fileInfo.Open(FileMode.Open, FileAccess.Read);
                            string filename = fileInfo.Name;
                            if (filename.Contains("_"))
                                filename = filename.Split('_')[0];

                            string newfilepath = fileInfo.FullName
                                  + "_red";

                            // This try has no catch of its own. An exception in one file runs the
                            // finally, then reaches the outer empty catch, which ends the loop, so
                            // later event files are not uploaded.
                            try
                            {
                            if (dic != null && dic.TryGetValue(filename, out long datetime))
                            {
                                List<EventEngItem> syncItems = new List<EventEngItem>();
                                using (StreamReader sr = new StreamReader(fs))
                                {
                                    while (!sr.EndOfStream)
                                    {
                                        EventEngItem item = EventEngItem.Deserialize(sr.ReadLine());
                                        // Unlike alarms, only null items are dropped; items with
                                        // an empty tag name are kept. Filtering again uses
                                        // OrderTime.Ticks.
                                        if (item != null)
                                            if (item.OrderTime.Ticks > datetime)
                                                syncItems.Add(item);
                                    }
                                }

                                // Skipped files still pass through the finally, which closes the
                                // stream and deletes the temporary copy.
                                if (syncItems.Count == 0) continue;

                                using (StreamWriter newfs = new StreamWriter(newfilepath))
                                    foreach (var item in syncItems)
                                        newfs.WriteLine(item.Serialize());
                                fs.Close();
                                fs.Dispose();
                                fs = new FileStream(newfilepath, FileMode.Open, FileAccess.Read);
                            }

                            String ProjectName = Path.GetFileName(fileInfo.FullName);
                            
                            // Same chunking: full 16 KB chunks, then the remainder as one last
                            // upload.
                            long partes = fs.Length / (16 * 1024);
                            long cola = fs.Length % (16 * 1024);
                            for (int i = 0; i < partes; i++)
                            {
                                var o = new byte[16 * 1024];
                                fs.Read(o, 0, (16 * 1024));
                                Client.UploadEventHistoryFile(_proj.ProjectName, ProjectName, o);
                            }
                            var buf = new byte[cola];
                            fs.Read(buf, 0, (int)cola);
                            Client.UploadEventHistoryFile(_proj.ProjectName, ProjectName, buf);
                            }
                            finally
                            {
                            fs.Close();
                            fs.Dispose();
                            fs = null;
                            if (File.Exists(newfilepath))
                            {
                                File.Delete(newfilepath);
                            }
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
                RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Redundancy, StringTable.Redundancy_EventHistorySynchro_R_M);
                // The received events arrive through ProcessDownloadEventRedundancy, which is
                // registered before the download starts.
                if (dic.Count > 0)
                {
                    Client.RegisterOnProcessEventItemRedundancyEvent(ProcessDownloadEventRedundancy);
                    Client.DownloadEventFiles(dic);
                }
            }
            // Only the upload branch sets m, so the receive branch never releases here.
            if (m != null)
            {
                m.ReleaseMutex();
                m = null;
            }

            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Redundancy, StringTable.Redundancy_EventHistorySynchronized);
        }

        private void ProcessDownloadEventRedundancy(List<EventEngItem> eventItems)
        {
            // Received events are passed as one list to the events manager to write.
            _alarmEngine.EventsManager.WriteDiscrepantItems(eventItems);
        }

        /// <summary>
        /// Syncronize recipes files
        /// </summary>
        /// <param name="_proj">Project info</param>
        /// <param name="paths">List of paths</param>
        /// <param name="sendToRedundant">True to send local files to redundant, or receive files from redudant <see cref="Settings.Default.Redundant"/></param>
        private void SyncronizeRecipeFiles(ProjectInfo _proj, List<string> paths, bool sendToRedundant)
        {
            // A null or empty list returns before any logging or mutex, so the caller sees no
            // effect.
            if (paths == null || paths.Count == 0)
                return;

            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Redundancy, StringTable.Redundancy_HistorySynchro_M_R);
            Mutex m;
            bool a = false;
            // A separate mutex name, so recipe synchronization does not wait on history, alarm or
            // event synchronization.
            m = new Mutex(true, "MUTEX_RECIPE", out a);
            if (!a)
                m.WaitOne();

            if (sendToRedundant)
            {
                RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Recipe, StringTable.Redundancy_RecipeSynchro_M_R);
                foreach (string path in paths)
                {
                    // Paths that do not exist locally are skipped. Each full path is sent
                    // unchanged as the remote file name.
                    if (File.Exists(path))
                    {
                        using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                        {
                            try
                            {
                                // Recipes are uploaded whole, with no filtering by timestamp, in
                                // 16 KB chunks plus a final remainder call.
                                long parts = fs.Length / (16 * 1024);
                                long rest = fs.Length % (16 * 1024);
                                for (int i = 0; i < parts; i++)
                                {
                                    var o = new byte[16 * 1024];
                                    fs.Read(o, 0, (16 * 1024));
                                    Client.UploadRecipeFile(_proj.ProjectName, path, o);
                                }
                                var buf = new byte[rest];
                                fs.Read(buf, 0, (int)rest);
                                Client.UploadRecipeFile(_proj.ProjectName, path, buf);
                            }
                            catch
                            {
                                // An error abandons the rest of that file's chunks and moves to
                                // the next path; the using block still disposes the stream.
                                continue;
                            }
                        }
                    }
                }
            }
            else
            {
                RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Recipe, StringTable.Redundancy_RecipeSynchro_R_M);
                try
                {
                    // The requested paths are downloaded, and the mutex is released in the finally
                    // block even if the download throws.
                    Client.DownloadRecipeFiles(paths);
                }
                finally
                {
                    m.ReleaseMutex();
                    m = null;
                }
            }

            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Redundancy, StringTable.Redundancy_HistorySynchronized);
            // Releases the mutex after an upload; after a download, m is already null.
            if (m != null)
            {
                m.ReleaseMutex();
                m = null;
            }

            // Logged after both directions, once the mutex has been released.
            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Recipe, StringTable.Redundancy_RecipeSynchronized);
        }

        #endregion // Data files.

        #endregion //PUBLIC
    }
}
