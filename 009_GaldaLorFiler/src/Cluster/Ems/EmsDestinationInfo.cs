/*
 * Maps the ems-destination-info element onto an XmlSerializer class describing a destination by
 * name. It holds three wrapped address lists (mail, snmp, syslog), an SNMP community string and a
 * syslog facility. HideParameters is the only member with a Specified companion, raised by its
 * setter. Each list and string is left out of the output while it is null.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Ems {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("ems-destination-info")]
    public partial class EmsDestinationInfo : GaldaLor.NaSerializable {
        private bool? HideParametersField;
        /// <summary>
        /// Set to true by the HideParameters setter even when null is assigned. It is never cleared
        /// here.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HideParametersSpecified;
        /// <summary>
        /// Written as a mail wrapper with one mail-address child per string. Null omits the
        /// wrapper, and a reply without it leaves this null.
        /// </summary>
        private string[] MailField;
        private string NameField;
        /// <summary>
        /// Written as an snmp wrapper with remote-ip children. The wrapper name alone separates
        /// these from the syslog entries, which use the same item name.
        /// </summary>
        private string[] SnmpField;
        /// <summary>
        /// String element, left out while null. Nothing in this class links it to Snmp.
        /// </summary>
        private string SnmpCommunityField;
        /// <summary>
        /// Written as a syslog wrapper with remote-ip children, the same item name as Snmp.
        /// </summary>
        private string[] SyslogField;
        /// <summary>
        /// Plain string, so no fixed set of facility values is enforced in this class.
        /// </summary>
        private string SyslogFacilityField;
        [System.Xml.Serialization.XmlElementAttribute("hide-parameters")]
        public bool? HideParameters {
            get {
                return this.HideParametersField;
            }
            set {
                this.HideParametersField = value;
                this.HideParametersSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("mail")]
        [System.Xml.Serialization.XmlArrayItemAttribute("mail-address")]
        public string[] Mail {
            get {
                return this.MailField;
            }
            set {
                this.MailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("snmp")]
        [System.Xml.Serialization.XmlArrayItemAttribute("remote-ip")]
        public string[] Snmp {
            get {
                return this.SnmpField;
            }
            set {
                this.SnmpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("snmp-community")]
        public string SnmpCommunity {
            get {
                return this.SnmpCommunityField;
            }
            set {
                this.SnmpCommunityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("syslog")]
        [System.Xml.Serialization.XmlArrayItemAttribute("remote-ip")]
        public string[] Syslog {
            get {
                return this.SyslogField;
            }
            set {
                this.SyslogField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("syslog-facility")]
        public string SyslogFacility {
            get {
                return this.SyslogFacilityField;
            }
            set {
                this.SyslogFacilityField = value;
            }
        }
        #region XML serializer specific members
        /// <summary>
        /// Do not delete these members. They are needed by XmlSerializer.
        /// </summary>
        public EmsDestinationInfo() { }
        #endregion
    }
}
