/*
 * Wraps the calls of a gRPC Drivers service in static methods that create and delete drivers,
 * change their tags, triggers, refresh time and headers, read their header and tag lists, and push
 * tags into a tag document. Each method builds a request from its arguments and sends it through
 * the shared Client property. ProtobufConverter helpers turn dictionaries or item lists into
 * repeated message fields. Client lazily builds one DriversClient over a channel from
 * CreateGrpcChannel and keeps it in a static field. Each catch block clears that field, so the
 * call after a failure, including a passed deadline, opens a fresh channel, and Close does the
 * same on request. Caught failures come back as false, null or -1 instead of being rethrown.
 */
namespace Kernel.AppClient
{
    using ConfigSuite;
    using static ConfigSuite.ProjectSettings;
    using GrpcProto.Protos;
    using Kernel.Helpers;
    using Kernel.Helpers.Drivers;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using static Kernel.Helpers.ProtobufConverter;
    using static Kernel.Helpers.GrpcCertificateHelper;

    /// <summary>
    /// Class to create connection via Grpc with Drivers server.
    /// </summary>
    public abstract class DriversClientHelper
    {
        #region Attributes

        /// <summary>
        /// Grpc channel to communicate with server.
        /// </summary>
        private static Drivers.DriversClient _client;

        #endregion

        #region Properties

        /// <summary>
        /// Shared client for every method in this class. The first read builds a new DriversClient
        /// over CreateGrpcChannel(false), and so does the first read after a catch block or Close
        /// has cleared _client. Later reads return the same instance until it is cleared again.
        /// </summary>
        public static Drivers.DriversClient Client
        {
            get
            {
                // A null field is the only signal to reconnect. _client is private and is set to
                // null only by the catch blocks and Close.
                if (_client == null)
                    _client = new Drivers.DriversClient(CreateGrpcChannel(false));

                return _client;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Create a Driver from specified configuration.
        /// </summary>
        /// <param name="channelName">Channel name.</param>
        /// <param name="docName">Document name.</param>
        /// <param name="type">Type</param>
        /// <param name="configurations">Driver configuration.</param>
        /// <returns>True if created.</returns>
        public static bool Create(string channelName, string docName, string type, Dictionary<string, string> configurations)
        {
            // The dictionary is converted inside the try, so any exception from the conversion is
            // logged and turned into false just like an RPC error.
            try
            {
                var configurationItems = ConvertDicToConfigurationItem(configurations);
                // Config is a repeated field, so the collection initializer appends every
                // converted item. The deadline is ten seconds from now in UTC; if the server has
                // not answered by then the call throws and the method returns false. On success
                // the result is the server's HasCreated flag, so false can mean either a refusal
                // or a failure.
                return Client.CreateDriver(
                        new CreateDriverRequest()
                        {
                            ChannelName = channelName,
                            DocName = docName,
                            Type = type,
                            Config = { configurationItems }
                        },
                        deadline: DateTime.UtcNow.AddMilliseconds(10000)
                    ).HasCreated
                    ;
            }
            catch (Exception ex)
            {
                // Dropping the cached client makes the next call to any method here build a new
                // channel instead of reusing the one that just failed.
                _client = null;
                Logger.Log(LogLevel.MessageSeverity.Warning, ex, "DriversClientHelper.Create");
                return false;
            }
        }

        /// <summary>
        /// Delete drivers.
        /// </summary>
        /// <param name="docName">Document name</param>
        /// <param name="type">Type</param>
        /// <returns>True if deleted.</returns>
        public static bool Delete(string docName, string type)
        {
            // Starts false so that only a completed reply can make the result true.
            bool hasDeleted = false;
            try
            {
                hasDeleted =
                    Client.DeleteDriver(
                        new DeleteDriverRequest()
                        {
                            DocName = docName,
                            Type = type
                        },
                        deadline: DateTime.UtcNow.AddMilliseconds(10000)
                    ).HasDeleted
                    ;

            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(LogLevel.MessageSeverity.Warning, ex, "DriversClientHelper.Delete");
                hasDeleted = false;
            }

            // Holds the server's HasDeleted on success, or false after a caught exception.
            return hasDeleted;
        }

        /// <summary>
        /// Append tags to driver without any feedback.
        /// </summary>
        /// <param name="docName">DocumentoName</param>
        /// <param name="type">Type</param>
        /// <param name="configurations">Tags to append.</param>
        /// <returns>True if appended.</returns>
        public static bool AppendTagsQuiet(string docName, string type, Dictionary<string, Dictionary<string, string>> configurations, bool overwrite = false)
        {
            // Sends the same request as AppendTags, but the bare catch logs nothing, so a failure
            // shows only as a false result.
            try
            {
                // A null argument is replaced with an empty map, so the converter never receives
                // null and the request goes out with no tag entries.
                configurations ??= new Dictionary<string, Dictionary<string, string>>();
                var configurationItems = ConvertDicToAppendTagsDriverProto(configurations);
                // The overwrite flag, false by default, is passed to the server unchanged; the
                // reply's HasAppended becomes the result.
                return Client.AppendTagsDriver(
                        new AppendTagsDriverRequest()
                        {
                            DocName = docName,
                            Type = type,
                            Config = { configurationItems },
                            Overwrite = overwrite
                        },
                        deadline: DateTime.UtcNow.AddMilliseconds(10000)
                    ).HasAppended
                    ;
            }
            catch
            {
                // The client is still discarded, so even a silent failure forces a reconnect on
                // the next call.
                _client = null;
                return false;
            }
        }

        /// <summary>
        /// Append tags to driver.
        /// </summary>
        /// <param name="docName">Document name</param>
        /// <param name="type">Type</param>
        /// <param name="configurations">List of configurations</param>
        /// <returns>True if appended.</returns>
        public static bool AppendTags(string docName, string type, Dictionary<string, Dictionary<string, string>> configurations, bool overwrite = false)
        {
            try
            {
                // Same null guard as AppendTagsQuiet: a missing map becomes an empty one before
                // conversion.
                configurations ??= new Dictionary<string, Dictionary<string, string>>();
                var configurationItems = ConvertDicToAppendTagsDriverProto(configurations);
                // ConvertDicToAppendTagsDriverProto turns the nested dictionary into the repeated
                // Config items. The ten-second deadline bounds the wait, and a timeout lands in
                // the catch below.
                return Client.AppendTagsDriver(
                        new AppendTagsDriverRequest()
                        {
                            DocName = docName,
                            Type = type,
                            Config = { configurationItems },
                            Overwrite = overwrite
                        },
                        deadline: DateTime.UtcNow.AddMilliseconds(10000)
                    ).HasAppended
                    ;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(LogLevel.MessageSeverity.Warning, ex, "DriversClientHelper.AppendTags");
                return false;
            }
        }

        /// <summary>
        /// Remove tags from driver.
        /// </summary>
        /// <param name="docName">Document name.</param>
        /// <param name="type">Type</param>
        /// <param name="tags">List of tags</param>
        /// <returns>True if removed.</returns>
        public static bool RemoveTags(string docName, string type, List<string> tags)
        {
            try
            {
                // The tag list is appended to the repeated Tags field inside the try. A null list
                // makes that append throw, which the catch turns into false.
                return Client.RemoveTagsDriver(
                        new RemoveTagsDriverRequest()
                        {
                            DocName = docName,
                            Type = type,
                            Tags = { tags }
                        },
                        deadline: DateTime.UtcNow.AddMilliseconds(10000)
                    ).HasRemoved
                    ;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(LogLevel.MessageSeverity.Warning, ex, "DriversClientHelper.RemoveTags");
                return false;
            }
        }

        /// <summary>
        /// Enable or disable driver triggers on read.
        /// </summary>
        /// <param name="docName">Document name.</param>
        /// <param name="type">Type</param>
        /// <param name="enable">True to enable.</param>
        /// <param name="tag">Tag (empty for all).</param>
        /// <returns>True if successfull.</returns>
        public static bool SetTriggerOnRead(string docName, string type, bool enable, string tag)
        {
            // Starts false so that only a completed reply can report success.
            bool hasSetted = false;
            try
            {
                // Protobuf string fields reject null, so a null tag is sent as the empty string
                // instead of throwing during request construction.
                hasSetted = Client.SetTriggerOnRead(
                        new SetTriggerOnReadRequest()
                        {
                            DocName = docName,
                            Type = type,
                            Enable = enable,
                            Tag = tag ?? ""
                        },
                        deadline: DateTime.UtcNow.AddMilliseconds(10000)
                    ).HasSetted
                    ;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(LogLevel.MessageSeverity.Warning, ex, "DriversClientHelper.SetTriggerOnRead");
                hasSetted = false;
            }

            return hasSetted;
        }

        /// <summary>
        /// Enable or disable driver refresh time on read.
        /// </summary>
        /// <param name="docName">Document name.</param>
        /// <param name="type">Type</param>
        /// <param name="enable">True to enable.</param>
        /// <param name="time">Refresh time.</param>
        /// <returns>True if successfull.</returns>
        public static bool SetRefreshTimeOnRead(string docName, string type, bool enable, int time)
        {
            try
            {
                // Time is sent as given with no check on this side, so zero or negative values
                // reach the server unchanged.
                return Client.SetRefreshTimeOnRead(
                        new SetRefreshTimeOnReadRequest()
                        {
                            DocName = docName,
                            Type = type,
                            Enable = enable,
                            Time = time
                        },
                        deadline: DateTime.UtcNow.AddMilliseconds(10000)
                    ).HasSetted
                    ;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(LogLevel.MessageSeverity.Warning, ex, "DriversClientHelper.SetRefreshTimeOnRead");
                return false;
            }
        }

        /// <summary>
        /// Enable or disable driver triggers on write.
        /// </summary>
        /// <param name="docName">Document name.</param>
        /// <param name="type">Type</param>
        /// <param name="enable">True to enable.</param>
        /// <param name="tag">Tag (empty for all).</param>
        /// <returns>True if successfull.</returns>
        public static bool SetTriggerOnWrite(string docName, string type, bool enable, string tag)
        {
            // Starts false so that only a completed reply can report success.
            bool hasSetted = false;
            try
            {
                // Mirrors SetTriggerOnRead with the write request, and the same null-to-empty rule
                // applies to the tag.
                hasSetted = Client.SetTriggerOnWrite(
                        new SetTriggerOnWriteRequest()
                        {
                            DocName = docName,
                            Type = type,
                            Enable = enable,
                            Tag = tag ?? ""
                        },
                        deadline: DateTime.UtcNow.AddMilliseconds(10000)
                    ).HasSetted
                    ;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(LogLevel.MessageSeverity.Warning, ex, "DriversClientHelper.SetTriggerOnWrite");
                hasSetted = false;
            }
            return hasSetted;
        }

        /// <summary>
        /// Enable or disable tag triggers on write.
        /// </summary>
        /// <param name="docName">Document name.</param>
        /// <param name="type">Type</param>
        /// <param name="enable">True to enable.</param>
        /// <returns>True if successfull.</returns>
        public static bool SetTagChangedOnWrite(string docName, string type, bool enable)
        {
            bool hasSetted = false;
            try
            {
                // This request carries no tag field, only the document, the type and the enable
                // flag.
                hasSetted = Client.SetTagChangedOnWrite(
                        new SetTagChangedOnWriteRequest()
                        {
                            DocName = docName,
                            Type = type,
                            Enable = enable
                        },
                        deadline: DateTime.UtcNow.AddMilliseconds(10000)
                    ).HasSetted
                    ;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(LogLevel.MessageSeverity.Warning, ex, "DriversClientHelper.SetTagChangedOnWrite");
                hasSetted = false;
            }
            return hasSetted;
        }
        /// <summary>
        /// Get Driver Header
        /// </summary>
        /// <param name="docName">Document name.</param>
        /// <param name="type">Type</param>
        /// <returns>Header list, null on failure.</returns>
        public static List<string> GetDriverHeader(string docName, string type)
        {
            try
            {
                // No deadline is passed here, unlike the ten-second calls above. The repeated
                // Header field is copied into a new List, so callers can change it without
                // touching the reply.
                return
                    Client.GetDriverHeader(
                        new GetDriverHeaderRequest()
                        {
                            DocName = docName,
                            Type = type
                        }
                    ).Header.ToList()
                    ;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(LogLevel.MessageSeverity.Warning, ex, "DriversClientHelper.GetDriverHeader");
                // Failure is null rather than an empty list, so callers must check for null to
                // tell a failed call from a driver with no header entries.
                return null;
            }
        }

        /// <summary>
        /// Get driver tags list
        /// </summary>
        /// <param name="docName">Document name.</param>
        /// <param name="type">Type</param>
        /// <returns>Tags list, null on failure.</returns>
        public static List<string> GetDriverTagsList(string docName, string type)
        {
            try
            {
                // Follows the GetDriverHeader pattern: no deadline, the tags are copied into a new
                // list, and a failure returns null.
                return
                    Client.GetDriverTagsList(
                        new GetDriverTagsListRequest()
                        {
                            DocName = docName,
                            Type = type
                        }
                    ).Tags.ToList()
                    ;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(LogLevel.MessageSeverity.Warning, ex, "DriversClientHelper.GetDriverTagsList");
                return null;
            }
        }
        
        /// <summary>
        /// Set driver headers.
        /// </summary>
        /// <param name="docName">Document name.</param>
        /// <param name="type">Type</param>
        /// <param name="dic">Header values.</param>
        /// <returns>Status, -1 on failure.</returns>
        public static int SetDriverHeaders(string docName, string type, Dictionary<string, string> dic)
        {
            try
            {
                // The header dictionary goes through the same converter Create uses for its
                // configuration, and it is converted inside the try so conversion errors also
                // return -1.
                var configurationItems = ConvertDicToConfigurationItem(dic);
                // Returns the server's integer Status as is; -1 is the value this method itself
                // uses for a caught failure. No deadline is set on this call.
                return Client.SetDriverHeaders(
                        new SetDriverHeadersRequest()
                        {
                            DocName = docName,
                            Type = type,
                            Infos = { configurationItems }
                        }
                    ).Status
                    ;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(LogLevel.MessageSeverity.Warning, ex, "DriversClientHelper.SetDriverHeaders");
                return -1;
            }
        }

        /// <summary>
        /// Integrate driver tags to tags database
        /// </summary>
        /// <param name="tagDocument">Tag document.</param>
        /// <param name="tags">Tags to integrate.</param>
        /// <param name="driverDocument">Driver document.</param>
        /// <returns>Status, -1 on failure.</returns>
        public static int TagIntegration(string tagDocument, List<Kernel.Helpers.Drivers.TagIntegrationItem> tags, string driverDocument)
        {
            try
            {
                // Converts the helper-side TagIntegrationItem list into protobuf items inside the
                // try, so a conversion exception also yields -1.
                var tagsIntegrationItems = ConvertToTagIntegrationItems(tags);
                // The driverDocument argument travels in the DriverPath field of the request, and
                // no deadline is set.
                return Client.TagIntegration(
                        new TagIntegrationRequest()
                        {
                            TagDocument = tagDocument,
                            Items = { tagsIntegrationItems },
                            DriverPath = driverDocument
                        }
                    ).Status
                    ;
            }
            catch (Exception ex)
            {
                _client = null;
                Logger.Log(LogLevel.MessageSeverity.Warning, ex, "DriversClientHelper.TagIntegration");
                return -1;
            }
        }

        /// <summary>
        /// Close Grpc Channel.
        /// </summary>
        public static void Close()
        {
            // Only the cached reference is cleared, and the next access to Client creates a new
            // client and channel.
            _client = null;
        }

        #endregion
    }
}
