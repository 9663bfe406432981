/*
 * Result carrying two nullable 64-bit counts, max-sfsr-limit then sfsr-in-progress. Neither has a
 * Specified flag, so null is the only sign that the reply omitted one, and nothing here compares
 * the two.
 */
using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Vserver.Snapshot
{
    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class SnapshotRestoreFileInfoResult : ApiResult
    {
    
        private long? MaxSfsrLimitField;
    
        private long? SfsrInProgressField;
    
        [XmlElementAttribute("max-sfsr-limit", Order=15)]
        public long? MaxSfsrLimit {
            get {
                return this.MaxSfsrLimitField;
            }
            set {
                this.MaxSfsrLimitField = value;
            }
        }
    
        [XmlElementAttribute("sfsr-in-progress", Order=16)]
        public long? SfsrInProgress {
            get {
                return this.SfsrInProgressField;
            }
            set {
                this.SfsrInProgressField = value;
            }
        }
    }
}
