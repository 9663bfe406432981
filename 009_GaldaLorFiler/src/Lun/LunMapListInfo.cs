using System.Xml.Serialization;
using System.IO;


namespace GaldaLor.Filer.Lun {
    /// <summary>
    /// For the specified LUN, returns the information about the initiator groups
    /// that this LUN is mapped/shared to.
    /// 
    /// Along with initiator group name, it also returns the initiator group type
    /// (i.e., iscsi or fcp), the operating system type of initiator group (e.g.,
    /// windows, linux, etc.), the initiator group member list, the logical unit
    /// number (lun id) used for mapping the lun and an indicator whether the
    /// enhanced portset feature is enabled or not (in 7-Mode remote port
    /// information is not available). Typically this command is used for
    /// displaying the set of initiator groups for which the LUN is mapped/shared.
    /// </summary>
    [XmlRoot("lun-map-list-info")]
    public partial class LunMapListInfo : NaApi<LunMapListInfoResult> {
        
        
        /// <summary>
        /// The one LUN whose initiator group mappings are listed. It must not carry a volume
        /// qualifier. The reply type is fixed by the NaApi type argument.
        /// </summary>
        private string PathField;
        
        /// <summary>
        /// The path name of the LUN. The LUN path name must not include a volume
        /// qualifier. Note: Special characters specific to XML must be escaped
        /// using XML rules.
        /// </summary>
        [XmlElement("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
    }
}
