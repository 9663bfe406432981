/*
 * Result with a single nullable 64-bit max-byte-count. Null means the element was not in the
 * reply, since no Specified flag exists to record that.
 */
using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Vserver.Snapshot
{
    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class SnapshotPartialRestoreFileListInfoResult : ApiResult
    {
    
        private long? MaxByteCountField;
    
        [XmlElementAttribute("max-byte-count", Order=15)]
        public long? MaxByteCount {
            get {
                return this.MaxByteCountField;
            }
            set {
                this.MaxByteCountField = value;
            }
        }
    }
}
