/*
 * Sends tag limit commands to a gRPC Tags service and probes whether that service can be reached.
 * The two static probes each build a Tags.TagsClient on a channel from
 * GrpcCertificateHelper.CreateGrpcChannel(false), while the instance methods call through the
 * V6tqqqBjpt client. Every instance method first checks kRYqeSGTRB() and sends nothing when it
 * returns true. Each sent call gets an absolute deadline one minute ahead, and any exception is
 * logged at CriticalError instead of thrown. Callers therefore get no return value or exception
 * that tells them whether a limit change reached the server.
 */
using System;
using GrpcProto.Protos;
using Kernel.Engine;
using Kernel.Helpers;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Kernel.Clients
{
    public partial class TagsClientEngine : AbstractEngine
    {
        /// <summary>
        /// Returns true only when a reply arrives and its CanConnectToServer flag is set; a null
        /// reply, a false flag or any exception, including the deadline expiring, gives false.
        /// </summary>
        public static bool CanConnect()
        {
            bool result = false;

            try
            {
                Tags.TagsClient tagsClient = new(Helpers.GrpcCertificateHelper.CreateGrpcChannel(false));
                GrpcProto.Protos.CanConnectRequest canConnectRequest = new();
                DateTime utcNow = DateTime.UtcNow;
                // The deadline is an absolute UTC time 60000 ms, that is 60 seconds, after now,
                // and null leaves the call headers unset.
                GrpcProto.Protos.CanConnectReply canConnectReply = tagsClient.CanConnect(canConnectRequest, null, utcNow.AddMilliseconds(60000.0));
                result = canConnectReply != null && canConnectReply.CanConnectToServer;
            }
            catch
            {
                // A failed probe closes the helper's gRPC channel before reporting false;
                // CanConnectError does not close it.
                Helpers.GrpcCertificateHelper.CloseGrpcChannel();
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Runs the same probe but returns the exception it raised, or null when the call
        /// completes; the reply is not read, so a reply whose CanConnectToServer is false still
        /// yields null. No deadline is passed here, unlike CanConnect.
        /// </summary>
        public static Exception CanConnectError()
        {
            Exception result = null;
            try
            {
                Tags.TagsClient tagsClient = new(Helpers.GrpcCertificateHelper.CreateGrpcChannel(false));
                GrpcProto.Protos.CanConnectRequest canConnectRequest = new();
                tagsClient.CanConnect(canConnectRequest);
            }
            catch (Exception ex)
            {
                result = ex;
            }

            return result;
        }

        /// <summary>
        /// The four-argument Enable overloads send the Ex request variants, which carry a message
        /// and priority along with the tag and limit; the two-argument overloads further down send
        /// only tag and limit.
        /// </summary>
        public void EnableLoLo(string tag, double limit, string message, int priority)
        {
            try
            {
                // When kRYqeSGTRB() returns true the method returns normally without sending
                // anything, so a skipped request looks the same to the caller as a sent one.
                if (!kRYqeSGTRB())
                {
                    DateTime utcNow = DateTime.UtcNow;
                    V6tqqqBjpt.EnableLoLoEx(new EnableLoLoExRequest
                    {
                        Tag = tag,
                        Limit = limit,
                        Message = message,
                        Priority = priority
                    }, null, utcNow.AddMilliseconds(60000.0));
                }
            }
            catch (Exception e)
            {
                // Any failure, such as the server being unreachable or the one-minute deadline
                // passing, is logged with this source label and swallowed.
                Logger.Log(MessageSeverity.CriticalError, e, "TagsClientEngine.EnableLoLo");
            }
        }

        public void EnableLo(string tag, double limit, string message, int priority)
        {
            try
            {
                if (!kRYqeSGTRB())
                {
                    V6tqqqBjpt.EnableLoEx(new EnableLoExRequest
                    {
                        Tag = tag,
                        Limit = limit,
                        Message = message,
                        Priority = priority
                    }, null, DateTime.UtcNow.AddMilliseconds(60000.0));
                }
            }
            catch (Exception e)
            {
                Logger.Log(MessageSeverity.CriticalError, e, "TagsClientEngine.EnableLo");
            }
        }

        /// <summary>
        /// Same guard, deadline and logging as EnableLoLo, sending EnableHiHiExRequest.
        /// </summary>
        public void EnableHiHi(string tag, double limit, string message, int priority)
        {
            try
            {
                if (!kRYqeSGTRB())
                {
                    DateTime utcNow = DateTime.UtcNow;
                    V6tqqqBjpt.EnableHiHiEx(new EnableHiHiExRequest
                    {
                        Tag = tag,
                        Limit = limit,
                        Message = message,
                        Priority = priority
                    }, null, utcNow.AddMilliseconds(60000.0));
                }
            }
            catch (Exception e)
            {
                Logger.Log(MessageSeverity.CriticalError, e, "TagsClientEngine.EnebleHiHi");
            }
        }

        /// <summary>
        /// Sends EnableHiExRequest under the same guard, one-minute deadline and log-and-swallow
        /// handling.
        /// </summary>
        public void EnableHi(string tag, double limit, string message, int priority)
        {
            try
            {
                if (!kRYqeSGTRB())
                {
                    DateTime utcNow = DateTime.UtcNow;
                    V6tqqqBjpt.EnableHiEx(new EnableHiExRequest
                    {
                        Tag = tag,
                        Limit = limit,
                        Message = message,
                        Priority = priority
                    }, null, utcNow.AddMilliseconds(60000.0));
                }
            }
            catch (Exception e)
            {
                Logger.Log(MessageSeverity.CriticalError, e, "TagsClientEngine.EnebleHi");
            }
        }

        /// <summary>
        /// Sends the plain EnableLoLoRequest with only tag and limit; no message or priority is set
        /// from here.
        /// </summary>
        public void EnableLoLo(string tag, double limit)
        {
            try
            {
                if (!kRYqeSGTRB())
                {
                    DateTime utcNow = DateTime.UtcNow;
                    V6tqqqBjpt.EnableLoLo(new EnableLoLoRequest
                    {
                        Tag = tag,
                        Limit = limit
                    }, null, utcNow.AddMilliseconds(60000.0));
                }
            }
            catch (Exception e)
            {
                Logger.Log(MessageSeverity.CriticalError, e, "TagsClientEngine.EnebleLoLo");
            }
        }

        /// <summary>
        /// Plain EnableLoRequest counterpart of the four-argument EnableLo, with the same guard and
        /// error handling.
        /// </summary>
        public void EnableLo(string tag, double limit)
        {
            try
            {
                if (!kRYqeSGTRB())
                {
                    DateTime utcNow = DateTime.UtcNow;
                    V6tqqqBjpt.EnableLo(new EnableLoRequest
                    {
                        Tag = tag,
                        Limit = limit
                    }, null, utcNow.AddMilliseconds(60000.0));
                }
            }
            catch (Exception e)
            {
                Logger.Log(MessageSeverity.CriticalError, e, "TagsClientEngine.EnableLo");
            }
        }

        /// <summary>
        /// Sends EnableHiHiRequest with tag and limit only.
        /// </summary>
        public void EnableHiHi(string tag, double limit)
        {
            try
            {
                if (!kRYqeSGTRB())
                {
                    DateTime utcNow = DateTime.UtcNow;
                    V6tqqqBjpt.EnableHiHi(new EnableHiHiRequest
                    {
                        Tag = tag,
                        Limit = limit
                    }, null, utcNow.AddMilliseconds(60000.0));
                }
            }
            catch (Exception e)
            {
                Logger.Log(MessageSeverity.CriticalError, e, "TagsClientEngine.EnebleHiHi");
            }
        }

        /// <summary>
        /// Sends EnableHiRequest with tag and limit only; failures are logged, not thrown.
        /// </summary>
        public void EnableHi(string tag, double limit)
        {
            try
            {
                if (!kRYqeSGTRB())
                {
                    DateTime utcNow = DateTime.UtcNow;
                    V6tqqqBjpt.EnableHi(new EnableHiRequest
                    {
                        Tag = tag,
                        Limit = limit
                    }, null, utcNow.AddMilliseconds(60000.0));
                }
            }
            catch (Exception e)
            {
                Logger.Log(MessageSeverity.CriticalError, e, "TagsClientEngine.EnebleHi");
            }
        }

        /// <summary>
        /// The Disable methods send a request holding only the tag name, under the same
        /// kRYqeSGTRB() guard, one-minute deadline and logging as the Enable methods.
        /// </summary>
        public void DisableLoLo(string tag)
        {
            try
            {
                if (!kRYqeSGTRB())
                {
                    DateTime utcNow = DateTime.UtcNow;
                    V6tqqqBjpt.DisableLoLo(new DisableLoLoRequest
                    {
                        Tag = tag
                    }, null, utcNow.AddMilliseconds(60000.0));
                }
            }
            catch (Exception e)
            {
                Logger.Log(MessageSeverity.CriticalError, e, "TagsClientEngine.DisableLoLo");
            }
        }

        public void DisableLo(string tag)
        {
            try
            {
                if (!kRYqeSGTRB())
                {
                    // The deadline is computed inline, giving the same 60-second limit as the
                    // other calls.
                    V6tqqqBjpt.DisableLo(new DisableLoRequest
                    {
                        Tag = tag
                    }, null, DateTime.UtcNow.AddMilliseconds(60000.0));
                }
            }
            catch (Exception e)
            {
                Logger.Log(MessageSeverity.CriticalError, e, "TagsClientEngine.DisableLo");
            }
        }

        /// <summary>
        /// Sends DisableHiHiRequest for the tag; an exception is logged at CriticalError and the
        /// caller continues.
        /// </summary>
        public void DisableHiHi(string tag)
        {
            try
            {
                if (!kRYqeSGTRB())
                {
                    DateTime utcNow = DateTime.UtcNow;
                    V6tqqqBjpt.DisableHiHi(new DisableHiHiRequest
                    {
                        Tag = tag
                    }, null, utcNow.AddMilliseconds(60000.0));
                }
            }
            catch (Exception e)
            {
                Logger.Log(MessageSeverity.CriticalError, e, "TagsClientEngine.DisableHiHi");
            }
        }
    }
}
