using System;
using Editors;

namespace ViewFactories
{
/* Implements the IViewFactory. This interface has the responsibility of creating a new Control to show the ZentaDex */
   
    internal class LibraryViewFactory : IViewFactory 
    {
        public IView Create(ref IDocument document)
        {
            throw new NotSupportedException();
        }

        public Type ViewType
        {
            get{ throw new NotSupportedException(); }
        }
    }
}
