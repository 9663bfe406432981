using System;
using System.Xml.Serialization;
using System.IO;


namespace GaldaLor.Filer.File {
    /// <remarks/>
    [XmlRoot("results")]
    public partial class FileGetSpaceReservationInfoResult : ApiResult {
        
        
        /// <summary>
        /// Both flags are nullable with no Specified pair. Null means the element was absent, which
        /// differs from false.
        /// </summary>
        private global::System.Nullable<bool> IsFillEnabledField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("is-fill-enabled")]
        public global::System.Nullable<bool> IsFillEnabled {
            get {
                return this.IsFillEnabledField;
            }
            set {
                this.IsFillEnabledField = value;
            }
        }
        
        private global::System.Nullable<bool> IsOverwriteEnabledField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("is-overwrite-enabled")]
        public global::System.Nullable<bool> IsOverwriteEnabled {
            get {
                return this.IsOverwriteEnabledField;
            }
            set {
                this.IsOverwriteEnabledField = value;
            }
        }
    }
}
