/*
 * Holds one static, process-wide delegate slot for each of eight operations: inserting, deleting,
 * reading and resetting assertions for a named rule set, plus starting and stopping one flowchart
 * or all of them. Each operation has a Register and Unregister pair built the same way, so callers
 * elsewhere can invoke a slot without knowing who handles it. Registration is skipped entirely
 * while LogicalCompiler.ValidatingApplication is true. Registering a handler first removes an
 * earlier entry with the same method, so repeated registration from new instances replaces rather
 * than stacks.
 */
#region Using Directives

using System;
using System.Collections.Generic;

using Kernel.Managers;
using Kernel.Logic;

#endregion

namespace Kernel.Helpers
{
    /// <summary>
    /// Only static members are declared here, so the class is used through its type name and its
    /// slots are shared by every caller in the process.
    /// </summary>
    public abstract class RuleBasedSystemHelper
    {
        /// <summary>
        /// A handler receives the rule set name and the assertion strings to add; when several
        /// distinct methods are attached, invoking the multicast delegate returns the value of the
        /// last one called.
        /// </summary>
        public delegate int InsertAssertions(string ruleSetName, List<string> assertions);

        /// <summary>
        /// Null until the first successful registration; callers must check for null before
        /// invoking, since an empty slot has no handlers.
        /// </summary>
        public static InsertAssertions InsertAssertionsEvent;

        /// <summary>
        /// Unregistering is not gated by the validation flag, only registering is.
        /// </summary>
        public static void RegisterInsertAssertionsEvent(InsertAssertions handler)
        {
            // While the application is being validated, the handler is silently dropped and the
            // slot keeps whatever it already held.
            if (!LogicalCompiler.ValidatingApplication)
            {
                // An empty slot needs no duplicate search, so the handler is attached directly; a
                // null handler here leaves the slot null.
                if (InsertAssertionsEvent == null)
                {
                    InsertAssertionsEvent += handler;
                }
                else
                {
                    // For example, if x.Handle is attached and y.Handle (same method, other
                    // instance) is registered, x's entry is removed and the slot ends up holding
                    // only y's.
                    UnregisterInsertAssertionsEvent(handler);
                    // Attached after the removal so the slot's invocation list ends with this
                    // handler.
                    InsertAssertionsEvent += handler;
                }
            }
        }

        public static void UnregisterInsertAssertionsEvent(InsertAssertions handler)
        {
            // With a non-empty slot, a null handler would throw when its Method is read below.
            if (InsertAssertionsEvent != null)
            {
                // The list is copied into an array before the loop, so removing from the field
                // does not disturb the iteration.
                Delegate[] dels = InsertAssertionsEvent.GetInvocationList();

                for (int z = 0; z < dels.Length; z++)
                {
                    Delegate del = dels[z];

                    // Matches on the method alone, ignoring the target instance, so an entry from
                    // any object with the same method counts as the same handler.
                    if (del.Method == handler.Method)
                    {
                        // The exact delegate taken from the list is removed; if it was the only
                        // one, the field becomes null.
                        InsertAssertionsEvent -= (InsertAssertions)del;
                        // At most one matching entry is removed per call; a second copy added
                        // outside Register would remain.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Like InsertAssertions, with an extra filter string passed through to the handler
        /// unchanged.
        /// </summary>
        public delegate int DeleteAssertions(string ruleSetName, List<string> assertions, string filter);

        public static DeleteAssertions DeleteAssertionsEvent;

        /// <summary>
        /// Same rules as the insert slot: skipped during validation, and an earlier entry for the
        /// same method is replaced.
        /// </summary>
        public static void RegisterDeleteAssertionsEvent(DeleteAssertions handler)
        {
            if (!LogicalCompiler.ValidatingApplication)
            {
                if (DeleteAssertionsEvent == null)
                {
                    DeleteAssertionsEvent += handler;
                }
                else
                {
                    UnregisterDeleteAssertionsEvent(handler);
                    DeleteAssertionsEvent += handler;
                }
            }
        }

        public static void UnregisterDeleteAssertionsEvent(DeleteAssertions handler)
        {
            if (DeleteAssertionsEvent != null)
            {
                // Snapshot of the attached handlers, searched for the first one whose method
                // equals the given handler's.
                Delegate[] dels = DeleteAssertionsEvent.GetInvocationList();

                for (int z = 0; z < dels.Length; z++)
                {
                    Delegate del = dels[z];

                    if (del.Method == handler.Method)
                    {
                        DeleteAssertionsEvent -= (DeleteAssertions)del;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the assertion list for a rule set; with several methods attached, the caller
        /// gets only the last handler's list.
        /// </summary>
        public delegate List<string> GetAssertions(string ruleSetName);

        public static GetAssertions GetAssertionsEvent;

        /// <summary>
        /// Same replace-by-method registration as the other slots, gated by the validation flag.
        /// </summary>
        public static void RegisterGetAssertionsEvent(GetAssertions handler)
        {
            if (!LogicalCompiler.ValidatingApplication)
            {
                if (GetAssertionsEvent == null)
                {
                    GetAssertionsEvent += handler;
                }
                else
                {
                    UnregisterGetAssertionEvent(handler);
                    GetAssertionsEvent += handler;
                }
            }
        }

        public static void UnregisterGetAssertionEvent(GetAssertions handler)
        {
            if (GetAssertionsEvent != null)
            {
                // Only the first entry sharing the handler's method is removed, then the loop
                // stops.
                Delegate[] dels = GetAssertionsEvent.GetInvocationList();

                for (int z = 0; z < dels.Length; z++)
                {
                    Delegate del = dels[z];

                    if (del.Method == handler.Method)
                    {
                        GetAssertionsEvent -= (GetAssertions)del;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Takes just the rule set name and returns the handler's integer result.
        /// </summary>
        public delegate int ResetAssertions(string ruleSetName);

        public static ResetAssertions ResetAssertionsEvent;

        /// <summary>
        /// An earlier entry with the same method is dropped before the new one is attached.
        /// </summary>
        public static void RegisterResetAssertionsEvent(ResetAssertions handler)
        {
            if (!LogicalCompiler.ValidatingApplication)
            {
                if (ResetAssertionsEvent == null)
                {
                    ResetAssertionsEvent += handler;
                }
                else
                {
                    UnregisterResetAssertionsEvent(handler);
                    ResetAssertionsEvent += handler;
                }
            }
        }

        public static void UnregisterResetAssertionsEvent(ResetAssertions handler)
        {
            if (ResetAssertionsEvent != null)
            {
                Delegate[] dels = ResetAssertionsEvent.GetInvocationList();

                for (int z = 0; z < dels.Length; z++)
                {
                    Delegate del = dels[z];

                    if (del.Method == handler.Method)
                    {
                        ResetAssertionsEvent -= (ResetAssertions)del;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Keyed by a document name rather than a rule set name, unlike the assertion slots.
        /// </summary>
        public delegate int RunFlowchart(string docName);

        public static RunFlowchart RunFlowchartEvent;

        /// <summary>
        /// Registration follows the same check, remove and attach sequence as the slots above.
        /// </summary>
        public static void RegisterRunFlowchartEvent(RunFlowchart handler)
        {
            if (!LogicalCompiler.ValidatingApplication)
            {
                if (RunFlowchartEvent == null)
                {
                    RunFlowchartEvent += handler;
                }
                else
                {
                    UnregisterRunFlowchartEvent(handler);
                    RunFlowchartEvent += handler;
                }
            }
        }

        public static void UnregisterRunFlowchartEvent(RunFlowchart handler)
        {
            if (RunFlowchartEvent != null)
            {
                Delegate[] dels = RunFlowchartEvent.GetInvocationList();

                for (int z = 0; z < dels.Length; z++)
                {
                    Delegate del = dels[z];

                    if (del.Method == handler.Method)
                    {
                        RunFlowchartEvent -= (RunFlowchart)del;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Takes a rule set name, where the single-flowchart slot takes a document name.
        /// </summary>
        public delegate int RunAllFlowcharts(string ruleSetName);

        public static RunAllFlowcharts RunAllFlowchartsEvent;

        /// <summary>
        /// Skipped during validation; otherwise replaces any entry for the same method.
        /// </summary>
        public static void RegisterRunAllFlowchartsEvent(RunAllFlowcharts handler)
        {
            if (!LogicalCompiler.ValidatingApplication)
            {
                if (RunAllFlowchartsEvent == null)
                {
                    RunAllFlowchartsEvent += handler;
                }
                else
                {
                    UnregisterRunAllFlowchartsEvent(handler);
                    RunAllFlowchartsEvent += handler;
                }
            }
        }

        public static void UnregisterRunAllFlowchartsEvent(RunAllFlowcharts handler)
        {
            if (RunAllFlowchartsEvent != null)
            {
                Delegate[] dels = RunAllFlowchartsEvent.GetInvocationList();

                for (int z = 0; z < dels.Length; z++)
                {
                    Delegate del = dels[z];

                    if (del.Method == handler.Method)
                    {
                        RunAllFlowchartsEvent -= (RunAllFlowcharts)del;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Keyed by document name, matching the single-flowchart run slot.
        /// </summary>
        public delegate int StopFlowchart(string docName);

        public static StopFlowchart StopFlowchartEvent;

        /// <summary>
        /// Same gating and replace-by-method behaviour as RegisterRunFlowchartEvent.
        /// </summary>
        public static void RegisterStopFlowchartEvent(StopFlowchart handler)
        {
            if (!LogicalCompiler.ValidatingApplication)
            {
                if (StopFlowchartEvent == null)
                {
                    StopFlowchartEvent += handler;
                }
                else
                {
                    UnregisterStopFlowchartEvent(handler);
                    StopFlowchartEvent += handler;
                }
            }
        }

        public static void UnregisterStopFlowchartEvent(StopFlowchart handler)
        {
            if (StopFlowchartEvent != null)
            {
                Delegate[] dels = StopFlowchartEvent.GetInvocationList();

                for (int z = 0; z < dels.Length; z++)
                {
                    Delegate del = dels[z];

                    if (del.Method == handler.Method)
                    {
                        StopFlowchartEvent -= (StopFlowchart)del;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Keyed by rule set name, matching the run-all slot.
        /// </summary>
        public delegate int StopAllFlowcharts(string ruleSetName);

        public static StopAllFlowcharts StopAllFlowchartsEvent;

        /// <summary>
        /// Last of the eight pairs; it keeps the same rule of at most one entry per method for
        /// handlers added through Register.
        /// </summary>
        public static void RegisterStopAllFlowchartsEvent(StopAllFlowcharts handler)
        {
            if (!LogicalCompiler.ValidatingApplication)
            {
                if (StopAllFlowchartsEvent == null)
                {
                    StopAllFlowchartsEvent += handler;
                }
                else
                {
                    UnregisterStopAllFlowchartsEvent(handler);
                    StopAllFlowchartsEvent += handler;
                }
            }
        }

        public static void UnregisterStopAllFlowchartsEvent(StopAllFlowcharts handler)
        {
            // Unregistering an empty slot does nothing, and a handler that was never attached
            // leaves the list unchanged.
            if (StopAllFlowchartsEvent != null)
            {
                Delegate[] dels = StopAllFlowchartsEvent.GetInvocationList();

                for (int z = 0; z < dels.Length; z++)
                {
                    Delegate del = dels[z];

                    if (del.Method == handler.Method)
                    {
                        StopAllFlowchartsEvent -= (StopAllFlowcharts)del;
                        break;
                    }
                }
            }
        }
    }
}
