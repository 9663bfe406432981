namespace GaldaLor.Filer.Lun {
    using System = global::System;
    
    
    /// <summary>Request class for lun-config-check-info</summary>
    /// <seealso cref="LunConfigCheckInfoResult"/>
    [System.Xml.Serialization.XmlRootAttribute("lun-config-check-info")]
    public class LunConfigCheckInfo : GaldaLor.NaApi<GaldaLor.Filer.Lun.LunConfigCheckInfoResult> {
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public LunConfigCheckInfo() {
        }
    }
    
    /* Response class for lun-config-check-info */
    /// <summary>Response class for lun-config-check-info, which contains:
    /// <p />
    /// <para>
    /// "alua-setting-mismatch-info": List of initiator-groups which don't have
    /// the same value of the "alua" attribute for all LUNs it is currently
    /// mapped to.
    /// </para>
    /// <para>
    /// "alua-setting-mismatch-initiators": List of initiators which don't have
    /// the same value of the "alua" attribute for all LUNs currently mapped
    /// to that initiator.
    /// </para>
    /// <para>
    /// "fcp-down-hbas": List of FCP HBAs which are not currently online.
    /// </para>
    /// <para>
    /// "invalid-vsa-settings": List of igroups whose VSA configuration has to
    /// be fixed on account of one or more attributes not being set properly.
    /// </para>
    /// <para>
    /// "mixed-ostype-initiators": List of initiators which have multiple
    /// ostype type values specified between all their corresponding initiator
    /// groups.
    /// </para>
    /// <para>
    /// "mixed-vsa-initiators": List of initiators which are mapped to a
    /// VSA-enabled LUN, but also have some other LUN mapped to them which does
    /// not have VSA also enabled.
    /// </para></summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class LunConfigCheckInfoResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Lun.AluaSettingMismatchInitiatorGroup[] AluaSettingMismatchInfoField;
        private GaldaLor.Filer.Lun.AluaSettingMismatchInitiatorInfo[] AluaSettingMismatchInitiatorsField;
        private GaldaLor.Filer.Lun.FcpDownHbaInfo[] FcpDownHbasField;
        private GaldaLor.Filer.Lun.InvalidVsaSettingInfo[] InvalidVsaSettingsField;
        private GaldaLor.Filer.Lun.MixedOstypeInitiatorInfo[] MixedOstypeInitiatorsField;
        private GaldaLor.Filer.Lun.MixedVsaInitiatorInfo[] MixedVsaInitiatorsField;
        
        ///<summary>
        /// Gets/Sets AluaSettingMismatchInfo
        ///</summary>
        [System.Xml.Serialization.XmlArrayItem("alua-setting-mismatch-initiator-group")]
        [System.Xml.Serialization.XmlArray("alua-setting-mismatch-info")]
        public GaldaLor.Filer.Lun.AluaSettingMismatchInitiatorGroup[] AluaSettingMismatchInfo {
            // Each check result has its own pair of wrapper and item names. Attribute order on
            // these members does not change the XML, because XmlArray and XmlArrayItem are applied
            // independently.
            get {
                return this.AluaSettingMismatchInfoField;
            }
            set {
                this.AluaSettingMismatchInfoField = value;
            }
        }
        
        ///<summary>
        /// Gets/Sets AluaSettingMismatchInitiators
        ///</summary>
        [System.Xml.Serialization.XmlArrayItem("alua-setting-mismatch-initiator-info")]
        [System.Xml.Serialization.XmlArray("alua-setting-mismatch-initiators")]
        public GaldaLor.Filer.Lun.AluaSettingMismatchInitiatorInfo[] AluaSettingMismatchInitiators {
            // Item names differ from wrapper names, for example
            // alua-setting-mismatch-initiator-info inside alua-setting-mismatch-initiators.
            // Renaming either side stops replies from being read into this array.
            get {
                return this.AluaSettingMismatchInitiatorsField;
            }
            set {
                this.AluaSettingMismatchInitiatorsField = value;
            }
        }
        
        ///<summary>
        /// Gets/Sets FcpDownHbas
        ///</summary>
        [System.Xml.Serialization.XmlArray("fcp-down-hbas")]
        [System.Xml.Serialization.XmlArrayItem("fcp-down-hba-info")]
        public GaldaLor.Filer.Lun.FcpDownHbaInfo[] FcpDownHbas {
            // Any of these arrays may be null, so callers that test Length or iterate must check
            // for null first.
            get {
                return this.FcpDownHbasField;
            }
            set {
                this.FcpDownHbasField = value;
            }
        }
        
        ///<summary>
        /// Gets/Sets InvalidVsaSettings
        ///</summary>
        [System.Xml.Serialization.XmlArray("invalid-vsa-settings")]
        [System.Xml.Serialization.XmlArrayItem("invalid-vsa-setting-info")]
        public GaldaLor.Filer.Lun.InvalidVsaSettingInfo[] InvalidVsaSettings {
            get {
                return this.InvalidVsaSettingsField;
            }
            set {
                this.InvalidVsaSettingsField = value;
            }
        }
        
        ///<summary>
        /// Gets/Sets MixedOstypeInitiators
        ///</summary>
        [System.Xml.Serialization.XmlArrayItem("mixed-ostype-initiator-info")]
        [System.Xml.Serialization.XmlArray("mixed-ostype-initiators")]
        public GaldaLor.Filer.Lun.MixedOstypeInitiatorInfo[] MixedOstypeInitiators {
            // The mixed ostype and mixed VSA lists use different item types, so one cannot be read
            // into the other's array.
            get {
                return this.MixedOstypeInitiatorsField;
            }
            set {
                this.MixedOstypeInitiatorsField = value;
            }
        }
        
        ///<summary>
        /// Gets/Sets MixedVsaInitiators
        ///</summary>
        [System.Xml.Serialization.XmlArrayItem("mixed-vsa-initiator-info")]
        [System.Xml.Serialization.XmlArray("mixed-vsa-initiators")]
        public GaldaLor.Filer.Lun.MixedVsaInitiatorInfo[] MixedVsaInitiators {
            get {
                return this.MixedVsaInitiatorsField;
            }
            set {
                this.MixedVsaInitiatorsField = value;
            }
        }
   
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public LunConfigCheckInfoResult() {
        }
    }
}
