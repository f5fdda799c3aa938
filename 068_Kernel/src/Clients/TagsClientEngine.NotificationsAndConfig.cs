/*
 * Wraps calls to the tags server for creating and deleting notifications, listing viewer tags, and
 * reading or writing alarm configuration and history-saving settings. Each method first checks
 * IsTagsServerNull, builds one request, and returns a field of the reply. Any exception is
 * swallowed and turned into a failure value: -1, false, null or an empty list, depending on the
 * method. A nested disposable scope calls ExitScope on the engine once when it is disposed.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using static Grpc.Core.Metadata;
using static Kernel.Helpers.Constants;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Clients
{
    public partial class TagsClientEngine : AbstractEngine
    {
        /// <summary>
        /// Returns the reply's Error code from the server, or -1 when no server is connected or any
        /// exception occurs. A null groupName makes Any throw, which the catch also turns into -1.
        /// </summary>
        public int CreateNotification(string groupName, string alias, Dictionary<string, string> properties)
        {
            try
            {
                // Invalid characters in the group name are only logged; the request is still sent
                // to the server with the same name.
                if (groupName.Any(c => InvalidFolderChars.Contains(c)))
                {
                    String message = string.Format(StringTable.SVTags_Exception_InvalidCharacteres, "group name", "SVTags.CreateNotification");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.FunctionLibrary, message);
                }
                if (!IsTagsServerNull)
                {
                    var reply = tagsServer.CreateNotification(new CreateNotificationRequest
                    {
                        GroupName = groupName,
                        Alias = alias,
                        Properties = { properties }
                    });

                    return reply.Error;
                }
            }
            catch
            {
            }
            return -1;
        }

        /// <summary>
        /// Same contract as CreateNotification: the server's Error code, or -1 when there is no
        /// server or a call fails. Invalid group names are logged, not rejected.
        /// </summary>
        public int DeleteNotification(string groupName, string alias)
        {
            try
            {
                if (groupName.Any(c => InvalidFolderChars.Contains(c)))
                {
                    String message = string.Format(StringTable.SVTags_Exception_InvalidCharacteres, "group name", "SVTags.DeleteNotification");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.FunctionLibrary, message);
                }
                if (!IsTagsServerNull)
                {
                    var reply = tagsServer.DeleteNotification(new DeleteNotificationRequest
                    {
                        GroupName = groupName,
                        Alias = alias
                    });
                    return reply.Error;
                }
            }
            catch
            {
            }
            return -1;
        }

        /// <summary>
        /// The retentives list is appended to rather than replaced, so entries already in the
        /// caller's list stay. A null list skips that step and only the tag names are returned.
        /// </summary>
        public List<string> GetViewerTags(ref List<string> retentives)
        {
            try
            {
                if (!IsTagsServerNull)
                {
                    var reply = tagsServer.GetViewerTags(new GetViewerTagsRequest { });
                    if (retentives != null)
                        retentives.AddRange(reply.Retentives.ToList());
                    return reply.Tags.ToList();
                }
            }
            catch
            {
            }
            // Failure and "no tags" both yield an empty list, so callers cannot tell them apart
            // from the result alone.
            return new List<string>();
        }

        /// <summary>
        /// Returns null when there is no server, the reply reports an error, the reply has no
        /// config, or an exception occurs. Callers must null-check before use.
        /// </summary>
        public List<string> GetAlarmConfig(string docName)
        {
            try
            {
                if (!IsTagsServerNull)
                {
                    var reply = tagsServer.GetAlarmConfig(new GetAlarmConfigRequest { DocName = docName });
                    if (!reply.HasError)
                        return reply.Config != null ? reply.Config.ToList<string>() : null;
                }
            }
            catch (Exception)
            {

            }

            return null;
        }

        /// <summary>
        /// True only when the server replies with Ok set. No server or any exception gives false.
        /// </summary>
        public bool SetAlarmConfig(string docName, int saveType, string connItem, int formattedTs)
        {
            try
            {
                if (!IsTagsServerNull)
                {
                    var reply = tagsServer.SetAlarmConfig(new SetAlarmConfigRequest
                    {
                        DocName = docName,
                        SaveType = saveType,
                        ConnItem = connItem,
                        FormattedTs = formattedTs
                    });
                    return reply.Ok;
                }
            }
            catch (Exception)
            {

            }

            return false;
        }

        /// <summary>
        /// Works like GetAlarmConfig but is keyed by tag name. Null covers every failure case as
        /// well as a missing config.
        /// </summary>
        public List<string> GetSaveHist(string tagName)
        {
            try
            {
                if (!IsTagsServerNull)
                {
                    var reply = tagsServer.GetSaveHist(new GetSaveHistRequest { TagName = tagName });
                    if (!reply.HasError)
                        return reply.Config != null ? reply.Config.ToList() : null;
                }
            }
            catch (Exception)
            {

            }

            return null;
        }

        /// <summary>
        /// Returns the reply's Ok flag. It falls back to false when no server is connected or the
        /// call throws.
        /// </summary>
        public bool SetSaveHist(string tagName, bool saveAlarmHist, int daysToKeep)
        {
            try
            {
                if (!IsTagsServerNull)
                {
                    var reply = tagsServer.SetSaveHist(new SetSaveHistRequest
                    {
                        TagName = tagName,
                        SaveAlarmHist = saveAlarmHist,
                        DaysToKeep = daysToKeep
                    });
                    return reply.Ok;
                }
            }
            catch (Exception)
            {

            }

            return false;
        }

        /// <summary>
        /// Ties the engine's ExitScope to a using block, so leaving the block ends the scope even
        /// when an exception escapes.
        /// </summary>
        private sealed class EngineScope : IDisposable
        {
            private TagsClientEngine engine;

            public EngineScope(TagsClientEngine engine)
            {
                this.engine = engine;
            }

            public void Dispose()
            {
                // Exchange swaps the reference to null atomically. Only the first of repeated or
                // concurrent Dispose calls gets the engine back and calls ExitScope; later calls
                // see null and do nothing.
                TagsClientEngine current = Interlocked.Exchange(ref engine, null);
                if (current != null)
                    current.ExitScope();
            }
        }
    }
}
