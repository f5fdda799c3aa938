/*
 * Wraps a lazily created static gRPC machine-learning stub with three static calls that run, train
 * or reset a prediction named by a string. Each call reaches the server through the Client
 * property, which builds a channel on first use. When a call throws, the cached stub is cleared so
 * the next call builds a new one, and the message is logged. Run also returns an empty list in
 * that case. Run sends its inputs as strings and turns each reply value into a float when it
 * parses under the current culture.
 */
using ConfigSuite.ProjectSettings;
using GrpcProto.Protos;
using Kernel.Helpers;
using Kernel.Messages;
using System;
using System.Collections.Generic;
using System.Globalization;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.AppClient
{
    public class MachineLearningClient
    {
        #region INSTANCE
        private static GrpcProto.Protos.MachineLearning.MachineLearningClient _client;

        /// <summary>
        /// Builds the stub on first access, and again after a failed call has set _client to null.
        /// </summary>
        public static GrpcProto.Protos.MachineLearning.MachineLearningClient Client
        {
            get
            {
                if (_client == null)
                {
                    _client = new GrpcProto.Protos.MachineLearning.MachineLearningClient(GrpcCertificateHelper.CreateGrpcChannel(false));
                }
                return _client;
            }
        }

        private static MachineLearningClient _instance;

        #endregion  

        #region ENGINE INTERFACE

        public static List<object> Run(string predictionName, List<object> inputs)
        {
            List<object> outputs;
            try
            { 
                bool useInputsParams = true;

                List<string> inputsStr = new List<string>(); 
                // A null list sends no inputs with UseInputParam false, while an empty list sends
                // no inputs with UseInputParam true.
                if (inputs == null) { useInputsParams = false; }
                else foreach (var input in inputs) { inputsStr.Add(input.ToString()); }
                 
                RunReply response =  Client.Run(new RunRequest { PredictionName = predictionName, Inputs = { inputsStr }, UseInputParam = useInputsParams});
                
                outputs = new List<object>();
                foreach (var result in response.Results)
                {
                    // The separator is swapped to match the current culture, so float.TryParse
                    // reads "3,5" as 3.5 under a "." culture. A value such as "1,234.5" becomes
                    // "1.234.5", fails to parse and stays a string.
                    string res = result;

                    // Replace separator
                    if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                    { 
                        if (res.Contains(','))
                            res = res.Replace(',', '.');
                    }
                    else if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                    {
                        if (res.Contains('.'))
                            res = res.Replace('.', ',');
                    }
                    
                    if (float.TryParse(res, out float floatValue))
                    {
                        outputs.Add(floatValue);
                    }
                    else
                    {
                        // Values that fail to parse keep the reply string as received, without the
                        // separator swap.
                        outputs.Add(result);
                    }
                }
 
                return outputs;
            }
            catch (Exception ex)
            {
                // Dropping the cached stub makes Client build a new channel on the next call.
                _client = null;
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.MachineLearning, "MachineLearningClient.Run exception:" + ex.Message);
                return new List<object>();
            }
        }

        public static void Train(string predictionName)
        {
            try
            {
                // The reply is not read, so failures show only in the log.
                TrainReply response = Client.Train(new TrainRequest { PredictionName = predictionName });
            }
            catch (Exception ex)
            {
                _client = null;
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.MachineLearning, "MachineLearningClient.Train exception:" + ex.Message);
            }
        } 

        public static void ResetPrediction(string predictionName)
        { 
            try
            {
                ResetPredictionReply response = Client.ResetPrediction(new ResetPredictionRequest { PredictionName = predictionName });
            }
            catch (Exception ex)
            {
                _client = null;
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.MachineLearning, "MachineLearningClient.ResetPrediction exception:" + ex.Message);
            }
        }
        #endregion ENGINE METHODS
    }
}
