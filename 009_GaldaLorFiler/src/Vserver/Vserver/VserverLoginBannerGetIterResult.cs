/*
 * Reply to vserver-login-banner-get-iter: a list of VserverLoginBannerInfo items, a next tag and a
 * record count.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Vserver {
    [XmlRoot("results")]
    public partial class VserverLoginBannerGetIterResult : ApiResult {
        private VserverLoginBannerInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Items sit under attributes-list as vserver-login-banner-info elements. A reply with no
        /// attributes-list leaves the array null, so check for null before iterating.
        /// </summary>
        [XmlArray("attributes-list"), XmlArrayItem("vserver-login-banner-info")]
        public VserverLoginBannerInfo[] AttributesList
        {
            get { return AttributesListField; }
            set { AttributesListField = value; }
        }

        [XmlElement("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }

        /// <summary>
        /// NumRecords is read separately from the array and is not checked against
        /// AttributesList.Length here.
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
