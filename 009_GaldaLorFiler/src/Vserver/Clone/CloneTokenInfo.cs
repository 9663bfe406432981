/*
 * Holds one clone-token-info record as XML-serializable data, with five private fields behind
 * plain properties, each mapped to a hyphenated element name. The two nullable duration members
 * each pair with a public Specified flag, and their setters raise that flag so the serializer can
 * tell an assigned value from one never touched.
 */
namespace GaldaLor.Filer.Vserver.Clone {
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("clone-token-info")]
    public partial class CloneTokenInfo : NaSerializable {
        /// <summary>
        /// XmlSerializer treats a public bool named after a member plus Specified as that member's
        /// switch. When it is false, reservation-duration-limit is left out on write, and on read
        /// it is set true when the element is present. XmlIgnore stops the flag from being written
        /// as an element itself. The setter below raises it, so any assignment marks the value as
        /// given.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReservationDurationLimitSpecified;
        /// <summary>
        /// Same switch for reservation-duration-remaining, raised by that property's setter.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReservationDurationRemainingSpecified;
        
        private string nodeField;
        
        private Nullable<long> reservationDurationLimitField;
        
        private Nullable<long> reservationDurationRemainingField;
        
        private decimal reserveSizeField;
        
        private string tokenUuidField;
        
        public CloneTokenInfo() {
        }
        
        [XmlElement("node")]
        public string Node {
            get {
                return this.nodeField;
            }
            set {
                this.nodeField = value;
            }
        }
        
        [XmlElement("reservation-duration-limit")]
        public Nullable<long> ReservationDurationLimit {
            get {
                return this.reservationDurationLimitField;
            }
            set {
                this.reservationDurationLimitField = value;
                this.ReservationDurationLimitSpecified = true;
            }
        }
        
        [XmlElement("reservation-duration-remaining")]
        public Nullable<long> ReservationDurationRemaining {
            get {
                return this.reservationDurationRemainingField;
            }
            set {
                this.reservationDurationRemainingField = value;
                this.ReservationDurationRemainingSpecified = true;
            }
        }
        
        /// <summary>
        /// ReserveSize is a non-nullable decimal with no Specified flag, so reserve-size is always
        /// written, as 0 when never set.
        /// </summary>
        [XmlElement("reserve-size")]
        public decimal ReserveSize {
            get {
                return this.reserveSizeField;
            }
            set {
                this.reserveSizeField = value;
            }
        }
        
        [XmlElement("token-uuid")]
        public string TokenUuid {
            get {
                return this.tokenUuidField;
            }
            set {
                this.tokenUuidField = value;
            }
        }
    }
}
