/*
 * Reply to the space-reservation query, deserialized from <results> into two optional flags for
 * the queried path. The `using System` alias declared inside the namespace makes every `System.`
 * prefix below resolve to the root System namespace, even if a nested namespace of that name
 * existed.
 */
using System;
using System.Xml.Serialization;
using System.IO;


namespace GaldaLor.Filer.File {
    using System = global::System;
    /// <remarks/>
    [XmlRoot("results")]
    public partial class FileGetSpaceReservationInfoResult : ApiResult {
        
        
        /// <summary>
        /// Nullable, so an absent &lt;is-fill-enabled&gt; element leaves null, which stays distinct
        /// from a reported false.
        /// </summary>
        private System.Nullable<bool> IsFillEnabledField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("is-fill-enabled")]
        public System.Nullable<bool> IsFillEnabled {
            get {
                return this.IsFillEnabledField;
            }
            set {
                this.IsFillEnabledField = value;
            }
        }
        
        /// <summary>
        /// Read the same way as the fill flag, giving three states: null when
        /// &lt;is-overwrite-enabled&gt; is missing, otherwise true or false.
        /// </summary>
        private System.Nullable<bool> IsOverwriteEnabledField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("is-overwrite-enabled")]
        public System.Nullable<bool> IsOverwriteEnabled {
            get {
                return this.IsOverwriteEnabledField;
            }
            set {
                this.IsOverwriteEnabledField = value;
            }
        }
    }
}
