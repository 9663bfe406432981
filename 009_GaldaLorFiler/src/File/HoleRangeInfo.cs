/*
 * Describes one hole range as a start and a size, each read from its own child element of
 * <hole-range-info>. Decimal holds whole numbers larger than long's maximum.
 */
using System;
using System.Xml.Serialization;
using System.IO;


namespace GaldaLor.Filer.File {
    using System = global::System;
    /// <remarks/>
    [XmlRoot("hole-range-info")]
    public partial class HoleRangeInfo : NaSerializable {
        /// <summary>
        /// The fields spell out global::System.Nullable while the properties use the namespace
        /// alias; both name the same type.
        /// </summary>
        private global::System.Nullable<decimal> HoleSizeField;
        private global::System.Nullable<decimal> HoleStartField;
        
        /// <remarks/>
        [XmlElement("hole-size")]
        public System.Nullable<decimal> HoleSize {
            get {
                return this.HoleSizeField;
            }
            set {
                this.HoleSizeField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("hole-start")]
        public System.Nullable<decimal> HoleStart {
            get {
                return this.HoleStartField;
            }
            set {
                this.HoleStartField = value;
            }
        }
    }
}
