/*
 * Supplies ADocument objects through the Editors document factory interface, building a new one on
 * each Create call, and holds one static shared factory reference that callers can test before
 * reading.
 */
using System;
namespace AlarmsEditor
{
    public class ADocumentFactory : Editors.IDocumentFactory
    {
        /// <summary>
        /// Starts as null, so GetInstance returns null and IsInstanceMissing returns true until
        /// some code assigns it.
        /// </summary>
        internal static ADocumentFactory Instance = null;

        Editors.IDocument Editors.IDocumentFactory.Create()
        {
            return new ADocument();
        }

        public Type DocumentType
        {
            get
            {
                return typeof(ADocument);
            }
        }

        public ADocumentFactory()
        {
        }

        internal static bool IsInstanceMissing()
        {
            return Instance == null;
        }

        internal static ADocumentFactory GetInstance()
        {
            return Instance;
        }
    }
}
