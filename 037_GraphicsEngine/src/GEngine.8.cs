/*
 * Nested helpers of GEngine: two hold a GDocument and forward a call to its OnOpenGraphic, and one
 * tests whether a graphic task is a Named entry with a given name.
 */
using Kernel.Engine;
using Graphics;
using System.Windows;
using System.Windows.Automation;
using Kernel.Commands;
using ConfigSuite;

namespace GraphicsEngine
{
    public partial class GEngine : AbstractEngine, IGraphicsEngine
    {
        private sealed class DocumentHolder
        {
            public GDocument Document;

            /// <summary>
            /// Document must be assigned before this runs, since it is dereferenced unchecked.
            /// </summary>
            internal void OpenGraphicLoop()
            {
                Document.OnOpenGraphic();
            }
        }

        private sealed class DocumentHolder2
        {
            public GDocument Document;

            /// <summary>
            /// Same shape as DocumentHolder; Document must be assigned first.
            /// </summary>
            internal void OpenGraphicLoop()
            {
                Document.OnOpenGraphic();
            }
        }

        private sealed class NodeKindMatcher
        {
            public string ExpectedName;

            internal bool Matches(Nodes.GraphicTask task)
            {
                // Kind is checked first, so a task whose name equals ExpectedName still fails
                // unless its kind is Named.
                if (task.GetKind() != Kinds.EntryKind.Named)
                {
                    return false;
                }
                return task.GetName() == ExpectedName;
            }
        }
    }
}
