/*
 * Maps an fcp-pr-nexus element holding two port identifiers, one for the initiator side and one
 * for the target side, both kept as raw strings with no format check. PersistentReservationInfo in
 * this document nests it through its FcpPrNexus member.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("fcp-pr-nexus", Namespace="", IsNullable=false)]
    public partial class FcpPrNexus : NaSerializable {
        private string InitiatorPortField;
        private string TargetPortField;
        [System.Xml.Serialization.XmlElement("initiator-port", typeof(string))]
        public string InitiatorPort
        {
            get { return InitiatorPortField; }
            set { InitiatorPortField = value; }
        }
    
        [System.Xml.Serialization.XmlElement("target-port", typeof(string))]
        public string TargetPort
        {
            get { return TargetPortField; }
            set { TargetPortField = value; }
        }
    }
}
