using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Vserver.Snmp {
    /// <summary>
    /// Add a community string for SNMPv1 and SNMPv2c authentication.
    /// </summary>
    [XmlRootAttribute("snmp-community-add")]
    public partial class SnmpCommunityAdd : NaApi<SnmpCommunityAddResult> {
        // Choose the access type for the community. Possible values
        // are "ro" for read-only access and "rw" for read-write
        // access.
        //      Valid values are:
        //        ro : Read-only access
        //        rw : Read-write access
// This field is specified with exactValues={"ro", "rw"}
        private string AccessControlField;
        /// <summary>
        /// Only "ro" or "rw" are valid. The plain string is not checked here, so any other value is
        /// sent as it stands.
        /// </summary>
        [XmlElementAttribute("access-control")]
        public string AccessControl {
            get {
                return AccessControlField;
            }
            set {
                AccessControlField = value;
            }
        }

        // The name of the community for which the user needs to
        // create an access control entry.
        private string CommunityField;
        /// <summary>
        /// For SNMPv1 and v2c the community string itself serves as the credential.
        /// </summary>
        [XmlElementAttribute("community")]
        public string Community {
            get {
                return CommunityField;
            }
            set {
                CommunityField = value;
            }
        }
    }

    [XmlRootAttribute("results")]
    public partial class SnmpCommunityAddResult : ApiResult {}
}
