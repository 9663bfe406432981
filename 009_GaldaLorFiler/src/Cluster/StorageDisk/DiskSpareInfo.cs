/*
 * Spare disk state is modelled as an XML element whose members are all nullable: five bool flags
 * and an int percentage. Each member has a public Specified flag. The setter raises that flag, and
 * XmlSerializer reads the flag to decide whether to write the element. An instance built in code
 * therefore writes only the members that were assigned, because every flag starts false. When
 * deserializing, a member absent from the XML stays null with its flag false.
 */
namespace GaldaLor.Filer.Cluster.StorageDisk {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///<para>
    ///Lists spare disk information.
    ///</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("disk-spare-info")]
    public partial class DiskSpareInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// Null here means the XML did not report media scrubbing, which is a different case from
        /// false; callers should check HasValue rather than treat null as false.
        /// </summary>
        private bool? IsMediaScrubbingField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsMediaScrubbingSpecified;
        private bool? IsOfflineField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsOfflineSpecified;
        private bool? IsSparecoreField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSparecoreSpecified;
        private bool? IsZeroedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsZeroedSpecified;
        private bool? IsZeroingField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsZeroingSpecified;
        /// <summary>
        /// The percentage is stored as a nullable int without any range check. A value such as 150
        /// or -1 passes through unchanged, and null means zeroing-percent-complete was not given.
        /// </summary>
        private int? ZeroingPercentCompleteField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ZeroingPercentCompleteSpecified;
        [global::System.Xml.Serialization.XmlElementAttribute("is-media-scrubbing")]
        public bool? IsMediaScrubbing {
            get {
                return this.IsMediaScrubbingField;
            }
            set {
                this.IsMediaScrubbingField = value;
                this.IsMediaScrubbingSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("is-offline")]
        public bool? IsOffline {
            get {
                return this.IsOfflineField;
            }
            set {
                this.IsOfflineField = value;
                this.IsOfflineSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("is-sparecore")]
        public bool? IsSparecore {
            get {
                return this.IsSparecoreField;
            }
            set {
                this.IsSparecoreField = value;
                this.IsSparecoreSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("is-zeroed")]
        public bool? IsZeroed {
            get {
                return this.IsZeroedField;
            }
            set {
                this.IsZeroedField = value;
                this.IsZeroedSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("is-zeroing")]
        public bool? IsZeroing {
            get {
                return this.IsZeroingField;
            }
            set {
                this.IsZeroingField = value;
                // Raising the flag on assignment means that setting IsZeroing to null still leaves
                // IsZeroingSpecified true.
                this.IsZeroingSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("zeroing-percent-complete")]
        public int? ZeroingPercentComplete {
            get {
                return this.ZeroingPercentCompleteField;
            }
            set {
                this.ZeroingPercentCompleteField = value;
                this.ZeroingPercentCompleteSpecified = true;
            }
        }
    }
}
