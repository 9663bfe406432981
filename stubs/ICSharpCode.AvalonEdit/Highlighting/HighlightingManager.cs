// Stand-in for AvalonEdit's highlighting registry: definitions are known by name only (the
// stand-in editor draws no colours).
using System.Collections.Generic;

namespace ICSharpCode.AvalonEdit.Highlighting
{
    public interface IHighlightingDefinition
    {
        string Name { get; }
    }

    public interface IHighlightingDefinitionReferenceResolver
    {
        IHighlightingDefinition GetDefinition(string name);
    }

    internal class HighlightingDefinition : IHighlightingDefinition
    {
        public HighlightingDefinition(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public class HighlightingManager : IHighlightingDefinitionReferenceResolver
    {
        private static readonly HighlightingManager instance = new HighlightingManager();
        private readonly Dictionary<string, IHighlightingDefinition> _definitions = new Dictionary<string, IHighlightingDefinition>();

        private HighlightingManager()
        {
            foreach (string name in new[] { "XmlDoc", "C#", "JavaScript", "HTML", "ASP/XHTML", "Boo", "Coco", "CSS", "C++", "Java", "Patch", "PowerShell", "PHP", "Python", "TeX", "TSQL", "VB", "XML", "MarkDown" })
                _definitions[name] = new HighlightingDefinition(name);
        }

        public static HighlightingManager Instance { get { return instance; } }

        /// <summary>Null for a name that is not registered.</summary>
        public IHighlightingDefinition GetDefinition(string name)
        {
            IHighlightingDefinition definition;
            return name != null && _definitions.TryGetValue(name, out definition) ? definition : null;
        }
    }
}
