using System.Xml.Serialization;

namespace GaldaLor.Filer.Ses {
    [XmlRoot("shelf-environ-shelf-info")]
    public partial class ShelfEnvironShelfInfo : NaSerializable {
        private AlternateControlPathInfo[] AlternateControlPathInformationField;
        private AriodataSpecificInfo AriodataSpecificInfoField;
        private string AttachedShelfBayErrorListField;
        private string AttachedShelfBayListField;
        private ConnectorInfo[] ConnectorInformationField;
        private long? ControlWritesAttemptedField;
        private long? ControlWritesFailedField;
        private string ControllerDevicePathField;
        private string ControllerDevicePathPortField;
        private CoolingElementInfo[] CoolingElementListField;
        private CurrentSensorInfo[] CurrentSensorListField;
        private EnclosureInfo EnclosureInformationField;
        private EsElectronicsInfo[] EsElectronicsListField;
        private EurologicSpecificInfo EurologicSpecificInfoField;
        private bool? IsShelfMonitorEnabledField;
        private string PowerControlFailureStateField;
        private string PowerControlStatusField;
        private PowerSupplyInfo[] PowerSupplyListField;
        private ProcessorComplexInfo[] ProcessorComplexInformationField;
        private SasSpecificInfo SasSpecificInfoField;
        private SesGenericInfo SesGenericInfoField;
        private int? ShelfIdField;
        private string ShelfStatusField;
        private string ShelfTypeField;
        private long? StatusReadsAttemptedField;
        private long? StatusReadsFailedField;
        private TempSensorInfo[] TempSensorListField;
        private VoltageSensorInfo[] VoltageSensorListField;
        private XyratexSpecificInfo XyratexSpecificInfoField;
        /// <summary>
        /// Array properties read a wrapper element that holds repeated items, such as
        /// alternate-control-path-information around alternate-control-path-info entries. A missing
        /// wrapper leaves the array null, and an empty wrapper gives an empty array.
        /// </summary>
        [XmlArray("alternate-control-path-information")]
        [XmlArrayItem("alternate-control-path-info")]
        public AlternateControlPathInfo[] AlternateControlPathInformation {
            get {
                return AlternateControlPathInformationField;
            }
            set {
                AlternateControlPathInformationField = value;
            }
        }
        /// <summary>
        /// Each vendor-specific block is its own optional element and stays null when the reply
        /// omits it.
        /// </summary>
        [XmlElement("ariodata-specific-info")]
        public AriodataSpecificInfo AriodataSpecificInfo {
            get {
                return AriodataSpecificInfoField;
            }
            set {
                AriodataSpecificInfoField = value;
            }
        }
        /// <summary>
        /// Bay lists arrive as single strings, and nothing here splits them into separate bays.
        /// </summary>
        [XmlElement("attached-shelf-bay-error-list")]
        public string AttachedShelfBayErrorList {
            get {
                return AttachedShelfBayErrorListField;
            }
            set {
                AttachedShelfBayErrorListField = value;
            }
        }
        [XmlElement("attached-shelf-bay-list")]
        public string AttachedShelfBayList {
            get {
                return AttachedShelfBayListField;
            }
            set {
                AttachedShelfBayListField = value;
            }
        }
        /// <summary>
        /// The wrapper and item names must match the reply exactly. XmlSerializer skips elements it
        /// does not recognise, so a misspelt item name yields no entries.
        /// </summary>
        [XmlArray("connector-information")]
        [XmlArrayItem("connector-info")]
        public ConnectorInfo[] ConnectorInformation {
            get {
                return ConnectorInformationField;
            }
            set {
                ConnectorInformationField = value;
            }
        }
        /// <summary>
        /// Attempted and failed counts form a pair and both are nullable. Check HasValue before
        /// deriving a rate; for example, 4 failed of 200 attempted is 2%.
        /// </summary>
        [XmlElement("control-writes-attempted")]
        public long? ControlWritesAttempted {
            get {
                return ControlWritesAttemptedField;
            }
            set {
                ControlWritesAttemptedField = value;
            }
        }
        [XmlElement("control-writes-failed")]
        public long? ControlWritesFailed {
            get {
                return ControlWritesFailedField;
            }
            set {
                ControlWritesFailedField = value;
            }
        }
        /// <summary>
        /// Path and port are separate strings, and nothing here combines or validates them.
        /// </summary>
        [XmlElement("controller-device-path")]
        public string ControllerDevicePath {
            get {
                return ControllerDevicePathField;
            }
            set {
                ControllerDevicePathField = value;
            }
        }
        [XmlElement("controller-device-path-port")]
        public string ControllerDevicePathPort {
            get {
                return ControllerDevicePathPortField;
            }
            set {
                ControllerDevicePathPortField = value;
            }
        }
        [XmlArray("cooling-element-list")]
        [XmlArrayItem("cooling-element-info")]
        public CoolingElementInfo[] CoolingElementList {
            get {
                return CoolingElementListField;
            }
            set {
                CoolingElementListField = value;
            }
        }
        [XmlArray("current-sensor-list")]
        [XmlArrayItem("current-sensor-info")]
        public CurrentSensorInfo[] CurrentSensorList {
            get {
                return CurrentSensorListField;
            }
            set {
                CurrentSensorListField = value;
            }
        }
        /// <summary>
        /// A single nested object rather than a list. It is null when the element is absent.
        /// </summary>
        [XmlElement("enclosure-information")]
        public EnclosureInfo EnclosureInformation {
            get {
                return EnclosureInformationField;
            }
            set {
                EnclosureInformationField = value;
            }
        }
        [XmlArray("es-electronics-list")]
        [XmlArrayItem("es-electronics-info")]
        public EsElectronicsInfo[] EsElectronicsList {
            get {
                return EsElectronicsListField;
            }
            set {
                EsElectronicsListField = value;
            }
        }
        [XmlElement("eurologic-specific-info")]
        public EurologicSpecificInfo EurologicSpecificInfo {
            get {
                return EurologicSpecificInfoField;
            }
            set {
                EurologicSpecificInfoField = value;
            }
        }
        /// <summary>
        /// A missing element leaves this null, which is distinct from false.
        /// </summary>
        [XmlElement("is-shelf-monitor-enabled")]
        public bool? IsShelfMonitorEnabled {
            get {
                return IsShelfMonitorEnabledField;
            }
            set {
                IsShelfMonitorEnabledField = value;
            }
        }
        /// <summary>
        /// Power-control state and status are raw strings, so compare them as text.
        /// </summary>
        [XmlElement("power-control-failure-state")]
        public string PowerControlFailureState {
            get {
                return PowerControlFailureStateField;
            }
            set {
                PowerControlFailureStateField = value;
            }
        }
        [XmlElement("power-control-status")]
        public string PowerControlStatus {
            get {
                return PowerControlStatusField;
            }
            set {
                PowerControlStatusField = value;
            }
        }
        [XmlArray("power-supply-list")]
        [XmlArrayItem("power-supply-info")]
        public PowerSupplyInfo[] PowerSupplyList {
            get {
                return PowerSupplyListField;
            }
            set {
                PowerSupplyListField = value;
            }
        }
        [XmlArray("processor-complex-information")]
        [XmlArrayItem("processor-complex-info")]
        public ProcessorComplexInfo[] ProcessorComplexInformation {
            get {
                return ProcessorComplexInformationField;
            }
            set {
                ProcessorComplexInformationField = value;
            }
        }
        [XmlElement("sas-specific-info")]
        public SasSpecificInfo SasSpecificInfo {
            get {
                return SasSpecificInfoField;
            }
            set {
                SasSpecificInfoField = value;
            }
        }
        [XmlElement("ses-generic-info")]
        public SesGenericInfo SesGenericInfo {
            get {
                return SesGenericInfoField;
            }
            set {
                SesGenericInfoField = value;
            }
        }
        /// <summary>
        /// Shelf number as int?. It is null when the reply omits shelf-id.
        /// </summary>
        [XmlElement("shelf-id")]
        public int? ShelfId {
            get {
                return ShelfIdField;
            }
            set {
                ShelfIdField = value;
            }
        }
        /// <summary>
        /// Status and type stay as text from the reply, with no enum mapping applied.
        /// </summary>
        [XmlElement("shelf-status")]
        public string ShelfStatus {
            get {
                return ShelfStatusField;
            }
            set {
                ShelfStatusField = value;
            }
        }
        [XmlElement("shelf-type")]
        public string ShelfType {
            get {
                return ShelfTypeField;
            }
            set {
                ShelfTypeField = value;
            }
        }
        /// <summary>
        /// Same attempted/failed pairing as the control-write counters above.
        /// </summary>
        [XmlElement("status-reads-attempted")]
        public long? StatusReadsAttempted {
            get {
                return StatusReadsAttemptedField;
            }
            set {
                StatusReadsAttemptedField = value;
            }
        }
        [XmlElement("status-reads-failed")]
        public long? StatusReadsFailed {
            get {
                return StatusReadsFailedField;
            }
            set {
                StatusReadsFailedField = value;
            }
        }
        /// <summary>
        /// Sensor lists follow the wrapper rule above. An absent list is null rather than empty, so
        /// check for null before iterating.
        /// </summary>
        [XmlArray("temp-sensor-list")]
        [XmlArrayItem("temp-sensor-info")]
        public TempSensorInfo[] TempSensorList {
            get {
                return TempSensorListField;
            }
            set {
                TempSensorListField = value;
            }
        }
        [XmlArray("voltage-sensor-list")]
        [XmlArrayItem("voltage-sensor-info")]
        public VoltageSensorInfo[] VoltageSensorList {
            get {
                return VoltageSensorListField;
            }
            set {
                VoltageSensorListField = value;
            }
        }
        [XmlElement("xyratex-specific-info")]
        public XyratexSpecificInfo XyratexSpecificInfo {
            get {
                return XyratexSpecificInfoField;
            }
            set {
                XyratexSpecificInfoField = value;
            }
        }
    }
}
