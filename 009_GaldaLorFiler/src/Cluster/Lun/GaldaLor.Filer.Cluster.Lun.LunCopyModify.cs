/*
 * Maps the lun-copy-modify request to a job uuid, a lun index and a maximum throughput, with
 * LunCopyModifyResult as its reply type. The values are stored without checks.
 */
namespace GaldaLor.Filer.Cluster.Lun {
    using System = global::System;
    using global::System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("lun-copy-modify")]
    public partial class LunCopyModify : GaldaLor.NaApi <GaldaLor.Filer.Cluster.Lun.LunCopyModifyResult>{
        private string JobUuidField;
        private global::System.Nullable<long> LunIndexField;
        /// <summary>
        /// LunIndex is written only after assignment, which its setter records through this flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LunIndexSpecified;
        /// <summary>
        /// MaxThroughput here is a plain decimal with no flag, unlike the nullable, flagged one on
        /// LunCopyStart, so an unset instance carries 0.
        /// </summary>
        private decimal MaxThroughputField;
        [global::System.Xml.Serialization.XmlElementAttribute("job-uuid")]
        public string JobUuid {
            get {
                return this.JobUuidField;
            }
            set {
                this.JobUuidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("lun-index")]
        public System.Nullable<long> LunIndex {
            get {
                return this.LunIndexField;
            }
            set {
                this.LunIndexField = value;
                this.LunIndexSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-throughput")]
        public decimal MaxThroughput {
            get {
                return this.MaxThroughputField;
            }
            set {
                this.MaxThroughputField = value;
            }
        }
    }
}
