/*
 * Supplies the engine's fixed identity and tag-listening settings: two display names, no reload on
 * tag change but listening to tag manager changes, and a listener rule built on first use.
 */
using System;
using Kernel.Helpers;
using Kernel.Engine;

namespace OPCDAClientEngine
{
	public partial class OPCDAEngine
	{
		public override string EngineName
		{
			get { return "OPC Client"; }
		}

		public override string TrueEngineName
		{
			// Yields "OPC DA Client", the name used in log messages.
			get { return "OPC Client".Replace ("OPC", "OPC DA"); }
		}

    protected override Boolean EnableReloadOnTagChange
    {
      get { return false; }
    }

    public override Boolean ListensTagManagerChanges
    {
      get { return true; }
    }

		public override IListenerRule ListenerRule
		{
			get
			{
        // Created once and cached, so every caller shares the same rule instance.
        if(this.listenerRule == null)
				{
          this.listenerRule = new CommListenerRule (EngineName, ServerType.OpcDA.ToString());
				}

				return this.listenerRule;
			}
		}
	}
}
