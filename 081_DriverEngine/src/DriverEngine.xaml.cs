using System.Collections.Generic;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using Editors;
using DriverEditor;
using System.Reflection;

namespace DriverEngine
{
    /// <summary>
    /// 通讯引擎。
    /// </summary>
    public partial class DriverEngine : AbstractEngine
    {
        /// <summary>
        /// 驱动文档索引表。
        /// </summary>
        Dictionary<string, DriverDocument> documentsByPath;

        /// <summary>
        /// 驱动文档与项集合索引表。
        /// </summary>
        Dictionary<DriverDocument, List<ITypeString>> typeStringsByDocument;

        /// <summary>
        /// 驱动库表 
        /// </summary>
        Dictionary<string, DriverExternDll> externDlls;

    }
}
