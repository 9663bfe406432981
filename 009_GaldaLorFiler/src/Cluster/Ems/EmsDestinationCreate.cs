using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Ems
{
    /// <summary>
    /// Creates the EMS event notification destination.
    /// </summary>
    [XmlRoot("ems-destination-create")]
    public partial class EmsDestinationCreate : NaApi<EmsDestinationCreateResult> {
        private bool? HideParametersField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HideParametersSpecified;
        private string[] MailField;
        private string NameField;
        private bool? ReturnRecordField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
        private string[] SnmpField;
        private string SnmpCommunityField;
        private string[] SyslogField;
        private string SyslogFacilityField;
        /// <summary>
        /// If &lt;true&gt;, ONTAP does not retain EMS message parameters.
        /// </summary>
        
        [XmlElement("hide-parameters")]
        public bool? HideParameters {
            get { return this.HideParametersField; }
            // Assigning any value, null included, sets HideParametersSpecified; ReturnRecord below
            // behaves the same way.
            set { this.HideParametersField = value; HideParametersSpecified = true; }
        }
        /// <summary>
        /// One or more email addresses.
        /// </summary>
        
        [XmlArray("mail")]
        [XmlArrayItem("mail-address")]
        public string[] Mail {
            // Entries are written as mail-address elements inside a mail wrapper; two addresses
            // give two mail-address children.
            get { return this.MailField; }
            set { this.MailField = value; }
        }
        /// <summary>
        /// The destination name.
        /// </summary>
        
        [XmlElement("name")]
        public string Name {
            get { return this.NameField; }
            set { this.NameField = value; }
        }
        /// <summary>
        /// If &lt;true&gt;, returns the information for the created EMS event notification
        /// destination.
        /// </summary>
        
        [XmlElement("return-record")]
        public bool? ReturnRecord {
            get { return this.ReturnRecordField; }
            // Unless this is sent as true, code reading EmsDestinationCreateResult.Result must
            // handle null.
            set { this.ReturnRecordField = value; ReturnRecordSpecified = true; }
        }
        /// <summary>
        /// One or more SNMP IP addresses.
        /// </summary>
        
        [XmlArray("snmp")]
        [XmlArrayItem("remote-ip")]
        public string[] Snmp {
            // Snmp and Syslog both use remote-ip as the item name. Only the wrapper element, snmp
            // or syslog, tells the two lists apart.
            get { return this.SnmpField; }
            set { this.SnmpField = value; }
        }
        /// <summary>
        /// The SNMP community string.
        /// </summary>
        
        [XmlElement("snmp-community")]
        public string SnmpCommunity {
            get { return this.SnmpCommunityField; }
            set { this.SnmpCommunityField = value; }
        }
        /// <summary>
        /// One or more syslog addresses.
        /// </summary>
        
        [XmlArray("syslog")]
        [XmlArrayItem("remote-ip")]
        public string[] Syslog {
            get { return this.SyslogField; }
            set { this.SyslogField = value; }
        }
        /// <summary>
        /// The syslog facility.
        /// </summary>
        
        [XmlElement("syslog-facility")]
        public string SyslogFacility {
            get { return this.SyslogFacilityField; }
            set { this.SyslogFacilityField = value; }
        }
    }
    
    [XmlRoot("results")]
    public partial class EmsDestinationCreateResult : ApiResult
    {
        private EmsDestinationInfo ResultField;
        /// <summary>
        /// This is output only if &lt;return-record&gt; is &lt;true&gt; on input. The &lt;result&gt; element gives
        /// the information for the created EMS event notification destination.
        /// </summary>
        [XmlElement("result")]
        public EmsDestinationInfo Result {
            get { return this.ResultField; }
            set { this.ResultField = value; }
        }
    }
}
