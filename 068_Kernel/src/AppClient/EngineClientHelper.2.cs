/*
 * Forwards engine and application control commands to a gRPC server and turns each reply into a
 * bool. Every method goes through the shared Client property, which lazily creates one
 * EnginesClient over a channel from GrpcCertificateHelper. Each call carries an absolute deadline
 * of 10 seconds. Any exception is logged, clears the cached client and makes the method return
 * false, so the next call of any method here builds a fresh channel.
 */
using Grpc.Core;
using GrpcProto.Protos;
using GrpcProto.Protos.Engines;
using Kernel.Helpers;
using System;

namespace Kernel.AppClient
{
    public abstract class EngineClientHelper
    {
        /// <summary>
        /// Cached stub shared by all methods; null means the next read of Client creates a new one,
        /// which is how the catch blocks and Close force a reconnect.
        /// </summary>
        private static EnginesClient _engineClient;
        public static EnginesClient Client
        {
            get
            {
                // A new channel is created only when the cache has never been set or has been
                // cleared.
                if (_engineClient == null)
                    _engineClient = new EnginesClient(GrpcCertificateHelper.CreateGrpcChannel());
                return _engineClient;
            }
        }

        public static bool StartEngine(string engine)
        {
            bool res = false;
            try
            {
                // The deadline is an absolute UTC time 10000 ms (10 s) after the call starts; if
                // the server does not answer by then, gRPC throws, the catch below runs and the
                // method returns false.
                res = Client.StartEngine(new StartEngineRequest
                {
                    EngineName = engine
                }, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasStarted;
            }
            catch (Exception e)
            {
                // Dropping the stub stops later calls from reusing a channel that just failed.
                _engineClient = null;
                res = false;
                Logger.Log(MessageSeverity.Error, e, "EngineClientHelper.StartEngine");
            }
            return res;
        }
        /// <summary>
        /// As with StartEngine, false covers both a server reply of not stopped and a failed call;
        /// only the log tells them apart.
        /// </summary>
        public static bool StopEngine(string engine)
        {
            bool stopped = false;
            try
            {
                stopped = Client.StopEngine(new StopEngineRequest
                {
                    EngineName = engine
                }, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasStopped;
            }
            catch (Exception e)
            {
                _engineClient = null;
                stopped = false;
                Logger.Log(MessageSeverity.Error, e, "EngineClientHelper.StopEngine");
            }
            return stopped;
        }
        public static bool RestartEngine(string engine)
        {
            bool res = false;
            try
            {
                res = Client.RestartEngine(new RestartEngineRequest
                {
                    EngineName = engine
                }, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasRestarted;
            }
            catch (Exception e)
            {
                _engineClient = null;
                res = false;
                Logger.Log(MessageSeverity.Error, e, "EngineClientHelper.RestartEngine");
            }
            return res;
        }
        /// <summary>
        /// Unlike the per-engine calls, the request carries no fields.
        /// </summary>
        public static bool StopApp()
        {
            bool res = false;
            try
            {
                res = Client.StopApp(new StopAppRequest(), deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasStoped;
            }
            catch (Exception e)
            {
                _engineClient = null;
                res = false;
                Logger.Log(MessageSeverity.Error, e, "EngineClientHelper.StopApp");
            }
            return res;
        }
        /// <summary>
        /// Pause and unpause name no engine; both send empty requests with the same deadline and
        /// reset rule.
        /// </summary>
        public static bool PauseEngines()
        {
            bool res = false;
            try
            {
                res = Client.PauseEngines(new PauseEnginesRequest(), deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasPaused;
            }
            catch (Exception e)
            {
                _engineClient = null;
                res = false;
                Logger.Log(MessageSeverity.Error, e, "EngineClientHelper.PauseEngines");
            }
            return res;
        }
        public static bool UnpauseEngines()
        {
            bool res = false;
            try
            {
                res = Client.UnpauseEngines(new UnpauseEnginesRequest(), deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasUnpaused;
            }
            catch (Exception e)
            {
                _engineClient = null;
                res = false;
                Logger.Log(MessageSeverity.Error, e, "EngineClientHelper.UnpauseEngines");
            }
            return res;
        }

        /// <summary>
        /// Only forgets the cached stub; the next read of Client creates a new channel.
        /// </summary>
        public static void Close()
        {
            _engineClient = null;
        }
    }
}
