using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;



namespace GaldaLor.Filer.Vserver.Volume {
    /// <summary>
    /// Raw response for the [<see cref="VolumeCloneGetIter"/>].
    /// </summary>
    [XmlRoot("results")]
    public partial class VolumeCloneGetIterResult: ApiResult {
        private GaldaLor.Filer.Vserver.Volume.VolumeCloneInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Attributes of the volume clone.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("volume-clone-info")]
        public GaldaLor.Filer.Vserver.Volume.VolumeCloneInfo[] AttributesList {
            // Null when attributes-list is absent, so check it before iterating a page with no
            // records.
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }

        /// <summary>
        /// The next-tag value to be used on the next call to get the next set
        /// of records. If this element is ommitted or the value empty, there
        /// are no more records.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag {
            // Loop until this is null or empty, otherwise feed it back as VolumeCloneGetIter.Tag.
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }

        /// <summary>
        /// The number of records returned to this call.
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                // Unlike the other numeric members, this setter raises no Specified flag.
                this.NumRecordsField = value;
            }
        }
    }
}
