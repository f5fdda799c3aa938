// Members the GraphicsManager pieces use but no piece declares, written from their call sites.
using System;
using System.Windows;
using System.Windows.Input;
using Graphics;
using Graphics.Objects;

namespace GraphicsEngine
{
    public partial class GraphicsManager
    {
        /// <summary>
        /// A screen opened from another one is owned by it (null: no owner).
        /// </summary>
        private static void openWindow(GRuntimeView view, Window owner)
        {
            view.Owner = owner;
        }

        private sealed class DelegateCache
        {
            internal static readonly DelegateCache Instance = new DelegateCache();

            internal readonly Func<IGraphicObject, bool> IsMultiTagViewer1 = item => item is MultiTagViewer;

            internal readonly Func<IGraphicObject, bool> IsMultiTagViewer2 = item => item is MultiTagViewer;

            internal readonly Func<System.Windows.Forms.InputLanguage, string> GetCultureName = language => language.Culture.Name;
        }

        /// <summary>
        /// In kiosk mode a click in a text input of type ViewType opens the on-screen keyboard.
        /// </summary>
        private sealed partial class MouseDownRegistrar
        {
            public Type ViewType;

            public GraphicsManager Owner;

            private static readonly System.Collections.Generic.HashSet<Type> registered = new System.Collections.Generic.HashSet<Type>();

            /// <summary>
            /// A class handler stays for the life of the process, so each type is hooked once.
            /// </summary>
            internal void RegisterHandler()
            {
                if (!registered.Add(ViewType))
                {
                    return;
                }
                EventManager.RegisterClassHandler(ViewType, UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler((sender, e) =>
                {
                    Owner.ShowOnScreenKeyboard();
                    OnWPFWindow_MouseDown(sender, e);
                }), true);
            }
        }

        private sealed partial class ViewCloseContext
        {
            internal static ViewCloseContext Instance;
        }
    }
}
