using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;



namespace GaldaLor.Filer.Vserver.Volume {
    /// <summary>
    /// Gets volume clone information for all volume clones in <br>
    /// the system.
    /// </summary>
    [XmlRoot("volume-clone-get-iter")]
    public partial class VolumeCloneGetIter: GaldaLor.NaApi<VolumeCloneGetIterResult> {
        private GaldaLor.Filer.Vserver.Volume.VolumeCloneInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Vserver.Volume.VolumeCloneInfo QueryField;
        private string TagField;
        /// <summary>
        /// The fields to return.
        /// </summary>
        [XmlElement("desired-attributes")]
        public GaldaLor.Filer.Vserver.Volume.VolumeCloneInfo DesiredAttributes {
            // Same VolumeCloneInfo type as Query, but here it names the attributes wanted back
            // rather than filtering.
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }

        /// <summary>
        /// The maximum number of records to return in this call. Default: 20
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords {
            // Assigning raises MaxRecordsSpecified. The summary gives 20 as the default page size.
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        /// The query information for volume clones.
        /// </summary>
        [XmlElement("query")]
        public GaldaLor.Filer.Vserver.Volume.VolumeCloneInfo Query {
            // Filled members filter which volume clones are returned.
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }

        /// <summary>
        /// Tag from a previous call to be used in the next call to get the
        /// next set of records. The tag is opaque on the client side and must
        /// not be modified. If not specified, the call will return the
        /// highest priority records up to the limit of records specified by
        /// the max-records field. If a tag is specified, the call will return
        /// the next set of records up to the limit of records specified
        /// by the max-records field.
        /// </summary>
        [XmlElement("tag")]
        public string Tag {
            // Pass NextTag from the previous result unchanged. Null starts from the first records.
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
}
