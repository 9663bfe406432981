/*
 * Holds two LUN path strings, a source and a destination, inside a lun-path-pair element. Either
 * element is left out when its string is null, and neither path is checked or normalised here.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Lun
{
    /// <summary>
    /// Source - Destination lun path  pair list.
    /// </summary>
    [XmlRoot("lun-path-pair")]
    public partial class LunPathPair : NaSerializable
    {
        private string DestinationPathField;
        private string SourcePathField;

        [ XmlElement("destination-path") ]
        public string DestinationPath 
        {
            get { return DestinationPathField; }
            set { DestinationPathField = value; }
        }

        [ XmlElement("source-path") ]
        public string SourcePath 
        {
            get { return SourcePathField; }
            set { SourcePathField = value; }
        }

    }
}
