namespace GaldaLor.Filer.Flash {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Display the flash devices in the system
    /// 
    /// 
    /// </summary>
    [XmlRoot("flash-device-list-info")]
    public class FlashDeviceListInfo : NaApi<FlashDeviceListInfoResult> {
        /// <summary>
        /// Specify the slot number where the flash card is to restrict the
        /// information to a  flash device on a specific slot
        /// 
        /// </summary>
        private int? slotNumber;

        /// <summary>
        /// The setter below raises this flag. While it is false, slot-number is not written, and
        /// the listing is not restricted to one slot.
        /// </summary>
        [XmlIgnore]
        public bool SlotNumberSpecified;

        [XmlElement("slot-number")]
        public int? SlotNumber {
            get {
                return this.slotNumber;
            }
            set {
                this.slotNumber = value;
                SlotNumberSpecified = true;
            }
        }
    }
}
