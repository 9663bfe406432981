namespace GaldaLor.Filer.Aggr {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Information about a aggregate that has been upgrade to
    /// 64-bit block format.
    /// 
    /// </summary>
    [XmlRoot("aggr-64bit-upgrade-status-info")]
    public class Aggr64bitUpgradeStatusInfo : NaSerializable {
        /// <summary>
        /// Block format of resulting aggregate
        /// 
        /// </summary>
        private string blockFormat;

        /// <summary>
        /// The resulting format as text. Null when the element is absent from the response.
        /// </summary>
        [XmlElement("block-format")]
        public string BlockFormat {
            get {
                return this.blockFormat;
            }
            set {
                this.blockFormat = value;
            }
        }
    }
}
