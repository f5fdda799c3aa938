/*
 * Wraps a single shared gRPC client for the rule-based system in static calls that block until the
 * reply arrives and unwrap its Result field. Every method catches any exception, logs it, and sets
 * the shared client to null. The Client getter then builds a new channel on the next call, so a
 * broken connection recovers without the caller acting. Failures come back as -1, or as null from
 * GetAssertions, instead of being thrown, so callers must check the return value.
 */
namespace Kernel.AppClient
{
    using System;
    using Grpc.Net.Client;
    using System.Net.Http;
    using GrpcProto.Protos;
    using GrpcProto;
    using System.Collections.Generic;
    using GrpcProto.Protos.Session;
    using System.Linq;
    using Grpc.Core;
    using Kernel.Messages;
    using Kernel.Helpers;

    public class RuleBasedSystemClient
    {
        /// <summary>
        /// Built lazily by Client and dropped after any failed call.
        /// </summary>
        private static RuleBasedSystem.RuleBasedSystemClient _ruleBasedSystemClient;

        /// <summary>
        /// Creates the client on first use or after a failure has cleared it.
        /// </summary>
        public static RuleBasedSystem.RuleBasedSystemClient? Client
        {
            get
            {
                if (_ruleBasedSystemClient == null)
                {
                    _ruleBasedSystemClient = new RuleBasedSystem.RuleBasedSystemClient(Helpers.GrpcCertificateHelper.CreateGrpcChannel(false));

                }

                return _ruleBasedSystemClient;
            }
        }

        /// <summary>
        /// Starts one flowchart by name and returns the service's Result code, or -1 if the call
        /// failed.
        /// </summary>
        public static int RunFlowchart(string ruleSetName)
        {
            var result = -1;
            try
            {
                result = Client.RunFlowchart(new RunFlowchartRequest { FlowchartName = ruleSetName }).Result;
            }
            catch (System.Exception exception)
            {
                // Drops the client so the next call opens a fresh channel instead of reusing one
                // that may be broken.
                _ruleBasedSystemClient = null;
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.RuleBasedSystemAdvanced, "RuleBasedSystemClient.RunFlowchart exception:" + exception.Message);

            }
            return result;
        }

        public static int RunAllFlowcharts(string ruleSetName)
        {
            var result = -1;
            try
            {
                // A null rule-set name is sent as an empty string, because protobuf string fields
                // do not accept null.
                result = Client.RunAllFlowcharts(new RunAllFlowchartsRequest { RuleSetName = ruleSetName ?? "" }).Result;
            }
            catch (System.Exception exception)
            {
                _ruleBasedSystemClient = null;
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.RuleBasedSystemAdvanced, "RuleBasedSystemClient.RunAllFlowcharts exception:" + exception.Message);

            }
            return result;
        }

        /// <summary>
        /// Same pattern as RunFlowchart, asking the service to stop one flowchart.
        /// </summary>
        public static int StopFlowchart(string ruleSetName)
        {
            var result = -1;
            try
            {
                result = Client.StopFlowchart(new StopFlowchartRequest { FlowchartName = ruleSetName }).Result;
            }
            catch (System.Exception exception)
            {
                _ruleBasedSystemClient = null;
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.RuleBasedSystemAdvanced, "RuleBasedSystemClient.StopFlowchart exception:" + exception.Message);

            }
            return result;
        }

        /// <summary>
        /// Stop counterpart of RunAllFlowcharts, with the same null-to-empty handling of the name.
        /// </summary>
        public static int StopAllFlowcharts(string ruleSetName)
        {
            var result = -1;
            try
            {
                result = Client.StopAllFlowcharts(new StopAllFlowchartsRequest { RuleSetName = ruleSetName ?? "" }).Result;
            }
            catch (System.Exception exception)
            {
                _ruleBasedSystemClient = null;
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.RuleBasedSystemAdvanced, "RuleBasedSystemClient.StopAllFlowcharts exception:" + exception.Message);

            }
            return result;
        }

        /// <summary>
        /// Passes the name unchanged, so a null name fails inside the try and is handled like any
        /// other call failure.
        /// </summary>
        public static int ResetAssertions(string ruleSetName)
        {
            var result = -1;
            try
            {
                result = Client.ResetAssertions(new ResetAssertionsRequest { RuleSetName = ruleSetName }).Result;
            }
            catch (System.Exception exception)
            {
                _ruleBasedSystemClient = null;
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.RuleBasedSystemAdvanced, "RuleBasedSystemClient.ResetAssertions exception:" + exception.Message);

            }
            return result;
        }

        /// <summary>
        /// Sends every string in the list in one request; a null list is sent as an empty one.
        /// </summary>
        public static int InsertAssertions(string ruleSetName, List<string> assertions)
        {

            try
            {
                if (assertions == null)
                    assertions = new List<string>();

                // The collection initializer adds each list item to the request's repeated field,
                // which would fail on a null list.
                var result = Client.InsertAssertions(new InsertAssertionsRequest { RuleSetName = ruleSetName, Assertions = { assertions } }).Result;
                return result;
            }
            catch (System.Exception exception)
            {
                _ruleBasedSystemClient = null;
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.RuleBasedSystemAdvanced, "RuleBasedSystemClient.InsertAssertions exception:" + exception.Message);

            }
            return -1;
        }

        /// <summary>
        /// Mirror of InsertAssertions that asks the service to remove the listed assertions.
        /// </summary>
        public static int DeleteAssertions(string ruleSetName, List<string> assertions)
        {
            try
            {
                if (assertions == null)
                    assertions = new List<string>();

                var result = Client.DeleteAssertions(new DeleteAssertionsRequest { RuleSetName = ruleSetName, Assertions = { assertions } }).Result;
                return result;
            }
            catch (System.Exception exception)
            {
                _ruleBasedSystemClient = null;
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.RuleBasedSystemAdvanced, "RuleBasedSystemClient.DeleteAssertions exception:" + exception.Message);

            }
            return -1;
        }

        /// <summary>
        /// Deletes the assertions that the service matches against filter; the matching itself
        /// happens on the service side.
        /// </summary>
        public static int DeleteAssertionsContaining(string ruleSetName, string filter)
        {
            var result = -1;
            try
            {
                result = Client.DeleteAssertionsContaining(new DeleteAssertionsContainingRequest { RuleSetName = ruleSetName, Filter = filter }).Result;
            }
            catch (System.Exception exception)
            {
                _ruleBasedSystemClient = null;
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.RuleBasedSystemAdvanced, "RuleBasedSystemClient.DeleteAssertionsContaining exception:" + exception.Message);

                result = -1;
            }
            return result;

        }

        /// <summary>
        /// Returns the rule set's assertions as a new List; null, not an empty list, means the call
        /// failed.
        /// </summary>
        public static List<string> GetAssertions(string ruleSetName)
        {
            try
            {

                var result = Client.GetAssertions(new GetAssertionsRequest { RuleSetName = ruleSetName }).Result;

                return result.ToList();
            }
            catch (System.Exception exception)
            {
                _ruleBasedSystemClient = null;
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.RuleBasedSystemAdvanced, "RuleBasedSystemClient.GetAssertions exception:" + exception.Message);

            }
            // Reached only after the catch, so callers can tell a failure apart from a rule set
            // that has no assertions.
            return null;
        }
    }
}
