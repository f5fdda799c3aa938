/*
 * Holds three static delegate slots that let other code ask, by prediction name, for a prediction
 * run, a training pass or a reset, with the handlers supplied from elsewhere. Each Register method
 * does nothing while LogicalCompiler.ValidatingApplication is true. Otherwise it first strips any
 * handler bound to the same method and then adds the new one, so registering again replaces a
 * handler instead of stacking a duplicate. Callers invoke the public fields directly; when
 * RunEvent holds several handlers, the call returns only the last handler's list.
 */
using Kernel.Logic;
using System.Collections.Generic;

namespace Kernel.Helpers
{
	public class MachineLearningHelper
    { 
        public delegate List<object> Run(string predictionName, List<object> inputs); 
        public static Run RunEvent; 
        public static void RegisterRunEvent(Run handler)
        {
            if (LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            // Removing first keeps at most one entry per method, so a single invocation never runs
            // the same handler twice.
            if (RunEvent != null)
            {
                UnregisterRunEvent(handler);
            }
            RunEvent += handler;
        }
        public static void UnregisterRunEvent(Run handler)
        {
            if (RunEvent == null) return;
            // GetInvocationList returns a separate array, so removing entries inside the loop does
            // not disturb the iteration.
            foreach (Run e in RunEvent.GetInvocationList())
            {
                // Matching compares only the method, not the target, so a handler for the same
                // method on any other instance is removed too.
                if (e.Method == handler.Method)
                {
                    RunEvent -= e;
                }
            }
        } 
        public delegate void Train(string predictionName);
        public static Train TrainEvent;
        public static void RegisterTrainEvent(Train handler)
        {
                if (LogicalCompiler.ValidatingApplication)
                {
                    return;
                }
                if (TrainEvent != null)
                {
                    UnregisterTrainEvent(handler);
                }
                TrainEvent += handler;
        }
        public static void UnregisterTrainEvent(Train handler)
        {
            if (TrainEvent == null) return;
            foreach (Train e in TrainEvent.GetInvocationList())
            {
                if (e.Method == handler.Method)
                {
                    TrainEvent -= e;
                }
            }
        }
        public delegate void ResetPrediction(string predictionName);
        public static ResetPrediction ResetPredictionEvent; 
        public static void RegisterResetPredictionEvent(ResetPrediction handler)
        {
            if (LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            if (ResetPredictionEvent != null)
            {
                UnregisterResetPredictionEvent(handler);
            }
            ResetPredictionEvent += handler;
        }
        public static void UnregisterResetPredictionEvent(ResetPrediction handler)
        {
            if (ResetPredictionEvent == null) return;
            foreach (ResetPrediction e in ResetPredictionEvent.GetInvocationList())
            {
                if (e.Method == handler.Method)
                {
                    ResetPredictionEvent -= e;
                }
            }
        }
	}
}
