/*
 * Reply that reads a disallowed-protocols wrapper of protocol-info items into the
 * DisallowedProtocols array; an absent wrapper leaves the array null.
 */
namespace GaldaLor.Filer.Vfiler {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    [XmlRoot("results")]
    public class VfilerGetDisallowedProtocolsResult : ApiResult {
        [XmlArray("disallowed-protocols")]
        [XmlArrayItem("protocol-info")]
        public ProtocolInfo[] DisallowedProtocols { get; set; }
    }
}
