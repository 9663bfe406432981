using System;
using System.Xml.Serialization;


namespace GaldaLor.Filer.Iscsi {
    /// <remarks/>
    [XmlRoot("results")]
    public partial class IscsiServiceStatusResult : ApiResult {
        
        
        /// <summary>
        /// Null when &lt;is-available&gt; is missing, so treat null apart from false.
        /// </summary>
        private global::System.Nullable<bool> IsAvailableField;
        
        /// <remarks/>
        [XmlElement("is-available")]
        public global::System.Nullable<bool> IsAvailable {
            get {
                return this.IsAvailableField;
            }
            set {
                this.IsAvailableField = value;
            }
        }
    }
}
