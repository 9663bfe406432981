using System.Xml.Serialization;

namespace GaldaLor.Filer.Radius {
    /// <summary>
    /// Takes no input. All data comes back in the result's radius-stats array, which is null if the
    /// wrapper is missing.
    /// </summary>
    [XmlRoot("radius-stats-list-info")]
    public class RadiusStatsListInfo : NaApi<RadiusStatsListInfoResult> {
    }

    [XmlRoot("results")]
    public partial class RadiusStatsListInfoResult : ApiResult {
        private RadiusStatsInfo[] RadiusStatsField;
        [XmlArray("radius-stats")]
        [XmlArrayItem("radius-stats-info")]
        public RadiusStatsInfo[] RadiusStats {
            get {
                return RadiusStatsField;
            }
            set {
                RadiusStatsField = value;
            }
        }
    }
}
