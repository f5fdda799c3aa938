/*
 * Gives the driver engine asynchronous entry points: driver loading and hardware connectivity
 * transmission for a document each run on the thread pool and are awaited. Two nested helpers
 * write a tag through the engine reached via Holder.Holder, passing its EngineInfo and Enabled
 * flag.
 */
using System;
using System.Threading.Tasks;
using Kernel.Engine;
using Kernel.Tag;


namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        public async Task InitDriver(DriverEditor.DriverDocument doc, DriverEngine engine, bool inAsync)
        {

            // Task.Run keeps the synchronous loading work off the caller's thread while still
            // letting callers await it.
            await Task.Run(() => DriverEngineLoadingCommands(this, doc));
        }

        public async Task InstallBoundaryTagValues(DriverEditor.DriverDocument doc, bool isAutoReadEnabledChanged, bool tryReconnect)
        {
            // The document and both flags go unchanged to serverInt, which does the actual work.
            await Task.Run(() => serverInt.HardwareConnectivityTransmission(doc, isAutoReadEnabledChanged, tryReconnect));
        }

        private sealed partial class EngineStarter
        {
            internal async Task StartAsync()
            {
                // Writes Holder.Value into this starter's Tag.
                await Holder.Holder.Engine.WriteTagAsync(Tag, Holder.Value, Holder.Holder.Engine.EngineInfo, Holder.Holder.Enabled, false);
            }
        }

        private sealed class TagLoader
        {
            public ITag Tag;
            public object Context;
            public EngineStarter Engine;

            internal async Task StartAsync()
            {
                // Unlike EngineStarter, the value written is this loader's own Context rather than
                // Holder.Value.
                await Engine.Holder.Holder.Engine.WriteTagAsync(Tag, Context, Engine.Holder.Holder.Engine.EngineInfo, Engine.Holder.Holder.Enabled, false);
            }
        }
    }

}
