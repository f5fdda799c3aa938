/*
 * Defines a second placeholder editor entry, labelled with StringTable.NoneEditor_Name, that has
 * an empty extension and document directory and no icons.
 */
using ConfigSuite.Internationalization;
using Editors;

namespace TunnelingEditor.FakeEditors
{
    public class NoneEditor : AbstractEditor
    {
        #region Constructors

        /// <summary>
        /// Null is passed for both base constructor arguments, as in AllEditor.
        /// </summary>
        public NoneEditor() : base(null, null)
        {
        }

        #endregion Constructors

        #region Properties

        public override string Name
        {
            get { return StringTable.NoneEditor_Name; }
        }

        public override string Extention
        {
            // Extension and directory are empty strings rather than null. Only the icon members
            // return null.
            get { return string.Empty; }
        }

        public override string DocDirectory
        {
            get { return string.Empty; }
        }

        public override System.Uri DocumentIconUri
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
