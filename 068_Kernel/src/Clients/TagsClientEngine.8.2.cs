/*
 * Fetches tag data from a remote tags service through a gRPC client and turns the replies into
 * local types. The two bulk methods follow a three-step session: an Initialize call returns a
 * numeric id, repeated Read or Consume calls with that id return chunks that are gathered into one
 * memory stream until an empty reply comes, then the stream is deserialized with protobuf-net and
 * a Finalize call closes the session. The string methods make a single call each and return one
 * field of the reply. Every method checks IsServiceSuspended first and skips the remote call when
 * it reports true.
 */
using Google.Protobuf;
using ProtoBuf;
using System;
using System.IO;

using GrpcProto.Protos;
using ServiceCommonTypes.Tags;

namespace Kernel.Clients
{
    public partial class TagsClientEngine : Engine.AbstractEngine
    {

        /// <summary>
        /// Returns null when the service is suspended, when the server returns a negative id, or
        /// when reading or deserializing throws; those exceptions are logged as warnings and not
        /// rethrown.
        /// </summary>
        public ChangedItemWithTypeServer[] GetPropertyFromTags(string[] tagNames, byte[] properties)
        {

            ChangedItemWithTypeServer[] ret = null;
            if (IsServiceSuspended()) return ret;

            long token = -1;
            // Each call here carries a deadline of 60 seconds from the current UTC time as its
            // third argument.
            token = _client.InitializeGetPropertyFromTags(
                new InitializeGetPropertyFromTagsRequest
                {
                    TagNames = { tagNames },
                    Properties = Google.Protobuf.ByteString.CopyFrom(properties)
                }, null,
                DateTime.UtcNow.AddMilliseconds(60000)
            ).Id;

            // A negative id means no session was opened, so the method returns before the try
            // block and no Finalize call is made.
            if (token < 0)
            {
                return ret;
            }


            MemoryStream ms = null;
            try
            {
                ms = new MemoryStream();
                while (true)
                {
                    var reply = _client.ReadGetPropertiesFromTags(
                        new ReadGetPropertiesFromTagsRequest { Id = token },
                        null,
                        DateTime.UtcNow.AddMilliseconds(60000)
                    );
                    byte[] b = null;

                    // A reply without FileBytes leaves b null, which ends the loop just like an
                    // empty chunk.
                    if (reply.FileBytes != null)
                    {
                        b = reply.FileBytes.ToByteArray();
                    }

                    // A null or empty chunk marks the end of the data, so the server signals
                    // completion by sending nothing.
                    if (b == null) break;
                    if (b.Length <= 0) break;


                    // Read the chunk length
                    int length = b[0];
                    length |= b[1] << 16;
                    length |= b[2] << 8;
                    length |= b[3];

                    // Write the data for the chunk
                    ms.Write(b, 4, length);
                }

                // The stream is rewound because the writes left the position at the end, and
                // deserializing from there would read nothing.
                ms.Seek(0, SeekOrigin.Begin);


                // All chunk payloads, joined in arrival order, must form one protobuf-net encoded
                // array; a missing or cut chunk makes this throw and land in the catch.
                ret = Serializer.Deserialize<ChangedItemWithTypeServer[]>(ms);

            }
            catch (Exception ex)
            {
                Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, ex, "TagsClientEngine.GetPropertiesFromTag - Internal");
            }
            finally
            {
                // Runs on success and on failure alike, so the server session for this id is
                // released in both cases.
                _client.FinalizeGetPropertiesFromTags(
                    new FinalizeGetPropertiesFromTagsRequest { Id = token },
                    null,
                    DateTime.UtcNow.AddMilliseconds(60000)
                 );
                if (ms != null)
                {
                    ms.Close();
                    ms.Dispose();
                    ms = null;
                }
            }


            return ret;
        }

        /// <summary>
        /// Suspension yields an empty array, but a negative id yields null. There is no catch, so a
        /// failed read or deserialization reaches the caller after the finally block runs, and none
        /// of these calls sets a deadline.
        /// </summary>
        public ChangedItemDownload[] DownloadAllTags()
        {

            ChangedItemDownload[] ret = null;
            if (IsServiceSuspended()) return new ChangedItemDownload[0];

            long token = _client.InitializeDownloadAllTags(new InitializeDownloadAllTagsRequest()).Id;
            if (token < 0) return ret;

            MemoryStream ms = null;
            try
            {
                ms = new MemoryStream();
                while (true)
                {
                    var reply = _client.ConsumeDownloadAllTags(new ConsumeDownloadAllTagsRequest { Id = token });
                    byte[] b = null;

                    if (reply.FileBytes != null)
                    {
                        b = reply.FileBytes.ToByteArray();
                    }

                    if (b == null) break;
                    if (b.Length <= 0) break;


                    // Read the chunk length
                    int length = b[0];
                    length |= b[1] << 16;
                    length |= b[2] << 8;
                    length |= b[3];

                    // Write the data for the chunk
                    ms.Write(b, 4, length);
                }

                ms.Seek(0, SeekOrigin.Begin);


                ret = Serializer.Deserialize<ChangedItemDownload[]>(ms);

            }
            finally
            {
                // Sent even while an exception is leaving the method.
                _client.FinalizeDownloadAllTags(new FinalizeDownloadAllTagsRequest { Id = token });
                if (ms != null)
                {
                    ms.Close();
                    ms.Dispose();
                    ms = null;
                }
            }


            return ret;
        }


        /// <summary>
        /// Sends the expression to the server and returns the reply's NewExpr; on suspension or on
        /// a logged exception it returns an empty string instead of null.
        /// </summary>
        public string ChangeTagsNameToValue(string expr)
        {

            string ret = null;
            try
            {
                // The suspension check sits inside the try but returns before any remote call is
                // made.
                if (IsServiceSuspended())
                {
                    ret = "";
                    return ret;
                }

                ret = _client.ChangeTagsNameToValue(new ChangeTagsNameToValueRequest { Expr = expr }, null, DateTime.UtcNow.AddMilliseconds(60000)).NewExpr;

            }
            catch (Exception ex)
            {
                ret = "";
                Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, ex, "TagsClientEngine.ChangeTagsNameToValue");
            }

            return ret;
        }

        /// <summary>
        /// Same pattern as ChangeTagsNameToValue: the reply's FullName, or an empty string on
        /// suspension or after a logged exception.
        /// </summary>
        public string GetFullTagName(string tagName)
        {
            string ret = null;
            try
            {
                if (IsServiceSuspended())
                {
                    ret = "";
                    return ret;
                }

                ret = _client.GetFullTagName(new GetFullTagNameRequest { TagName = tagName }, null, DateTime.UtcNow.AddMilliseconds(60000)).FullName;

            }
            catch (Exception ex)
            {
                ret = "";
                Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, ex, "TagsClientEngine.GetFullTagName");
            }

            return ret;
        }

        /// <summary>
        /// Returns the reply's PropertyName, or an empty string on suspension or after a logged
        /// exception.
        /// </summary>
        public string GetPropertyFromName(string tagName)
        {
            string result = null;
            try
            {
                if (IsServiceSuspended())
                {
                    result = "";
                    return result;
                }

                result = _client.GetPropertyFromName(new GetPropertyFromNameRequest { TagName = tagName }, null, DateTime.UtcNow.AddMilliseconds(60000)).PropertyName;


            }
            catch (Exception ex)
            {
                result = "";
                Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, ex, "TagsClientEngine.GetPropertieFromName");
            }

            return result;
        }

        /// <summary>
        /// Returns the reply's SizePropName, or an empty string on suspension or after a logged
        /// exception.
        /// </summary>
        public string GetSizePropertyName(string tagName)
        {

            string result = null;
            try
            {
                if (IsServiceSuspended())
                {
                    result = "";
                    return result;
                }

                result = _client.GetSizePropertyName(new GetSizePropertyNameRequest { TagName = tagName }, null, DateTime.UtcNow.AddMilliseconds(60000)).SizePropName;


            }
            catch (Exception ex)
            {
                result = "";
                Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, ex, "TagsClientEngine.GetSizePropertieFromName");
            }

            return result;
        }


    }
}
