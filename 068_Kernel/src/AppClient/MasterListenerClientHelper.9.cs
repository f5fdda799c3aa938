/*
 * Downloads recipe files streamed from the gRPC client and writes each one to disk, replacing any
 * file already at that path. Paths marked relative resolve under Paths.ProjectPath, while others
 * are used as given. A failure while reading the stream or writing files is logged and sets
 * FNTqKNiqCy to null. A failure outside that inner block also sets it to null, but without
 * logging.
 */
using Google.Protobuf;
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Alarm;
using Kernel.Helpers;
using Kernel.History;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.ExceptionServices;

namespace Kernel.AppClient
{
    public partial class MasterListenerClientHelper
    {
        public async void DownloadRecipeFilesStream_Handler(List<string> paths)
        {
            // much sure redundancy recipe paths same to master recipe paths
            try
            {
                using (var call = Client.DownloadRecipeFilesStream(new DownloadRecipeFilesRequest { Paths = { paths } }))
                { 
                    string path;
                    string directory;

                    try
                    {
                        await foreach (DownloadRecipeFilesReply re in call.ResponseStream.ReadAllAsync())
                        {
                            // For example, a relative "a/b.rcp" with ProjectPath "C:\P" becomes
                            // "C:\P\a\b.rcp".
                            if (re.IsRelativePath)
                                path = Path.Combine(Paths.ProjectPath, re.Path);
                            else
                                path = re.Path; 

                            if (File.Exists(path))
                                File.Delete(path);

                            directory = Path.GetDirectoryName(path);
                            // Missing parent folders are created, so FileStream can open paths in
                            // new subdirectories.
                            if (!Directory.Exists(directory))
                                Directory.CreateDirectory(directory);

                            // Each reply writes its content as a whole file, so a later reply for
                            // the same path overwrites an earlier one.
                            using (var file = new FileStream(path, FileMode.Create))
                            {
                                byte[] c = re.FileContent.ToByteArray();
                                file.Write(c, 0, c.Length);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        FNTqKNiqCy = null;
                        Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, e, "MasterListenerClientHelper.DownloadRecipeFilesStream_Handler");
                    }
                }
            }
            catch
            {
                FNTqKNiqCy = null;
            }
        }

        /// <summary>
        /// Callbacks that receive redundancy data: alarms and history grouped by string key, and
        /// events as a flat list.
        /// </summary>
        public delegate void OnProcessAlarmItemRedundancyHandler(Dictionary<string, AlarmEngItem[]> alarmItems);
        public delegate void OnProcessHistItemRedundancyHandler(Dictionary<string, HistoryItem[]> histItems);
        public delegate void OnProcessEventItemRedundancyHandler(List<EventEngItem> eventItems);
    }
}
