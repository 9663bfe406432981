/*
 * Reply to creating a LUN from a file, with one nullable decimal taken from <actual-size>. It
 * reads as null when the reply omits that element.
 */
using System;
using System.Xml.Serialization;


namespace GaldaLor.Filer.Lun {
    using System = global::System;
    /// <remarks/>
    [XmlRoot("results")]
    public partial class LunCreateFromFileResult : ApiResult {
        
        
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
