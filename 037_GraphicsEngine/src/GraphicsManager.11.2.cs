/*
 * Nested helpers for GraphicsManager: a preview mouse-down handler that captures the mouse for
 * editable text inputs, and small holder classes that keep a document (and, for tabs, a tab view)
 * so a later callback can open it, hide its runtime adorner or refresh tab templates. The public
 * fields must be assigned before any method runs, because each method dereferences document
 * directly.
 */
using System.Windows.Controls;
using System.Windows.Input;
using Graphics;
using WPFHelpers.Controls;

namespace GraphicsEngine
{
    public partial class GraphicsManager
    {
        private sealed partial class DispatchContext
        {
            /// <summary>
            /// The sender type decides the path. A read-only TextBox or PhiTextBox exits early.
            /// Every other non-TextBox sender, including a PasswordBox, runs the OQBverv9UEL call
            /// before capture. The event is never marked handled, so the press still reaches the
            /// control.
            /// </summary>
            internal async void OnPreviewMouseLeftButtonDownCollectData(object sender, MouseButtonEventArgs e)
            {
                if (sender is TextBox)
                {
                    if ((sender as TextBox).IsReadOnly)
                        return;
                }
                else
                {
                    if (sender is PhiTextBox && (sender as PhiTextBox).IsReadOnly)
                        return;
                    OQBverv9UEL.oMivmvTElIJ();
                }

                // The three casts are separate checks, so whichever input type the sender is gets
                // captured, and an unrelated sender captures nothing.
                TextBox textBox = sender as TextBox;
                if (textBox != null)
                {
                    // While captured, mouse events keep coming to this control even after the
                    // pointer leaves it.
                    textBox.CaptureMouse();
                }
                PasswordBox passwordBox = sender as PasswordBox;
                if (passwordBox != null)
                {
                    passwordBox.CaptureMouse();
                }
                PhiTextBox phiTextBox = sender as PhiTextBox;
                if (phiTextBox != null)
                {
                    phiTextBox.CaptureMouse();
                }
            }
        }

        private sealed class AdornerController
        {
            public GDocument document;

            internal void OpenDocument()
            {
                document.OnOpenGraphic();
            }

            internal void HideAdorner()
            {
                // Only a window that implements IRuntimeView has an adorner flag. Any other window
                // is left unchanged.
                if (document.Window is IRuntimeView)
                {
                    ((IRuntimeView)document.Window).IsAdornerVisible = false;
                }
            }
        }

        private sealed class CachedDocumentContext
        {
            public GDocument document;

            internal void OpenDocument()
            {
                document.OnOpenGraphic();
            }
        }

        private sealed class DocumentContext
        {
            public GDocument document;

            internal void OpenDocument()
            {
                document.OnOpenGraphic();
            }
        }

        private sealed class TabContext
        {
            public GDocument document;
            public GTabRuntimeView tabView;

            internal void OpenDocument()
            {
                document.OnOpenGraphic();
            }

            /// <summary>
            /// Hides the adorner first, then asks the tab view to rerun its template-tag handling.
            /// The tab view step is skipped when tabView was never assigned.
            /// </summary>
            internal void RefreshTabTemplates()
            {
                if (document.Window is IRuntimeView)
                {
                    ((IRuntimeView)document.Window).IsAdornerVisible = false;
                }
                GTabRuntimeView view = tabView;
                if (view != null)
                {
                    view.ExecuteTemplatesTagChanged();
                }
            }
        }

        private sealed class DocumentContext2
        {
            public GDocument document;

            internal void OpenDocument()
            {
                document.OnOpenGraphic();
            }
        }

        private sealed partial class DeferredViewAction
        {
            public object item;
            public GraphicsManager Owner;
        }
    }
}
