// ReSharper disable ClassNeverInstantiated.Global
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Disk
{
    [XmlRoot(ElementName = "disk-sanown-filer-detail-info")]
    public class DiskSanownFilerDetailInfo : NaSerializable
    {
        /// <summary>
        /// filer-id is read into a nullable 64-bit value, so it stays null when the element is
        /// absent from the XML.
        /// </summary>
        [XmlElement(ElementName = "filer-id")]
        public long? FilerId { get; set; }

        [XmlElement(ElementName = "filer-name")]
        public string FilerName { get; set; }
    }
}
