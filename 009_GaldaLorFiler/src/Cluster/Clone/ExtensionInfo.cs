namespace GaldaLor.Filer.Cluster.Clone
{

    using System.Xml.Serialization;

    [XmlRoot( "extension-info" )]
    public partial class ExtensionInfo : GaldaLor.NaSerializable
    {
        /// <summary>
        /// A single string element, not an array.
        /// </summary>
        [XmlElement( "extensions" )]
            public string Extensions
            { get { return ExtensionsField; } set { ExtensionsField = value; } }
    }
}
