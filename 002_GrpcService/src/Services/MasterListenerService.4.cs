/*
 * Implements part of the master listener gRPC service that runs between redundant servers: it
 * reports the server version, sends and applies tag property values, mirrors dynamic vector
 * changes, and moves history, alarm and event files in both directions. Tag values leave through
 * SendTagValues as per-tag lists of name/value strings, alarm state and time fields included, and
 * come back through ProcessTagValues or SynchronizeTagValue, which strip any vector path, adapt
 * analog decimal separators to the current culture and write through SetValueFromRedundantServer.
 * Uploaded HF, ALR and EV pieces are appended to a "_redundancy" copy inside the project folders
 * and raise a matching RedundancyHelper flag. The download streams send files in chunks from a
 * requested byte offset, and GetPrioritaryInfo summarizes the latest time found in each local file
 * family. File paths taken from a request are checked with IsWithinFolder before any file is
 * written, listed or streamed.
 */
using Google.Protobuf;
using Grpc.Core;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using Kernel;
using Kernel.Alarm;
using Kernel.Analog;
using Kernel.Digital;
using Kernel.Helpers;
using Kernel.History;
using Kernel.Tag;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace GrpcService.Services
{
    public partial class MasterListenerService : GrpcProto.Protos.MasterListener.MasterListenerBase
    {
        /// <summary>
        /// Returns the version string held in the ConfigSuite configuration; nothing in the request
        /// is read.
        /// </summary>
        public override Task<GetServerVersionReply> GetServerVersion(GetServerVersionRequest request, ServerCallContext context)
        {
            GetServerVersionReply reply = new GetServerVersionReply
            {
                Version = ConfigSuite.Configuration.Version.JalleTixVersion,
            };

            return Task.FromResult(reply);
        }

        /// <summary>
        /// Applies one property value pushed by the peer server to the matching runtime tag. The
        /// reply is always empty, so a tag or property that is not found is not reported back to
        /// the caller.
        /// </summary>
        public override Task<SynchronizeTagValueReply> SynchronizeTagValue(SynchronizeTagValueRequest request, ServerCallContext context)
        {
            string tagName = request.TagName;
            byte propertyIndex = 0;
            // PropIndex is turned into text and parsed as a byte, so a value outside 0..255 fails
            // the parse and TryParse leaves propertyIndex at 0, which then addresses property 0.
            byte.TryParse(request.PropIndex.ToString(), out propertyIndex);
            var newValue = request.NewValue;
            // The protobuf Timestamp converts to a UTC DateTime; ToLocalTime shifts it so the tag
            // timestamp is stored in server-local time.
            var timestamp = request.Timestamp.ToDateTime().ToLocalTime();

            // Only the segment after the last '/' is used for the lookup, e.g. "Vec/Pump1" becomes
            // "Pump1", because runtime tags are found by their short name.
            if (tagName.Contains('/'))
            {
                //Determine if tag is from some dynamic vector
                tagName = tagName.Substring(tagName.LastIndexOf('/') + 1);
            }

            if (TagManager.GetRuntimeTagFromTagName(tagName) is ITag tag)
            {
                ITagProperty property = tag.GetProperty(propertyIndex);

                if (property != null)
                {
                    // Analog values arrive as text that may use the other decimal separator. Every
                    // comma or dot is swapped for the separator of the current culture before the
                    // property parses the text, e.g. "12,5" becomes "12.5" under a culture that
                    // uses "." as its separator. Properties of any other type are passed
                    // unchanged.
                    if (property.Type == EnumTagType.ANALOG)
                    {
                        if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                        {
                            if (newValue.Contains(","))
                            {
                                newValue = newValue.Replace(",", ".");
                            }
                        }
                        else if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                        {
                            if (newValue.Contains("."))
                            {
                                newValue = newValue.Replace(".", ",");
                            }
                        }
                    }

                    // Writes the adjusted text through SetValueFromRedundantServer.
                    // ProcessTagValues uses the same call for a full snapshot.
                    property.SetValueFromRedundantServer(newValue);
                }

                // This check runs separately from the property lookup above and compares the
                // property name case-insensitively, so only a change to the property named VALUE
                // moves the tag timestamp.
                if (tag.GetPropertyName(propertyIndex).ToUpper().Equals("VALUE"))
                {
                    tag.Timestamp.Value = timestamp;
                }
            }

            SynchronizeTagValueReply reply = new SynchronizeTagValueReply
            {
            };

            return Task.FromResult(reply);
        }

        /// <summary>
        /// Builds a snapshot of the runtime tags for the peer. Each tag gets one entry, keyed by
        /// its full name, that holds its alarm fields followed by each reflected property as
        /// key/value strings. ProcessTagValues on the other server consumes this shape.
        /// </summary>
        public override Task<SendTagValuesReply> SendTagValues(SendTagValuesRequest request, ServerCallContext context)
        {
            Dictionary<string, GrpcProto.Protos.ListKvpStringString> tagValues = new Dictionary<string, GrpcProto.Protos.ListKvpStringString>();

            IList<ITag> allTags = TagManager.RetrieveAllTags(true);

            foreach (ITag tag in allTags)
            {
                try
                {
                    // The name is shortened only for the manager lookup; the dictionary entry
                    // below still uses the full name.
                    string tagName = tag.Name.Value;

                    if (tagName.Contains('/'))
                    {
                        //Determine if tag is from some dynamic vector
                        tagName = tagName.Substring(tagName.LastIndexOf('/') + 1);
                    }

                    // Tags whose manager is named SystemTags, compared case-insensitively, are
                    // left out of the snapshot.
                    var manager = TagManager.GetManagerFromTagName(tagName);
                    if (manager != null && manager.Name.ToUpper() == "SystemTags".ToUpper())
                    {
                        continue;
                    }

                    ListKvpStringString tagValue = new ListKvpStringString();

                    // ObjectReflector supplies the candidate property names. Only names that the
                    // tag itself resolves to an index of 0 or more are sent in the loop below.
                    ObjectReflector reflector = new ObjectReflector(tag);

                    List<string> propertyNames = reflector.GetPropertyNames();

                    // Alarm entries come first in the list, in a fixed order: LOLO, LO, HI, HIHI,
                    // DEVIATION, FREEZE and WATCHDOG for numeric tags, and TRUE then FALSE for
                    // boolean tags. Each alarm adds up to four keys, such as "HI.STATE",
                    // "HI.STARTTIME", "HI.RETURNTIME" and "HI.ACKTIME".
                    if (tag is ITagNumeric tagNumeric)
                    {
                        var loLo = GetAlarmProperties(tagNumeric, "LOLO");
                        if (loLo != null)
                        {
                            tagValue.List.AddRange(loLo);
                        }

                        var lo = GetAlarmProperties(tagNumeric, "LO");
                        if (lo != null)
                        {
                            tagValue.List.AddRange(lo);
                        }

                        var hi = GetAlarmProperties(tagNumeric, "HI");
                        if (hi != null)
                        {
                            tagValue.List.AddRange(hi);
                        }

                        var hiHi = GetAlarmProperties(tagNumeric, "HIHI");
                        if (hiHi != null)
                        {
                            tagValue.List.AddRange(hiHi);
                        }

                        var deviation = GetAlarmProperties(tagNumeric, "DEVIATION");
                        if (deviation != null)
                        {
                            tagValue.List.AddRange(deviation);
                        }

                        var freeze = GetAlarmProperties(tagNumeric, "FREEZE");
                        if (freeze != null)
                        {
                            tagValue.List.AddRange(freeze);
                        }

                        var watchDog = GetAlarmProperties(tagNumeric, "WATCHDOG");
                        if (watchDog != null)
                        {
                            tagValue.List.AddRange(watchDog);
                        }
                    }
                    else
                    {
                        if (tag is ITagBool tagBool)
                        {
                            var trueAlarm = GetAlarmProperties(tagBool, "TRUE");
                            if (trueAlarm != null)
                            {
                                tagValue.List.AddRange(trueAlarm);
                            }

                            var falseAlarm = GetAlarmProperties(tagBool, "FALSE");
                            if (falseAlarm != null)
                            {
                                tagValue.List.AddRange(falseAlarm);
                            }
                        }
                    }

                    // Property entries follow the alarm entries, in the order the reflector
                    // returns the names.
                    foreach (string propertyName in propertyNames)
                    {
                        int index = tag.GetPropertyIndex(propertyName);
                        if (index >= 0)
                        {
                            ITagProperty property = tag.GetProperty(index);

                            if (property != null)
                            {
                                // Convert.ToString turns a null value into an empty string and
                                // formats numbers with the current culture. For analog properties
                                // the receiving side swaps the decimal separator to its own
                                // culture.
                                object value = property.Value;

                                KvpStringString kvpSend = new KvpStringString
                                {
                                    Key = propertyName,
                                    Value = Convert.ToString(value)
                                };
                                tagValue.List.Add(kvpSend);
                            }
                        }
                    }

                    // The entry is keyed by the unstripped name, so the peer receives the full
                    // vector path and strips it again itself. A repeated name makes Add throw, and
                    // the empty catch below then drops that tag. Any other failure for one tag
                    // also drops only that tag and does not stop the loop.
                    tagValues.Add(tag.Name.Value, tagValue);
                }
                catch { }
            }

            // The collection initializer copies the whole dictionary into the protobuf map field
            // of the reply.
            SendTagValuesReply reply = new SendTagValuesReply
            {
                TagValues = { tagValues },
            };

            return Task.FromResult(reply);
        }

        /// <summary>
        /// Collects up to four key/value strings for one alarm of a tag. It returns an empty list,
        /// never null, when alarmType is empty or unknown, or does not name an alarm of the tag's
        /// kind.
        /// </summary>
        private List<KvpStringString> GetAlarmProperties(ITag tag, string alarmType)
        {
            List<KvpStringString> result = new List<KvpStringString>();

            if (!string.IsNullOrEmpty(alarmType))
            {
                ITagProperty? propAlarmState = null;
                ITagProperty? propAlarmStartTime = null;
                ITagProperty? propAlarmReturnTime = null;
                ITagProperty? propAlarmAckTime = null;

                if (tag is ITagNumeric tagNum)
                {
                    // Numeric alarm names are upper-cased before matching, so "hi" and "HI" select
                    // the same alarm. The boolean switch below compares the text as given, so only
                    // exactly "TRUE" and "FALSE" match there.
                    switch (alarmType.ToUpper())
                    {
                        case "LOLO":
                            propAlarmState = tagNum.LimitAlarmLoLo.AlarmState;
                            propAlarmStartTime = tagNum.LimitAlarmLoLo.StartTime;
                            propAlarmReturnTime = tagNum.LimitAlarmLoLo.ReturnTime;
                            propAlarmAckTime = tagNum.LimitAlarmLoLo.AckTime;
                            break;
                        case "LO":
                            propAlarmState = tagNum.LimitAlarmLo.AlarmState;
                            propAlarmStartTime = tagNum.LimitAlarmLo.StartTime;
                            propAlarmReturnTime = tagNum.LimitAlarmLo.ReturnTime;
                            propAlarmAckTime = tagNum.LimitAlarmLo.AckTime;
                            break;
                        case "HI":
                            propAlarmState = tagNum.LimitAlarmHi.AlarmState;
                            propAlarmStartTime = tagNum.LimitAlarmHi.StartTime;
                            propAlarmReturnTime = tagNum.LimitAlarmHi.ReturnTime;
                            propAlarmAckTime = tagNum.LimitAlarmHi.AckTime;
                            break;
                        case "HIHI":
                            propAlarmState = tagNum.LimitAlarmHiHi.AlarmState;
                            propAlarmStartTime = tagNum.LimitAlarmHiHi.StartTime;
                            propAlarmReturnTime = tagNum.LimitAlarmHiHi.ReturnTime;
                            propAlarmAckTime = tagNum.LimitAlarmHiHi.AckTime;
                            break;
                        case "DEVIATION":
                            propAlarmState = tagNum.DeviationAlarm.AlarmState;
                            propAlarmStartTime = tagNum.DeviationAlarm.StartTime;
                            propAlarmReturnTime = tagNum.DeviationAlarm.ReturnTime;
                            propAlarmAckTime = tagNum.DeviationAlarm.AckTime;
                            break;
                        case "FREEZE":
                            propAlarmState = tagNum.FreezeAlarm.AlarmState;
                            propAlarmStartTime = tagNum.FreezeAlarm.StartTime;
                            propAlarmReturnTime = tagNum.FreezeAlarm.ReturnTime;
                            propAlarmAckTime = tagNum.FreezeAlarm.AckTime;
                            break;
                        case "WATCHDOG":
                            propAlarmState = tagNum.WatchDogAlarm.AlarmState;
                            propAlarmStartTime = tagNum.WatchDogAlarm.StartTime;
                            propAlarmReturnTime = tagNum.WatchDogAlarm.ReturnTime;
                            propAlarmAckTime = tagNum.WatchDogAlarm.AckTime;
                            break;
                        default:
                            break;
                    }
                }
                else if (tag is ITagBool tagBool)
                {
                    switch (alarmType)
                    {
                        case "TRUE":
                            propAlarmState = tagBool.BooleanAlarm.AlarmState;
                            propAlarmStartTime = tagBool.BooleanAlarm.StartTime;
                            propAlarmReturnTime = tagBool.BooleanAlarm.ReturnTime;
                            propAlarmAckTime = tagBool.BooleanAlarm.AckTime;
                            break;
                        case "FALSE":
                            propAlarmState = tagBool.BooleanAlarmFalse.AlarmState;
                            propAlarmStartTime = tagBool.BooleanAlarmFalse.StartTime;
                            propAlarmReturnTime = tagBool.BooleanAlarmFalse.ReturnTime;
                            propAlarmAckTime = tagBool.BooleanAlarmFalse.AckTime;
                            break;
                        default:
                            break;
                    }
                }

                // Keys are the upper-cased alarm type plus a field suffix, e.g. "LOLO.STATE". The
                // value is the property object itself passed to Convert.ToString, so the text is
                // whatever string form that object produces. A field whose property is null is
                // omitted instead of being sent empty.
                if (propAlarmState != null)
                {
                    result.Add(new KvpStringString
                    {
                        Key = alarmType.ToUpper() + ".STATE",
                        Value = Convert.ToString(propAlarmState),
                    });
                }

                if (propAlarmStartTime != null)
                {
                    result.Add(new KvpStringString
                    {
                        Key = alarmType.ToUpper() + ".STARTTIME",
                        Value = Convert.ToString(propAlarmStartTime),
                    });
                }

                if (propAlarmReturnTime != null)
                {
                    result.Add(new KvpStringString
                    {
                        Key = alarmType.ToUpper() + ".RETURNTIME",
                        Value = Convert.ToString(propAlarmReturnTime),
                    });
                }

                if (propAlarmAckTime != null)
                {
                    result.Add(new KvpStringString
                    {
                        Key = alarmType.ToUpper() + ".ACKTIME",
                        Value = Convert.ToString(propAlarmAckTime),
                    });
                }
            }

            return result;
        }

        /// <summary>
        /// Applies a full snapshot sent by the peer in the shape SendTagValues produces, then marks
        /// this server as synchronized.
        /// </summary>
        public override Task<ProcessTagValuesReply> ProcessTagValues(ProcessTagValuesRequest request, ServerCallContext context)
        {
            Dictionary<string, Dictionary<string, string>> tagValues = new Dictionary<string, Dictionary<string, string>>();
            // The protobuf map is first copied into plain dictionaries. A property key repeated
            // within one tag's list makes Add throw, and the call then ends before any value is
            // applied.
            foreach (var pair in request.TagValues)
            {
                Dictionary<string, string> propertiesValues = new Dictionary<string, string>();
                foreach (var pair2 in pair.Value.List)
                {
                    propertiesValues.Add(pair2.Key, pair2.Value);
                }

                tagValues.Add(pair.Key, propertiesValues);
            }

            foreach (var pair in tagValues)
            {
                //Solo se pasa de aqui los valores de las tags, donde se tiene que cambiar el formato del numero
                string tagName = pair.Key.Substring(pair.Key.LastIndexOf('/') + 1);
                // Names are cut to the segment after the last '/'. For a name without '/',
                // LastIndexOf returns -1 and the whole name is kept. Tags that are not found at
                // runtime are skipped without notice.
                if (TagManager.GetRuntimeTagFromTagName(tagName) is ITag tag)
                {
                    foreach (var propVal in pair.Value)
                    {
                        // Keys the tag does not resolve to a property give null and are skipped.
                        // Alarm keys such as "HI.STATE" therefore take effect only if the tag
                        // resolves that name to a property.
                        ITagProperty property = tag.GetProperty(tag.GetPropertyIndex(propVal.Key));
                        if (property == null)
                        {
                            continue;
                        }
                        string value = propVal.Value;
                        // This is the same separator swap as in SynchronizeTagValue: "3.75"
                        // becomes "3,75" under a culture whose separator is ",".
                        if (property.Type == EnumTagType.ANALOG)
                        {
                            if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                            {
                                if (value.Contains(","))
                                {
                                    value = value.Replace(",", ".");
                                }
                            }
                            else if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                            {
                                if (value.Contains("."))
                                {
                                    value = value.Replace(".", ",");
                                }
                            }
                        }

                        property.SetValueFromRedundantServer(value);
                    }
                }
            }

            // The status becomes SYNC only after every received value has been written. It is set,
            // and ReportsProcessTagValuesRequest is called, even when no tag matched.
            RedundancyHelper.ServerStatus = RedundancyHelper.StatusOfServer.SYNC;
            ReportsProcessTagValuesRequest();

            ProcessTagValuesReply reply = new ProcessTagValuesReply
            {
            };

            return Task.FromResult(reply);
        }

        /// <summary>
        /// Mirrors on this server the creation of a dynamic-vector tag made on the peer. The
        /// protobuf properties are converted into a name/value dictionary and handed to TagManager
        /// with the fixed flags shown.
        /// </summary>
        public override Task<AddDynamicTagToRedundantReply> AddDynamicTagToRedundant(AddDynamicTagToRedundantRequest request, ServerCallContext context)
        {
            Dictionary<string, dynamic> properties = HelpersGrpc.ConvertProtobuf.ConvertToDicStringObject(request.Properties);

            TagManager.AddTagToDynamicVector(request.VectorName, properties, false, false, true, true, false);

            AddDynamicTagToRedundantReply reply = new AddDynamicTagToRedundantReply
            {
            };
            return Task.FromResult(reply);
        }

        /// <summary>
        /// Clears the named dynamic vector on this server with the flags shown; the reply carries
        /// no result.
        /// </summary>
        public override Task<ClearDynamicTagToRedundantReply> ClearDynamicTagToRedundant(ClearDynamicTagToRedundantRequest request, ServerCallContext context)
        {
            TagManager.ClearDynamicVector(request.VectorName, false, false, true);
            ClearDynamicTagToRedundantReply reply = new ClearDynamicTagToRedundantReply
            {
            };
            return Task.FromResult(reply);
        }

        /// <summary>
        /// Removes the tag at the given position of the named vector; the request index is cast to
        /// int for the call.
        /// </summary>
        public override Task<RemoveDynamicTagToRedundantReply> RemoveDynamicTagToRedundant(RemoveDynamicTagToRedundantRequest request, ServerCallContext context)
        {
            TagManager.RemoveTagFromDynamicVector(request.VectorName, (int)request.Index, false, true, true, false);

            RemoveDynamicTagToRedundantReply reply = new RemoveDynamicTagToRedundantReply
            {
            };

            return Task.FromResult(reply);
        }

        /// <summary>
        /// Receives one piece of a history file from the peer and appends it to a "_redundancy"
        /// copy under the project's history folder, reporting the outcome in HasUploaded.
        /// </summary>
        public override Task<UploadHistoryFileReply> UploadHistoryFile(UploadHistoryFileRequest request, ServerCallContext context)
        {
            bool res = false;

            try
            {
                string projDir = Paths.ProjectPath;

                // The project and history folders are created on demand, so an upload works even
                // where they do not exist yet.
                if (!Directory.Exists(projDir))
                {
                    Directory.CreateDirectory(projDir);
                }

                string pathHist = Path.Combine(projDir, Paths.HistoryPath);

                if (!Directory.Exists(pathHist))
                {
                    Directory.CreateDirectory(pathHist);
                }

                string fileName = "";
                // Only names with a .HF extension, in any case, whose resolved path stays inside
                // the history folder are accepted. For example, "Area/T1.hf" is written to
                // "<history>/Area/T1.hf_redundancy", while "../T1.HF" resolves outside the folder
                // and returns HasUploaded false.
                if (Path.GetExtension(request.FileName).ToUpper().Equals(".HF") && IsWithinFolder(pathHist, request.FileName))
                {
                    fileName = Path.Combine(pathHist, request.FileName + "_redundancy");

                    // The name may contain subfolders, so the parent folder of the target file is
                    // created if it is missing.
                    if (!Directory.Exists(Path.GetDirectoryName(fileName)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                    }

                    byte[] bytes = request.FileContent.ToByteArray();
                    // FileMode.Append creates the file or writes at its end, so successive uploads
                    // under the same name are concatenated in arrival order. A sender must
                    // therefore deliver the pieces in sequence.
                    FileStream stream = new FileStream(fileName, FileMode.Append);
                    try
                    {
                        stream.Write(bytes, 0, bytes.Length);
                    }
                    finally
                    {
                        stream.Close();
                        stream.Dispose();
                    }
                    stream = null;
                    res = true;
                }
                else
                {
                    res = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as an invalid name or an I/O failure, is reported as
                // HasUploaded false rather than as a gRPC error.
                res = false;
            }

            if (res)
            {
                // Raises the RedundancyHelper flag that an uploaded history copy is waiting, only
                // after the bytes were written.
                RedundancyHelper.HasHFFileToProcess = true;
            }

            UploadHistoryFileReply reply = new UploadHistoryFileReply
            {
                HasUploaded = res,
            };

            return Task.FromResult(reply);
        }

        /// <summary>
        /// Tells whether name, placed under folder with the "_redundancy" suffix that the uploads
        /// add, resolves to a path below folder. The root gets exactly one trailing separator, so a
        /// folder "/data/hist" does not accept "/data/history2/x". When name is already absolute,
        /// Path.Combine returns it unchanged, so the same check works for full paths sent by a
        /// client. The comparison is ordinal, so letter case must match exactly.
        /// </summary>
        private static bool IsWithinFolder(string folder, string name)
        {
            string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(Path.Combine(folder, name + "_redundancy")).StartsWith(root, StringComparison.Ordinal);
        }

        /// <summary>
        /// Lists the .HF and .zip files, searched recursively, under the History folder of the
        /// named project in the redundancy projects folder. It maps each full path to its size in
        /// bytes; the download streams take the same full paths as their map keys.
        /// </summary>
        public override Task<GetHistoryFilesNamesReply> GetHistoryFilesNames(GetHistoryFilesNamesRequest request, ServerCallContext context)
        {
            Dictionary<string, long> tuple = new Dictionary<string, long>();

            string historyProjPath = Path.Combine(RedundancyHelper.RedundancyProjectsPath, request.ProjectName);
            if (Directory.Exists(historyProjPath))
            {
                historyProjPath = Path.Combine(historyProjPath, "History");

                // The project name comes from the request, so the combined History path must
                // resolve inside the redundancy projects folder. A name that escapes it, or a
                // folder that does not exist, yields an empty map.
                if (Directory.Exists(historyProjPath) && IsWithinFolder(RedundancyHelper.RedundancyProjectsPath, historyProjPath))
                {
                    DirectoryInfo info = new DirectoryInfo(historyProjPath);
                    List<FileInfo> fileNames = info.GetFiles("*.HF", SearchOption.AllDirectories).ToList();
                    fileNames.AddRange(info.GetFiles("*.zip", SearchOption.AllDirectories));

                    foreach (FileInfo fileInfo in fileNames)
                    {
                        tuple.Add(fileInfo.FullName, fileInfo.Length);
                    }
                }
            }

            GetHistoryFilesNamesReply reply = new GetHistoryFilesNamesReply
            {
                HistoryFilesNames = { tuple },
            };
            return Task.FromResult(reply);
        }

        /// <summary>
        /// Streams each requested file starting at the byte offset given as its map value; the
        /// outer loop makes a single pass and then returns. Files that do not exist or lie outside
        /// the redundancy projects folder are skipped without notice.
        /// </summary>
        public override async Task DownloadParcialHistoryFilesStream(DownloadParcialHistoryFilesRequest request, IServerStreamWriter<DownloadParcialHistoryFilesReply> responseStream, ServerCallContext context)
        {
            while (true)
            {
                foreach (var file in request.HistoryFilesFullNames)
                {
                    // A file is sent only from the redundancy projects folder, where GetHistoryFilesNames lists them.
                    if (File.Exists(file.Key) && IsWithinFolder(RedundancyHelper.RedundancyProjectsPath, file.Key))
                    {
                        // The length is obtained by reading the whole file into memory; it is an
                        // int byte count.
                        var totalSize = File.ReadAllBytes(file.Key).Length;
                        var bSize = BitConverter.GetBytes(totalSize);

                        // Info reports the bytes still to send before each chunk. For example, a
                        // 250,000,000-byte file requested from offset 50,000,000 sends a
                        // 104,857,600-byte chunk with remaining 200,000,000, then a
                        // 95,142,400-byte chunk with remaining 95,142,400.
                        var totalToDownload = totalSize - file.Value;

                        using (Stream source = File.OpenRead(file.Key))
                        {
                            source.Seek(file.Value, SeekOrigin.Begin);

                            // Chunks are at most 1024*1024*100 = 104,857,600 bytes. Each chunk is
                            // copied into an array of its exact size before being wrapped in a
                            // ByteString.
                            byte[] buffer = new byte[1024 * 1024 * 100];
                            int bytesRead;

                            while ((bytesRead = source.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                byte[] actualBytes = new byte[bytesRead];
                                Array.Copy(buffer, actualBytes, bytesRead);

                                DownloadParcialHistoryFilesReply reply = new DownloadParcialHistoryFilesReply
                                {
                                    FileContent = Google.Protobuf.ByteString.CopyFrom(actualBytes),
                                    Info = $"{file.Key};{totalToDownload}",
                                };

                                // Each write is awaited before the next read, so chunks go out in
                                // file order.
                                await responseStream.WriteAsync(reply);

                                totalToDownload -= bytesRead;
                            }
                        }
                    }
                }

                return;
            }
        }

        /// <summary>
        /// Uses the same chunked stream as the partial download, but Info carries the file's total
        /// size rather than the remaining count, so every chunk of one file reports the same
        /// number. The stored offset is still honoured through Seek.
        /// </summary>
        public override async Task DownloadHistoryFilesStream(DownloadHistoryFilesRequest request, IServerStreamWriter<DownloadHistoryFilesReply> responseStream, ServerCallContext context)
        {
            while (true)
            {
                foreach (var file in request.HistoryFilesFullNames)
                {
                    // A file is sent only from the redundancy projects folder, where GetHistoryFilesNames lists them.
                    if (File.Exists(file.Key) && IsWithinFolder(RedundancyHelper.RedundancyProjectsPath, file.Key))
                    {
                        var totalSize = File.ReadAllBytes(file.Key).Length;
                        var bSize = BitConverter.GetBytes(totalSize);

                        using (Stream source = File.OpenRead(file.Key))
                        {
                            source.Seek(file.Value, SeekOrigin.Begin);

                            byte[] buffer = new byte[1024 * 1024 * 100];
                            int bytesRead;

                            while ((bytesRead = source.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                byte[] actualBytes = new byte[bytesRead];
                                Array.Copy(buffer, actualBytes, bytesRead);

                                DownloadHistoryFilesReply reply = new DownloadHistoryFilesReply
                                {
                                    FileContent = Google.Protobuf.ByteString.CopyFrom(actualBytes),
                                    Info = $"{file.Key};{totalSize}",
                                };

                                await responseStream.WriteAsync(reply);
                            }
                        }
                    }
                }

                return;
            }
        }

        /// <summary>
        /// Reports, for the alarm, event and history files of this project, the latest recorded
        /// time per file family, each map built by GetPrioritaryInfo.
        /// </summary>
        public override Task<GetProprietaryFilesInfoReply> GetProprietaryFilesInfo(GetProprietaryFilesInfoRequest request, ServerCallContext context)
        {
            GetProprietaryFilesInfoReply reply = new GetProprietaryFilesInfoReply
            {
                AlarmsItems = { GetPrioritaryInfo(PrioritaryTypesEnum.ALARMS) },
                EventsItems = { GetPrioritaryInfo(PrioritaryTypesEnum.EVENTS) },
                HistoryItems = { GetPrioritaryInfo(PrioritaryTypesEnum.HISTORY) },
            };

            return Task.FromResult(reply);
        }

        /// <summary>
        /// For one file kind, maps each file-name stem to the latest time found in the files that
        /// share it. Events are read from the same Alarms folder as alarms and are told apart only
        /// by extension. An unknown type returns an empty map, and any exception stops the scan and
        /// returns what was gathered up to that point.
        /// </summary>
        public static Dictionary<string, long> GetPrioritaryInfo(PrioritaryTypesEnum type)
        {
            Dictionary<string, long> tuple = new Dictionary<string, long>();
            try
            {
                string pathPrioritary;
                string extensionUp;
                switch (type)
                {
                    case PrioritaryTypesEnum.ALARMS:
                        pathPrioritary = "Alarms";
                        extensionUp = "ALR";
                        break;
                    case PrioritaryTypesEnum.EVENTS:
                        pathPrioritary = "Alarms";
                        extensionUp = "EV";
                        break;
                    case PrioritaryTypesEnum.HISTORY:
                        pathPrioritary = "History";
                        extensionUp = "HF";
                        break;
                    default:
                        return tuple;
                }

                // The folder is resolved under the project through Paths.AppendProjectPath; a
                // missing folder gives an empty map.
                string alarmsHistPath = Paths.AppendProjectPath(pathPrioritary);
                if (Directory.Exists(alarmsHistPath))
                {
                    DirectoryInfo info = new DirectoryInfo(alarmsHistPath);
                    List<FileInfo> filesNames = info.GetFiles($"*.{extensionUp}", SearchOption.AllDirectories).ToList();

                    foreach (FileInfo fileInfo in filesNames)
                    {
                        // The key is the name up to the first underscore, so "A_B.ALR" is keyed as
                        // "A". Files whose names share that leading part are merged, and the
                        // larger time is kept.
                        string fileName = fileInfo.Name;
                        if (fileName.Contains("_"))
                        {
                            fileName = fileName.Split("_")[0];
                        }

                        // The file is opened for reading while other processes may keep reading
                        // it.
                        using (FileStream stream = new FileStream(fileInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            switch (type)
                            {
                                case PrioritaryTypesEnum.ALARMS:
                                    using (StreamReader reader = new StreamReader(stream))
                                    {
                                        while (!reader.EndOfStream)
                                        {
                                            var str = reader.ReadLine();
                                            // Each line holds one serialized alarm. Lines that do
                                            // not deserialize, and alarms without a tag name, are
                                            // ignored. The maximum OrderTime in ticks is kept, so
                                            // lines at 100 and 300 ticks plus a same-stem file at
                                            // 200 ticks give 300.
                                            AlarmEngItem? alarm = AlarmEngItem.Deserialize(str);

                                            if (alarm != null && !string.IsNullOrEmpty(alarm.TagName))
                                            {
                                                if (tuple.ContainsKey(fileName))
                                                {
                                                    if (tuple[fileName] < alarm.OrderTime.Ticks)
                                                    {
                                                        tuple[fileName] = alarm.OrderTime.Ticks;
                                                    }
                                                }
                                                else
                                                {
                                                    tuple.Add(fileName, alarm.OrderTime.Ticks);
                                                }

                                            }
                                        }
                                    }
                                    break;
                                case PrioritaryTypesEnum.EVENTS:
                                    using (StreamReader reader = new StreamReader(stream))
                                    {
                                        while (!reader.EndOfStream)
                                        {
                                            var str = reader.ReadLine();
                                            // Events are kept without the tag-name check that
                                            // alarms need, and the same maximum of OrderTime ticks
                                            // applies.
                                            EventEngItem? alarm = EventEngItem.Deserialize(str);

                                            if (alarm != null)
                                            {
                                                if (tuple.ContainsKey(fileName))
                                                {
                                                    if (tuple[fileName] < alarm.OrderTime.Ticks)
                                                    {
                                                        tuple[fileName] = alarm.OrderTime.Ticks;
                                                    }
                                                }
                                                else
                                                {
                                                    tuple.Add(fileName, alarm.OrderTime.Ticks);
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case PrioritaryTypesEnum.HISTORY:
                                    // History files hold protobuf items, each prefixed with a
                                    // base-128 length. All items are read into memory, and the
                                    // Timestamp of the last item in file order is used, not a
                                    // maximum over the file; only files with the same stem are
                                    // compared by maximum.
                                    var register = Serializer.DeserializeItems<HistoryEngItem>(stream, PrefixStyle.Base128, 0).ToList();
                                    if (register != null && register.Count > 0)
                                    {
                                        long last = register[register.Count - 1].Timestamp;

                                        if (tuple.ContainsKey(fileName))
                                        {
                                            if (tuple[fileName] < last)
                                            {
                                                tuple[fileName] = last;
                                            }
                                        }
                                        else
                                        {
                                            tuple.Add(fileName, last);
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //NOTHING TO DO
            }

            return tuple;
        }

        /// <summary>
        /// Follows the same flow as UploadHistoryFile, but for .ALR pieces, which are appended to a
        /// "_redundancy" copy under the alarms folder. On success it raises HasALRFileToProcess.
        /// </summary>
        public override Task<UploadAlarmHistoryFileReply> UploadAlarmHistoryFile(UploadAlarmHistoryFileRequest request, ServerCallContext context)
        {
            bool res = false;

            try
            {
                string projDir = Paths.ProjectPath;

                if (!Directory.Exists(projDir))
                {
                    Directory.CreateDirectory(projDir);
                }

                string path = Paths.AlarmsPath;

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                string fileName = "";
                // ".alr" in any case is accepted, and the resolved target must stay inside the
                // alarms folder, otherwise HasUploaded is false.
                if (Path.GetExtension(request.FileName).ToUpper().Equals(".ALR") && IsWithinFolder(path, request.FileName))
                {
                    fileName = Path.Combine(path, request.FileName + "_redundancy");

                    if (!Directory.Exists(Path.GetDirectoryName(fileName)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                    }

                    byte[] bytes = request.FileContent.ToByteArray();
                    // The piece is appended, so repeated uploads of one name build the copy in
                    // arrival order.
                    FileStream stream = new FileStream(fileName, FileMode.Append);
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                    res = true;
                }
                else
                {
                    res = false;
                }
            }
            catch (Exception ex)
            {
                res = false;
            }

            if (res)
            {
                RedundancyHelper.HasALRFileToProcess = true;
            }

            UploadAlarmHistoryFileReply reply = new UploadAlarmHistoryFileReply
            {
                HasUploaded = res,
            };

            return Task.FromResult(reply);
        }

        /// <summary>
        /// Uses the same chunked partial stream as DownloadParcialHistoryFilesStream. Info carries
        /// the path and the bytes remaining before each chunk, and the outer loop makes a single
        /// pass.
        /// </summary>
        public override async Task DownloadAlarmFilesStream(DownloadAlarmFilesRequest request, IServerStreamWriter<DownloadAlarmFilesReply> responseStream, ServerCallContext context)
        {
            while (true)
            {
                foreach (var file in request.FilesFullNames)
                {
                    // Only files of the project's alarms folder are sent.
                    if (File.Exists(file.Key) && IsWithinFolder(Paths.AlarmsPath, file.Key))
                    {
                        var totalSize = File.ReadAllBytes(file.Key).Length;
                        var bSize = BitConverter.GetBytes(totalSize);

                        // The remaining count starts at the total size minus the requested offset
                        // and shrinks by each chunk sent.
                        var totalToDownload = totalSize - file.Value;

                        using (Stream source = File.OpenRead(file.Key))
                        {
                            source.Seek(file.Value, SeekOrigin.Begin);
                            byte[] buffer = new byte[1024 * 1024 * 100];
                            int bytesRead;

                            while ((bytesRead = source.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                byte[] actualBytes = new byte[bytesRead];
                                Array.Copy(buffer, actualBytes, bytesRead);

                                DownloadAlarmFilesReply reply = new DownloadAlarmFilesReply
                                {
                                    FileContent = Google.Protobuf.ByteString.CopyFrom(actualBytes),
                                    Info = $"{file.Key};{totalToDownload}",
                                };

                                await responseStream.WriteAsync(reply);

                                totalToDownload -= bytesRead;
                            }
                        }
                    }
                }

                return;
            }
        }

        /// <summary>
        /// Follows the same flow as the alarm upload, but for .EV event pieces, which are also kept
        /// under the alarms folder. On success it raises HasEVFileToProcess.
        /// </summary>
        public override Task<UploadEventHistoryFileReply> UploadEventHistoryFile(UploadEventHistoryFileRequest request, ServerCallContext context)
        {
            bool res = false;

            try
            {
                string projDir = Paths.ProjectPath;

                if (!Directory.Exists(projDir))
                {
                    Directory.CreateDirectory(projDir);
                }

                string path = Paths.AlarmsPath;

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                string fileName = "";
                // ".ev" in any case is accepted. The "_redundancy" target must resolve inside the
                // alarms folder, otherwise nothing is written and HasUploaded is false.
                if (Path.GetExtension(request.FileName).ToUpper().Equals(".EV") && IsWithinFolder(path, request.FileName))
                {
                    fileName = Path.Combine(path, request.FileName + "_redundancy");

                    if (!Directory.Exists(Path.GetDirectoryName(fileName)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                    }

                    byte[] bytes = request.FileContent.ToByteArray();
                    FileStream stream = new FileStream(fileName, FileMode.Append);
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                    res = true;
                }
                else
                {
                    res = false;
                }
            }
            catch (Exception ex)
            {
                res = false;
            }

            if (res)
            {
                RedundancyHelper.HasEVFileToProcess = true;
            }

            UploadEventHistoryFileReply reply = new UploadEventHistoryFileReply
            {
                HasUploaded = res,
            };

            return Task.FromResult(reply);
        }
    }
}
