/*
 * Maps one persistent-reservation-info element describing a SCSI persistent reservation. It holds
 * the key, type, type code and SCSI revision as strings, plus an FC or iSCSI nexus sub-element.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Lun
{
    [XmlRoot("persistent-reservation-info")]
    public class PersistentReservationInfo : NaSerializable
    {
        [XmlElement("fcp-pr-nexus")]
        public FcpPrNexus FcpPrNexus { get; set; }
        
        [XmlElement("iscsi-pr-nexus")]
        public IscsiPrNexus IscsiPrNexus { get; set; }
        
        /// <summary>
        /// Kept as text, so no numeric parsing of the key happens here.
        /// </summary>
        [XmlElement("reservation-key")]
        public string ReservationKey { get; set; }
        
        [XmlElement("reservation-type")]
        public string ReservationType { get; set; }
        
        [XmlElement("reservation-type-code")]
        public string ReservationTypeCode { get; set; }
        
        [XmlElement("scsi-revision")]
        public string ScsiRevision { get; set; }
        
    }
}
