using System.Xml.Serialization;

namespace GaldaLor.Filer.Snaplock
{
    /// <summary>
    /// contains actual pathname along with attributes.
    /// </summary>
    [XmlRoot("pathname-info")]
    public class PathnameInfo : NaSerializable
    {
        /// <summary>
        /// absolute pathname
        /// </summary>
        [XmlElement("pathname")]
        public string Pathname { get; set; }
    }
}
