/*
 * Carries one per-item outcome as the volume-modify-iter-info element: an optional numeric
 * error-code guarded by ErrorCodeSpecified, a message string, and a nested VolumeAttributes key.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Volume
{
	[XmlRoot("volume-modify-iter-info")]
    public partial class VolumeModifyIterInfo : NaSerializable {
        private long? ErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        private VolumeAttributes VolumeKeyField;
        [XmlElement("error-code")]
        public long? ErrorCode {
            get {
                return this.ErrorCodeField;
            }
            set {
                this.ErrorCodeField = value;
                this.ErrorCodeSpecified = true;
            }
        }
        
        [XmlElement("error-message")]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                this.ErrorMessageField = value;
            }
        }
        
        /// <summary>
        /// When nested here, the VolumeAttributes object is written under volume-key, not under
        /// whatever root name its own type declares.
        /// </summary>
        [XmlElement("volume-key")]
        public VolumeAttributes VolumeKey {
            get {
                return this.VolumeKeyField;
            }
            set {
                this.VolumeKeyField = value;
            }
        }
    }
}
