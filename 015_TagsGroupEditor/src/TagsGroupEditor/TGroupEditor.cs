/*
 * Registers the tag group editor with the framework by subclassing AbstractEditor. It gives the
 * base a document factory and a view factory, so documents and their views come from those two
 * objects. The overrides supply fixed metadata: display name, file extension, storage folder,
 * icons and how the editor and its documents show in the logical tree.
 */
using System;
using Editors;
using WPFHelpers;
using System.Windows.Media.Imaging;
using Kernel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DynamicExpresso;
namespace TagsGroupEditor
{
    public class TGroupEditor : AbstractEditor
    {
        static TGroupEditor m_This = null;

        /// <summary>
        /// These two factories are how the base class creates documents and their views; swapping
        /// either changes what this editor opens.
        /// </summary>
        public TGroupEditor() : base(new TagsGroupDocumentFactories.TagsGroupDocumentFactory(), new EditorFactories.TagsGroupViewFactory())
        {
        }

        public override BitmapImage DocumentIcon
        {
            // This image and DocumentIconUri use the same path and assembly name, so they must be
            // changed together to stay consistent.
            get { return Res.LoadBmpPackedImage(@"\Icons\Document.png", "TagsGroupEditor"); }
        }
        public override BitmapImage EditorIcon
        {
            get { return Res.LoadBmpPackedImage(@"\Icons\Editor.png", "TagsGroupEditor"); }
        }
        public override string Name
        {
            get { return "Tags Group"; }

        }
        /// <summary>
        /// The extension is given without a leading dot.
        /// </summary>
        public override string Extention
        {
            get { return "tgr"; }
        }
        public override string DocDirectory
        {
            get
            {
                // The relative folder uses a backslash, so it nests the documents one level under
                // a Tags folder.
                return @"Tags\Tags Group";
            }
        }

        public override Uri DocumentIconUri
        {
            get
            {
                return Res.GetBmpPackedImageUri(@"\Icons\Document.png", "TagsGroupEditor");
            }
        }

        public override Uri EditorIconUri
        {
            get
            {
                return Res.GetBmpPackedImageUri(@"\Icons\Editor.png", "TagsGroupEditor");
            }
        }

        public override bool IncludeInLogicalTree
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Directory ordering pairs with the two Include flags that return true, so both the editor
        /// and its documents appear in the tree.
        /// </summary>
        public override ELogicalTreeOrder getLogicalTreeOrder
        {
            get
            {
                return ELogicalTreeOrder.Directory;
            }
        }

        public override bool IncludeDocsInLogicalTree
        {
            get
            {
                return true;
            }
        }
    }
}
