using System;
using Editors;
using System.Xml.XPath;
using ConfigSuite;

namespace App.ViewFactories
{
    /// <summary>
    /// Factory used by the framework for the alarms editor view. Editing is
    /// not available on Linux, so no view is created.
    /// </summary>
    internal class UnsupportedViewFactory : IViewFactory
    {
        /// <summary>
        /// Would create a view for the framework to edit the alarms data;
        /// always fails because the editor is not available on Linux.
        /// </summary>
        /// <param name="document">A reference to the document object representing
        /// the current alarms data.</param>
        /// <returns>Never returns; always throws.</returns>
        public IView Create(ref IDocument document)
        {
            // Throwing instead of returning null means a caller that tries to open the alarms
            // editor on Linux gets an exception to catch, not a null view to check for.
            throw new NotImplementedException("Not implemented on Linux");
        }

        /// <summary>
        /// The Type of the editor view; not available on Linux.
        /// </summary>
        public Type ViewType
        {
            get
            {
                // The getter throws as well, so the framework cannot even read the view type
                // without an exception on Linux.
                throw new NotImplementedException();
            }
        }
    }
}
