/*
 * Reply to a size-based LUN creation. Its single value is read from <actual-size> as a nullable
 * decimal and is null when that element is absent.
 */
using System;
using System.Xml.Serialization;


namespace GaldaLor.Filer.Lun {
    using System = global::System;
    /// <remarks/>
    [XmlRoot("results")]
    public partial class LunCreateBySizeResult : ApiResult {
        
        
        private System.Nullable<decimal> ActualSizeField;
        
        /// <remarks/>
        [XmlElement("actual-size")]
        public System.Nullable<decimal> ActualSize {
            get {
                return this.ActualSizeField;
            }
            set {
                this.ActualSizeField = value;
            }
        }
    }
}
