namespace GaldaLor.Filer.Flash {
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Result type for FlashDeviceListInfo.
    /// </summary>
    [XmlRoot("results")]
    public class FlashDeviceListInfoResult : ApiResult {
        /// <summary>
        /// Information about each flash card
        /// </summary>
        private FlashDeviceInfo[] flashDeviceInfo;

        /// <summary>
        /// The wrapper and its items share the name flash-device-info. Each card is therefore
        /// nested one level inside an element of the same name.
        /// </summary>
        [XmlArrayItem("flash-device-info")]
        [XmlArray("flash-device-info")]
        public FlashDeviceInfo[] FlashDeviceInfo {
            get {
                return this.flashDeviceInfo;
            }
            set {
                this.flashDeviceInfo = value;
            }
        }
    }
}
