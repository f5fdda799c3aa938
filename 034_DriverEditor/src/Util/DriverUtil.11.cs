using ConfigSuite.AttributeHelper;
using Kernel.Helpers;
using Kernel.Tag;
using DatabaseEditor;
using Editors;
using OPCDAClientEditor;
using OPCHDAClientEditor;
using OPCUAClientEditor;
using System.Windows;
using System.Windows.Controls;
using Kernel.Helpers.Drivers;
using DriverEditor.Objects.Properties;
using DriverEditor.Objects;
using Kernel.Exceptions;

namespace DriverEditor.Util
{
    /// <summary>
    /// Utility class to help drivers operations.
    /// </summary>
    public abstract partial class DriverUtil
    {
    }
}
