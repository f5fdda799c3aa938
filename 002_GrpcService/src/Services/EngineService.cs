using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace GrpcService.Services
{
    /// <summary>
    /// Provides gRPC service for engine control operations.
    /// Implements remote start, stop, restart, pause, and unpause operations for automation engines.
    /// Supports protobuf serialization for optimized binary communication.
    /// </summary>
    public class EngineService : Engines.EnginesBase
    {
        private readonly ILogger<EngineService> _logger;

        /// <summary>
        /// Initializes a new instance of the EngineService.
        /// </summary>
        /// <param name="logger">Logger instance for service operations.</param>
        public EngineService(ILogger<EngineService> logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Starts the specified automation engine.
        /// </summary>
        /// <param name="request">Request containing engine name to start.</param>
        /// <param name="context">gRPC server call context.</param>
        /// <returns>Task containing the operation result.</returns>
        public override Task<StartEngineReply> StartEngine(StartEngineRequest request, ServerCallContext context)
        {
            // The flag stays false unless the engine call returns without throwing. Failures are
            // logged and reported only through this flag, so the client always gets an OK status
            // rather than a gRPC error.
            bool hasStarted = false;
            try
            {
                AbstractEngine.OnStartEngine(request.EngineName);
                hasStarted = true;
            }
            catch (Exception exception)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.GrpcService, exception);
            }
            // The work runs synchronously on the request thread, so the reply is wrapped in an
            // already completed task.
            return Task.FromResult(new StartEngineReply
            {
                HasStarted = hasStarted
            });
        }

        /// <summary>
        /// Stops the specified automation engine.
        /// </summary>
        /// <param name="request">Request containing engine name to stop.</param>
        /// <param name="context">gRPC server call context.</param>
        /// <returns>Task containing the operation result.</returns>
        public override Task<StopEngineReply> StopEngine(StopEngineRequest request, ServerCallContext context)
        {
            // This follows the same contract as StartEngine: false means the stop threw and the
            // exception is in the runtime log.
            bool hasStopped = false;
            try
            {
                AbstractEngine.OnStopEngine(request.EngineName);
                hasStopped = true;
            }
            catch (Exception exception)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.GrpcService, exception);
            }
            return Task.FromResult(
                new StopEngineReply
                {
                    HasStopped = hasStopped
                }
            );
        }

        /// <summary>
        /// Restarts the specified automation engine.
        /// </summary>
        /// <param name="request">Request containing engine name to restart.</param>
        /// <param name="context">gRPC server call context.</param>
        /// <returns>Task containing the operation result</returns>
        public override Task<RestartEngineReply> RestartEngine(RestartEngineRequest request, ServerCallContext context)
        {
            // This follows the same contract as StartEngine: false means the restart threw and the
            // exception is in the runtime log.
            bool hasRestarted = false;
            try
            {
                AbstractEngine.OnRestartEngine(request.EngineName);
                hasRestarted = true;
            }
            catch (Exception exception)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.GrpcService, exception);
            }
            return Task.FromResult(
                new RestartEngineReply
                {
                    HasRestarted = hasRestarted
                }
            );
        }

        /// <summary>
        /// Stops the entire application/service.
        /// </summary>
        /// <param name="request">Empty request message.</param>
        /// <param name="context">gRPC server call context.</param>
        /// <returns>Task containing the operation result.</returns>
        public override Task<StopAppReply> StopApp(StopAppRequest request, ServerCallContext context)
        {
            // Create thread to stop after reply return
            Thread stopThread = new Thread(() =>
            {
                // This catch is required because an unhandled exception on a dedicated thread
                // terminates the whole process instead of reaching a gRPC handler.
                try
                {
                    AbstractEngine.OnStopApp(StringTable.SVApplication_StopApp_Message);
                }
                catch (Exception e)
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.GrpcService, e);
                }
            })
            {
                // Shutdown runs at the highest thread priority so the scheduler favours it over
                // normal-priority threads.
                Priority = ThreadPriority.Highest
            };
            // Starting a thread rather than calling OnStopApp inline lets this handler return
            // without waiting for shutdown to finish.
            stopThread.Start();

            // HasStoped is always true because it confirms only that shutdown was started. A
            // failure inside OnStopApp shows up solely in the runtime log.
            return Task.FromResult(
                new StopAppReply
                {
                    HasStoped = true
                }
            );
        }

        /// <summary>
        /// Pauses the execution of all automation engines.
        /// </summary>
        /// <param name="request">Empty request message.</param>
        /// <param name="context">gRPC server call context.</param>
        /// <returns>Task containing the operation result.</returns>
        public override Task<PauseEnginesReply> PauseEngines(PauseEnginesRequest request, ServerCallContext context)
        {
            bool hasPaused = false;
            try
            {
                AbstractEngine.Pause();
                // The debug entry is written only after Pause returns. Because the flag is set
                // after the log call, an exception thrown while logging also reports false.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.GrpcService, StringTable.EngineService_EnginesExecutionPaused);
                hasPaused = true;
            }
            catch (Exception exception)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.GrpcService, exception);
            }
            return Task.FromResult(
                new PauseEnginesReply
                {
                    HasPaused = hasPaused
                }
            );
        }

        /// <summary>
        /// Unpauses the execution of all automation engines.
        /// </summary>
        /// <param name="request">Empty request message.</param>
        /// <param name="context">gRPC server call context.</param>
        /// <returns>Task containing the operation result.</returns>
        public override Task<UnpauseEnginesReply> UnpauseEngines(UnpauseEnginesRequest request, ServerCallContext context)
        {
            bool hasUnpaused = false;
            try
            {
                AbstractEngine.Unpause();
                // As in PauseEngines, the flag is set after the log call, so an exception from
                // either call reports false.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.GrpcService, StringTable.EngineService_EnginesExecutionUnpaused);
                hasUnpaused = true;
            }
            catch (Exception exception)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.GrpcService, exception);
            }
            return Task.FromResult(
                new UnpauseEnginesReply
                {
                    HasUnpaused = hasUnpaused
                }
            );
        }
    }
}
