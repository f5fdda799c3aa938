/*
 * Fills the IViewFactory role on Linux without any view, so Create and ViewType throw
 * NotImplementedException whenever called.
 */
using System;

using Editors;

namespace PlatformStubs
{
    class ViewFactoryStub : IViewFactory
    {
        public IView Create(ref IDocument document)
        {
            throw new NotImplementedException("Not implemented on Linux");
        }

        public Type ViewType
        {
            get
            {
                throw new NotImplementedException();
            }
        }
    }
}
