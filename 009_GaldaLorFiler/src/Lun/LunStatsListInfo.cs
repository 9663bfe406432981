using System.Xml.Serialization;
using System.IO;


namespace GaldaLor.Filer.Lun {
    /// <summary>
    /// Get LUN statistics information
    /// </summary>
    [XmlRoot("lun-stats-list-info")]
    public partial class LunStatsListInfo : NaApi<LunStatsListInfoResult> {
        
        
        /// <summary>
        /// LUN path without a volume qualifier. Null leaves &lt;path&gt; out of the request.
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
