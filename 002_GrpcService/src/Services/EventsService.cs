using Grpc.Core;
using GrpcProto.Protos;
using EventsEditor.Utils;

namespace GrpcService.Services
{
    /// <summary>
    /// Provides gRPC service for event management operations.
    /// Implements remote save, remove, create and status operations for automation events.
    /// Supports protobuf serialization for optimized binary communication.
    /// </summary>
    public class EventsService : Events.EventsBase
    {
        /// <summary>
        /// Saves an event configuration.
        /// </summary>
        /// <param name="request">Request containing event name, type, and action details.</param>
        /// <param name="context">gRPC server call context.</param>
        /// <returns>Task containing the operation result.</returns>
        public override Task<SaveEventReply> SaveEvent(SaveEventRequest request, ServerCallContext context)
        {
            // No catch surrounds the EventsUtil calls in this service. An exception from
            // EventsUtil reaches gRPC and the client receives an error status (Unknown), not
            // Success = false. Proto3 string fields are never null, so an unset field arrives as
            // an empty string.
            bool success = EventsUtil.SaveEvent(request.Name, request.Alias, request.Type, request.ActionType, request.ActionValue, request.Parameter);
            return Task.FromResult(
                new SaveEventReply
                {
                    Success = success
                }
            );
        }

        /// <summary>
        /// Removes an event from the system.
        /// </summary>
        /// <param name="request">Request containing event name and alias to remove.</param>
        /// <param name="context">gRPC server call context.</param>
        /// <returns>Task containing the operation result.</returns>
        public override Task<RemoveEventReply> RemoveEvent(RemoveEventRequest request, ServerCallContext context)
        {
            // False comes from EventsUtil itself and is the only failure signal short of an error
            // status.
            bool success = EventsUtil.RemoveEvent(request.Name, request.Alias);
            return Task.FromResult(
                new RemoveEventReply
                {
                    Success = success
                }
            );
        }

        /// <summary>
        /// Retrieves the header information for a specific trigger.
        /// </summary>
        /// <param name="request">Request containing the trigger name.</param>
        /// <param name="context">gRPC server call context.</param>
        /// <returns>Task containing the trigger header strings.</returns>
        public override Task<GetTriggerHeaderReply> GetTriggerHeader(GetTriggerHeaderRequest request, ServerCallContext context)
        {
            // The repeated field has no setter, so the collection initializer adds the list's
            // items into it. A null list or a null entry makes Google.Protobuf throw, which ends
            // the call with an error status. An empty list yields an empty field.
            List<string> triggerHeader = EventsUtil.GetTriggerHeader(request.Name);
            return Task.FromResult(
                new GetTriggerHeaderReply
                {
                    TriggerHeader = { triggerHeader }
                }
            );
        }

        /// <summary>
        /// Retrieves the information for a specific trigger.
        /// </summary>
        /// <param name="request">Request containing the trigger name and alias.</param>
        /// <param name="context">gRPC server call context.</param>
        /// <returns>Task containing the trigger info strings.</returns>
        public override Task<GetTriggerInfoReply> GetTriggerInfo(GetTriggerInfoRequest request, ServerCallContext context)
        {
            // The same copy rules apply here: a null list or a null entry ends the call with an
            // error status.
            List<string> triggerInfo = EventsUtil.GetTriggerInfo(request.Name, request.Alias);
            return Task.FromResult(
                new GetTriggerInfoReply
                {
                    TriggerInfo = { triggerInfo }
                }
            );
        }

        /// <summary>
        /// Checks if a trigger is currently active.
        /// </summary>
        /// <param name="request">Request containing the trigger name and alias.</param>
        /// <param name="context">gRPC server call context.</param>
        /// <returns>Task containing the operation result.</returns>
        public override Task<GetTriggerStatusReply> GetTriggerStatus(GetTriggerStatusRequest request, ServerCallContext context)
        {
            // Success carries the trigger's active state, not whether the call worked, so false
            // may simply mean the trigger is inactive.
            bool success = EventsUtil.GetTriggerStatus(request.Name, request.Alias);
            return Task.FromResult(
                new GetTriggerStatusReply
                {
                    Success = success
                }
            );
        }

        /// <summary>
        /// Creates a new trigger in the system.
        /// </summary>
        /// <param name="request">Request containing the trigger name to create.</param>
        /// <param name="context">gRPC server call context.</param>
        /// <returns>Task containing the operation result.</returns>
        public override Task<CreateTriggerReply> CreateTrigger(CreateTriggerRequest request, ServerCallContext context)
        {
            bool success = EventsUtil.CreateTrigger(request.Name);
            return Task.FromResult(
                new CreateTriggerReply
                {
                    Success = success
                }
            );
        }
    }
}
