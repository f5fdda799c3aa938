using System.Collections.Generic;

#pragma warning disable

namespace Kernel.Helpers
{
    /// <summary>
    /// Delegates used in the RuleBasesSystemHelper methods
    /// </summary>
    public abstract class RuleBasedSystemHelper
    {
        /// <summary>
        /// Occurs when RunFlowchart method is called
        /// </summary>
        public delegate int RunFlowchart(string docName);

        /// <summary>
        /// Occurs when RunAllFlowcharts method is called
        /// </summary>
        public delegate int RunAllFlowcharts(string ruleSetName);

        /// <summary>
        /// Occurs when StopFlowchart method is called
        /// </summary>
        public delegate int StopFlowchart(string docName);

        /// <summary>
        /// Occurs when StopAllFlowcharts method is called
        /// </summary>
        public delegate int StopAllFlowcharts(string ruleSetName);

        /// <summary>
        /// Occurs when ResetAssertions method is called
        /// </summary>
        public delegate int ResetAssertions(string ruleSetName);

        /// <summary>
        /// Occurs when InsertAssertions method is called
        /// </summary>
        public delegate int InsertAssertions(string ruleSetName, List<string> assertions);

        /// <summary>
        /// Occurs when DeleteAssertions method is called
        /// </summary>
        public delegate int DeleteAssertions(string ruleSetName, List<string> assertions, string filter);

        /// <summary>
        /// Occurs when GetAssertions method is called
        /// </summary>
        public delegate List<string> GetAssertions(string ruleSetName);
        /// <summary>
        /// Occurs when RunFlowchart method is called
        /// </summary>
        public static RunFlowchart RunFlowchartEvent;
        /// <summary>
        /// Occurs when RunAllFlowcharts method is called
        /// </summary>
        public static RunAllFlowcharts RunAllFlowchartsEvent;
        /// <summary>
        /// Occurs when StopFlowchart method is called
        /// </summary>
        public static StopFlowchart StopFlowchartEvent;
        /// <summary>
        /// Occurs when StopAllFlowcharts method is called
        /// </summary>
        public static StopAllFlowcharts StopAllFlowchartsEvent;
        /// <summary>
        /// Occurs when ResetAssertions method is called
        /// </summary>
        public static ResetAssertions ResetAssertionsEvent;
        /// <summary>
        /// Occurs when InsertAssertions method is called
        /// </summary>
        public static InsertAssertions InsertAssertionsEvent;
        /// <summary>
        /// Occurs when DeleteAssertions method is called
        /// </summary>
        public static DeleteAssertions DeleteAssertionsEvent;
        /// <summary>
        /// Occurs when GetAssertions method is called
        /// </summary>
        public static GetAssertions GetAssertionsEvent;
        /// <summary>
        /// Registers handler to the RunFlowchartEvent that is called whenever the RunFlowchart method is called
        /// </summary>
        /// <param name="handler">RunFlowchart delegate</param>
        public static void RegisterRunFlowchartEvent(RunFlowchart handler)
        {
            // While an application is only being validated, registration is skipped entirely: the
            // new handler is dropped and whatever is already attached stays attached. The same
            // guard opens every Register method here.
            if (Logic.LogicalCompiler.ValidatingApplication)
            {
                return;
            }

            // When nothing is attached, += simply makes the handler the whole invocation list. A
            // null handler is accepted in this branch and leaves the field null. Once the field is
            // non-null, the unregister call reads handler.Method, so a null handler throws there.
            if (RunFlowchartEvent == null)
            {
                RunFlowchartEvent += handler;
            }
            else
            {
                // Removing first keeps at most one entry per method. Registering the same method
                // twice, even from a different target instance, replaces the earlier entry instead
                // of making it fire twice. With several distinct methods attached, invoking the
                // field returns the value of the last one in the list.
                UnregisterRunFlowchartEvent(handler);
                RunFlowchartEvent += handler;
            }
        }

        /// <summary>
        /// Unregister handler from the RunFlowchartEvent and methods associated with it
        /// </summary>
        /// <param name="handler">RunFlowchart delegate</param>
        public static void UnregisterRunFlowchartEvent(RunFlowchart handler)
        {
            // Nothing is attached, so there is nothing to remove. Checking null first also avoids
            // calling GetInvocationList on a null field.
            if (RunFlowchartEvent != null)
            {
                // GetInvocationList returns a separate array, so the -= inside the loop replaces
                // the field without changing the array being walked. Every entry is visited even
                // as entries are removed.
                var delegates = RunFlowchartEvent.GetInvocationList();
                for (var i = 0; i < delegates.Length; i++)
                {
                    var comparer = delegates[i];
                    // Only the MethodInfo is compared, not the Target. Any attached delegate bound
                    // to the same method is removed, whichever object it was created on. For
                    // example, handlers from two instances of one class count as the same handler.
                    if (comparer.Method == handler.Method)
                    {
                        // Subtracting the exact delegate taken from the list removes that one
                        // entry. If the method was attached several times outside Register, each
                        // matching entry is removed on its own pass.
                        RunFlowchartEvent -= (RunFlowchart) comparer;
                    }
                }
            }
        }

        /// <summary>
        /// Registers handler to the RunAllFlowchartsEvent that is called whenever the RunAllFlowcharts method is called
        /// </summary>
        /// <param name="handler">RunAllFlowcharts delegate</param>
        public static void RegisterRunAllFlowchartsEvent(RunAllFlowcharts handler)
        {
            // Registration is ignored while an application is only being validated, and existing
            // handlers stay attached.
            if (Logic.LogicalCompiler.ValidatingApplication)
            {
                return;
            }

            if (RunAllFlowchartsEvent == null)
            {
                RunAllFlowchartsEvent += handler;
            }
            else
            {
                // Removing first keeps a single entry per method, so a repeat registration
                // replaces the earlier one.
                UnregisterRunAllFlowchartsEvent(handler);
                RunAllFlowchartsEvent += handler;
            }
        }

        /// <summary>
        /// Unregister handler from the RunAllFlowchartsEvent and methods associated with it
        /// </summary>
        /// <param name="handler">RunAllFlowcharts delegate</param>
        public static void UnregisterRunAllFlowchartsEvent(RunAllFlowcharts handler)
        {
            if (RunAllFlowchartsEvent != null)
            {
                // The list is a snapshot, so removing entries inside the loop does not disturb it.
                var delegates = RunAllFlowchartsEvent.GetInvocationList();
                for (var i = 0; i < delegates.Length; i++)
                {
                    var comparer = delegates[i];
                    // The match is by method only, so a handler from another instance of the same
                    // method is removed too.
                    if (comparer.Method == handler.Method)
                    {
                        RunAllFlowchartsEvent -= (RunAllFlowcharts) comparer;
                    }
                }
            }
        }

        /// <summary>
        /// Registers handler to the StopFlowchartEvent that is called whenever the StopFlowchart method is called
        /// </summary>
        /// <param name="handler">StopFlowchart delegate</param>
        public static void RegisterStopFlowchartEvent(StopFlowchart handler)
        {
            // Registration is ignored while an application is only being validated, and existing
            // handlers stay attached.
            if (Logic.LogicalCompiler.ValidatingApplication)
            {
                return;
            }

            if (StopFlowchartEvent == null)
            {
                StopFlowchartEvent += handler;
            }
            else
            {
                // Removing first keeps a single entry per method, so a repeat registration
                // replaces the earlier one.
                UnregisterStopFlowchartEvent(handler);
                StopFlowchartEvent += handler;
            }
        }

        /// <summary>
        /// Unregister handler from the StopFlowchartEvent and methods associated with it
        /// </summary>
        /// <param name="handler">StopFlowchart delegate</param>
        public static void UnregisterStopFlowchartEvent(StopFlowchart handler)
        {
            if (StopFlowchartEvent != null)
            {
                // The list is a snapshot, so removing entries inside the loop does not disturb it.
                var delegates = StopFlowchartEvent.GetInvocationList();
                for (var i = 0; i < delegates.Length; i++)
                {
                    // Entries whose method differs are skipped. Every entry with the same method
                    // is removed, regardless of its target.
                    if (!(delegates[i].Method == handler.Method)) continue;
                    StopFlowchartEvent -= (StopFlowchart) delegates[i];
                }
            }
        }

        /// <summary>
        /// Registers handler to the StopAllFlowchartsEvent that is called whenever the StopAllFlowcharts method is called
        /// </summary>
        /// <param name="handler">StopAllFlowcharts delegate</param>
        public static void RegisterStopAllFlowchartsEvent(StopAllFlowcharts handler)
        {
            // Registration is ignored while an application is only being validated, and existing
            // handlers stay attached.
            if (Logic.LogicalCompiler.ValidatingApplication)
            {
                return;
            }

            if (StopAllFlowchartsEvent == null)
            {
                StopAllFlowchartsEvent += handler;
            }
            else
            {
                // Removing first keeps a single entry per method, so a repeat registration
                // replaces the earlier one.
                UnregisterStopAllFlowchartsEvent(handler);
                StopAllFlowchartsEvent += handler;
            }
        }

        /// <summary>
        /// Unregister handler from the StopAllFlowchartsEvent and methods associated with it
        /// </summary>
        /// <param name="handler">StopAllFlowcharts delegate</param>
        public static void UnregisterStopAllFlowchartsEvent(StopAllFlowcharts handler)
        {
            if (StopAllFlowchartsEvent != null)
            {
                // The list is a snapshot, so removing entries inside the loop does not disturb it.
                var delegates = StopAllFlowchartsEvent.GetInvocationList();
                for (var i = 0; i < delegates.Length; i++)
                {
                    // The match is by method only, so all entries bound to the same method are
                    // removed, whatever their target.
                    if (!(delegates[i].Method == handler.Method))
                    {
                        continue;
                    }

                    StopAllFlowchartsEvent -= (StopAllFlowcharts) delegates[i];
                }
            }
        }

        /// <summary>
        /// Registers handler to the ResetAssertionsEvent that is called whenever the ResetAssertions method is called
        /// </summary>
        /// <param name="handler">ResetAssertions delegate</param>
        public static void RegisterResetAssertionsEvent(ResetAssertions handler)
        {
            // Registration is ignored while an application is only being validated, and existing
            // handlers stay attached.
            if (Logic.LogicalCompiler.ValidatingApplication)
            {
                return;
            }

            if (ResetAssertionsEvent == null)
            {
                ResetAssertionsEvent += handler;
            }
            else
            {
                // Removing first keeps a single entry per method, so a repeat registration
                // replaces the earlier one.
                UnregisterResetAssertionsEvent(handler);
                ResetAssertionsEvent += handler;
            }
        }

        /// <summary>
        /// Unregister handler from the ResetAssertionsEvent and methods associated with it
        /// </summary>
        /// <param name="handler">ResetAssertions delegate</param>
        public static void UnregisterResetAssertionsEvent(ResetAssertions handler)
        {
            if (ResetAssertionsEvent != null)
            {
                // The list is a snapshot, so removing entries inside the loop does not disturb it.
                var delegates = ResetAssertionsEvent.GetInvocationList();
                for (var i = 0; i < delegates.Length; i++)
                {
                    // The match is by method only, so all entries bound to the same method are
                    // removed, whatever their target.
                    if (delegates[i].Method == handler.Method)
                    {
                        ResetAssertionsEvent -= (ResetAssertions) delegates[i];
                    }
                }
            }
        }

        /// <summary>
        /// Registers handler to the InsertAssertionsEvent that is called whenever the InsertAssertions method is called
        /// </summary>
        /// <param name="handler">InsertAssertions delegate</param>
        public static void RegisterInsertAssertionsEvent(InsertAssertions handler)
        {
            // Registration is ignored while an application is only being validated, and existing
            // handlers stay attached.
            if (Logic.LogicalCompiler.ValidatingApplication)
            {
                return;
            }

            if (InsertAssertionsEvent == null)
            {
                InsertAssertionsEvent += handler;
            }
            else
            {
                // Removing first keeps a single entry per method, so a repeat registration
                // replaces the earlier one.
                UnregisterInsertAssertionsEvent(handler);
                InsertAssertionsEvent += handler;
            }
        }

        /// <summary>
        /// Unregister handler from the InsertAssertionsEvent and methods associated with it
        /// </summary>
        /// <param name="handler">InsertAssertions delegate</param>
        public static void UnregisterInsertAssertionsEvent(InsertAssertions handler)
        {
            if (InsertAssertionsEvent != null)
            {
                // The list is a snapshot, so removing entries inside the loop does not disturb it.
                var delegates = InsertAssertionsEvent.GetInvocationList();
                for (var i = 0; i < delegates.Length; i++)
                {
                    // The match is by method only, so all entries bound to the same method are
                    // removed, whatever their target.
                    if (delegates[i].Method == handler.Method)
                    {
                        InsertAssertionsEvent -= (InsertAssertions) delegates[i];
                    }
                }
            }
        }

        /// <summary>
        /// Registers handler to the DeleteAssertionsEvent that is called whenever the DeleteAssertions method is called
        /// </summary>
        /// <param name="handler">DeleteAssertions delegate</param>
        public static void RegisterDeleteAssertionsEvent(DeleteAssertions handler)
        {
            // Registration is ignored while an application is only being validated, and existing
            // handlers stay attached.
            if (Logic.LogicalCompiler.ValidatingApplication)
            {
                return;
            }

            if (DeleteAssertionsEvent == null)
            {
                DeleteAssertionsEvent += handler;
            }
            else
            {
                // Removing first keeps a single entry per method, so a repeat registration
                // replaces the earlier one.
                UnregisterDeleteAssertionsEvent(handler);
                DeleteAssertionsEvent += handler;
            }
        }

        /// <summary>
        /// Unregister handler from the DeleteAssertionsEvent and methods associated with it
        /// </summary>
        /// <param name="handler">DeleteAssertions delegate</param>
        public static void UnregisterDeleteAssertionsEvent(DeleteAssertions handler)
        {
            if (DeleteAssertionsEvent != null)
            {
                // The list is a snapshot, so removing an entry inside the loop does not disturb
                // it.
                var delegates = DeleteAssertionsEvent.GetInvocationList();
                for (var i = 0; i < delegates.Length; i++)
                {
                    // The match is by method only, so an entry with the same method but another
                    // target also matches.
                    if (delegates[i].Method != handler.Method) continue;
                    DeleteAssertionsEvent -= (DeleteAssertions) delegates[i];
                    // The loop goes on after a match, so every entry with that method is removed
                    // on its own pass. Registration through RegisterDeleteAssertionsEvent never
                    // leaves more than one entry per method.
                    continue;
                }
            }
        }

        /// <summary>
        /// Registers handler to the GetAssertionsEvent that is called whenever the GetAssertions method is called
        /// </summary>
        /// <param name="handler">GetAssertions delegate</param>
        public static void RegisterGetAssertionsEvent(GetAssertions handler)
        {
            // Registration is ignored while an application is only being validated, and existing
            // handlers stay attached.
            if (Logic.LogicalCompiler.ValidatingApplication)
            {
                return;
            }

            if (GetAssertionsEvent == null)
            {
                GetAssertionsEvent += handler;
            }
            else
            {
                // Removing first keeps at most one entry per method. Invoking the field returns
                // the list from the last handler in the invocation list, not a merge of all
                // handlers' results.
                UnregisterGetAssertionEvent(handler);
                GetAssertionsEvent += handler;
            }
        }

        /// <summary>
        /// Unregister handler from the GetAssertionsEvent and methods associated with it
        /// </summary> 
        /// <param name="handler">GetAssertions delegate</param>
        public static void UnregisterGetAssertionEvent(GetAssertions handler)
        {
            if (GetAssertionsEvent != null)
            {
                // The list is a snapshot, so removing entries inside the loop does not disturb it.
                var delegates = GetAssertionsEvent.GetInvocationList();
                for (var i = 0; i < delegates.Length; i++)
                {
                    var comparer = delegates[i];
                    // The match is by method only, so all entries bound to the same method are
                    // removed, whatever their target.
                    if (comparer.Method != handler.Method) continue;
                    GetAssertionsEvent -= (GetAssertions) comparer;
                }
            }
        }

        private static RuleBasedSystemHelper ourRuleBasedSystemHelper;
    }
}
