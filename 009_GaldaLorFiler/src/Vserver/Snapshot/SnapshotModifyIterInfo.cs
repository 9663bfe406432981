/*
 * Describes one snapshot by its SnapshotInfo key together with an error code and message, written
 * as error-code, error-message, then snapshot-key. Only the code has a Specified flag, raised by
 * its setter. The message and the nested key are plain references, left null when their elements
 * are absent.
 */
using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Vserver.Snapshot
{
    [XmlRootAttribute("snapshot-modify-iter-info", Namespace="", IsNullable=false)]
    public partial class SnapshotModifyIterInfo : NaSerializable
    {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
    
        /// <summary>
        /// long? so a missing code reads as null and can be told apart from a code of 0.
        /// </summary>
        private long? ErrorCodeField;
    
        private string ErrorMessageField;
    
        private SnapshotInfo SnapshotKeyField;
    
        [XmlElementAttribute("error-code", Order=0)]
        public long? ErrorCode {
            get {
                return this.ErrorCodeField;
            }
            set {
                this.ErrorCodeField = value;
                this.ErrorCodeSpecified = true;
            }
        }
    
        [XmlElementAttribute("error-message", Order=1)]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                this.ErrorMessageField = value;
            }
        }
    
        [XmlElementAttribute("snapshot-key", Order=2)]
        public SnapshotInfo SnapshotKey {
            get {
                return this.SnapshotKeyField;
            }
            set {
                this.SnapshotKeyField = value;
            }
        }
    }
}
