/*
 * Routes a set of rule-based-system commands (running and stopping flowcharts, and resetting,
 * inserting, deleting and reading assertions for a rule set) to one of two back ends. Every method
 * first checks ViewerTagManager.IsRunning; when true the call goes straight to
 * RuleBasedSystemClient and its result or exception is passed back unchanged. Otherwise the
 * matching delegate on RuleBasedSystemHelper is invoked if it has been assigned, inside a try
 * block that logs any exception through RuntimeLogger as an error. Integer methods return -1 when
 * the delegate is unassigned or throws, and GetAssertions returns null in those cases.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel;
using Kernel.AppClient;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using ZentaDex;
using System;
using System.Collections.Generic;
using ConfigSuite.ProjectSettings.LogLevel;

namespace ZentaDex.Libs
{
	/// <summary>
	/// Holds only static methods, so callers use the type directly and share no instance state.
	/// </summary>
	[BriteDex]
	public abstract class SVRuleBasedSystem
	{
		/// <summary>
		/// Runs one flowchart by name and returns the back end's integer result, or -1 as described
		/// for the shared fallback.
		/// </summary>
		[DrasaLin("int RunFlowchart(string flowchartName)", "SVFunctionLibrary_SVRuleBasedSystem_Run")]
		public static int RunFlowchart(string flowchartName)
		{
			// -1 is the value returned on both the unassigned-delegate and exception paths.
			int result = -1;
			// Client path is tried first and has no try/catch, so a client exception reaches the
			// caller instead of being logged here.
			if (ViewerTagManager.IsRunning)
			{
				return RuleBasedSystemClient.RunFlowchart(flowchartName);
			}
			// A null check on the delegate lets the method return -1 quietly when no local handler
			// is assigned.
			if ((object)RuleBasedSystemHelper.RunFlowchartEvent != null)
			{
				try
				{
					return RuleBasedSystemHelper.RunFlowchartEvent(flowchartName);
				}
				catch (Exception arg)
				{
					// The format receives the operation name and the exception message, so log
					// entries from every method share one text and differ only in these two
					// values.
					string message = string.Format(StringTable.SVRuleBasedSystem_Run_UnexpectedException, "RunFlowchart", arg.Message);
					RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.RuleBasedSystemBasic, message);
				}
			}
			// Reached only when the delegate is unassigned or threw, since each successful path
			// returns earlier.
			return result;
		}
		/// <summary>
		/// Same dispatch as RunFlowchart, but the target is a rule set name and both back ends run
		/// all of its flowcharts.
		/// </summary>
		[DrasaLin("int RunAllFlowcharts(string ruleSetName)", "SVFunctionLibrary_SVRuleBasedSystem_RunAllFlowcharts")]
		public static int RunAllFlowcharts(string ruleSetName)
		{
			int result = -1;
			if (ViewerTagManager.IsRunning)
			{
				return RuleBasedSystemClient.RunAllFlowcharts(ruleSetName);
			}
			if ((object)RuleBasedSystemHelper.RunAllFlowchartsEvent != null)
			{
				try
				{
					return RuleBasedSystemHelper.RunAllFlowchartsEvent(ruleSetName);
				}
				catch (Exception arg)
				{
					string message = string.Format(StringTable.SVRuleBasedSystem_Run_UnexpectedException, "RunAllFlowcharts", arg.Message);
					RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.RuleBasedSystemBasic, message);
				}
			}
			return result;
		}
		/// <summary>
		/// Stops one flowchart by name; fallback and logging match RunFlowchart.
		/// </summary>
		[DrasaLin("int StopFlowchart(string flowchartName)", "SVFunctionLibrary_SVRuleBasedSystem_StopFlowchart")]
		public static int StopFlowchart(string flowchartName)
		{
			int result = -1;
			if (ViewerTagManager.IsRunning)
			{
				return RuleBasedSystemClient.StopFlowchart(flowchartName);
			}
			if ((object)RuleBasedSystemHelper.StopFlowchartEvent != null)
			{
				try
				{
					return RuleBasedSystemHelper.StopFlowchartEvent(flowchartName);
				}
				catch (Exception arg)
				{
					string message = string.Format(StringTable.SVRuleBasedSystem_Run_UnexpectedException, "StopFlowchart", arg.Message);
					RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.RuleBasedSystemBasic, message);
				}
			}
			return result;
		}
		/// <summary>
		/// Stops every flowchart of a rule set; fallback and logging match RunFlowchart.
		/// </summary>
		[DrasaLin("int StopAllFlowcharts(string ruleSetName)", "SVFunctionLibrary_SVRuleBasedSystem_StopAllFlowcharts")]
		public static int StopAllFlowcharts(string ruleSetName)
		{
			int result = -1;
			if (ViewerTagManager.IsRunning)
			{
				return RuleBasedSystemClient.StopAllFlowcharts(ruleSetName);
			}
			if ((object)RuleBasedSystemHelper.StopAllFlowchartsEvent != null)
			{
				try
				{
					return RuleBasedSystemHelper.StopAllFlowchartsEvent(ruleSetName);
				}
				catch (Exception arg)
				{
					string message = string.Format(StringTable.SVRuleBasedSystem_Run_UnexpectedException, "StopAllFlowcharts", arg.Message);
					RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.RuleBasedSystemBasic, message);
				}
			}
			return result;
		}
		/// <summary>
		/// Maps to ResetAssertions on both back ends; the public name differs, but the dispatch is
		/// the same.
		/// </summary>
		[DrasaLin("int ResetAssertionList(string ruleSetName)", "SVFunctionLibrary_SVRuleBasedSystem_ResetAssertionList")]
		public static int ResetAssertionList(string ruleSetName)
		{
			int result = -1;
			if (ViewerTagManager.IsRunning)
			{
				return RuleBasedSystemClient.ResetAssertions(ruleSetName);
			}
			if ((object)RuleBasedSystemHelper.ResetAssertionsEvent != null)
			{
				try
				{
					return RuleBasedSystemHelper.ResetAssertionsEvent(ruleSetName);
				}
				catch (Exception arg)
				{
					string message = string.Format(StringTable.SVRuleBasedSystem_Run_UnexpectedException, "ResetAssertionList", arg.Message);
					RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.RuleBasedSystemBasic, message);
				}
			}
			return result;
		}
		/// <summary>
		/// Single-item form of InsertNewAssertions that shares the same client method and delegate.
		/// </summary>
		[DrasaLin("int InsertNewAssertion(string ruleSetName, string assertion)", "SVFunctionLibrary_SVRuleBasedSystem_InsertNewAssertion")]
		public static int InsertNewAssertion(string ruleSetName, string assertion)
		{
			int result = -1;
			if (ViewerTagManager.IsRunning)
			{
				// Wraps the one assertion in a new list, so InsertNewAssertion("RS", "a") sends
				// the list {"a"} to the client.
				return RuleBasedSystemClient.InsertAssertions(ruleSetName, new List<string> { assertion });
			}
			if ((object)RuleBasedSystemHelper.InsertAssertionsEvent != null)
			{
				try
				{
					// The helper path builds a second one-element list of its own, so each back
					// end receives a fresh list.
					return RuleBasedSystemHelper.InsertAssertionsEvent(ruleSetName, new List<string> { assertion });
				}
				catch (Exception arg)
				{
					string message = string.Format(StringTable.SVRuleBasedSystem_Run_UnexpectedException, "InsertNewAssertion", arg.Message);
					RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.RuleBasedSystemBasic, message);
				}
			}
			return result;
		}
		/// <summary>
		/// Passes the caller's list through unchanged on both paths, including a null list.
		/// </summary>
		[DrasaLin("int InsertNewAssertions(string ruleSetName, List<string> assertions)", "SVFunctionLibrary_SVRuleBasedSystem_InsertNewAssertions")]
		public static int InsertNewAssertions(string ruleSetName, List<string> assertions)
		{
			int result = -1;
			if (ViewerTagManager.IsRunning)
			{
				return RuleBasedSystemClient.InsertAssertions(ruleSetName, assertions);
			}
			if ((object)RuleBasedSystemHelper.InsertAssertionsEvent != null)
			{
				try
				{
					return RuleBasedSystemHelper.InsertAssertionsEvent(ruleSetName, assertions);
				}
				catch (Exception arg)
				{
					string message = string.Format(StringTable.SVRuleBasedSystem_Run_UnexpectedException, "InsertNewAssertions", arg.Message);
					RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.RuleBasedSystemBasic, message);
				}
			}
			return result;
		}
		/// <summary>
		/// Deletes one assertion by wrapping it in a one-element list, like InsertNewAssertion.
		/// </summary>
		[DrasaLin("int DeleteAssertion(string ruleSetName, string assertion)", "SVFunctionLibrary_SVRuleBasedSystem_DeleteAssertion")]
		public static int DeleteAssertion(string ruleSetName, string assertion)
		{
			int result = -1;
			if (ViewerTagManager.IsRunning)
			{
				return RuleBasedSystemClient.DeleteAssertions(ruleSetName, new List<string> { assertion });
			}
			if ((object)RuleBasedSystemHelper.DeleteAssertionsEvent != null)
			{
				try
				{
					// The delegate takes a third argument; null here means no text filter, and
					// only the listed assertion is targeted.
					return RuleBasedSystemHelper.DeleteAssertionsEvent(ruleSetName, new List<string> { assertion }, null);
				}
				catch (Exception arg)
				{
					string message = string.Format(StringTable.SVRuleBasedSystem_Run_UnexpectedException, "DeleteAssertion", arg.Message);
					RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.RuleBasedSystemBasic, message);
					// Returns -1 directly from the catch, which gives the same result as falling
					// through to the final return.
					return result;
				}
			}
			return result;
		}
		/// <summary>
		/// List form of DeleteAssertion; the delegate is again called with a null filter.
		/// </summary>
		[DrasaLin("int DeleteAssertions(string ruleSetName, List<string> assertions)", "SVFunctionLibrary_SVRuleBasedSystem_DeleteAssertions")]
		public static int DeleteAssertions(string ruleSetName, List<string> assertions)
		{
			int result = -1;
			if (ViewerTagManager.IsRunning)
			{
				return RuleBasedSystemClient.DeleteAssertions(ruleSetName, assertions);
			}
			if ((object)RuleBasedSystemHelper.DeleteAssertionsEvent != null)
			{
				try
				{
					// Only the helper path turns a null list into an empty one, while the client
					// path above receives the caller's null as is.
					if (assertions == null)
					{
						assertions = new List<string>();
					}
					return RuleBasedSystemHelper.DeleteAssertionsEvent(ruleSetName, assertions, null);
				}
				catch (Exception arg)
				{
					string message = string.Format(StringTable.SVRuleBasedSystem_Run_UnexpectedException, "DeleteAssertions", arg.Message);
					RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.RuleBasedSystemBasic, message);
				}
			}
			return result;
		}
		/// <summary>
		/// Deletes by text filter instead of by exact assertions, reusing DeleteAssertionsEvent.
		/// </summary>
		[DrasaLin("int DeleteAssertionsContaining(string ruleSetName, string filter)", "SVFunctionLibrary_SVRuleBasedSystem_DeleteAssertionsContaining")]
		public static int DeleteAssertionsContaining(string ruleSetName, string filter)
		{
			int result = -1;
			if (ViewerTagManager.IsRunning)
			{
				return RuleBasedSystemClient.DeleteAssertionsContaining(ruleSetName, filter);
			}
			if ((object)RuleBasedSystemHelper.DeleteAssertionsEvent != null)
			{
				try
				{
					// The list argument is null and the filter is passed as the third argument,
					// the reverse of the two Delete methods above.
					return RuleBasedSystemHelper.DeleteAssertionsEvent(ruleSetName, null, filter);
				}
				catch (Exception arg)
				{
					string message = string.Format(StringTable.SVRuleBasedSystem_Run_UnexpectedException, "DeleteAssertions", arg.Message);
					RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.RuleBasedSystemBasic, message);
				}
			}
			return result;
		}
		/// <summary>
		/// Returns the assertion list for a rule set; unlike the other methods it has no -1 code
		/// and signals failure with null.
		/// </summary>
		[DrasaLin("List<string> GetAssertions(string ruleSetName)", "SVFunctionLibrary_SVRuleBasedSystem_GetAssertions")]
		public static List<string> GetAssertions(string ruleSetName)
		{
			if (ViewerTagManager.IsRunning)
			{
				// The list is returned exactly as the client returns it.
				return RuleBasedSystemClient.GetAssertions(ruleSetName);
			}
			if ((object)RuleBasedSystemHelper.GetAssertionsEvent != null)
			{
				try
				{
					return RuleBasedSystemHelper.GetAssertionsEvent(ruleSetName);
				}
				catch (Exception arg)
				{
					string message = string.Format(StringTable.SVRuleBasedSystem_Run_UnexpectedException, "GetAssertions", arg.Message);
					RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.RuleBasedSystemBasic, message);
				}
			}
			// Callers must handle null, which means either no helper was assigned or the helper
			// threw and the error was logged.
			return null;
		}
	}
}
