namespace GaldaLor.Filer.Snmp {
    using global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Represents the snmp-disable element, which extends NaApi.
    /// </summary>
    [XmlRoot("snmp-disable")]
    public class SnmpDisable : NaApi<SnmpDisableResult> {

        /// <summary>
        /// Initializes a new instance of the SnmpDisable class.
        /// </summary>
        public SnmpDisable() {
        }
    }

    /// <summary>
    /// Represents the snmp-disable results element, which extends ApiResult.
    /// </summary>
    [XmlRoot("results")]
    public class SnmpDisableResult : ApiResult {

        /// <summary>
        /// Initializes a new instance of the SnmpDisableResult class.
        /// </summary>
        public SnmpDisableResult() {
        }
    }
}
