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

        /// <summary>The rules of the main rule set (a rule colours the text its regular expression finds).</summary>
        HighlightingRuleSet MainRuleSet { get; }

        /// <summary>A colour the definition names (null when it names no such colour).</summary>
        HighlightingColor GetNamedColor(string name);
    }

    /// <summary>A named colour of a definition.</summary>
    public class HighlightingColor
    {
        public string Name { get; set; }
        public string Foreground { get; set; }
    }

    /// <summary>A regular expression and the colour of the text it finds.</summary>
    public class HighlightingRule
    {
        public System.Text.RegularExpressions.Regex Regex { get; set; }
        public HighlightingColor Color { get; set; }
    }

    /// <summary>The rules of a definition.</summary>
    public class HighlightingRuleSet
    {
        public HighlightingRuleSet()
        {
            Rules = new List<HighlightingRule>();
        }

        public IList<HighlightingRule> Rules { get; private set; }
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
            public HighlightingRuleSet MainRuleSet { get; } = new HighlightingRuleSet();
            public Dictionary<string, HighlightingColor> Colors { get; } = new Dictionary<string, HighlightingColor>();

            public HighlightingColor GetNamedColor(string name)
            {
                HighlightingColor color;
                return Colors.TryGetValue(name, out color) ? color : null;
            }
        }

        /// <summary>Reads the definition; its name is the name attribute of the root element, its named colours the
        /// Color elements (name, foreground).</summary>
        public static IHighlightingDefinition Load(XmlReader reader, HighlightingManager manager)
        {
            reader.MoveToContent();
            var definition = new XshdDefinition { Name = reader.GetAttribute("name") };
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "Color" && reader.GetAttribute("name") != null)
                    definition.Colors[reader.GetAttribute("name")] = new HighlightingColor { Name = reader.GetAttribute("name"), Foreground = reader.GetAttribute("foreground") };
            }
            return definition;
        }
    }
}
