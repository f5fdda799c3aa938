using System;
using Editors;

namespace RecipeEditor
{
    /// <summary>
    /// Gives the recipe editor a new, empty RecipeDocument on every Create call.
    /// </summary>
    public class RecipeDocumentFactory : IDocumentFactory
    {
        IDocument IDocumentFactory.Create()
        {
            return new RecipeDocument();
        }

        public Type DocumentType => typeof(RecipeDocument);
    }
}
