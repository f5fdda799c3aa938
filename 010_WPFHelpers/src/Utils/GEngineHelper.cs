/*
 * Holds named parameterless actions in a shared static dictionary so that ExecutePendingActions
 * can run them together later. Callers register or withdraw actions by name. While a run is in
 * progress, withdrawals go into an ignore list instead of editing the dictionary, and the loop
 * skips those names. If an action throws, it is logged, the whole queue is dropped, and its name
 * is kept in an error list. Any later run that finds that name queued then discards the queue and
 * logs every recorded error instead of running anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ConfigSuite.Internationalization;
using ConfigSuite.RuntimeConfiguration;
using Kernel.Helpers;
using Kernel.Messages;
using ConfigSuite.ProjectSettings.LogLevel;

namespace WPFHelpers.Utils
{
    /// <summary>
    /// Keeps a queue of named actions to be executed once the form has been opened.
    /// </summary>
    public class GEngineHelper
    {
        /// <summary>
        /// Queued actions keyed by name; the same object is also the lock taken by add, remove and
        /// the execution loop.
        /// </summary>
        private static Dictionary<string, Action> _openInformationActionToExecuteDic;
        /// <summary>
        /// True only while ExecutePendingActions runs; it turns removals into deferred ones.
        /// </summary>
        private static bool _isProcessing;
        /// <summary>
        /// Names the execution loop must skip: those withdrawn during a run and those already
        /// invoked in it.
        /// </summary>
        private static readonly List<string> _ignoreList;
        /// <summary>
        /// Names whose action threw; nothing in this class empties it, so a recorded name blocks
        /// every later run in which it is queued.
        /// </summary>
        private static readonly List<string> _errorActionsList;

        public GEngineHelper()
        {
        }

        static GEngineHelper()
        {
            _openInformationActionToExecuteDic = new Dictionary<string, Action>();
            _isProcessing = false;
            _ignoreList = new List<string>();
            _errorActionsList = new List<string>();
        }

        /// <summary>
        /// Adds an action to the queue to be executed when the form has been initialized.
        /// </summary>
        /// <param name="oAction">Replaces any action already registered with the same name.</param>
        public static void AddOnOpenActionToExecute(string name, Action oAction)
        {
            if (_openInformationActionToExecuteDic == null)
            {
                _openInformationActionToExecuteDic = new Dictionary<string, Action>();
            }

            lock (_openInformationActionToExecuteDic)
            {
                // Removing first makes a repeated name replace the earlier action, e.g. adding "A"
                // twice keeps only the second action.
                if (_openInformationActionToExecuteDic.ContainsKey(name))
                {
                    _openInformationActionToExecuteDic.Remove(name);
                }

                _openInformationActionToExecuteDic.Add(name, oAction);
            }
        }

        /// <summary>
        /// Remove an action from the queue.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="oAction"></param>
        public static void RemoveOnOpenActionToExecute(string name, Action oAction)
        {
			if (_openInformationActionToExecuteDic == null) return;

			lock (_openInformationActionToExecuteDic)
			{
				if (!_openInformationActionToExecuteDic.ContainsKey(name))
				{
					return;
				}

				// Removing a key here would shift the indexes the execution loop walks with
				// ElementAt, so the name is parked in the ignore list and goes away when the loop
				// clears the queue.
				if (_isProcessing)
				{
					if (!_ignoreList.Contains(name))
					{
						_ignoreList.Add(name);
					}
					return;
				}

				_openInformationActionToExecuteDic.Remove(name);
			}
        }

		/// <summary>
		/// Execute the pending actions and empty the queue.
		/// </summary>
		public static void ExecutePendingActions()
        {
            // When the variable isProcessing is set to true, the functions that can remove an action from openInformationActionToExecuteDic will leave it until the method finish.
            _isProcessing = true;

            if (_openInformationActionToExecuteDic == null || _openInformationActionToExecuteDic.Count <= 0)
            {
                _isProcessing = false;
                return;
            }

            // If any queued name failed in an earlier run, nothing runs: the queue and ignore list
            // are emptied and each failed name is logged again.
            if (_errorActionsList.FirstOrDefault(sActionwithError => _openInformationActionToExecuteDic.ContainsKey(sActionwithError)) != null)
            {
                _openInformationActionToExecuteDic.Clear();
                _ignoreList.Clear();

                for (int i = 0; i < _errorActionsList.Count; i++)
                {
                    RuntimeLogger.Log(MessageSeverity.Info, new MessageData(string.Format(StringTable.MsgError_GraphicDllDoesntExist, _errorActionsList[i], NetworkHelper.LocalMachineName, NetworkHelper.LocalIPAddress, Program.RemotePort), _errorActionsList[i]));
                }

                _isProcessing = false;
                return;
            }

            var iErrorWhenExecutingAction = "";
            lock (_openInformationActionToExecuteDic)
            {
                try
                {
                    for (int i = 0; i < _openInformationActionToExecuteDic.Count; i++)
                    {
                        // Skips names withdrawn during this run and names already invoked.
                        if (_ignoreList.Contains(_openInformationActionToExecuteDic.Keys.ElementAt(i))) continue;

                        iErrorWhenExecutingAction = _openInformationActionToExecuteDic.Keys.ElementAt(i);
                        // The name is recorded before invoking so the catch block knows which
                        // action threw.
                        _ignoreList.Add(iErrorWhenExecutingAction);
                        _openInformationActionToExecuteDic.Values.ElementAt(i).Invoke();
                    }

                    _openInformationActionToExecuteDic.Clear();
                    _ignoreList.Clear();
                }
                catch (Exception e)
                {
                    RuntimeLogger.Log(MessageSeverity.Info, new MessageData(string.Format(StringTable.MsgError_GraphicDllDoesntExist, iErrorWhenExecutingAction, NetworkHelper.LocalMachineName, NetworkHelper.LocalIPAddress, Program.RemotePort), iErrorWhenExecutingAction, e));

                    // Actions after the failing one are dropped without running, and the failing
                    // name is remembered so later runs containing it stop at the error check
                    // above.
                    _openInformationActionToExecuteDic.Clear();
                    _errorActionsList.Add(iErrorWhenExecutingAction);
                    _ignoreList.Clear();
                }
            }
            _isProcessing = false;
        }
    }
}
