using DriverEditor.Helpers;
using DriverEditor.Objects;
using DriverEditor.Objects.Properties;
using System.Windows;
using System.Windows.Interop;
using Kernel.Logic;
using Editors;

namespace DriverEditor{
	public partial class DriverDocument : AbstractDocument, Kernel.Helpers.IDriverDocument
    {
    }
}
