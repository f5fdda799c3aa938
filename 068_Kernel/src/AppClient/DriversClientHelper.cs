/*
 * Wraps the generated Drivers gRPC client in static calls that create and delete drivers, edit
 * their tag lists and headers, switch read and write triggers, and push tag integration data.
 * Every method goes through the lazily built Client property, and that cached client is the only
 * shared state, so no setup call or call order is needed. Each method copies its arguments and
 * dictionaries into a request message, sends it, and turns the reply into a bool, int, list or
 * context. When a remote call throws, the cached client is cleared so the next call opens a fresh
 * channel, and the method returns a failure value (false, -1, null or a context with Status -1)
 * instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using GrpcProto.Protos;
using static GrpcProto.Protos.Drivers;
using CreateDriverRequest = GrpcProto.Protos.CreateDriverRequest;
using GetDriverHeaderRequest = GrpcProto.Protos.GetDriverHeaderRequest;
using GetDriverTagsListRequest = GrpcProto.Protos.GetDriverTagsListRequest;
using AppendTagsRequest = GrpcProto.Protos.AppendTagsDriverRequest;
using RemoveTagsRequest = GrpcProto.Protos.RemoveTagsDriverRequest;
using SetDriverHeadersRequest = GrpcProto.Protos.SetDriverHeadersRequest;
using SetTriggerOnReadRequest = GrpcProto.Protos.SetTriggerOnReadRequest;
using SetRefreshTimeOnReadRequest = GrpcProto.Protos.SetRefreshTimeOnReadRequest;
using SetTriggerOnWriteRequest = GrpcProto.Protos.SetTriggerOnWriteRequest;
using SetTagChangedOnWriteRequest = GrpcProto.Protos.SetTagChangedOnWriteRequest;
using DeleteDriverRequest = GrpcProto.Protos.DeleteDriverRequest;
using GetOpcUaTagIntegrationContextRequest = GrpcProto.Protos.GetOpcUaTagIntegrationContextRequest;
using TagIntegrationRequest = GrpcProto.Protos.TagIntegrationRequest;
using OpcUaTagIntegrationRequest = GrpcProto.Protos.OpcUaTagIntegrationRequest;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.AppClient
{
    /// <summary>
    /// Holds only static members; being abstract, it cannot be instantiated.
    /// </summary>
    public abstract class DriversClientHelper
    {
        /// <summary>
        /// Cached client shared by every method. Null means none has been built yet, a call failed,
        /// or Close was called.
        /// </summary>
        private static DriversClient? _client;

        public static DriversClient? Client
        {
            get
            {
                // Built on first access and again after any reset. The flag passed to
                // CreateGrpcChannel is always false here.
                if (_client == null)
                    _client = new DriversClient(GrpcCertificateHelper.CreateGrpcChannel(false));
                return _client;
            }
        }

        /// <summary>
        /// Returns the server's HasCreated flag. Returns false if the call throws, including when
        /// the ten-second deadline runs out.
        /// </summary>
        public static bool Create(string channelName, string docName, string type,
            Dictionary<string, string> configurations)
        {
            try
            {
                // Flattens the key/value settings into configuration items for the repeated Config
                // field.
                var datas = ProtobufConverter.ConvertDicToConfigurationItem(configurations);
                // The getter has just assigned the client if it was null, so the null-forgiving
                // operator only silences the warning. The null headers argument sends no metadata.
                // The deadline is ten seconds from now; once it passes the call throws and lands
                // in the catch.
                var reply = Client!.CreateDriver(
                    new CreateDriverRequest
                    {
                        ChannelName = channelName,
                        DocName = docName,
                        Type = type,
                        Config = {datas}
                    },
                    null, DateTime.UtcNow.AddMilliseconds(10000));
                return reply.HasCreated;
            }
            catch (Exception ex)
            {
                // Dropping the client makes the next access to Client build a new channel instead
                // of reusing the one that just failed.
                _client = null;
                Logger.Log(LogLevel.MessageSeverity.CriticalError, ex, "DriversClientHelper.Create");
                return false;
            }
        }

        /// <summary>
        /// Returns the server's HasDeleted flag, or false on any exception or timeout.
        /// </summary>
        public static bool Delete(string docName, string type)
        {
            try
            {
                var reply = Client!.DeleteDriver(new DeleteDriverRequest
                {
                    DocName = docName,
                    Type = type
                }, null, DateTime.UtcNow.AddMilliseconds(10000));

                // The server's HasDeleted flag decides the result, so false can mean either a
                // server refusal or a local failure.
                return reply.HasDeleted;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(LogLevel.MessageSeverity.CriticalError, ex, "DriversClientHelper.Delete");
                return false;
            }
        }

        // AppendTagsQuiet

        public static bool AppendTagsQuiet(string docName, string type,
            Dictionary<string, Dictionary<string, string>> configurations, bool overwrite = false)
        {
            // Sends the same request as AppendTags, but the catch below neither logs nor rethrows.
            // Only the false result signals a failure.
            try
            {
                // A null map is replaced by an empty one, so the converter always receives a map
                // and the request then carries no tag entries.
                if (configurations == null)
                    configurations = new Dictionary<string, Dictionary<string, string>>();

                // Converts the nested map into the repeated Config entries of the request.
                var datas = ProtobufConverter.ConvertDicToAppendTagsDriverProto(configurations);
                // Overwrite is forwarded as given. When the caller omits it, the default false is
                // sent.
                var reply = Client!.AppendTagsDriver(new AppendTagsRequest
                {
                    DocName = docName,
                    Type = type,
                    Config = {datas},
                    Overwrite = overwrite
                }, null, DateTime.UtcNow.AddMilliseconds(10000));

                return reply.HasAppended;
            }
            catch
            {
                // The exception is dropped without a log entry, but the client is still reset like
                // in the other methods.
                _client = null;
                return false;
            }
        }

        // AppendTags

        public static bool AppendTags(string docName, string type,
            Dictionary<string, Dictionary<string, string>> configurations, bool overwrite = false)
        {
            // Same flow as AppendTagsQuiet, except that the catch logs the exception as a critical
            // error.
            try
            {
                // A null map becomes empty here too, so the request is still sent with no tag
                // entries.
                if (configurations == null)
                    configurations = new Dictionary<string, Dictionary<string, string>>();

                var datas = ProtobufConverter.ConvertDicToAppendTagsDriverProto(configurations);
                var reply = Client!.AppendTagsDriver(new AppendTagsRequest
                {
                    DocName = docName,
                    Type = type,
                    Config = {datas},
                    Overwrite = overwrite
                }, null, DateTime.UtcNow.AddMilliseconds(10000));

                return reply.HasAppended;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(LogLevel.MessageSeverity.CriticalError, ex, "DriversClientHelper.AppendTags");
                return false;
            }
        }

        // RemoveTags

        public static bool RemoveTags(string docName, string type, List<string> tags)
        {
            try
            {
                // The collection initializer adds every item of tags to the repeated Tags field. A
                // null list throws in protobuf, and the catch turns that into false.
                var reply = Client!.RemoveTagsDriver(new RemoveTagsRequest
                {
                    DocName = docName,
                    Type = type,
                    Tags =
                    {
                        tags
                    }
                }, null, DateTime.UtcNow.AddMilliseconds(10000));
                return reply.HasRemoved;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(LogLevel.MessageSeverity.CriticalError, ex, "DriversClientHelper.RemoveTags");
                return false;
            }
        }

        /* DRIVERS KERNEL ACCESS FUNCTIONS */

        public static bool SetTriggerOnRead(string docName, string type, bool enable, string tag)
        {
            try
            {
                // Protobuf string fields reject null, so a null tag is sent as an empty string
                // rather than throwing.
                var reply = Client!.SetTriggerOnRead(new SetTriggerOnReadRequest
                {
                    DocName = docName,
                    Type = type,
                    Enable = enable,
                    Tag = tag ?? ""
                }, null, DateTime.UtcNow.AddMilliseconds(10000));
                return reply.HasSetted;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(LogLevel.MessageSeverity.CriticalError, ex, "DriversClientHelper.SetTriggerOnRead");
                return false;
            }
        }

        public static bool SetRefreshTimeOnRead(string docName, string type, bool enable, int time)
        {
            try
            {
                // Time is forwarded unchecked, so zero or negative values reach the server as they
                // are.
                var reply = Client!.SetRefreshTimeOnRead(new SetRefreshTimeOnReadRequest
                {
                    DocName = docName,
                    Type = type,
                    Enable = enable,
                    Time = time
                }, null, DateTime.UtcNow.AddMilliseconds(10000));

                return reply.HasSetted;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(LogLevel.MessageSeverity.CriticalError, ex, "DriversClientHelper.SetRefreshTimeOnRead");
                return false;
            }
        }

        public static bool SetTriggerOnWrite(string docName, string type, bool enable, string tag)
        {
            try
            {
                // As in SetTriggerOnRead, a null tag is sent as an empty string because protobuf
                // strings cannot be null.
                var reply = Client!.SetTriggerOnWrite(new SetTriggerOnWriteRequest
                {
                    DocName = docName,
                    Type = type,
                    Enable = enable,
                    Tag = tag ?? ""
                }, null, DateTime.UtcNow.AddMilliseconds(10000));

                return reply.HasSetted;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(LogLevel.MessageSeverity.CriticalError, ex, "DriversClientHelper.SetTriggerOnWrite");
                return false;
            }
        }

        public static bool SetTagChangedOnWrite(string docName, string type, bool enable)
        {
            try
            {
                // Carries only the flag and no tag, unlike the two trigger setters.
                var reply = Client!.SetTagChangedOnWrite(new SetTagChangedOnWriteRequest
                {
                    DocName = docName,
                    Type = type,
                    Enable = enable
                }, null, DateTime.UtcNow.AddMilliseconds(10000));

                return reply.HasSetted;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(LogLevel.MessageSeverity.CriticalError, ex, "DriversClientHelper.SetTagChangedOnWrite");
                return false;
            }
        }

        public static List<string>? GetDriverHeader(string docName, string type)
        {
            try
            {
                // Unlike the write calls, no deadline is passed, so this call is not cut off after
                // ten seconds.
                var reply = Client!.GetDriverHeader(new GetDriverHeaderRequest
                {
                    DocName = docName,
                    Type = type
                });
                // Copies the repeated field into a new list. An empty header gives an empty list,
                // while null comes only from the catch.
                return reply.Header.ToList();
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(LogLevel.MessageSeverity.CriticalError, ex, "DriversClientHelper.GetDriverHeader");
                return null;
            }
        }

        public static List<string>? GetDriverTagsList(string docName, string type)
        {
            try
            {
                // No deadline is given here either, so only the channel's own limits bound the
                // wait.
                var reply = Client!.GetDriverTagsList(new GetDriverTagsListRequest
                {
                    DocName = docName,
                    Type = type
                });

                // An empty list means the server sent no tags; null means the call failed.
                return reply.Tags.ToList();
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(LogLevel.MessageSeverity.CriticalError, ex, "DriversClientHelper.GetDriverTagsList");
                return null;
            }
        }

        public static int SetDriverHeaders(string docName, string type, Dictionary<string, string> dic)
        {
            try
            {
                // Same dictionary-to-configuration-item conversion as in Create, here filling the
                // Infos field.
                var infos = ProtobufConverter.ConvertDicToConfigurationItem(dic);
                var reply = Client!.SetDriverHeaders(new SetDriverHeadersRequest
                {
                    DocName = docName,
                    Type = type,
                    Infos =
                    {
                        infos
                    }
                });
                // Returns the server's status code unchanged; -1 is produced below for failures on
                // this side.
                return reply.Status;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(LogLevel.MessageSeverity.CriticalError, ex, "DriversClientHelper.SetDriverHeaders");
                return -1;
            }
        }

        public static OpcUaTagIntegrationContext? GetOpcUaTagIntegrationContext(string docName, string type)
        {
            try
            {
                // Null names are sent as empty strings because protobuf string fields reject null.
                // This call again uses a ten-second deadline.
                var reply = Client!.GetOpcUaTagIntegrationContext(
                    new GetOpcUaTagIntegrationContextRequest
                    {
                        DocName = docName ?? string.Empty,
                        Type = type ?? string.Empty
                    },
                    null,
                    DateTime.UtcNow.AddMilliseconds(10000));

                // Copies the reply field by field into the helper's context type. DocumentPath is
                // not taken from the reply and is always empty here.
                return new OpcUaTagIntegrationContext
                {
                    Status = reply.Status,
                    DocumentName = reply.DocumentName,
                    DocumentPath = string.Empty,
                    DocumentGroup = reply.DocumentGroup,
                    Target = reply.Target,
                    Port = reply.Port,
                    ServerName = reply.ServerName,
                    IsAnonymous = reply.IsAnonymous,
                    Username = reply.Username,
                    Password = reply.Password,
                    SecurityMode = reply.SecurityMode,
                    SecurityPolicy = reply.SecurityPolicy
                };
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(LogLevel.MessageSeverity.CriticalError, ex, "DriversClientHelper.GetOpcUaTagIntegrationContext");
                // Failure returns a context with Status -1 rather than null, so callers get an
                // object on both paths and must check Status.
                return new OpcUaTagIntegrationContext { Status = -1 };
            }
        }

        public static int TagIntegration(
            string tagDocument,
            List<Kernel.Helpers.Drivers.TagIntegrationItem> tags,
            string driverDocument,
            string? driverName = null,
            string? driverType = null,
            List<Kernel.Helpers.Drivers.TagIntegrationItem>? parentTags = null,
            List<Kernel.Helpers.Drivers.TagIntegrationDataTypeDefinition>? dataTypeDefinitions = null)
        {
            try
            {
                // Conversions run before the client is touched, so an exception thrown here is
                // logged and returns -1 without contacting the server.
                var itemsProto = ProtobufConverter.ConvertToTagIntegrationItems(tags);
                // A null parentTags becomes an empty list before conversion. tags and
                // dataTypeDefinitions are handed to the converter as given.
                var parentItemsProto = ProtobufConverter.ConvertToTagIntegrationItems(parentTags ?? new List<Kernel.Helpers.Drivers.TagIntegrationItem>());
                var typesProto = ProtobufConverter.ConvertToTagIntegrationDataTypeDefinitions(dataTypeDefinitions);

                // driverDocument goes into DriverPath, and a null driverName or driverType becomes
                // an empty string. No deadline is passed.
                var reply = Client!.TagIntegration(
                    new TagIntegrationRequest
                    {
                        TagDocument = tagDocument,
                        Items = { itemsProto },
                        DriverPath = driverDocument,
                        DriverName = driverName ?? string.Empty,
                        DriverType = driverType ?? string.Empty,
                        ParentItems = { parentItemsProto },
                        DataTypeDefinitions = { typesProto }
                    });

                return reply.Status;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(LogLevel.MessageSeverity.CriticalError, ex, "DriversClientHelper.TagIntegration");
                return -1;
            }
        }

        public static int OpcUaTagIntegration(
            string tagDocument,
            IEnumerable<Kernel.Helpers.Drivers.TagIntegrationOpcUaItem> tags,
            string documentPath,
            string documentName,
            string documentType,
            IEnumerable<Kernel.Helpers.Drivers.TagIntegrationOpcUaItem> parentTags,
            IEnumerable<Kernel.Helpers.Drivers.TagIntegrationDataTypeDefinition> dataTypeDefinitions)
        {
            try
            {
                // All three sequences are converted before the call, so an exception in any
                // converter skips the request and returns -1.
                var itemsProto = ProtobufConverter.ConvertToTagIntegrationOpcUaItems(tags);
                var parentItemsProto = ProtobufConverter.ConvertToTagIntegrationOpcUaItems(parentTags);
                var typesProto = ProtobufConverter.ConvertToTagIntegrationDataTypeDefinitions(dataTypeDefinitions);

                // Each null string argument is sent as empty, since protobuf strings cannot be
                // null. The item sequences are added without null substitution. No deadline is
                // passed.
                var reply = Client!.OpcUaTagIntegration(
                    new OpcUaTagIntegrationRequest
                    {
                        TagDocument = tagDocument ?? string.Empty,
                        DocumentPath = documentPath ?? string.Empty,
                        DocumentName = documentName ?? string.Empty,
                        DocumentType = documentType ?? string.Empty,
                        Items = { itemsProto },
                        ParentItems = { parentItemsProto },
                        DataTypeDefinitions = { typesProto }
                    });

                // The server's status is returned as is; -1 marks a failure caught on this side.
                return reply.Status;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(LogLevel.MessageSeverity.CriticalError, ex, "DriversClientHelper.OpcUaTagIntegration");
                return -1;
            }
        }

        /// <summary>
        /// Only clears the cached reference. The next access to Client builds a new client and
        /// channel.
        /// </summary>
        public static void Close()
        {
            _client = null;
        }
    }
}
