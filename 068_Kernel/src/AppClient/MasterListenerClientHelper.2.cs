/*
 * Wraps gRPC calls on Client for tag values, history files, proprietary file info and project
 * management, converting between plain .NET dictionaries and protobuf messages. Each public method
 * wraps its call or calls in try/catch. On any exception it sets FNTqKNiqCy to null and returns a
 * fallback (false, an empty string, an empty dictionary or an empty array) instead of throwing.
 * The static event accessors at the end maintain the shared handler field yr8q0sVGtJ with
 * lock-free updates.
 */
using Grpc.Core;
using Grpc.Net.Client;
using GrpcProto.Protos;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Kernel.AppClient
{
    public partial class MasterListenerClientHelper
    {
        /// <summary>
        /// Sends the entries in batches of blockSize, sending each batch as soon as it reaches 100
        /// entries. For 250 entries that gives calls of 100, 100 and 50. For 200 entries both calls
        /// happen inside the loop and the final check sends nothing. An empty input sends nothing.
        /// </summary>
        public void ProcessTagValues(Dictionary<string, Dictionary<string, string>> tagValues)
        {
            try
            {
                int blockSize = 100;
                int total = tagValues.Count;
                int i = 0;
                Dictionary<string, Dictionary<string, string>> items = new Dictionary<string, Dictionary<string, string>>();
                foreach (KeyValuePair<string, Dictionary<string, string>> tagValue in tagValues)
                {
                    // Starts a new dictionary when the next entry arrives after a full batch was
                    // sent, instead of clearing the one already passed to GetTagValues.
                    if(items.Count == blockSize)
                    {  items= new Dictionary<string, Dictionary<string, string>>();                     }
                    items.Add(tagValue.Key, tagValue.Value);
                    
                    if (items.Count == blockSize)
                    {
                        Client.ProcessTagValues(new ProcessTagValuesRequest() { TagValues = { GetTagValues(items) } });
                    }
                }
                // Sends the leftover partial batch; a batch of exactly blockSize was already sent
                // inside the loop.
                if (items.Count > 0 && items.Count < blockSize)
                    Client.ProcessTagValues(new ProcessTagValuesRequest() { TagValues = { GetTagValues(items) } });
            }
            catch (Exception ex)
            { 
                // A failure midway stops the remaining batches, and batches already sent stay
                // sent.
                this.FNTqKNiqCy = null;
             }
        }

        /// <summary>
        /// Builds one ListKvpStringString per outer key, holding the inner dictionary's pairs in
        /// its enumeration order; an empty inner dictionary yields an empty list.
        /// </summary>
        private Google.Protobuf.Collections.MapField<string, ListKvpStringString> GetTagValues(Dictionary<string, Dictionary<string, string>> c)
        {
            Google.Protobuf.Collections.MapField<string, ListKvpStringString> items = new Google.Protobuf.Collections.MapField<string, ListKvpStringString>();
            foreach (KeyValuePair<string, Dictionary<string, string>> tagValue in c)
            {
                ListKvpStringString kvps = new ListKvpStringString();
                foreach (KeyValuePair<string, string> kvp in tagValue.Value)
                {
                    KvpStringString kvpStringString = new KvpStringString();
                    kvpStringString.Key = kvp.Key;
                    kvpStringString.Value = kvp.Value;
                    kvps.List.Add(kvpStringString);
                }
                items.Add(tagValue.Key, kvps);
            }
            return items;
        }

        /// <summary>
        /// Returns the server's HasUploaded flag; a null fileContent returns false without making a
        /// call.
        /// </summary>
        public bool UploadHistoryFile(string projectName,string fileName, byte[] fileContent)
        {
            bool res = false;
            try
            {
                if(fileContent is not null)
                {
                    // ByteString.CopyFrom copies the bytes, so changing fileContent afterwards
                    // does not alter the request.
                    res = Client.UploadHistoryFile(new UploadHistoryFileRequest() { ProjectName = projectName, FileName = fileName, FileContent = Google.Protobuf.ByteString.CopyFrom(fileContent) }).HasUploaded;
                } 
                else
                {
                    res = false;
                }
            }
            catch 
            {
                FNTqKNiqCy = null;
                res = false;
            }
            return res;
        }

        public Dictionary<string,long> GetHistoryFilesNames(string projectName)
        {
            Dictionary<string,long> res = new Dictionary<string, long>();
            try
            {          
                // Copies the reply's map into a new dictionary; if the call fails, the empty
                // dictionary created above is returned.
                res = new Dictionary<string, long>(Client.GetHistoryFilesNames(new GetHistoryFilesNamesRequest() { ProjectName = projectName }).HistoryFilesNames);
            }
            catch
            {
                this.FNTqKNiqCy = null;
            }
            return res;
        }

        public ProprietaryInfo GetProprietaryFilesInfo()
        {
            ProprietaryInfo info = new ProprietaryInfo();
            try
            {
                var reply = Client.GetProprietaryFilesInfo(new GetProprietaryFilesInfoRequest());
                // Each of the three dictionaries falls back to empty when its reply field is null.
                // If the call throws, info is returned as first constructed, with none of these
                // properties assigned here.
                info.Alarms = reply.AlarmsItems != null ? new Dictionary<string, long>(reply.AlarmsItems) : new Dictionary<string, long>();
                info.Events = reply.EventsItems != null ? new Dictionary<string, long>(reply.EventsItems) : new Dictionary<string, long>();
                info.Histories = reply.HistoryItems != null ? new Dictionary<string, long>(reply.HistoryItems) : new Dictionary<string, long>();
            }
            catch
            {
                this.FNTqKNiqCy = null;
            }
            return info;
        }

        /// <summary>
        /// On success returns six values in the order IsAppRedundant, ProjectName, ServerIP1,
        /// ServerIP2, Port, OtherServerStatus, so callers index by that order. On failure returns a
        /// zero-length array, so checking Length tells the two cases apart.
        /// </summary>
        public object[] GetRunningProjectInfo()
        {
            object[] res = new object[6];
            try
            {
                var reply = Client.GetRunningProjectInfo(new GetRunningProjectInfoRequest());                
                res = new object[] { reply.IsAppRedundant, reply.ProjectName, reply.ServerIP1, reply.ServerIP2, reply.Port, reply.OtherServerStatus};
            }
            catch
            {
                this.FNTqKNiqCy = null;
                res = new object[0];
            }
            return res;
        }

        /// <summary>
        /// Returns an empty string on failure, which cannot be told apart from an empty project
        /// name sent by the server.
        /// </summary>
        public string GetRunningProjectName()
        {
            string res = "";
            try
            {
                res = Client.GetRunningProjectName(new GetRunningProjectNameRequest()).ProjectName;
            }
            catch
            {
                this.FNTqKNiqCy = null;
                res = "";
            }
            return res;
        }

        /// <summary>
        /// Returns true once the call completes without throwing; the reply is not inspected. A
        /// null buffer returns false without making a call.
        /// </summary>
        public bool SaveProject(byte[] buffer)
        {
            bool saved = false;
            try
            {
                if (buffer is null)
                {
                    return saved;
                }
                Client.SaveProject(new SaveProjectRequest() { ProjectBytes = Google.Protobuf.ByteString.CopyFrom(buffer) });
                saved = true;
            }
            catch
            {
                this.FNTqKNiqCy = null;
                saved = false;
            }
            return saved;            
        }

        /// <summary>
        /// Like the following void methods, gives the caller no result; a failure shows only as
        /// FNTqKNiqCy being set to null.
        /// </summary>
        public void SetProjectName(string projectName)
        {
            try
            {
                Client.SetProjectName(new SetProjectNameRequest() { ProjectName = projectName });
            }
            catch
            {
                this.FNTqKNiqCy = null;
            }
        }

        public void LoadProject()
        {
            try
            {
                Client.LoadProject(new LoadProjectRequest());
            }
            catch
            {
                this.FNTqKNiqCy = null;
            }
        }

        /// <summary>
        /// Returns an empty string on failure, the same value as an empty name from the server.
        /// </summary>
        public string GetLastProject()
        {
            string res = "";
            try
            {
               res = Client.GetLastProject(new GetLastProjectRequest()).ProjectName;
            }
            catch
            {
                this.FNTqKNiqCy = null;
                res = "";
            }
            return res;
        }

        public void SetProjectsPath(string projectsPath)
        {
            try
            {
                 Client.SetProjectsPath(new SetProjectsPathRequest() { ProjectsPath = projectsPath });
            }
            catch
            {
                 this.FNTqKNiqCy = null;
            }
        }

        public void DownloadRedundancyProject()
        {
            try
            {
                 Client.DownloadRedudancyProject(new DownloadRedudancyProjectRequest());
            }
            catch
            {
                 this.FNTqKNiqCy = null;
            }
        }

        public void RequestRedundancyProject()
        {
            try
            {
                Client.RequestRedundancyProject(new RequestRedundancyProjectRequest());
            }
            catch
            {
                this.FNTqKNiqCy = null;
            }
        }

        /// <summary>
        /// Static, so handlers are shared by every instance. Each accessor takes a snapshot of
        /// yr8q0sVGtJ, builds a new delegate from it, and publishes it with CompareExchange,
        /// retrying if another thread changed the field in between.
        /// </summary>
        public static event OnProcessHistItemRedundancyHandler OnProcessHistItemRedundancyEvent
        {
            add
            {
                OnProcessHistItemRedundancyHandler lockEventHandler2;
                OnProcessHistItemRedundancyHandler onCommandReceivedHandler = yr8q0sVGtJ;
                do
                {
                    lockEventHandler2 = onCommandReceivedHandler;
                    OnProcessHistItemRedundancyHandler combined = (OnProcessHistItemRedundancyHandler)Delegate.Combine(lockEventHandler2, value);
                    // CompareExchange returns the field's value from before the call. If that
                    // differs from the snapshot, the swap did not happen and the loop retries with
                    // the newer value.
                    onCommandReceivedHandler = System.Threading.Interlocked.CompareExchange(ref yr8q0sVGtJ, combined, lockEventHandler2);
                } while (onCommandReceivedHandler != lockEventHandler2);
            }
            remove
            {
                OnProcessHistItemRedundancyHandler lockEventHandler2;
                OnProcessHistItemRedundancyHandler onCommandReceivedHandler = yr8q0sVGtJ;
                do
                {
                    lockEventHandler2 = onCommandReceivedHandler;
                    // Delegate.Remove returns null when the last handler is removed, leaving the
                    // field null.
                    OnProcessHistItemRedundancyHandler removed = (OnProcessHistItemRedundancyHandler)Delegate.Remove(lockEventHandler2, value);
                    onCommandReceivedHandler = System.Threading.Interlocked.CompareExchange(ref yr8q0sVGtJ, removed, lockEventHandler2);
                } while (onCommandReceivedHandler != lockEventHandler2);
            }
        }
    }
}
