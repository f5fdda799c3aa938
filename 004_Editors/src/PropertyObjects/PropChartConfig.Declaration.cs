using Kernel;
using Kernel.Helpers;
using Kernel.Tag;
using System.Windows.Media;
using WPFHelpers;
using System.Xml.Serialization;
using Colors = System.Windows.Media.Colors;
using System.Windows;

namespace Editors.PropertyObjects;

public partial class PropChartConfig : AbstractPropertyContainer, IScreenTagProperty
{
}
