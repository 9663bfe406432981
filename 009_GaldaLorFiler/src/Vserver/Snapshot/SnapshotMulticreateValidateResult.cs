/*
 * Result holding per-volume errors: each volume-error child under volume-errors becomes one
 * VolumeError. The array stays null when the wrapper element is absent.
 */
using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Vserver.Snapshot
{
    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class SnapshotMulticreateValidateResult : ApiResult
    {
    
        private VolumeError[] VolumeErrorsField;
    
        [XmlArrayAttribute("volume-errors", Order=15)]
        [XmlArrayItemAttribute("volume-error", IsNullable=false)]
        public VolumeError[] VolumeErrors {
            get {
                return this.VolumeErrorsField;
            }
            set {
                this.VolumeErrorsField = value;
            }
        }
    }
}
