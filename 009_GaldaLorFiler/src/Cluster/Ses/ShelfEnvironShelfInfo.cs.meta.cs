/*
 * Gathers a shelf record into a single XML object under <shelf-environ-shelf-info>. It holds nine
 * arrays of nested element types, six single nested objects, four long? read and write counters,
 * eight status strings, a nullable bool and a nullable int. Every property is a plain wrapper over
 * its field. Arrays use XmlArray wrappers with named item elements, while single objects use
 * XmlElement. No property here has a Specified flag.
 */
namespace GaldaLor.Filer.Cluster.Ses {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("shelf-environ-shelf-info")]
    public partial class ShelfEnvironShelfInfo : GaldaLor.NaSerializable {
        private GaldaLor.Filer.Cluster.Ses.AlternateControlPathInfo[] AlternateControlPathInformationField;
        /// <summary>
        /// A single nested object bound with XmlElement, so it appears as one child element
        /// directly, without a wrapper; null leaves it out.
        /// </summary>
        private GaldaLor.Filer.Cluster.Ses.AriodataSpecificInfo AriodataSpecificInfoField;
        private string AttachedShelfBayErrorListField;
        private string AttachedShelfBayListField;
        private GaldaLor.Filer.Cluster.Ses.ConnectorInfo[] ConnectorInformationField;
        /// <summary>
        /// Attempted and failed counts are separate long? values. Nothing here ensures that failed
        /// does not exceed attempted, and any ratio between them is left to the caller.
        /// </summary>
        private long? ControlWritesAttemptedField;
        private long? ControlWritesFailedField;
        private string ControllerDevicePathField;
        private string ControllerDevicePathPortField;
        private GaldaLor.Filer.Cluster.Ses.CoolingElementInfo[] CoolingElementListField;
        private GaldaLor.Filer.Cluster.Ses.CurrentSensorInfo[] CurrentSensorListField;
        private GaldaLor.Filer.Cluster.Ses.EnclosureInfo EnclosureInformationField;
        private GaldaLor.Filer.Cluster.Ses.EsElectronicsInfo[] EsElectronicsListField;
        private GaldaLor.Filer.Cluster.Ses.EurologicSpecificInfo EurologicSpecificInfoField;
        private bool? IsShelfMonitorEnabledField;
        private string PowerControlFailureStateField;
        private string PowerControlStatusField;
        private GaldaLor.Filer.Cluster.Ses.PowerSupplyInfo[] PowerSupplyListField;
        private GaldaLor.Filer.Cluster.Ses.ProcessorComplexInfo[] ProcessorComplexInformationField;
        private GaldaLor.Filer.Cluster.Ses.SasSpecificInfo SasSpecificInfoField;
        private GaldaLor.Filer.Cluster.Ses.SesGenericInfo SesGenericInfoField;
        private int? ShelfIdField;
        private string ShelfStatusField;
        private string ShelfTypeField;
        private long? StatusReadsAttemptedField;
        private long? StatusReadsFailedField;
        private GaldaLor.Filer.Cluster.Ses.TempSensorInfo[] TempSensorListField;
        private GaldaLor.Filer.Cluster.Ses.VoltageSensorInfo[] VoltageSensorListField;
        private GaldaLor.Filer.Cluster.Ses.XyratexSpecificInfo XyratexSpecificInfoField;
        
        /// <summary>
        /// The arrays all follow this pattern: XmlArray names a wrapper element and XmlArrayItem
        /// names each entry. For example, two entries serialize as one
        /// &lt;alternate-control-path-information&gt; holding two
        /// &lt;alternate-control-path-info&gt; children. A null array writes no wrapper and an
        /// empty one writes an empty wrapper. Reading an empty wrapper yields a zero-length array
        /// rather than null.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("alternate-control-path-information")]
        [System.Xml.Serialization.XmlArrayItemAttribute("alternate-control-path-info")]
        public GaldaLor.Filer.Cluster.Ses.AlternateControlPathInfo[] AlternateControlPathInformation {
            // Returns the stored array itself, so a caller that changes its entries changes this
            // object's data.
            get {
                return AlternateControlPathInformationField;
            }
            set {
                // Keeps the caller's array by reference, with no copy or null check.
                AlternateControlPathInformationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ariodata-specific-info")]
        public GaldaLor.Filer.Cluster.Ses.AriodataSpecificInfo AriodataSpecificInfo {
            get {
                return AriodataSpecificInfoField;
            }
            set {
                AriodataSpecificInfoField = value;
            }
        }
        
        /// <summary>
        /// Despite the list-like name, this is held as one string under
        /// &lt;attached-shelf-bay-error-list&gt;, not an array; no separator inside it is
        /// interpreted here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("attached-shelf-bay-error-list")]
        public string AttachedShelfBayErrorList {
            get {
                return AttachedShelfBayErrorListField;
            }
            set {
                AttachedShelfBayErrorListField = value;
            }
        }
        
        /// <summary>
        /// Also a single string rather than an XmlArray, and independent of the error list above;
        /// nothing keeps the two consistent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("attached-shelf-bay-list")]
        public string AttachedShelfBayList {
            get {
                return AttachedShelfBayListField;
            }
            set {
                AttachedShelfBayListField = value;
            }
        }
        
        /// <summary>
        /// The &lt;connector-information&gt; wrapper holds one &lt;connector-info&gt; per entry.
        /// Like the other arrays, entries keep document order.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("connector-information")]
        [System.Xml.Serialization.XmlArrayItemAttribute("connector-info")]
        public GaldaLor.Filer.Cluster.Ses.ConnectorInfo[] ConnectorInformation {
            get {
                return ConnectorInformationField;
            }
            set {
                ConnectorInformationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("control-writes-attempted")]
        public long? ControlWritesAttempted {
            get {
                return ControlWritesAttemptedField;
            }
            set {
                ControlWritesAttemptedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("control-writes-failed")]
        public long? ControlWritesFailed {
            get {
                return ControlWritesFailedField;
            }
            set {
                ControlWritesFailedField = value;
            }
        }
        
        /// <summary>
        /// The controller device path and its port are two separate strings; neither is split from
        /// or joined to the other here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("controller-device-path")]
        public string ControllerDevicePath {
            get {
                return ControllerDevicePathField;
            }
            set {
                ControllerDevicePathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("controller-device-path-port")]
        public string ControllerDevicePathPort {
            get {
                return ControllerDevicePathPortField;
            }
            set {
                ControllerDevicePathPortField = value;
            }
        }
        
        /// <summary>
        /// The list and item element names differ (&lt;cooling-element-list&gt; wrapping
        /// &lt;cooling-element-info&gt;), so both attributes must change together if the element
        /// names change.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("cooling-element-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("cooling-element-info")]
        public GaldaLor.Filer.Cluster.Ses.CoolingElementInfo[] CoolingElementList {
            get {
                return CoolingElementListField;
            }
            set {
                CoolingElementListField = value;
            }
        }
        
        /// <summary>
        /// &lt;current-sensor-list&gt; wraps &lt;current-sensor-info&gt; entries; null and empty
        /// behave as for the other arrays.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("current-sensor-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("current-sensor-info")]
        public GaldaLor.Filer.Cluster.Ses.CurrentSensorInfo[] CurrentSensorList {
            get {
                return CurrentSensorListField;
            }
            set {
                CurrentSensorListField = value;
            }
        }
        
        /// <summary>
        /// Although named like the array properties ending in -information, this one is a single
        /// object bound with XmlElement, not XmlArray.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("enclosure-information")]
        public GaldaLor.Filer.Cluster.Ses.EnclosureInfo EnclosureInformation {
            get {
                return EnclosureInformationField;
            }
            set {
                EnclosureInformationField = value;
            }
        }
        
        /// <summary>
        /// &lt;es-electronics-list&gt; wraps &lt;es-electronics-info&gt; entries.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("es-electronics-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("es-electronics-info")]
        public GaldaLor.Filer.Cluster.Ses.EsElectronicsInfo[] EsElectronicsList {
            get {
                return EsElectronicsListField;
            }
            set {
                EsElectronicsListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("eurologic-specific-info")]
        public GaldaLor.Filer.Cluster.Ses.EurologicSpecificInfo EurologicSpecificInfo {
            get {
                return EurologicSpecificInfoField;
            }
            set {
                EurologicSpecificInfoField = value;
            }
        }
        
        /// <summary>
        /// A nullable bool with no Specified flag, so an unset monitor state reads as null, which
        /// is distinct from false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-shelf-monitor-enabled")]
        public bool? IsShelfMonitorEnabled {
            get {
                return IsShelfMonitorEnabledField;
            }
            set {
                IsShelfMonitorEnabledField = value;
            }
        }
        
        /// <summary>
        /// Power-control failure state and status are separate free-text strings; no allowed values
        /// are checked.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("power-control-failure-state")]
        public string PowerControlFailureState {
            get {
                return PowerControlFailureStateField;
            }
            set {
                PowerControlFailureStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("power-control-status")]
        public string PowerControlStatus {
            get {
                return PowerControlStatusField;
            }
            set {
                PowerControlStatusField = value;
            }
        }
        
        /// <summary>
        /// &lt;power-supply-list&gt; wraps &lt;power-supply-info&gt; entries.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("power-supply-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("power-supply-info")]
        public GaldaLor.Filer.Cluster.Ses.PowerSupplyInfo[] PowerSupplyList {
            get {
                return PowerSupplyListField;
            }
            set {
                PowerSupplyListField = value;
            }
        }
        
        /// <summary>
        /// Another array ending in -information: &lt;processor-complex-information&gt; wraps
        /// &lt;processor-complex-info&gt; entries.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("processor-complex-information")]
        [System.Xml.Serialization.XmlArrayItemAttribute("processor-complex-info")]
        public GaldaLor.Filer.Cluster.Ses.ProcessorComplexInfo[] ProcessorComplexInformation {
            get {
                return ProcessorComplexInformationField;
            }
            set {
                ProcessorComplexInformationField = value;
            }
        }
        
        /// <summary>
        /// A single nested object; null omits its element on write.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("sas-specific-info")]
        public GaldaLor.Filer.Cluster.Ses.SasSpecificInfo SasSpecificInfo {
            get {
                return SasSpecificInfoField;
            }
            set {
                SasSpecificInfoField = value;
            }
        }
        
        /// <summary>
        /// A single nested object; null omits its element on write.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ses-generic-info")]
        public GaldaLor.Filer.Cluster.Ses.SesGenericInfo SesGenericInfo {
            get {
                return SesGenericInfoField;
            }
            set {
                SesGenericInfoField = value;
            }
        }
        
        /// <summary>
        /// Shelf id is int? without a Specified flag. A value beyond the int range fails during XML
        /// reading, and an absent element leaves null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("shelf-id")]
        public int? ShelfId {
            get {
                return ShelfIdField;
            }
            set {
                ShelfIdField = value;
            }
        }
        
        /// <summary>
        /// Status and type are stored verbatim as strings.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("shelf-status")]
        public string ShelfStatus {
            get {
                return ShelfStatusField;
            }
            set {
                ShelfStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("shelf-type")]
        public string ShelfType {
            get {
                return ShelfTypeField;
            }
            set {
                ShelfTypeField = value;
            }
        }
        
        /// <summary>
        /// The read counters mirror the control-write counters above, with attempted and failed
        /// kept as separate long? values.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("status-reads-attempted")]
        public long? StatusReadsAttempted {
            get {
                return StatusReadsAttemptedField;
            }
            set {
                StatusReadsAttemptedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("status-reads-failed")]
        public long? StatusReadsFailed {
            get {
                return StatusReadsFailedField;
            }
            set {
                StatusReadsFailedField = value;
            }
        }
        
        /// <summary>
        /// &lt;temp-sensor-list&gt; wraps &lt;temp-sensor-info&gt; entries.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("temp-sensor-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("temp-sensor-info")]
        public GaldaLor.Filer.Cluster.Ses.TempSensorInfo[] TempSensorList {
            get {
                return TempSensorListField;
            }
            set {
                TempSensorListField = value;
            }
        }
        
        /// <summary>
        /// &lt;voltage-sensor-list&gt; wraps &lt;voltage-sensor-info&gt; entries; this is the last
        /// of the nine arrays.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("voltage-sensor-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("voltage-sensor-info")]
        public GaldaLor.Filer.Cluster.Ses.VoltageSensorInfo[] VoltageSensorList {
            get {
                return VoltageSensorListField;
            }
            set {
                VoltageSensorListField = value;
            }
        }
        
        /// <summary>
        /// The last of the six single nested objects; null omits its element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("xyratex-specific-info")]
        public GaldaLor.Filer.Cluster.Ses.XyratexSpecificInfo XyratexSpecificInfo {
            get {
                return XyratexSpecificInfoField;
            }
            set {
                XyratexSpecificInfoField = value;
            }
        }
    }
}
