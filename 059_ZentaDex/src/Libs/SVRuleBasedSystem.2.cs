using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using System.Collections.Generic;
using Kernel.AppClient;
using Kernel.Tag;
using Kernel.Messages;
using Kernel.Helpers;

namespace ZentaDex.Libs {

    /// <summary>
    /// This class defines the standard SVFunction library functions for rule base system operations
    /// </summary>
    [BriteDex]
    public abstract class SVRuleBasedSystem
    {

        /// <summary>
        /// Run the specified flowchart
        /// 
        /// This function starts a flowchart running execution.
        /// Flowcharts will continue to execute until a Delay decision node is reached,
        /// an End connector node is reached, or a Stop flowchart node is reached.
        /// </summary>
        /// <param name="flowchartName">The name of the flowchart to run</param>
        /// <returns>RUN_RULE_SUCCESS(0) on success or non-zero error code otherwise:
        /// FLOWCHART_NOT_FOUND_ERROR(0x80000002)
        /// FLOWCHART_NOT_ENABLED_ERROR(0x80000003)
        /// FLOWCHART_ALREADY_RUNNING_ERROR(0x80000004)
        /// INITIAL_DECISION_NODE_NOT_FOUND_ERROR(0x80000007)
        /// EXECUTION_ERROR(0x80000008)
        /// </returns>
        [DrasaLin("int RunFlowchart(string flowchartName)", "SVFunctionLibrary_SVRuleBasedSystem_Run")]
        public static int RunFlowchart(string flowchartName)
        {
            string logMessage;
            // The viewer client is checked first, so while the viewer runs, an attached editor
            // handler is never called. Only the editor-side call is wrapped in try/catch; an
            // exception from the client call reaches the script caller unlogged.
            if (ViewerTagManager.IsRunning)
            {
                return RuleBasedSystemClient.RunFlowchart(flowchartName);
            }
            else if (RuleBasedSystemHelper.RunFlowchartEvent != null)
            {
                // A throwing handler is logged under the editor source and turned into the -1
                // return, so a script never sees the exception.
                try
                {
                    return RuleBasedSystemHelper.RunFlowchartEvent(flowchartName);
                }
                catch (System.Exception ex)
                {
                    // The function name is passed as a literal, so renaming the method does not
                    // change the text in the log.
                    logMessage = string.Format(StringTable.SVRuleBasedSystem_Run_UnexpectedException, "RunFlowchart", ex.Message);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.ModuleEditor, logMessage);
                }
            }

            // -1 means the call never reached an engine: the viewer is not running and either no
            // editor handler is attached or it threw. It is distinct from 0 and from the
            // 0x8000xxxx engine codes, so callers can tell "not dispatched" from an engine
            // refusal.
            return -1;
        }

        /// <summary>
        /// Runs all flowcharts cotained in a given ruleset.
        /// </summary>
        /// <param name="ruleSetName">The ruleset used to determine the flowcharts to run</param>
        /// <returns>RUN_RULE_SUCCESS(0) on success or non-zero error code otherwise:
        /// FLOWCHART_NOT_FOUND_ERROR(0x80000002)
        /// FLOWCHART_NOT_ENABLED_ERROR(0x80000003)
        /// FLOWCHART_ALREADY_RUNNING_ERROR(0x80000004)
        /// INITIAL_DECISION_NODE_NOT_FOUND_ERROR(0x80000007)
        /// EXECUTION_ERROR(0x80000008)
        /// </returns>
        [DrasaLin("int RunAllFlowcharts(ruleSetName)", "SVFunctionLibrary_SVRuleBasedSystem_RunAllFlowcharts")]
        public static int RunAllFlowcharts(string ruleSetName)
        {
            string logMessage;
            // Same dispatch order as RunFlowchart: the running viewer first, then the editor
            // handler, otherwise -1.
            if (ViewerTagManager.IsRunning)
            {
                return RuleBasedSystemClient.RunAllFlowcharts(ruleSetName);
            }
            else if (RuleBasedSystemHelper.RunAllFlowchartsEvent != null)
            {
                try
                {
                    return RuleBasedSystemHelper.RunAllFlowchartsEvent(ruleSetName);
                }
                catch (System.Exception ex)
                {
                    logMessage = string.Format(StringTable.SVRuleBasedSystem_Run_UnexpectedException, "RunAllFlowcharts", ex.Message);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.ModuleEditor, logMessage);
                }
            }

            return -1;
        }

        /// <summary>
        /// Stops execution of a given Flowchart
        /// </summary>
        /// <param name="flowchartName">The flowchart to stop</param>
        /// <returns>STOP_RULE_SUCCESS(0) on success or non-zero error code otherwise:
        /// FLOWCHART_NOT_FOUND_ERROR(0x80000002)
        /// FLOWCHART_NOT_RUNNING_ERROR(0x80000006)
        /// </returns>
        [DrasaLin("int StopFlowchart(string flowchartName)", "SVFunctionLibrary_SVRuleBasedSystem_StopFlowchart")]
        public static int StopFlowchart(string flowchartName)
        {
            string logMessage;
            // Same dispatch order as RunFlowchart: while the viewer runs, the editor handler is
            // not consulted.
            if (ViewerTagManager.IsRunning)
            {
                return RuleBasedSystemClient.StopFlowchart(flowchartName);
            }
            else if (RuleBasedSystemHelper.StopFlowchartEvent != null)
            {
                try
                {
                    return RuleBasedSystemHelper.StopFlowchartEvent(flowchartName);
                }
                catch (System.Exception ex)
                {
                    logMessage = string.Format(StringTable.SVRuleBasedSystem_Run_UnexpectedException, "StopFlowchart", ex.Message);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.ModuleEditor, logMessage);
                }
            }

            return -1;
        }

        /// <summary>
        /// Stops execution of all flowcharts contained in a ruleset
        /// </summary>
        /// <param name="ruleSetName">The name of the ruleset containing the flowcharts to be stopped</param>
        /// <returns>STOP_RULE_SUCCESS(0) on success or non-zero error code otherwise:
        /// FLOWCHART_NOT_FOUND_ERROR(0x80000002)
        /// FLOWCHART_NOT_RUNNING_ERROR(0x80000006)
        /// </returns>
        [DrasaLin("int StopAll(ruleSetName)", "SVFunctionLibrary_SVRuleBasedSystem_StopAllFlowcharts")]
        public static int StopAllFlowcharts(string ruleSetName)
        {
            string logMessage;
            if (ViewerTagManager.IsRunning)
            {
                return RuleBasedSystemClient.StopAllFlowcharts(ruleSetName);
            }
            else if (RuleBasedSystemHelper.StopAllFlowchartsEvent != null)
            {
                try
                {
                    return RuleBasedSystemHelper.StopAllFlowchartsEvent(ruleSetName);
                }
                catch (System.Exception ex)
                {
                    logMessage = string.Format(StringTable.SVRuleBasedSystem_Run_UnexpectedException, "StopAllFlowcharts", ex.Message);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.ModuleEditor, logMessage);
                }
            }

            return -1;
        }

        /// <summary>
        /// Resets the Flowchart Expert List by retracting all assertions and re-applying the original starting conditions.
        /// The original starting conditions being based upon the ruleset and any initial file inserts.
        /// </summary>
        /// <param name="ruleSetName">The ruleset name to use for resetting all of the assertions</param>
        /// <returns>RESET_ASSERTIONS_SUCCESS(0) on success or non-zero error code otherwise:
        ///       RESET_ASSERTIONS_RULESET_ERROR(0x80000016)
        ///       RESET_ASSERTIONS_INITIAL_FILE_NOT_FOUND_ERROR(0x80000017)
        ///       RESET_ASSERTIONS_INITIAL_FILE_OPEN_ERROR(0x80000018)
        ///       RESET_ASSERTIONS_INITIAL_FILE_PRIVS_ERROR(0x80000019)
        /// </returns>
        [DrasaLin("int ResetAssertionList(string ruleSetName)", "SVFunctionLibrary_SVRuleBasedSystem_ResetAssertionList")]
        public static int ResetAssertionList(string ruleSetName)
        {
            string logMessage;
            // When the viewer is running, the reset is handled by the client's ResetAssertions
            // call, which is named differently from this function.
            if (ViewerTagManager.IsRunning)
            {
                return RuleBasedSystemClient.ResetAssertions(ruleSetName);
            }
            else if (RuleBasedSystemHelper.ResetAssertionsEvent != null)
            {
                try
                {
                    return RuleBasedSystemHelper.ResetAssertionsEvent(ruleSetName);
                }
                catch (System.Exception ex)
                {
                    logMessage = string.Format(StringTable.SVRuleBasedSystem_Run_UnexpectedException, "ResetAssertionList", ex.Message);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.ModuleEditor, logMessage);
                }
            }

            return -1;
        }

        /// <summary>
        /// Inserts a new assertion in the Flowchart Expert's List
        /// </summary>
        /// <param name="ruleSetName">The ruleset name to use for inserting the new assertion</param>
        /// <param name="assertion">The assertion to insert</param>
        /// <returns>INSERT_ASSERTIONS_SUCCESS(0) on success or non-zero error code otherwise:
        /// ASSERTIONS_ERROR(0x80000011)
        /// ASSERTIONS_DUPLICATE_ERROR(0x80000012)
        /// ASSERTIONS_PARSING_ERROR(0x80000013)
        /// </returns>
        [DrasaLin("int InsertNewAssertion(string ruleSetName, string assertion)", "SVFunctionLibrary_SVRuleBasedSystem_InsertNewAssertion")]
        public static int InsertNewAssertion(string ruleSetName, string assertion)
        { 
            string logMessage;
            if (ViewerTagManager.IsRunning)
            {
                // A single assertion is wrapped in a one-item list because both the client and the
                // handler accept only lists; it goes through the same path as InsertNewAssertions.
                return RuleBasedSystemClient.InsertAssertions(ruleSetName, new List<string>() { assertion });
            }
            else if (RuleBasedSystemHelper.InsertAssertionsEvent != null)
            {
                try
                {
                    return RuleBasedSystemHelper.InsertAssertionsEvent(ruleSetName, new List<string>() { assertion });
                }
                catch (System.Exception ex)
                {
                    logMessage = string.Format(StringTable.SVRuleBasedSystem_Run_UnexpectedException, "InsertNewAssertion", ex.Message);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.ModuleEditor, logMessage);
                }
            }

            return -1;
        }

        /// <summary>
        /// Inserts a List of new assertions the Flowchart Expert's assertion List
        /// </summary>
        /// <param name="ruleSetName">The ruleset name to use for inserting the new assertions</param>
        /// <param name="assertions">A list of assertions to insert</param>
        /// <returns>INSERT_ASSERTIONS_SUCCESS(0) on success or non-zero error code otherwise:
        /// ASSERTIONS_ERROR(0x80000011)
        /// ASSERTIONS_DUPLICATE_ERROR(0x80000012)
        /// ASSERTIONS_PARSING_ERROR(0x80000013)
        /// </returns>
        [DrasaLin("int InsertNewAssertions(string ruleSetName, List<string> assertions)", "SVFunctionLibrary_SVRuleBasedSystem_InsertNewAssertions")]
        public static int InsertNewAssertions(string ruleSetName, System.Collections.Generic.List<string> assertions)
        {
            if (ViewerTagManager.IsRunning)
            {
                // The list is passed as given. The client and handler receive the caller's own
                // instance, and a null list is not replaced here.
                return RuleBasedSystemClient.InsertAssertions(ruleSetName, assertions);
            }
            else if (RuleBasedSystemHelper.InsertAssertionsEvent != null)
            {
                try
                {
                    return RuleBasedSystemHelper.InsertAssertionsEvent(ruleSetName, assertions);
                }
                catch (System.Exception ex)
                {
                    string logMessage = string.Format(StringTable.SVRuleBasedSystem_Run_UnexpectedException, "InsertNewAssertions", ex.Message);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.ModuleEditor, logMessage);
                }
            }

            return -1;
        }

        /// <summary>
        /// Removes a given assertion from the Flowchart Expert's assertion List
        /// </summary>
        /// <param name="ruleSetName">The ruleset name to use for deleting the assertion</param>
        /// <param name="assertion">The assertion to delete</param>
        /// <returns>DELETE_ASSERTIONS_SUCCESS(0) on success or non-zero error code otherwise:
        /// ASSERTIONS_ERROR(0x80000011)
        /// ASSERTIONS_DUPLICATE_ERROR(0x80000012)
        /// ASSERTIONS_PARSING_ERROR(0x80000013)
        /// </returns>
        [DrasaLin("int DeleteAssertion(string ruleSetName, string assertion)", "SVFunctionLibrary_SVRuleBasedSystem_DeleteAssertion")]
        public static int DeleteAssertion(string ruleSetName, string assertion)
        {
            string logMessage;
            if (ViewerTagManager.IsRunning)
            {
                // The client has a separate DeleteAssertionsContaining call, so its
                // DeleteAssertions takes no filter argument, unlike the editor handler.
                return RuleBasedSystemClient.DeleteAssertions(ruleSetName, new List<string> { assertion });
            }
            else if (RuleBasedSystemHelper.DeleteAssertionsEvent != null)
            {
                try
                {
                    // The handler takes a list and a filter; passing a null filter with a one-item
                    // list keeps this an exact delete of that single assertion rather than a
                    // filter match.
                    return RuleBasedSystemHelper.DeleteAssertionsEvent(ruleSetName, new List<string> { assertion }, null);
                }
                catch (System.Exception ex)
                {
                    logMessage = string.Format(StringTable.SVRuleBasedSystem_Run_UnexpectedException, "DeleteAssertion", ex.Message);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.ModuleEditor, logMessage);
                }
            }

            return -1;
        }

        /// <summary>
        /// Removes a given List of assertions from the Flowchart Expert's assertion list
        /// </summary>
        /// <param name="ruleSetName">The ruleset name to use for deleting the assertions</param>
        /// <param name="assertions">A list of assertions to delete</param>
        /// <returns>DELETE_ASSERTIONS_SUCCESS(0) on success or non-zero error code otherwise:
        /// ASSERTIONS_ERROR(0x80000011)
        /// ASSERTIONS_DUPLICATE_ERROR(0x80000012)
        /// ASSERTIONS_PARSING_ERROR(0x80000013)
        /// </returns>
        [DrasaLin("int DeleteAssertions(string ruleSetName, List<string> assertions)", "SVFunctionLibrary_SVRuleBasedSystem_DeleteAssertions")]
        public static int DeleteAssertions(string ruleSetName, System.Collections.Generic.List<string> assertions)
        {
            if (ViewerTagManager.IsRunning)
            {
                return RuleBasedSystemClient.DeleteAssertions(ruleSetName, assertions);
            }
            else if (RuleBasedSystemHelper.DeleteAssertionsEvent != null)
            {
                try
                {
                    // Only the editor-side branch swaps a null list for an empty one, so the
                    // handler always gets a list; the running viewer client gets the caller's list
                    // as passed, null included.
                    if (assertions == null)
                    {
                        assertions = new List<string>();
                    }
                    return RuleBasedSystemHelper.DeleteAssertionsEvent(ruleSetName, assertions, null);
                }
                catch (System.Exception ex)
                {
                    string logMessage = string.Format(StringTable.SVRuleBasedSystem_Run_UnexpectedException, "DeleteAssertions", ex.Message);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.ModuleEditor, logMessage);
                }
            }

            return -1;
        }

        /// <summary>
        /// Removes a group of assertions from the Flowchart Expert's assertion List that contain a filter string
        /// </summary>
        /// <param name="ruleSetName">The ruleset name to use for removing the assertions</param>
        /// <param name="filter">The filter string to use to search for and remove a group of assertions from the assertion list</param>
        /// <returns>DELETE_ASSERTIONS_SUCCESS(0) on success or non-zero error code otherwise:
        /// ASSERTIONS_ERROR(0x80000011)
        /// ASSERTIONS_DUPLICATE_ERROR(0x80000012)
        /// ASSERTIONS_PARSING_ERROR(0x80000013)
        /// </returns>
        [DrasaLin("int DeleteAssertionsContaining(string ruleSetName, string filter)", "SVFunctionLibrary_SVRuleBasedSystem_DeleteAssertionsContaining")]
        public static int DeleteAssertionsContaining(string ruleSetName, string filter)
        {
            string logMessage;
            if (ViewerTagManager.IsRunning)
            {
                return RuleBasedSystemClient.DeleteAssertionsContaining(ruleSetName, filter);
            }
            else if (RuleBasedSystemHelper.DeleteAssertionsEvent != null)
            {
                try
                {
                    // A null assertion list plus a filter is the shape that asks the shared delete
                    // handler to match by substring; DeleteAssertion and DeleteAssertions pass the
                    // opposite shape, a list with a null filter, so the two arguments must not
                    // both be filled here.
                    return RuleBasedSystemHelper.DeleteAssertionsEvent(ruleSetName,
                        null,
                        filter);
                }
                catch (System.Exception ex)
                {
                    // This logs under the name "DeleteAssertions", so a failure here reads the
                    // same in the log as one from DeleteAssertions.
                    logMessage = string.Format(StringTable.SVRuleBasedSystem_Run_UnexpectedException, "DeleteAssertions", ex.Message);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.ModuleEditor, logMessage);
                }
            }

            return -1;
        }

        /// <summary>
        /// Returns a List of current assertions held in the Flowchart Expert
        /// </summary>
        /// <param name="ruleSetName">The ruleset used to determine the assertions held by the flowchart engine</param>
        /// <returns>The collection of current assertions held in the expert</returns>
        [DrasaLin("List<string> GetAssertions(string ruleSetName)", "SVFunctionLibrary_SVRuleBasedSystem_GetAssertions")]
        public static System.Collections.Generic.List<string> GetAssertions(string ruleSetName)
        {
            if (ViewerTagManager.IsRunning)
            {
                return RuleBasedSystemClient.GetAssertions(ruleSetName);
            }
            else if (RuleBasedSystemHelper.GetAssertionsEvent != null)
            {
                try
                {
                    return RuleBasedSystemHelper.GetAssertionsEvent(ruleSetName);
                }
                catch (System.Exception ex)
                {
                    string logMessage = string.Format(StringTable.SVRuleBasedSystem_Run_UnexpectedException, "GetAssertions", ex.Message);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.ModuleEditor, logMessage);
                }
            }

            // Null, not an empty list, is returned when neither the viewer nor a handler is
            // available or the handler threw, so callers must check for null before iterating.
            return null;
        }
    }
}
