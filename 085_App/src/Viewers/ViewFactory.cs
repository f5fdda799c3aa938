/*
 * Implements the Editors view factory contract for Linux, where both creating a view and reading
 * its type throw NotImplementedException.
 */
extern alias EditorsLnx;
using System;
using Editors = EditorsLnx.Editors;

namespace Viewers
{
    internal class ViewFactory : Editors.IViewFactory
    {
        /// <summary>
        /// The ref document is left untouched, since the exception comes first.
        /// </summary>
        public Editors.IView Create(ref Editors.IDocument document)
        {
            throw new NotImplementedException("Not implemented on Linux.");
        }

        public Type ViewType
        {
            get { throw new NotImplementedException("Not implemented on Linux."); }
        }
    }
}
