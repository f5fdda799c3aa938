/*
 * Keeps static delegate fields for project-saved, start-secondary-alone and discrepant history,
 * alarm and event callbacks, and lets outside code attach and detach handlers and lets the service
 * call them. Each add and remove helper swaps the shared field with a compare-exchange retry loop,
 * so updates from other threads are not lost. The discrepant Register methods first drop any
 * attached handler with the same method, then append the new one. The Query methods read the field
 * once and return the handler's result, or an empty collection when nothing is attached.
 */
using Grpc.Core;
using Kernel.Alarm;
using Kernel.History;
using System;
using System.Collections.Generic;
using System.Threading;

namespace GrpcService.Services
{
    public partial class MasterListenerService : GrpcProto.Protos.MasterListener.MasterListenerBase
    {
        /// <summary>
        /// Retry loop: build the list without the handler from the snapshot, then publish it only
        /// if the field still holds that snapshot; otherwise the returned current value becomes the
        /// new snapshot and the removal is redone on it.
        /// </summary>
        private static void RemoveProjectSavedHandler(ProjectSavedHandler value)
        {
            ProjectSavedHandler current = projectSavedHandler;
            ProjectSavedHandler original;
            do
            {
                original = current;
                ProjectSavedHandler updated = (ProjectSavedHandler)Delegate.Remove(original, value);
                // CompareExchange returns the value the field held before the call, so equality
                // with the snapshot is how the loop knows its write took effect.
                current = Interlocked.CompareExchange(ref projectSavedHandler, updated, original);
            }
            while (current != original);
        }

        public static void RegisterOnProjectSaved(ProjectSavedHandler handler) => AddProjectSavedHandler(handler);
        /// <summary>
        /// The null-conditional reads the field once, so a concurrent removal between the check and
        /// the call cannot cause a null invocation.
        /// </summary>
        private static void RaiseProjectSaved() => projectSavedHandler?.Invoke();

        /// <summary>
        /// Same lock-free pattern as the removal, but Delegate.Combine appends to the end of the
        /// invocation list; adding the same handler twice yields two entries.
        /// </summary>
        private static void AddStartSecondaryAloneHandler(StartSecondaryAloneHandler value)
        {
            StartSecondaryAloneHandler current = startSecondaryAlone;
            StartSecondaryAloneHandler original;
            do
            {
                original = current;
                StartSecondaryAloneHandler updated = (StartSecondaryAloneHandler)Delegate.Combine(original, value);
                current = Interlocked.CompareExchange(ref startSecondaryAlone, updated, original);
            }
            while (current != original);
        }

        private static void RemoveStartSecondaryAloneHandler(StartSecondaryAloneHandler value)
        {
            StartSecondaryAloneHandler current = startSecondaryAlone;
            StartSecondaryAloneHandler original;
            do
            {
                original = current;
                StartSecondaryAloneHandler updated = (StartSecondaryAloneHandler)Delegate.Remove(original, value);
                current = Interlocked.CompareExchange(ref startSecondaryAlone, updated, original);
            }
            while (current != original);
        }

        /// <summary>
        /// These public wrappers are the only non-private entry points here for this callback;
        /// unlike the discrepant ones, registering does not remove an earlier copy.
        /// </summary>
        public static void RegisterStartSecondaryAloneHandler(StartSecondaryAloneHandler handler) => AddStartSecondaryAloneHandler(handler);
        public static void UnRegisterStartSecondaryAloneHandler(StartSecondaryAloneHandler handler) => RemoveStartSecondaryAloneHandler(handler);

        private static void RaiseStartSecondaryAlone() => startSecondaryAlone?.Invoke();

        private static void AddDiscrepantHistoryHandler(GetDiscrepantHistoryHandler value)
        {
            GetDiscrepantHistoryHandler current = discrepantHistory;
            GetDiscrepantHistoryHandler original;
            do
            {
                original = current;
                GetDiscrepantHistoryHandler updated = (GetDiscrepantHistoryHandler)Delegate.Combine(original, value);
                current = Interlocked.CompareExchange(ref discrepantHistory, updated, original);
            }
            while (current != original);
        }

        private static void RemoveDiscrepantHistoryHandler(GetDiscrepantHistoryHandler value)
        {
            GetDiscrepantHistoryHandler current = discrepantHistory;
            GetDiscrepantHistoryHandler original;
            do
            {
                original = current;
                GetDiscrepantHistoryHandler updated = (GetDiscrepantHistoryHandler)Delegate.Remove(original, value);
                current = Interlocked.CompareExchange(ref discrepantHistory, updated, original);
            }
            while (current != original);
        }

        /// <summary>
        /// Keeps at most one entry per method: for example, with list [A.M, B.N], registering C.M
        /// first removes A.M, then appends, giving [B.N, C.M].
        /// </summary>
        public static void RegisterOnGetDiscrepantHistory(GetDiscrepantHistoryHandler handler)
        {
            if (discrepantHistory != null)
                UnregisterOnGetDiscrepantHistory(handler);
            AddDiscrepantHistoryHandler(handler);
        }

        public static void UnregisterOnGetDiscrepantHistory(GetDiscrepantHistoryHandler handler)
        {
            if (discrepantHistory != null)
            {
                // Iterates a snapshot array, so removals inside the loop do not disturb the
                // indexing.
                Delegate[] delegates = discrepantHistory.GetInvocationList();
                for (int i = 0; i < delegates.Length; i++)
                {
                    Delegate x = delegates[i];
                    // Matches on the MethodInfo only, ignoring the target, so handlers with the
                    // same method on different instances are all removed.
                    if (x.Method == handler.Method)
                    {
                        // The matching list entry is passed, not the argument, so Delegate.Remove
                        // finds it even when its target differs from the handler's.
                        RemoveDiscrepantHistoryHandler((GetDiscrepantHistoryHandler)x);
                    }
                }
            }
        }

        private static Dictionary<string, List<HistoryItem>> QueryDiscrepantHistory(List<string> items, DateTime startHistoryTime, DateTime endHistoryTime)
        {
            // Local copy guards against the field becoming null after the check; with several
            // handlers attached, the multicast call runs them all and returns the last one's
            // dictionary.
            GetDiscrepantHistoryHandler historyHandler = discrepantHistory;
            if(historyHandler != null)
                return historyHandler(items, startHistoryTime, endHistoryTime);
            
            // A fresh empty dictionary when no handler is attached, so callers never receive null
            // from this path.
            return new Dictionary<string, List<HistoryItem>>();
        }

        /// <summary>
        /// Same retry pattern, applied to the BlikSvje3FG field that the alarm Register, Unregister
        /// and Query methods all read.
        /// </summary>
        private static void AddDiscrepantAlarmHandler(GetDiscrepantAlarmHandler value)
        {
            GetDiscrepantAlarmHandler current = BlikSvje3FG;
            GetDiscrepantAlarmHandler original;
            do
            {
                original = current;
                GetDiscrepantAlarmHandler updated = (GetDiscrepantAlarmHandler)Delegate.Combine(original, value);
                current = Interlocked.CompareExchange(ref BlikSvje3FG, updated, original);
            }
            while (current != original);
        }

        private static void RemoveDiscrepantAlarmHandler(GetDiscrepantAlarmHandler value)
        {
            GetDiscrepantAlarmHandler current = BlikSvje3FG;
            GetDiscrepantAlarmHandler original;
            do
            {
                original = current;
                GetDiscrepantAlarmHandler updated = (GetDiscrepantAlarmHandler)Delegate.Remove(original, value);
                current = Interlocked.CompareExchange(ref BlikSvje3FG, updated, original);
            }
            while (current != original);
        }

        /// <summary>
        /// Same replace-then-append rule as the history registration, keyed on the handler's
        /// method.
        /// </summary>
        public static void RegisterOnGetDiscrepantAlarm(GetDiscrepantAlarmHandler handler) 
        {
            if (BlikSvje3FG != null)
                UnregisterOnGetDiscrepantAlarm(handler);
            AddDiscrepantAlarmHandler(handler);
        }

        /// <summary>
        /// Removes every entry in BlikSvje3FG whose method equals the handler's, whatever its
        /// target instance.
        /// </summary>
        public static void UnregisterOnGetDiscrepantAlarm(GetDiscrepantAlarmHandler handler)
        {
            if(BlikSvje3FG != null)
            {
                Delegate[] delegates = BlikSvje3FG.GetInvocationList();
                for (int i = 0; i < delegates.Length; i++)
                {
                    Delegate x = delegates[i];
                    if (x.Method == handler.Method)
                    {
                        RemoveDiscrepantAlarmHandler((GetDiscrepantAlarmHandler)x);
                    }
                }
            }
        }

        /// <summary>
        /// Snapshot of BlikSvje3FG, then invoke it; with no handler the result is an empty
        /// dictionary rather than null.
        /// </summary>
        private static Dictionary<string, List<AlarmEngItem>> QueryDiscrepantAlarms(List<string> items,DateTime startHistoryTime,DateTime endHistoryTime)
        {
            GetDiscrepantAlarmHandler alarmHandler = BlikSvje3FG;
            if (alarmHandler != null)
                return alarmHandler(items, startHistoryTime, endHistoryTime);
            
            return new Dictionary<string, List<AlarmEngItem>>();
        }

        /// <summary>
        /// Lock-free append to the event handler list, built the same way as the other Add helpers.
        /// </summary>
        private static void AddDiscrepantEventHandler(GetDiscrepantEventHandler value)
        {
            GetDiscrepantEventHandler current = discrepantEvent;
            GetDiscrepantEventHandler original;
            do
            {
                original = current;
                GetDiscrepantEventHandler updated = (GetDiscrepantEventHandler)Delegate.Combine(original, value);
                current = Interlocked.CompareExchange(ref discrepantEvent, updated, original);
            }
            while (current != original);
        }

        private static void RemoveDiscrepantEventHandler(GetDiscrepantEventHandler value)
        {
            GetDiscrepantEventHandler current = discrepantEvent;
            GetDiscrepantEventHandler original;
            do
            {
                original = current;
                GetDiscrepantEventHandler updated = (GetDiscrepantEventHandler)Delegate.Remove(original, value);
                current = Interlocked.CompareExchange(ref discrepantEvent, updated, original);
            }
            while (current != original);
        }

        /// <summary>
        /// Drops any attached handler with the same method before appending, so repeat
        /// registrations do not pile up.
        /// </summary>
        public static void RegisterOnGetDiscrepantEvent(GetDiscrepantEventHandler handler)
        {
            if (discrepantEvent != null)
            {
                UnregisterOnGetDiscrepantEvent(handler);
            }
            AddDiscrepantEventHandler(handler);
        }

        /// <summary>
        /// Reads the event field once; the handler takes only the start and end times, and the
        /// fallback is an empty list.
        /// </summary>
        private static List<EventEngItem> QueryDiscrepantEvents(List<string>items,DateTime startEventHistoryTime,DateTime endEventHistoryTime)
        {
            GetDiscrepantEventHandler eventHandler = discrepantEvent;
            if (eventHandler != null)
                return eventHandler(startEventHistoryTime,endEventHistoryTime);

            return new List<EventEngItem>();
        }
    }
}
