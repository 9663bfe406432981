/*
 * Pairs a parameterless iscsi-isns-get-info request with a result that reads three elements:
 * whether iSNS is enabled, an entity id and an IP address. The id and address are kept as strings
 * with no parsing, and each stays null when its element is missing.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Iscsi {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("iscsi-isns-get-info", Namespace="", IsNullable=false)]
    public class IscsiIsnsGetInfo : NaApi<IscsiIsnsGetInfoResult> {
    }

    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class IscsiIsnsGetInfoResult : ApiResult {
        /// <summary>
        /// Nullable, so a reply without is-isns-enabled stays null rather than reading as false;
        /// treat null as unknown, not as disabled.
        /// </summary>
        private bool? IsIsnsEnabledField;
        private string IsnsEntityIdField;
        private string IsnsIpAddrField;
        [System.Xml.Serialization.XmlElement("is-isns-enabled")]
        public bool? IsIsnsEnabled
        {
            get { return IsIsnsEnabledField; }
            set { IsIsnsEnabledField = value; }
        }
    
        [System.Xml.Serialization.XmlElement("isns-entity-id", typeof(string))]
        public string IsnsEntityId
        {
            get { return IsnsEntityIdField; }
            set { IsnsEntityIdField = value; }
        }
    
        [System.Xml.Serialization.XmlElement("isns-ip-addr", typeof(string))]
        public string IsnsIpAddr
        {
            get { return IsnsIpAddrField; }
            set { IsnsIpAddrField = value; }
        }
    }
}
