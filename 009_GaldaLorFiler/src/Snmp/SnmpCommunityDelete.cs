/*
 * Maps a delete request that names a community and an access-control value, both strings, with a
 * result class that declares no members.
 */
namespace GaldaLor.Filer.Snmp {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("snmp-community-delete")]
    public class SnmpCommunityDelete : NaApi<SnmpCommunityDeleteResult> {
        
        /// <summary>
        /// Text passed through as given; nothing here limits it to particular values.
        /// </summary>
        private string accessControlField;

        private string communityField;

        [System.Xml.Serialization.XmlElementAttribute("access-control")]
        public string AccessControl {
            get {
                return this.accessControlField;
            }
            set {
                this.accessControlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("community")]
        public string Community {
            get {
                return this.communityField;
            }
            set {
                this.communityField = value;
            }
        }
    }
    /// <summary>
    /// Empty, so only ApiResult fields are read from the reply.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class SnmpCommunityDeleteResult : ApiResult {
    }
}
