/*
 * Maps one RAID group's verify progress to and from a verify-detail-info XML element through the
 * XML serializer, one property per child element; only PercentageComplete carries a companion flag
 * recording whether a value was supplied.
 */
namespace GaldaLor.Filer.Cluster.Aggr {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// RAID group verify information
    /// </summary>
    [XmlRoot("verify-detail-info")]
    public partial class VerifyDetailInfo : NaSerializable {
        /// <summary>
        /// No Specified flag goes with this field, so whether it was supplied is tracked only by
        /// the nullable value itself.
        /// </summary>
        private global::System.Nullable<bool> IsSuspendedField;
        private string NameField;
        private global::System.Nullable<int> PercentageCompleteField;
        /// <summary>
        /// The serializer does not write this flag as an element; the setter below raises it, so
        /// even a value of 0 counts as supplied and is written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentageCompleteSpecified;
        
        /// <summary>
        /// Whether verify is suspended by user
        /// </summary>
        [XmlElement("is-suspended")]
        public System.Nullable<bool> IsSuspended {
            get {
                return this.IsSuspendedField;
            }
            set {
                this.IsSuspendedField = value;
            }
        }
        
        /// <summary>
        /// Name of the RAID group
        /// </summary>
        [XmlElement("name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        /// <summary>
        /// Completion percentage: Integer from 0 to 100
        /// </summary>
        [XmlElement("percentage-complete")]
        public System.Nullable<int> PercentageComplete {
            get {
                return this.PercentageCompleteField;
            }
            set {
                this.PercentageCompleteField = value;
                // The flag is only raised here and never lowered, so assigning null later still
                // leaves it true.
                this.PercentageCompleteSpecified = true;
            }
        }
    }
}
