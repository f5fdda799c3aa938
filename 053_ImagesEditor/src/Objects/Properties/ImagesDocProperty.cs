/*
 * Adds only a display-name attribute to the generic document property and passes the images
 * document to the base constructor.
 */
namespace ImagesEditor.Objects.Properties;

using ConfigSuite.AttributeHelper;
using System.Diagnostics.CodeAnalysis;
using AvalonDock;
using Editors;
using System.Windows;

[AttributeDisplayName("DisplayName_ImagesDocument")]
public class ImagesDocProperty : GenericDocProperty
{
	public ImagesDocProperty(ImagesDocument doc) : base(doc)
	{
	}
}
