/*
 * Forwards each rule-based system call to the matching static SVRuleBasedSystem method and wraps
 * its result in the reply message, answering synchronously through Task.FromResult. Flowchart
 * calls take a flowchart name, while the calls that run or stop all flowcharts and the assertion
 * calls take a rule set name.
 */
using Grpc.Core;
using GrpcProto.Protos;
using ZentaDex.Libs;
using System.Linq;
using System.Threading.Tasks;

namespace GrpcService.Services
{
    /// <summary>
    /// Answers Kernel's RuleBasedSystemClient (a viewer's SVRuleBasedSystem calls) through the runtime's own function
    /// library, which hands each call to the handlers the rule-based engines register (RuleBasedSystemHelper).
    /// </summary>
    public class RuleBasedSystemService : RuleBasedSystem.RuleBasedSystemBase
    {
        public override Task<RunFlowchartReply> RunFlowchart(RunFlowchartRequest request, ServerCallContext context)
        {
            // The library's result is passed back unchanged; this service adds no checks or
            // logging of its own.
            return Task.FromResult(new RunFlowchartReply { Result = SVRuleBasedSystem.RunFlowchart(request.FlowchartName) });
        }

        public override Task<RunAllFlowchartsReply> RunAllFlowcharts(RunAllFlowchartsRequest request, ServerCallContext context)
        {
            return Task.FromResult(new RunAllFlowchartsReply { Result = SVRuleBasedSystem.RunAllFlowcharts(request.RuleSetName) });
        }

        public override Task<StopFlowchartReply> StopFlowchart(StopFlowchartRequest request, ServerCallContext context)
        {
            return Task.FromResult(new StopFlowchartReply { Result = SVRuleBasedSystem.StopFlowchart(request.FlowchartName) });
        }

        public override Task<StopAllFlowchartsReply> StopAllFlowcharts(StopAllFlowchartsRequest request, ServerCallContext context)
        {
            // Stop-all works by rule set name, like RunAllFlowcharts, rather than by flowchart
            // name.
            return Task.FromResult(new StopAllFlowchartsReply { Result = SVRuleBasedSystem.StopAllFlowcharts(request.RuleSetName) });
        }

        public override Task<ResetAssertionsReply> ResetAssertions(ResetAssertionsRequest request, ServerCallContext context)
        {
            return Task.FromResult(new ResetAssertionsReply { Result = SVRuleBasedSystem.ResetAssertionList(request.RuleSetName) });
        }

        public override Task<InsertAssertionsReply> InsertAssertions(InsertAssertionsRequest request, ServerCallContext context)
        {
            // The repeated protobuf field is copied into a List because the library methods take a
            // list of assertions.
            return Task.FromResult(new InsertAssertionsReply { Result = SVRuleBasedSystem.InsertNewAssertions(request.RuleSetName, request.Assertions.ToList()) });
        }

        public override Task<DeleteAssertionsReply> DeleteAssertions(DeleteAssertionsRequest request, ServerCallContext context)
        {
            return Task.FromResult(new DeleteAssertionsReply { Result = SVRuleBasedSystem.DeleteAssertions(request.RuleSetName, request.Assertions.ToList()) });
        }

        public override Task<DeleteAssertionsContainingReply> DeleteAssertionsContaining(DeleteAssertionsContainingRequest request, ServerCallContext context)
        {
            // Unlike DeleteAssertions, this passes a single filter string instead of a list.
            return Task.FromResult(new DeleteAssertionsContainingReply { Result = SVRuleBasedSystem.DeleteAssertionsContaining(request.RuleSetName, request.Filter) });
        }

        public override Task<GetAssertionsReply> GetAssertions(GetAssertionsRequest request, ServerCallContext context)
        {
            // The library answers null when no engine handles the call; the reply carries an empty list then.
            return Task.FromResult(new GetAssertionsReply { Result = { SVRuleBasedSystem.GetAssertions(request.RuleSetName) ?? new() } });
        }
    }
}
