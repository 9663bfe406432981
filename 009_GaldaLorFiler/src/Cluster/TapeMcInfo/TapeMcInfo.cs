/*
 * Tape data is mapped to XML. TapeMcInfoPosition is a request that names a node and a device,
 * gives an operation as text, and gives an optional count. It is tied through the generic argument
 * of NaApi to an empty result class derived from ApiResult. DeviceNameDensity is a separate record
 * of three device name strings. Only Count has a Specified flag, and its setter raises it.
 */
namespace GaldaLor.Filer.Cluster.TapeMcInfo {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///<para>
    /// Sequence of commands.
    ///</para>
    ///</summary>
    ///
    /// <result passed="passed">
    ///<para>
    ///Success
    ///</para>
    ///</result>
    [global::System.Xml.Serialization.XmlRootAttribute("tape-mc-info-position")]
    public partial class TapeMcInfoPosition : GaldaLor.NaApi<TapeMcInfoPositionResult> {
        /// <summary>
        /// Count is optional in the request: its setter raises CountSpecified, so count is written
        /// only after an assignment, and a request that never sets Count sends no count element.
        /// </summary>
        private long? CountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CountSpecified;
        /// <summary>
        /// DeviceName and NodeName are plain strings that are not validated; each element is
        /// dropped from the request while its value is null.
        /// </summary>
        private string DeviceNameField;
        private string NodeNameField;
        /// <summary>
        /// The operation is free text; nothing here restricts it to known operations or checks that
        /// Count makes sense for it.
        /// </summary>
        private string OperationField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("count")]
        public long? Count {
            get {
                return this.CountField;
            }
            set {
                this.CountField = value;
                this.CountSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("device-name")]
        public string DeviceName {
            get {
                return this.DeviceNameField;
            }
            set {
                this.DeviceNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("node-name")]
        public string NodeName {
            get {
                return this.NodeNameField;
            }
            set {
                this.NodeNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("operation")]
        public string Operation {
            get {
                return this.OperationField;
            }
            set {
                this.OperationField = value;
            }
        }
    }
    
    /// <summary>
    ///<para>
    /// Returns the result.
    ///</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class TapeMcInfoPositionResult : GaldaLor.ApiResult {
    }
    
    /// <summary>
    ///<para>
    /// Device Name.
    ///</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("device-name-density")]
    public partial class DeviceNameDensity : GaldaLor.NaSerializable {
        /// <summary>
        /// All three device names are strings, and each is null when its element is missing from
        /// the XML being read.
        /// </summary>
        private string DeviceNameNoRewindField;
        private string DeviceNameRewindField;
        private string DeviceNameUnloadReloadField;
        [global::System.Xml.Serialization.XmlElementAttribute("device-name-no-rewind")]
        public string DeviceNameNoRewind {
            get {
                return this.DeviceNameNoRewindField;
            }
            set {
                this.DeviceNameNoRewindField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("device-name-rewind")]
        public string DeviceNameRewind {
            get {
                return this.DeviceNameRewindField;
            }
            set {
                this.DeviceNameRewindField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("device-name-unload-reload")]
        public string DeviceNameUnloadReload {
            get {
                return this.DeviceNameUnloadReloadField;
            }
            set {
                this.DeviceNameUnloadReloadField = value;
            }
        }
    }
}
