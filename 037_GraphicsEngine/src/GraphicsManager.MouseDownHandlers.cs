/*
 * Small helpers nested in GraphicsManager. One handles mouse-down on text inputs by briefly
 * capturing the mouse on editable boxes. The others hold a GDocument that the caller must assign
 * before use, and they forward to its OnOpenGraphic. Two of them can also switch off the adorner
 * of a runtime-view window, and the tab variant then asks its tab view to refresh templates.
 */
using Editors;
using Graphics;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WPFHelpers.Controls;

namespace GraphicsEngine
{
	/// <summary>
	/// A base clas for managing a Graphics engine.
	/// </summary>
	public partial class GraphicsManager
	{
        private sealed partial class MouseDownRegistrar
        {
            /// <summary>
            /// The handler is async void so it can await without blocking the UI thread. In WPF the
            /// continuation resumes on the dispatcher, so capture is held for about 100 ms of later
            /// input and then released on the same thread.
            /// </summary>
            async void OnWPFWindow_MouseDown(object sender, MouseButtonEventArgs e)
            {
                if (sender is TextBox)
                {
                    TextBox ItemsTextBox = sender as TextBox;
                    // Read-only TextBoxes are skipped, so they never take capture.
                    if (!ItemsTextBox.IsReadOnly)
                    {
                        ItemsTextBox.CaptureMouse();
                        await Task.Delay(100);
                        ItemsTextBox.ReleaseMouseCapture();
                    }
                }
                else if (sender is PasswordBox)
                {
                    PasswordBox passwordTextBox = sender as PasswordBox;
                    // PasswordBox has no read-only check here, so every PasswordBox sender is
                    // captured.
                    passwordTextBox.CaptureMouse();
                    await Task.Delay(100);
                    passwordTextBox.ReleaseMouseCapture();
                }
                else if (sender is PhiTextBox)
                {
                    PhiTextBox phiTextBox = sender as PhiTextBox;
                    if (!phiTextBox.IsReadOnly)
                    {
                        phiTextBox.CaptureMouse();
                        await Task.Delay(100);
                        phiTextBox.ReleaseMouseCapture();
                    }
                }

            }
        }

        private sealed class DocumentWindowHandler
        {
            /// <summary>
            /// Must be non-null before either method runs, otherwise the call throws
            /// NullReferenceException.
            /// </summary>
            public GDocument Document;

            internal void OpenDocument()
            {
                Document.OnOpenGraphic();
            }

            internal void HideAdorner()
            {
                // Only windows implementing IRuntimeView carry the adorner flag, and any other
                // window is left as it is.
                if (Document.Window is IRuntimeView runtimeView)
                {
                    runtimeView.IsAdornerVisible = false;
                }
            }
        }

        private sealed class CachedDocumentContext
        {
            public GDocument Document;

            internal void OpenDocument()
            {
                Document.OnOpenGraphic();
            }
        }

        private sealed class DocumentState
        {
            public GDocument Document;

            internal void OpenGraphicView()
            {
                Document.OnOpenGraphic();
            }
        }

        private sealed class TabRuntimeHandler
        {
            public GDocument Document;
            /// <summary>
            /// May be null, in which case the adorner is still hidden but no template notification
            /// is sent.
            /// </summary>
            public GTabRuntimeView TabView;

            internal void OpenDocument()
            {
                Document.OnOpenGraphic();
            }

            internal void NotifyTemplatesChanged()
            {
                if (Document.Window is IRuntimeView runtimeView)
                {
                    runtimeView.IsAdornerVisible = false;
                }
                TabView?.ExecuteTemplatesTagChanged();
            }
        }

        private sealed class DocumentHolder
        {
            public GDocument Document;

            internal void OpenGraphic()
            {
                Document.OnOpenGraphic();
            }
        }

        private sealed partial class ViewCloseContext
        {
            public object State;
            public GraphicsManager Manager;
        }
    }
}
