/*
 * Pairs an engine with an optional info string, and Dispose only clears both references.
 */
using System;
namespace Kernel.Engine
{
    public class EngineInfo : IDisposable
    {
        private IEngine engine;
        private string info;

        public EngineInfo(IEngine eng)
        {
            engine = eng;
        }

        public IEngine Engine
        {
            get { return engine; }
            set
            {
                if (engine != value)
                    engine = value;
            }
        }

        public string Info
        {
            get { return info; }
            set
            {
                if (value != info)
                    info = value;
            }
        }

        /// <summary>
        /// Only sets both fields to null; the engine object itself is not disposed here, so whoever
        /// owns it must still release it.
        /// </summary>
        public void Dispose()
        {
            if (engine != null)
            {
                engine = null;
            }

            if (info != null)
            {
                info = null;
            }

        }
    }
}
