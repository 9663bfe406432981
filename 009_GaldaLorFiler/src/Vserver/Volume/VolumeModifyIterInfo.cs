using System;
using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Volume {
    /// <summary>
    /// Error information pertaining to failures encountered when
    /// attempting to action volume-modify-iter on a volume.
    /// </summary>
    [XmlRootAttribute("volume-modify-iter-info")]
    public partial class VolumeModifyIterInfo : NaSerializable {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        // Error code.
        private Nullable<Int64> ErrorCodeField;
        /// <summary>
        /// Nullable, so a reply without error-code reads null rather than a misleading 0.
        /// </summary>
        [XmlElement("error-code")]
        public Nullable<Int64> ErrorCode {
            get {
                return ErrorCodeField;
            }
            set {
                ErrorCodeField = value;
                ErrorCodeSpecified = true;
            }
        }

        // Error message associated with the error.
        private string ErrorMessageField;
        [XmlElement("error-message")]
        public string ErrorMessage {
            get {
                return ErrorMessageField;
            }
            set {
                ErrorMessageField = value;
            }
        }

        // The key information about the failed volume.
        private VolumeAttributes VolumeKeyField;
        /// <summary>
        /// Typed as a full VolumeAttributes but holds only the identifying key. Expect most of its
        /// members to be unset.
        /// </summary>
        [XmlElement("volume-key")]
        public VolumeAttributes VolumeKey {
            get {
                return VolumeKeyField;
            }
            set {
                VolumeKeyField = value;
            }
        }
    }
}
