/*
 * Reply carrying one LunStatsInfo per <lun-stats-info> item inside the <lun-stats> wrapper. The
 * array is null when that wrapper is absent.
 */
using System.Xml.Serialization;


namespace GaldaLor.Filer.Lun {
    /// <remarks/>
    [XmlRoot("results")]
    public partial class LunStatsListInfoResult : ApiResult {
        
        
        private LunStatsInfo[] LunStatsField;
        
        /// <remarks/>
        [XmlArray("lun-stats")]
        [XmlArrayItem("lun-stats-info")]
        public LunStatsInfo[] LunStats {
            get {
                return this.LunStatsField;
            }
            set {
                this.LunStatsField = value;
            }
        }
    }
}
