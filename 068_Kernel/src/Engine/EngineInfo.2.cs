/*
 * Holds an engine reference with an optional info string; Dispose only clears both fields.
 */
using System;
using Kernel.Engine.Interface;

namespace Kernel.Engine
{
    public class EngineInfo : IDisposable
    {
        public IEngine? Engine
        {
            get => _engine;
            set => _engine = value;
        }

        private IEngine? _engine;

        private string? _info;

        public EngineInfo(IEngine eng)
        {
            _engine = eng;
        }

        public string? Info
        {
            get => _info;
            set => _info = value;
        }

        /// <summary>
        /// Drops both references without disposing the engine, so Engine and Info read null
        /// afterwards.
        /// </summary>
        public void Dispose()
        {
            _engine = null;
            _info = null;
        }
    }
}
