using Editors;

namespace EventsEditor
{
    public class EventsDocumentFactory : IDocumentFactory
    {
        #region Public Methods

        /// <summary>
        /// Creates a new events document.
        /// </summary>
        /// <returns>Returns the newly created events document.</returns>
        public IDocument Create()
        {
            return new EventsDocument();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Provides the type of document that this factory creates.
        /// </summary>
        public Type DocumentType
        {
            get { return typeof(EventsDocument); }
        }

        #endregion
    }

}
