/*
 * Request sent as snapshot-multicreate-validate, carrying one snapshot name and a list of volume
 * names. Its result type, SnapshotMulticreateValidateResult, reports per-volume errors.
 */
using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Vserver.Snapshot
{
    [XmlRootAttribute("snapshot-multicreate-validate", Namespace="", IsNullable=false)]
    public partial class SnapshotMulticreateValidate : NaApi<SnapshotMulticreateValidateResult>
    {
    
        private string SnapshotField;
    
        private string[] VolumeNamesField;
    
        [XmlElementAttribute("snapshot", Order=0)]
        public string Snapshot {
            get {
                return this.SnapshotField;
            }
            set {
                this.SnapshotField = value;
            }
        }
    
        /// <summary>
        /// Written as volume-names with one volume-name child per entry. A null array leaves the
        /// wrapper out, and null entries are skipped.
        /// </summary>
        [XmlArrayAttribute("volume-names", Order=1)]
        [XmlArrayItemAttribute("volume-name", IsNullable=false)]
        public string[] VolumeNames {
            get {
                return this.VolumeNamesField;
            }
            set {
                this.VolumeNamesField = value;
            }
        }
    }
}
