/*
 * Maps a cluster-identity-get request and its results reply to XML through XmlSerializer
 * attributes. The request's NaApi generic argument ties it to ClusterIdentityGetResult, and both
 * sides carry one ClusterIdentityInfo: it is sent as desired-attributes and read back as
 * attributes.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Cluster {

    [XmlRoot("cluster-identity-get")]
    public partial class ClusterIdentityGet : NaApi<ClusterIdentityGetResult> {
        private ClusterIdentityInfo DesiredAttributesField;

        [XmlElement("desired-attributes")]
        public ClusterIdentityInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
    }

    [XmlRoot("results")]
    public partial class ClusterIdentityGetResult : ApiResult {
        private ClusterIdentityInfo AttributesField;

        /// <summary>
        /// Stays null when the reply holds no attributes element, because XmlSerializer assigns
        /// only the elements it finds.
        /// </summary>
        [XmlElement("attributes")]
        public ClusterIdentityInfo Attributes {
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
    }
}
