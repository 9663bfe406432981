/*
 * Maps a persistent-reservation-info element: a reservation key, type and type code, all kept as
 * strings, plus two nexus members. FcpPrNexus carries the initiator and target ports, and
 * IscsiPrNexus is the other nexus form. Each nexus stays null unless its element appears in the
 * XML.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("persistent-reservation-info", Namespace="", IsNullable=false)]
    public partial class PersistentReservationInfo : NaSerializable {
        /// <summary>
        /// Both nexus fields are read independently; nothing here requires exactly one to be
        /// present, so check each for null before dereferencing.
        /// </summary>
        private FcpPrNexus FcpPrNexusField;
        private IscsiPrNexus IscsiPrNexusField;
        private string ReservationKeyField;
        private string ReservationTypeField;
        /// <summary>
        /// Kept as a string although named a code; it is never parsed, so compare it as text.
        /// </summary>
        private string ReservationTypeCodeField;
        [System.Xml.Serialization.XmlElement("fcp-pr-nexus")]
        public FcpPrNexus FcpPrNexus
        {
            get { return FcpPrNexusField; }
            set { FcpPrNexusField = value; }
        }
    
        [System.Xml.Serialization.XmlElement("iscsi-pr-nexus")]
        public IscsiPrNexus IscsiPrNexus
        {
            get { return IscsiPrNexusField; }
            set { IscsiPrNexusField = value; }
        }
    
        [System.Xml.Serialization.XmlElement("reservation-key", typeof(string))]
        public string ReservationKey
        {
            get { return ReservationKeyField; }
            set { ReservationKeyField = value; }
        }
    
        [System.Xml.Serialization.XmlElement("reservation-type", typeof(string))]
        public string ReservationType
        {
            get { return ReservationTypeField; }
            set { ReservationTypeField = value; }
        }
    
        [System.Xml.Serialization.XmlElement("reservation-type-code", typeof(string))]
        public string ReservationTypeCode
        {
            get { return ReservationTypeCodeField; }
            set { ReservationTypeCodeField = value; }
        }
    }
}
