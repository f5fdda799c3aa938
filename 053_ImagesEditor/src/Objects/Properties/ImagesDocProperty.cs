namespace ImagesEditor.Objects.Properties;

using ConfigSuite.AttributeHelper;
using System.Diagnostics.CodeAnalysis;
using AvalonDock;
using Editors;
using WPFHelpers.Map;
using System.Windows;
using ConfigSuite.Editors;

[AttributeDisplayName("DisplayName_ImagesDocument")]
public class ImagesDocProperty : GenericDocProperty
{
	public ImagesDocProperty(ImagesDocument doc) : base(doc)
	{
	}
}
