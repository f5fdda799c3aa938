using System.Threading.Tasks;

using Kernel.Engine;
using Kernel.Tag;

namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        /// <summary>
        /// Writes the context value of a tag through the owning engine.
        /// </summary>
        private sealed partial class TagContext
        {
            internal async Task RunAsync()
            {
                // Awaiting makes a failed write fault the returned task.
                await this.Context.Context.Engine.SetTagValueAsync(this.Tag, this.Context.Value,
                    this.Context.Context.Engine.Info, this.Context.Context.IsForced, false);
            }
        }

        /// <summary>
        /// Writes a given value to a tag through the engine of the owning context.
        /// </summary>
        private sealed class NestedTagContext
        {
            public ITag Tag;
            public object Value;
            public TagContext owner;

            internal async Task LoadAsync()
            {
                // Only the value is this object's own; engine, info and forced flag come from
                // owner, which must be set first.
                await this.owner.Context.Context.Engine.SetTagValueAsync(this.Tag, this.Value,
                    this.owner.Context.Context.Engine.Info, this.owner.Context.Context.IsForced, false);
            }
        }
    }
}
