/*
 * Receives the lun-copy-start reply, which here carries only a job uuid string from the job-uuid
 * element under the shared results root. It stays null if that element is missing.
 */
namespace GaldaLor.Filer.Cluster.Lun {
    using System = global::System;
    using global::System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class LunCopyStartResult : GaldaLor.ApiResult {
        private string JobUuidField;
        [System.Xml.Serialization.XmlElementAttribute("job-uuid")]
        public string JobUuid {
            get {
                return this.JobUuidField;
            }
            set {
                this.JobUuidField = value;
            }
        }
    }
}
