/*
 * Sends engine control commands (start, stop, restart, pause, unpause, stop app) to a gRPC Engines
 * service through one shared client that is built when first needed. Each command gives the server
 * ten seconds and turns the reply into a bool. Any exception makes the command return false, is
 * logged, and clears the cached client so the next call opens a fresh channel. Close only drops
 * the cached client, and the next use of Client rebuilds it.
 */
using System;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using GrpcProto.Protos;
using Grpc.Core;

namespace Kernel.AppClient
{
    public abstract class EngineClientHelper
    {
        /// <summary>
        /// Shared by all commands; null until Client is first read, and set back to null after any
        /// failed call or Close.
        /// </summary>
        static GrpcProto.Protos.Engines.EnginesClient client;

        public static GrpcProto.Protos.Engines.EnginesClient Client
        {
            get
            {
                // Built on demand, so a client that was cleared gets a new channel on the next
                // call.
                if (client == null)
                {
                    client = new GrpcProto.Protos.Engines.EnginesClient(GrpcCertificateHelper.CreateGrpcChannel(false));
                }
                return client;
            }
        }

        public static bool StartEngine(string engine)
        {
            bool result = false;
            try
            {
                // The deadline is counted from the current UTC time, so a call sent at time T must
                // finish by T plus 10000 ms. After that gRPC throws and the catch returns false.
                result = Client.StartEngine(new StartEngineRequest { EngineName = engine }, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasStarted;
            }
            catch (Exception ex)
            {
                result = false;
                // Dropping the cached client makes the next command build a new channel rather
                // than reuse the one that just failed; every method below does the same reset.
                client = null;
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, "EngineClientHelper.StartEngine");
            }
            return result;
        }

        public static bool StopEngine(string engine)
        {
            bool result = false;
            try
            {
                result = Client.StopEngine(new StopEngineRequest { EngineName = engine }, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasStopped;
            }
            catch (Exception ex)
            {
                result = false;
                client = null;
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, "EngineClientHelper.StopEngine");
            }
            return result;
        }

        public static bool RestartEngine(string engine)
        {
            bool result = false;
            try
            {
                result = Client.RestartEngine(new RestartEngineRequest { EngineName = engine }, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasRestarted;
            }
            catch (Exception ex)
            {
                result = false;
                client = null;
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, "EngineClientHelper.RestartEngine");
            }
            return result;
        }

        public static bool StopApp()
        {
            bool result = false;
            try
            {
                // Unlike the engine commands, this request carries no engine name.
                result = Client.StopApp(new StopAppRequest { }, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasStoped;
            }
            catch (Exception ex)
            {
                result = false;
                client = null;
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, "EngineClientHelper.StopApp");
            }
            return result;
        }

        public static bool PauseEngines()
        {
            bool result = false;
            try
            {
                // Pause and unpause act on the engines as a group, so their requests carry no
                // fields.
                result = Client.PauseEngines(new PauseEnginesRequest { }, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasPaused;
            }
            catch (Exception ex)
            {
                result = false;
                client = null;
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, "EngineClientHelper.PauseEngines");
            }
            return result;
        }

        public static bool UnpauseEngines()
        {
            bool result = false;
            try
            {
                result = Client.UnpauseEngines(new UnpauseEnginesRequest { }, deadline: DateTime.UtcNow.AddMilliseconds(10000)).HasUnpaused;
            }
            catch (Exception ex)
            {
                result = false;
                client = null;
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, "EngineClientHelper.UnpauseEngines");
            }
            return result;
        }

        public static void Close()
        {
            // Only clears the cached reference; Client creates a new one on next access.
            client = null;
        }
    }
}
