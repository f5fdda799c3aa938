/*
 * Fetches chart value names and manager names from a remote gRPC service through the client
 * V6tqqqBjpt, giving each call a deadline 60 seconds ahead. Each public method first checks
 * CheckIfStartStopEngineIsForced and returns GHsqdVJwJv without calling out if it is true.
 * Failures are logged and also yield GHsqdVJwJv. The multi-tag overload holds a named mutex while
 * it runs a fixed sequence: initialise, read length-prefixed chunks until none remain, finalise,
 * then deserialise the gathered bytes with protobuf-net.
 */
namespace Kernel.Clients
{
    using System;
    using System.IO;
    using System.Linq;
    using Google.Protobuf;
    using GrpcProto.Protos;
    using Kernel.Engine;
    using Kernel.Helpers;
    using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;
    using ProtoBuf;
    using System.Threading;
    using Grpc.Core;

    public partial class TagsClientEngine : AbstractEngine
    {

        public string[] GetChartValuesName(string tagName, int chartType, string serieName)
        {
            var result = new string[] { };
            try
            {
                if (this.CheckIfStartStopEngineIsForced())
                {
                    return GHsqdVJwJv;
                }

                var request = new GetChartValuesNameRequest
                             {
                                 TagName = tagName,
                                 ChartType = chartType,
                                 SerieName = serieName
                             };

                // A call still running when the deadline passes throws, and the catch below turns
                // that into GHsqdVJwJv.
                var response = this.V6tqqqBjpt.GetChartValuesName(request, null, deadline: DateTime.UtcNow.AddMilliseconds(60000));

                result = response.Values.ToArray();
            }
            catch (Exception exc)
            {
                Logger.Log(MessageSeverity.Error, exc, "TagsClientEngine.GetChartValuesName");
                result = GHsqdVJwJv;
            }

            return result;
        }

        public string[] GetChartValuesName(string[] tagNames, int chartType, string serieName)
        {
            MemoryStream MS = null;
            var results = new string[] { };
            var ByteArr = new byte[] { };
            int i;

            if (this.CheckIfStartStopEngineIsForced())
            {
                return GHsqdVJwJv;
            }

            //wait until mutex is free, then reserve work slot to initiate client call on 
            Mutex mut = null;
            try
            {
                bool isNew;
                // The mutex is requested with initial ownership. If this call created the name,
                // the thread owns it at once; otherwise WaitOne blocks until the current holder
                // releases it. Because the mutex is named, this also serialises callers in other
                // processes on the machine.
                mut = new Mutex(true, this.oqsqEay4x3, out isNew);
                if (!isNew)
                {
                    mut.WaitOne();
                }

                // Reads are only issued after a successful init. Returning here skips the inner
                // finally, so no finalise request is sent, but the outer finally still releases
                // the mutex.
                var response = this.V6tqqqBjpt.InitGetChartValuesNameVector(new InitGetChartValuesNameVectorRequest { TagNames = { tagNames }, ChartType = chartType, SerieName = serieName }, null, deadline: DateTime.UtcNow.AddMilliseconds(60000));
                if (!response.HasInitialized)
                {
                    return GHsqdVJwJv;
                }

                MS = null;
                try
                {
                    try
                    {
                        MS = new MemoryStream();
                        ByteArr = null;

                        // The first chunk is read before the loop. If it has no FileBytes, MS is
                        // cleared and ByteArr stays null from the line above, so the loop is
                        // skipped.
                        var stream = this.V6tqqqBjpt.ReadChartValuesNameVector(new ReadChartValuesNameVectorRequest(), null, deadline: DateTime.UtcNow.AddMilliseconds(60000));
                        if (stream.FileBytes != null)
                        {
                            ByteArr = stream.FileBytes.ToByteArray();
                        }
                        else
                        {
                            MS = null;
                        }

                        // Chunks are requested one at a time until a read returns no bytes or an
                        // empty array.
                        while (ByteArr != null && ByteArr.Length != 0)
                        {
                            // Each chunk starts with a two-byte big-endian payload length. For
                            // example, bytes 0x01, 0x2C give 256 + 44 = 300, so 300 bytes are
                            // copied starting at index 2.
                            i = ByteArr[0] << 8;
                            i = i | ByteArr[1];
                            MS.Write(ByteArr, 2, i);

                            stream = this.V6tqqqBjpt.ReadChartValuesNameVector(new ReadChartValuesNameVectorRequest(), null, deadline: DateTime.UtcNow.AddMilliseconds(60000));
                            if (stream.FileBytes != null)
                            {
                                ByteArr = stream.FileBytes.ToByteArray();
                            }
                            else
                            {
                                ByteArr = null;
                            }
                        }

                        // MS is null only when the first read returned no FileBytes, and in that
                        // case the method returns null.
                        if (MS != null)
                        {
                            // The stream is rewound so the deserialiser reads the concatenated
                            // payloads from their start.
                            MS.Seek(0, SeekOrigin.Begin);
                            results = Serializer.Deserialize<string[]>(MS);
                        }
                        else
                        {
                            results = null;
                        }

                        return results;
                    }
                    catch (Exception exc)
                    {
                        // After an error is logged here, execution continues past the finally and
                        // returns GHsqdVJwJv.
                        Logger.Log(MessageSeverity.Error, exc, "TagsClientEngine.GetChartValuesName - Internal");
                    }
                }
                finally
                {
                    // The finalise request goes out on both success and error, after the return
                    // value is computed and before the buffer is disposed.
                    this.V6tqqqBjpt.FinalizeGetChartValuesNameVector(new FinalizeGetChartValuesNameVectorRequest { }, null, deadline: DateTime.UtcNow.AddMilliseconds(60000));
                    if (MS != null)
                    {
                        MS.Close();
                        MS.Dispose();
                        MS = null;
                    }
                }

                return GHsqdVJwJv;
            }
            catch (Exception exc)
            {
                Logger.Log(MessageSeverity.Error, exc, "TagsClientEngine.GetChartValuesNames");
                return GHsqdVJwJv;
            }
            finally
            {
                // The mutex is released only after finalise has run, so the next waiting caller
                // starts with a finalised session.
                if (mut != null)
                {
                    mut.ReleaseMutex();
                    mut.Dispose();
                    mut = null;
                }
            }
        }

        public string[] RetrieveAllManagersNames()
        {
            string[] ResultStringArray;

            try
            {
                if (this.CheckIfStartStopEngineIsForced() == true)
                {
                    return GHsqdVJwJv;
                }

                // This uses the same guard, deadline and error handling as the single-tag
                // GetChartValuesName.
                var response = this.V6tqqqBjpt.RetrieveAllManagersNames(new RetrieveAllManagersNamesRequest(), null, deadline: DateTime.UtcNow.AddMilliseconds(60000));
                ResultStringArray = response.Managers.ToArray();
            }
            catch (Exception exc)
            {
                Logger.Log(MessageSeverity.Error, exc, "TagsClientEngine.RetrieveAllManagersNames");
                ResultStringArray = GHsqdVJwJv;
            }

            return ResultStringArray;
        }

    }
}
