using System;
using System.Windows.Media.Imaging;
using Documents;
using Editors;
using Kernel.Helpers;
using WPFHelpers;

namespace VXLEditor
{
    /// <summary>
    /// The editor of the VXL documents (folder VXL of the project, files *.VXL): the VXL engine (073) loads its
    /// documents through it.
    /// </summary>
    public class VXL_Editor : AbstractEditor
    {
        public VXL_Editor() : base(new VxlDocumentFactory(), new VXLViewFactory())
        {
        }

        public override BitmapImage DocumentIcon => Res.LoadBmpPackedImage("/Icons/Comm.ico", "VXLEditor");

        public override Uri DocumentIconUri => Res.GetBmpPackedImageUri("/Icons/Comm.ico", "VXLEditor");

        public override string Name => "VXL";

        public override string Extention => Paths.FILE_EXTENSION_VXL;

        public override string DocDirectory => Paths.DOC_DIRECTORY_VXL;
    }
}
