// Stand-in for AvalonEdit's ICSharpCode.AvalonEdit.Highlighting and .Highlighting.Xshd: the syntax definitions read
// from .xshd files and registered by name; the stand-in editor keeps the definition without colouring.
using System.Collections.Generic;
using System.Xml;

namespace ICSharpCode.AvalonEdit.Highlighting
{
    /// <summary>A syntax highlighting definition.</summary>
    public interface IHighlightingDefinition
    {
        string Name { get; }
    }

    /// <summary>The registered highlighting definitions, by name.</summary>
    public class HighlightingManager
    {
        private readonly Dictionary<string, IHighlightingDefinition> byName = new Dictionary<string, IHighlightingDefinition>();

        public static HighlightingManager Instance { get; } = new HighlightingManager();

        public void RegisterHighlighting(string name, string[] extensions, IHighlightingDefinition highlighting)
        {
            byName[name] = highlighting;
        }
    }
}

namespace ICSharpCode.AvalonEdit.Highlighting.Xshd
{
    /// <summary>Reads a .xshd syntax definition.</summary>
    public static class HighlightingLoader
    {
        private class XshdDefinition : IHighlightingDefinition
        {
            public string Name { get; set; }
        }

        /// <summary>Reads the definition; its name is the name attribute of the root element.</summary>
        public static IHighlightingDefinition Load(XmlReader reader, HighlightingManager manager)
        {
            reader.MoveToContent();
            return new XshdDefinition { Name = reader.GetAttribute("name") };
        }
    }
}
