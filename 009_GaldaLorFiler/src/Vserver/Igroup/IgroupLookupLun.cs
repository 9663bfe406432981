namespace GaldaLor.Filer.Vserver.Igroup {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Class Definition: igroup-lookup-lun<br/>
    /// </summary>
    /// <remarks>
    /// This API finds the LUN on the storage system for which a
    /// specified initiator group was configured, and a specific
    /// LUN ID was assigned. Zero (0) is a valid LUN ID. Currently,
    /// the LUN ID is not implemented across all transport protocols.
    /// This means that queries with LUN ID of zero (0) on transport
    /// protocols whose LUN ID is not yet implemented will succeed
    /// as if the LUN ID were zero (0), even when zero (0) is not the
    /// correct value. The <path/> value will be the same for all
    /// transport protocols. Consequently, use the LUN's <path/>
    /// value to operate on the same LUN across transport protocols.<br/>
    /// <br/>
    /// Tables: iscsi_lun (lun_name, pg_tag)<br/>
    /// <br/>
    /// Input Parameters:<br/>
    /// <br/>
    /// * initiator-group-name (string, optional, default: "") Name of an initiator group that
    /// maps to a specific LUN.
    /// <br/>
    /// * lun-id (integer, optional) Identifies the LUN which is used as the lookup index between
    /// LUN and initiator group. LUN v-server ID 0 is valid.
    /// </remarks>
    [XmlRoot("igroup-lookup-lun")]
    public partial class IgroupLookupLun : NaApi<IgroupLookupLunResult> {
        private string InitiatorGroupNameField;
        private int? LunIdField;
        
        /// <summary>
        /// Gets or sets the "initiator-group-name" element.<br/>
        /// <br/>
        /// initiator-group-name: (string, optional, default: "") Name of an initiator group that maps to
        /// a specific LUN.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("initiator-group-name")]
        public string InitiatorGroupName {
            // A null name is left out of the request, so the server falls back to its default.
            get {
                return this.InitiatorGroupNameField;
            }
            set {
                this.InitiatorGroupNameField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the "lun-id" element.<br/>
        /// <br/>
        /// lun-id: (integer, optional) Identifies the LUN which is used as the lookup index between LUN
        /// and initiator group. LUN v-server ID 0 is valid.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("lun-id")]
        public int? LunId {
            // Zero is a valid LUN ID. On transports where LUN IDs are not implemented, a lookup
            // with 0 succeeds even when 0 is not the real ID, so a match on 0 does not prove the
            // mapping. No Specified flag is set here.
            get {
                return this.LunIdField;
            }
            set {
                this.LunIdField = value;
            }
        }
    }
    /// <summary>
    /// Output Result: igroup-lookup-lun<br/>
    /// </summary>
    [XmlRoot("results")]
    public partial class IgroupLookupLunResult : ApiResult {
        private string PathField;
        
        /// <summary>
        /// Gets or sets the "path" element.<br/>
        /// <br/>
        /// path: structure "string-wrapper". NULL on failure. A LUN is identified, uniquely, by its path
        /// name. Although LUN IDs are defined on most transport protocols, currently they are not
        /// implemented on all. This means queries with LUN ID of zero (0) on transport protocols whose
        /// LUN ID is not yet implemented will succeed as if the LUN ID were zero (0), even when zero (0) is
        /// not the "correct" value. The <path/> value, however, will be the same for all transport
        /// protocols. Use the <path/> value to operate on the same LUN across transport protocols.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("path")]
        public string Path {
            // Null on failure. The path is the same on every transport protocol, so use it rather
            // than the LUN ID to address one LUN across protocols.
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
    }
}
