/*
 * Request for vserver-login-banner-get-iter. Query and DesiredAttributes both take a
 * VserverLoginBannerInfo, so the same type serves as the filter and as the template of fields to
 * return. Tag is an opaque string of the same kind that the reply returns as NextTag. MaxRecords
 * is optional and is sent only once its setter has raised MaxRecordsSpecified.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Vserver {
    [XmlRoot("vserver-login-banner-get-iter")]
    public partial class VserverLoginBannerGetIter : NaApi<VserverLoginBannerGetIterResult> {
        private VserverLoginBannerInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private VserverLoginBannerInfo QueryField;
        private string TagField;
        [XmlElement("desired-attributes")]
        public VserverLoginBannerInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }

        [XmlElement("max-records")]
        public long? MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Setting MaxRecords to 100 writes <max-records>100</max-records>; never assigning
                // it sends no max-records element.
                this.MaxRecordsSpecified = true;
            }
        }

        [XmlElement("query")]
        public VserverLoginBannerInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }

        [XmlElement("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
}
