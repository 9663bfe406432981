namespace GaldaLor.Filer.Cluster.Flash {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// utility to display info about flash devices installed in a system
    ///
    /// Not supported on Data ONTAP 7-mode
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("flash-device-list-info")]
    public partial class FlashDeviceListInfo : GaldaLor.NaApi<FlashDeviceListInfoResult> {
        private string NodeField;
        private global::System.Nullable<int> SlotNumberField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SlotNumberSpecified;
        /// <summary>
        /// Optional parameter, used to specify the node
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            // Null leaves the node element out of the request, which the summary allows because
            // this parameter is optional.
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        /// <summary>
        /// Optional, if present displays information for flash devices for specified slot, else
        /// displays for all
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("slot-number")]
        public System.Nullable<int> SlotNumber {
            get {
                return this.SlotNumberField;
            }
            set {
                this.SlotNumberField = value;
                // Any assignment, null included, turns SlotNumberSpecified on, and this setter
                // never turns it off. Leave the property untouched to ask for every slot.
                SlotNumberSpecified = true;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute(ElementName="results")]
    public partial class FlashDeviceListInfoResult : ApiResult {
        private FlashDeviceInfo[] FlashDeviceInfoField;
        /// <summary>
        /// Info for flash devices
        ///
        /// &lt;p&gt;
        /// Attributes: non-creatable, non-modifiable
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("flash-device-info")]
        [System.Xml.Serialization.XmlArrayItemAttribute("flash-device-info")]
        public FlashDeviceInfo[] FlashDeviceInfo {
            // The wrapper and each item are both named flash-device-info, so the reply nests
            // elements of the same name two deep. This is null when the reply has no wrapper
            // element.
            get {
                return this.FlashDeviceInfoField;
            }
            set {
                this.FlashDeviceInfoField = value;
            }
        }
    }
}
