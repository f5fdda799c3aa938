using System;
using System.Collections.Generic;
using System.Linq;

namespace Kernel.Engine
{
    /// <summary>
    /// The engines of this process.
    /// </summary>
    public static class EngineManager
    {
        /// <summary>
        /// Every engine created in this process, in the order of creation: each one subscribes to
        /// AbstractEngine.RestartEngine when it is constructed and stays subscribed.
        /// </summary>
        public static IList<IEngine> GetEngines()
        {
            Delegate restart = AbstractEngine.RestartEngine;
            if (restart == null)
                return new List<IEngine>();
            return restart.GetInvocationList().Select(d => d.Target).OfType<IEngine>().Distinct().ToList();
        }
    }
}
