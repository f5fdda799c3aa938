using System;
using Kernel.Messages;

namespace Editors
{
    /// <summary>
    /// The view that edits one document (a dock of the configuration suite).
    /// </summary>
    public interface IView : IDisposable
    {
#if !LINUX
        System.Windows.FrameworkElement Container { get; }
#endif

        IDocument Document { get; }

        int UndoCount { get; }

        int RedoCount { get; }

        event EventHandler Saved;

        void UpdateData();

        void MenuCommand(string cmd);

        void Undo();

        void Redo();

        void Highlight(EditorReference reference);
    }
}
