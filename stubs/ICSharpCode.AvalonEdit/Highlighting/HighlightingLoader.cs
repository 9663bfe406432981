// Stand-in for AvalonEdit's .xshd loader: reads the name of the syntax definition from the root
// element of the XML.
using System.Xml;

namespace ICSharpCode.AvalonEdit.Highlighting.Xshd
{
    public static class HighlightingLoader
    {
        public static IHighlightingDefinition Load(XmlReader reader, IHighlightingDefinitionReferenceResolver resolver)
        {
            reader.MoveToContent();
            return new HighlightingDefinition(reader.GetAttribute("name"));
        }
    }
}
