/*
 * Defines a placeholder editor entry. Its name comes from the string table, its extension and
 * document directory are empty strings, and both of its icons are null.
 */
using ConfigSuite.Internationalization;
using Editors;
using System;

namespace TunnelingEditor.FakeEditors
{
    public class AllEditor : AbstractEditor
    {
        #region Constructors

        /// <summary>
        /// No underlying services are passed, since this entry never opens documents.
        /// </summary>
        public AllEditor() : base(null, null)
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Name is the only property with content, so it is what tells this entry apart.
        /// </summary>
        public override string Name
        {
            get { return StringTable.AllEditor_Name; }
        }

        public override string Extention
        {
            get { return string.Empty; }
        }

        public override string DocDirectory
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Both icon properties return null, so the entry has no icon.
        /// </summary>
        public override Uri DocumentIconUri
        {
            get { return null; }
        }

        public override System.Windows.Media.Imaging.BitmapImage DocumentIcon
        {
            get { return null; }
        }

        #endregion Properties
    }
}
