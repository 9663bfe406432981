using System.Xml.Serialization;
///
/// GaldaLor.Filer.Snmp
///
namespace GaldaLor.Filer.Snmp {
    ///
    /// snmp-traphost-delete
    ///
    [XmlRoot("snmp-traphost-delete")]
    public class SnmpTraphostDelete : NaApi<SnmpTraphostDeleteResult> {
        /// host element
        [XmlElement("host")]
        public string Host { get; set; }
    }
    ///
    /// snmp-traphost-delete result
    ///
    [XmlRoot("results")]
    public class SnmpTraphostDeleteResult : ApiResult {
    }
    ///
    /// snmp-status
    ///
    [XmlRoot("snmp-status")]
    public class SnmpStatus : NaApi<SnmpStatusResult> {
    }
    ///
    /// snmp-status result
    ///
    [XmlRoot("results")]
    public class SnmpStatusResult : ApiResult {
        /// communities info
        [XmlArray("communities")]
        [XmlArrayItem("community-info")]
        public CommunityInfo[] Communities { get; set; }

        /// contact info
        [XmlElement("contact")]
        public string Contact { get; set; }

        /// is-trap-enabled info
        [XmlElement("is-trap-enabled")]
        public bool? IsTrapEnabled { get; set; }

        /// location info
        [XmlElement("location")]
        public string Location { get; set; }

        /// traphosts info
        [XmlArray("traphosts")]
        [XmlArrayItem("traphost-info")]
        public TraphostInfo[] Traphosts { get; set; }
    }
}
