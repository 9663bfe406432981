/*
 * Wraps a single extensions string for XML; when it is null the serializer leaves the element out
 * entirely.
 */
namespace GaldaLor.Filer.Cluster.Clone
{

    using global::System.Xml.Serialization;

    [XmlRoot( "extension-info" )]
    public partial class ExtensionInfo : GaldaLor.NaSerializable
    {
        private string ExtensionsField;
        [XmlElement( "extensions" )]
            public string Extensions
            { get { return ExtensionsField; } set { ExtensionsField = value; } }
    }
}
