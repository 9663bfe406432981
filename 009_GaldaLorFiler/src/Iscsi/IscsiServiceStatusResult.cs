/*
 * Reply to the service status check, reduced to one three-state flag from <is-available>: true,
 * false, or null when the element is missing.
 */
using System;
using System.Xml.Serialization;


namespace GaldaLor.Filer.Iscsi {
    using System = global::System;
    /// <remarks/>
    [XmlRoot("results")]
    public partial class IscsiServiceStatusResult : ApiResult {
        
        
        private System.Nullable<bool> IsAvailableField;
        
        /// <remarks/>
        [XmlElement("is-available")]
        public System.Nullable<bool> IsAvailable {
            get {
                return this.IsAvailableField;
            }
            set {
                this.IsAvailableField = value;
            }
        }
    }
}
