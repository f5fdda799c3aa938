namespace PhiViewFactories
{
    using System;
    using Editors;
    using ZentaDex;
    using ZentaDex.DockableWindows;

    /// <summary>
    /// Class PhiDockViewFactory.
    /// Implements the <see cref="Editors.IViewFactory" />
    /// </summary>
    /// <seealso cref="Editors.IViewFactory" />
    internal class PhiDockViewFactory : IViewFactory
    {
        #region IViewFactory Members

        /// <summary>
        /// Creates the specified document.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <returns>IView.</returns>
        public Editors.IView Create(ref Editors.IDocument document)
        {
            var view = new ZentaDexDock();
            // The as cast yields null rather than throwing, so a document of any other type
            // reaches CreateView as null.
            view.CreateView(document as ZentaDexDocument);

            // The ref document is never reassigned here, so the caller's reference stays as
            // passed.
            return view;
        }

        /// <summary>
        /// Gets the type of the view.
        /// </summary>
        /// <value>The type of the view.</value>
        public Type ViewType => typeof(ZentaDexDock);

        #endregion region
    }
}
