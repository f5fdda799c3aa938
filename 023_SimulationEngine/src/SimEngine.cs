/*
 * Builds and runs tag simulations: on start it asks the tag manager for the tags its listener rule
 * selects and keeps only integer or float tags whose comm string parses to a URI naming the
 * simulation server. It sorts these into SimGroup instances keyed by their simulation settings,
 * wraps each tag in a SimItem carrying a running counter, and starts every group's timer once all
 * tags are sorted. ProcessTasks stops or restarts group timers when the shared pause state marks
 * this engine as paused or unpausing. Stopping halts and discards every group, so the next start
 * rebuilds them.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.Specialized;

using Kernel;
using Kernel.Tag;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;

using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;

namespace SimulationEngine
{
    public class SimEngine : AbstractEngine
    {
        /// <summary>
        /// Filled in Starting and emptied in Stopping; the key format is described where keys are
        /// built.
        /// </summary>
        private Dictionary<string, SimGroup> _simGroups = new Dictionary<string, SimGroup>();
        private IListenerRule m_ListenerRule;

        protected override void Starting()
        {
            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, String.Format(StringTable.StartingEngine, StringTable.SimulationEngine));
            base.Starting();

            // The ListenerRule getter creates and caches the rule on first use.
            IList<ITypeString> tagstosimulate = TagManager.RetrieveEngineTags(ListenerRule);

            // Counter handed to each SimItem, stepping by 3 per tag added to a group: 1, 4, 7 and
            // so on. Tags skipped by the filters below do not advance it.
            int count = 1;
            for (int i = 0; i < tagstosimulate.Count; ++i)
            {
                ITag tag = tagstosimulate[i] as ITag;
                if (tag == null)
                    continue;

                if (tag.Comm == null)
                    continue;

                // An empty comm string is skipped before any URI parsing is attempted.
                if (tag.Comm.ValueString.Length <= 0)
                    continue;
                
                if (tag.Type != EnumTagType.Integer && tag.Type != EnumTagType.Float)
                    continue;

                string tagCommInfo;

                ISimURI sim = new SimURI(((ITag)tag).Comm.ValueString);
                
                // A URI that parses but names another server is ignored.
                if (sim.Server != ServerType.Simulation.ToString())
                    continue;
                
                // The group key is "frequency:samples:type", for example "500:20:" followed by the
                // type name. Random-number keys leave out samples, so random-number tags with the
                // same frequency share one group whatever their sample count.
                if (sim.SimType != SimulationType.RandomNumbers)
                {
                    tagCommInfo = sim.Frequency.ToString() + ":" + sim.Samples.ToString() + ":" + sim.SimType.ToString();
                }
                else
                {
                    tagCommInfo = sim.Frequency.ToString() + ":" + sim.SimType.ToString();
                }

                // The first tag with a given key builds the group from its own URI; later tags
                // with that key are only added to it.
                if (!_simGroups.ContainsKey(tagCommInfo))
                    _simGroups.Add(tagCommInfo, new SimGroup(sim));

                // The cast to ITagNumeric relies on the integer or float type check above.
                _simGroups[tagCommInfo].Add(new SimItem((ITagNumeric)tag, sim, count));

                // Wrapping back to 1 before the next step of 3 keeps the counter from overflowing
                // int.
                if (count >= int.MaxValue - 3)
                    count = 1;
                else
                    count += 3;
            }

            foreach (KeyValuePair<string, SimGroup> simGroup in _simGroups)
            {
                // Timers start only after every tag has been placed in its group.
                simGroup.Value.StartGroupSimulation();
            }
            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, String.Format(StringTable.StartedEngine, StringTable.SimulationEngine));
        }

        protected override void Reloading()
        {
            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, String.Format(StringTable.ReloadingEngine, StringTable.SimulationEngine));
            base.Reloading();
            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, String.Format(StringTable.ReloadedEngine, StringTable.SimulationEngine));
        }

        protected override void Stopping()
        {
            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, String.Format(StringTable.StoppingEngine, StringTable.SimulationEngine));

            foreach (KeyValuePair<string, SimGroup> simGroup in _simGroups)
            {
                simGroup.Value.StopGroupSimulation();
            }
            // Clearing here stops a later Starting from adding tags a second time to groups left
            // from the previous run.
            _simGroups.Clear();

            base.Stopping();
            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, String.Format(StringTable.StoppedEngine, StringTable.SimulationEngine));
        }

        public override void ProcessTasks()
        {
            // The static pause state is read once, so both branches test the same value.
            EnginePauseState pausestate = AbstractEngine.s_ePause;

            if (pausestate == EnginePauseState.Paused)
            {
                // Only acts when this engine is listed as paused; checking IsTimerRunning keeps
                // each pass from stopping a group that is already stopped.
                if (AbstractEngine.s_pausedEngines.Contains(EngineName))
                {
                    foreach (KeyValuePair<string, SimGroup> simGroup in _simGroups)
                    {
                        if (simGroup.Value.IsTimerRunning)
                            simGroup.Value.StopGroupSimulation();
                    }
                }
            }
            else if (pausestate == EnginePauseState.Unpausing)
            {
                if (AbstractEngine.s_pausedEngines.Contains(EngineName))
                {
                    foreach (KeyValuePair<string, SimGroup> simGroup in _simGroups)
                    {
                        // Restarts only groups whose timers are stopped, so repeated Unpausing
                        // passes do not start a group twice.
                        if (!simGroup.Value.IsTimerRunning)
                            simGroup.Value.StartGroupSimulation();
                    }
                }
            }

            // Base processing runs in every pause state, after the group timers have been
            // adjusted.
            base.ProcessTasks();
        }

        public override void OnEvent(IEvent ev)
        {
        }

        public override string EngineName
        {
            get { return "Simulation"; }
        }

        private void OnTagListChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            _tagListChanged = true;
        }

        public override bool ListensTagManagerChanges
        {
            get { return true; }
        }

        /// <summary>
        /// Tag manager changes are still listened to but never force a reload of this engine.
        /// </summary>
        protected override bool EnableReloadOnTagChange
        {
            get { return false; }
        }

        public override IListenerRule ListenerRule
        {
            get
            {
                if (m_ListenerRule == null)
                {
                    // Built once, from the engine name and the simulation server name, and reused
                    // on later calls.
                    m_ListenerRule = new CommListenerRule(this.EngineName, ServerType.Simulation.ToString());
                }
                return m_ListenerRule;
            }
        }
    }
}
