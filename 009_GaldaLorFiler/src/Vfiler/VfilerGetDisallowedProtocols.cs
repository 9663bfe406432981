/*
 * Request body for vfiler-get-disallowed-protocols naming one vfiler, tied to
 * VfilerGetDisallowedProtocolsResult by its type argument.
 */
namespace GaldaLor.Filer.Vfiler {
    using global::System.Xml.Serialization;
    using GaldaLor;
    using GaldaLor.Filer.Vfiler;
    
    [XmlRoot("vfiler-get-disallowed-protocols")]
    public class VfilerGetDisallowedProtocols : NaApi<VfilerGetDisallowedProtocolsResult> {
        [XmlElement("vfiler")]
        public string Vfiler { get; set; }
    }
}
