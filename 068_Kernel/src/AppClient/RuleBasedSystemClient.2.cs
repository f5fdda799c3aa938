using ConfigSuite.ProjectSettings;
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Helpers;
using Kernel.Messages;
using System;
using System.Collections.Generic;
using System.Linq;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.AppClient
{
    /// <summary>
    /// Provides gRPC-based RPC services for the rule based system.
    /// </summary>
    public class RuleBasedSystemClient
    {
        #region Constructors

        /// <summary>
        /// Carries no state; every member is static and shares the one cached client below.
        /// </summary>
        public RuleBasedSystemClient() { }

        #endregion

        #region Public Properties

        /// <summary>
        /// Shared by every caller and cleared by each catch block, so the next access through
        /// Client builds a fresh channel.
        /// </summary>
        private static GrpcProto.Protos.RuleBasedSystem.RuleBasedSystemClient _RuleBasedSystemClient;

        /// <summary>
        /// Gets a gRPC rule based system client connection.
        /// </summary>
        public static GrpcProto.Protos.RuleBasedSystem.RuleBasedSystemClient Client
        {
            get
            {
                // The null check and assignment are not synchronized, so two threads arriving at
                // once can each build a channel; the last assignment wins.
                if (_RuleBasedSystemClient == null)
                {
                    _RuleBasedSystemClient = new GrpcProto.Protos.RuleBasedSystem.RuleBasedSystemClient(Kernel.Helpers.GrpcCertificateHelper.CreateGrpcChannel());
                }

                return _RuleBasedSystemClient;
            }
        }

        #endregion

        #region Static Methods
        /// <summary>
        /// Runs a rule set.  If the rule set is already running, the Result Map is cleared and, if the
        /// rule set is set to notify on rule set start, the rule set start activity will run.
        /// </summary>
        /// <param name="ruleSetName">The name of the rule set.</param>
        /// <returns>The result of the operation.  0 == successful, !0 == unsuccessful.</returns>
        public static int RunFlowchart(string ruleSetName)
        {
            int nResult = 0;

            try
            {
                // The call is synchronous and passes no deadline, so it blocks until the server
                // answers or the channel fails.
                nResult = Client.RunFlowchart(new RunFlowchartRequest
                {
                    FlowchartName = ruleSetName
                }).Result;

            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.RuleBasedSystemAdvanced, "RuleBasedSystemClient.RunFlowchart exception:" + ex.Message);

                // if the runtime server is disconnected, meaning there was a communication error, then reset the channel
                // because subsequent calls return CENTRALSTATE.NOT_OPERATIONAL.  resetting the communication channel
                // forces a new connection, and restores communication with the runtime server.
                _RuleBasedSystemClient = null;

                // A failed call returns -1, which callers cannot tell apart from a nonzero failure
                // code sent back by the server.
                nResult = -1;
            }

            return nResult;
        }


        /// <summary>
        /// Run all the rule sets in the current live repository.
        /// </summary>
        /// <returns>The result of the operation.  0 == successful, !0 == unsuccessful.</returns>

        public static int RunAllFlowcharts(string ruleSetName)
        {
            int nResult = 0;

            try
            {
                // A null name is sent as an empty string because protobuf string fields reject
                // null assignment.
                nResult = Client.RunAllFlowcharts(new RunAllFlowchartsRequest
                {
                    RuleSetName = ruleSetName == null ? "" : ruleSetName

                }).Result;
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.RuleBasedSystemAdvanced, "RuleBasedSystemClient.RunAllFlowcharts exception:" + ex.Message);

                // if the runtime server is disconnected, meaning there was a communication error, then reset the channel
                // because subsequent calls return CENTRALSTATE.NOT_OPERATIONAL.  resetting the communication channel
                // forces a new connection, and restores communication with the runtime server.
                _RuleBasedSystemClient = null;

                nResult = -1;
            }

            return nResult;
        }


        /// <summary>
        /// Stops rule set processing and deletes the rule set task.
        /// </summary>
        /// <param name="ruleSetName">The name of the rule set to stop.</param>
        /// <returns>The result of the operation.  0 == successful, !0 == unsuccessful.</returns>
        public static int StopFlowchart(string ruleSetName)
        {
            int nResult = 0;

            try
            {
                nResult = Client.StopFlowchart(new StopFlowchartRequest
                {
                    FlowchartName = ruleSetName
                }).Result;

            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.RuleBasedSystemAdvanced, "RuleBasedSystemClient.StopFlowchart exception:" + ex.Message);

                // if the runtime server is disconnected, meaning there was a communication error, then reset the channel
                // because subsequent calls return CENTRALSTATE.NOT_OPERATIONAL.  resetting the communication channel
                // forces a new connection, and restores communication with the runtime server.
                _RuleBasedSystemClient = null;

                nResult = -1;
            }

            return nResult;
        }

        /// <summary>
        /// Stops All rules set processing and deletes the rule set tasks.
        /// </summary>
        /// <returns>The result of the operation.  0 == successful, !0 == unsuccessful.</returns>
        public static int StopAllFlowcharts(string ruleSetName)
        {
            int nResult = 0;

            try
            {
                // Null becomes an empty string here as well, for the same protobuf rule as in
                // RunAllFlowcharts.
                nResult = Client.StopAllFlowcharts(new StopAllFlowchartsRequest
                {
                    RuleSetName = ruleSetName == null ? "" : ruleSetName
                }).Result;
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.RuleBasedSystemAdvanced, "RuleBasedSystemClient.StopAllFlowcharts exception:" + ex.Message);

                // if the runtime server is disconnected, meaning there was a communication error, then reset the channel
                // because subsequent calls return CENTRALSTATE.NOT_OPERATIONAL.  resetting the communication channel
                // forces a new connection, and restores communication with the runtime server.
                _RuleBasedSystemClient = null;

                nResult = -1;
            }

            return nResult;
        }

        /// <summary>
        /// Resets the current WME database.
        /// </summary>
        /// <returns>The result of the operation.  0 == successful, !0 == unsuccessful.</returns>
        public static int ResetAssertions(string ruleSetName)
        {
            int nResult = 0;

            try
            {
                // Unlike the Run and Stop-all calls, a null name is passed straight through;
                // protobuf rejects it, and that lands in the catch, which resets the channel and
                // returns -1.
                nResult = Client.ResetAssertions(new ResetAssertionsRequest { RuleSetName = ruleSetName }).Result;
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.RuleBasedSystemAdvanced, "RuleBasedSystemClient.ResetAssertions exception:" + ex.Message);

                // if the runtime server is disconnected, meaning there was a communication error, then reset the channel
                // because subsequent calls return CENTRALSTATE.NOT_OPERATIONAL.  resetting the communication channel
                // forces a new connection, and restores communication with the runtime server.
                _RuleBasedSystemClient = null;

                nResult = -1;
            }

            return nResult;
        }

        /// <summary>
        /// Inserts the specified assertions.
        /// </summary>
        /// <param name="assertions">Single or comma delimited assertions to insert.</param>
        /// <returns>The result of the operation.  0 == successful, !0 == unsuccessful
        /// </returns>
        public static int InsertAssertions(string ruleSetName, List<string> assertions)
        {
            // There is no local result variable; success returns from inside the try, so the
            // trailing -1 is reached only after an exception.
            try
            {
                // A gRPC limitation is that it does not accept a null object.  We therefore have to convert a null value to an
                // instance of the object.
                if (assertions == null)
                {
                    assertions = new List<string>();
                }

                // The collection initializer calls Add on the repeated field for the whole list;
                // an empty list sends no assertions.
                return Client.InsertAssertions(new InsertAssertionsRequest
                {
                    RuleSetName = ruleSetName,
                    Assertions = { assertions }
                }).Result;
            }
            catch (Exception ex)
            {
                // if the runtime server is disconnected, meaning there was a communication error, then reset the channel
                // because subsequent calls return CENTRALSTATE.NOT_OPERATIONAL.  resetting the communication channel
                // forces a new connection, and restores communication with the runtime server.
                _RuleBasedSystemClient = null;

                // The client is cleared before logging here, the reverse of the Run and Stop
                // methods; either order gives the same result.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.RuleBasedSystemAdvanced, "RuleBasedSystemClient.InsertAssertions exception:" + ex.Message);
            }

            return -1;
        }

        /// <summary>
        /// Deletes the specified assertions.
        /// </summary>
        /// <param name="assertions">single or comma delimited assertions to delete</param>
        /// <returns>the result of the operation.  0 == success</returns>
        public static int DeleteAssertions(string ruleSetName, List<string> assertions)
        {
            // Shares InsertAssertions' control flow: the server result is returned from inside the
            // try, and -1 only after a caught exception.
            try
            {
                // A gRPC limitation is that it does not accept a null object.  We therefore have to convert a null value to an
                // instance of the object.
                if (assertions == null)
                {
                    assertions = new List<string>();
                }

                return Client.DeleteAssertions(new DeleteAssertionsRequest
                {
                    RuleSetName = ruleSetName,
                    Assertions = { assertions }
                }).Result;
            }
            catch (Exception ex)
            {
                // if the runtime server is disconnected, meaning there was a communication error, then reset the channel
                // because subsequent calls return CENTRALSTATE.NOT_OPERATIONAL.  resetting the communication channel
                // forces a new connection, and restores communication with the runtime server.
                _RuleBasedSystemClient = null;

                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.RuleBasedSystemAdvanced, "RuleBasedSystemClient.DeleteAssertions exception:" + ex.Message);
            }

            return -1;
        }

        /// <summary>
        /// Deletes all assertions with a string match to the filter.
        /// </summary>
        /// <param name="filter">contains string</param>
        /// <returns>the result of the operation.  0 == success</returns>
        public static int DeleteAssertionsContaining(string ruleSetName, string filter)
        {
            int nResult = 0;

            try
            {
                // A null ruleSetName or filter throws on assignment to the protobuf field, and is
                // handled like a communication failure.
                nResult = Client.DeleteAssertionsContaining(new DeleteAssertionsContainingRequest
                {
                    RuleSetName = ruleSetName,
                    Filter = filter
                }).Result;
            }
            catch (Exception ex)
            {
                // if the runtime server is disconnected, meaning there was a communication error, then reset the channel
                // because subsequent calls return CENTRALSTATE.NOT_OPERATIONAL.  resetting the communication channel
                // forces a new connection, and restores communication with the runtime server.
                _RuleBasedSystemClient = null;

                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.RuleBasedSystemAdvanced, "RuleBasedSystemClient.DeleteAssertionsContaining exception:" + ex.Message);

                nResult = -1;
            }

            return nResult;
        }

        /// <summary>
        /// Gets all the assertions.
        /// </summary>
        /// <returns>a List of string assertions</returns>
        public static List<string> GetAssertions(string ruleSetName)
        {
            try
            {
                // ToList copies the repeated field into a new List, so the caller does not hold
                // the protobuf message.
                return Client.GetAssertions(new GetAssertionsRequest
                {
                    RuleSetName = ruleSetName
                }).Result.ToList();
            }
            catch (Exception ex)
            {
                // if the runtime server is disconnected, meaning there was a communication error, then reset the channel
                // because subsequent calls return CENTRALSTATE.NOT_OPERATIONAL.  resetting the communication channel
                // forces a new connection, and restores communication with the runtime server.
                _RuleBasedSystemClient = null;

                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.RuleBasedSystemAdvanced, "RuleBasedSystemClient.GetAssertions exception:" + ex.Message);
            }

            // Null, not an empty list, signals failure; callers must check for it before
            // enumerating.
            return null;
        }

        #endregion
    }
}
