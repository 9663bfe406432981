using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapvault
{
    /// <summary>
    /// The aggregated snapvault destination information.
    /// </summary>
    [XmlRoot("snapvault-destination-info")]
    public class SnapvaultDestinationInfo : NaSerializable
    {
        /// <summary>
        /// Snapvault destinations.
        /// </summary>
        [XmlArray("chained-destinations")]
        [XmlArrayItem("snapvault-chained-destination-info")]
        public SnapvaultChainedDestinationInfo[] ChainedDestinations { get; set; }
        
        /// <summary>
        /// Source path
        /// </summary>
        [XmlElement("source-path")]
        public string SourcePath { get; set; }
        
        /// <summary>
        /// Source snapshot
        /// </summary>
        [XmlElement("source-snapshot")]
        public string SourceSnapshot { get; set; }
    }
}
