/*
 * Sends machine-learning requests (run a prediction, train it, reset it) to one of two handlers,
 * chosen on each call. While ViewerTagManager.IsRunning is true, each call goes to
 * AppClient.MachineLearningClient; otherwise it goes to the matching event delegate on
 * MachineLearningHelper. If no delegate is set, the Run overloads return null and Train and
 * ResetPrediction do nothing.
 */
using System.Collections.Generic;
using Kernel;
using Kernel.Helpers;
using Kernel.Tag;
using AppClient = Kernel.AppClient;

namespace ZentaDex.Libs
{
    [BriteDex]
    public class SVMachineLearning
    {
        [DrasaLin("List<object> Run(string predictionName)", "SVFunctionLibrary_SVMachineLearning_Run")]
        public static List<object> Run(string predictionName)
        {
            if (ViewerTagManager.IsRunning)
            {
                // Passing null as inputs makes this overload act like the two-argument one with no
                // inputs.
                return AppClient.MachineLearningClient.Run(predictionName, null);
            }
            return MachineLearningHelper.RunEvent?.Invoke(predictionName, null);
        }
        
        [DrasaLin("List<object> Run(string predictionName, List<object> Inputs)", "SVFunctionLibrary_SVMachineLearning_Run1")]
        public static List<object> Run(string predictionName, List<object> inputs)
        {
            if (ViewerTagManager.IsRunning)
            {
                // Inputs are passed on as given, with no null or empty check here.
                return AppClient.MachineLearningClient.Run(predictionName, inputs);
            }
            return  MachineLearningHelper.RunEvent?.Invoke(predictionName, inputs);
        }

        [DrasaLin("void Train(string predictionName)", "SVFunctionLibrary_SVMachineLearning_Train")]
        public static void Train(string predictionName)
        {
            if (ViewerTagManager.IsRunning)
            {
                AppClient.MachineLearningClient.Train(predictionName);
            }
            else
            {
                MachineLearningHelper.TrainEvent?.Invoke(predictionName);
            }
        }
        
        [DrasaLin("void ResetPrediction(string predictionName)", "SVFunctionLibrary_SVMachineLearning_ResetPrediction")]
        public static void ResetPrediction(string predictionName)
        {
            if (ViewerTagManager.IsRunning)
            {
                AppClient.MachineLearningClient.ResetPrediction(predictionName);
            }
            else
            {
                MachineLearningHelper.ResetPredictionEvent?.Invoke(predictionName);
            }
        }
    }
}
