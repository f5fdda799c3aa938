/*
 * Exposes SVMachineLearning through gRPC. Run, Train and ResetPrediction each forward the
 * request's PredictionName, and Run also passes optional inputs and returns its results as
 * strings.
 */
using Google.Protobuf.Collections;
using Grpc.Core;
using GrpcProto.Protos;
using Microsoft.Extensions.Logging;
using ZentaDex.Libs;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GrpcService.Services;

public class MachineLearningService : MachineLearning.MachineLearningBase
{
    private readonly ILogger<MachineLearningService> _logger;

    public MachineLearningService(ILogger<MachineLearningService> logger)
    {
        _logger = logger;
    }

    public override Task<RunReply> Run(RunRequest request, ServerCallContext context)
    {
        // When UseInputParam is false, null is passed instead of an empty list, so
        // SVMachineLearning can tell "no inputs" apart from "zero inputs".
        List<object> inputs = !request.UseInputParam ? null : new List<object>();
        if (inputs != null)
        {
            foreach (object input in request.Inputs)
            {
                inputs.Add(input);
            }
        }
        List<object> results = SVMachineLearning.Run(request.PredictionName, inputs);
        List<string> results_ = new List<string>();
        // Each result is turned into text with ToString, so the caller receives only string forms,
        // not the original types.
        foreach (object result in results)
        {
            results_.Add(result.ToString());
        }
        return Task.FromResult(new RunReply
        {
            Results = {results_}
        });
    }

    public override Task<TrainReply> Train(TrainRequest request, ServerCallContext context)
    {
        SVMachineLearning.Train(request.PredictionName);

        return Task.FromResult(new TrainReply
        {
        });
    }

    public override Task<ResetPredictionReply> ResetPrediction(ResetPredictionRequest request, ServerCallContext context)
    {
        SVMachineLearning.ResetPrediction(request.PredictionName);

        return Task.FromResult(new ResetPredictionReply
        {
        });
    }
}
