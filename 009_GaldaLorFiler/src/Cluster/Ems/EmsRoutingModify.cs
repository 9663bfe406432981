namespace GaldaLor.Filer.Cluster.Ems {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// This API modifies existing destinations for a message name
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("ems-routing-modify")]
    public partial class EmsRoutingModify : GaldaLor.NaApi<EmsRoutingModifyResult> {
        private string[] DestinationsField;
        private global::System.Nullable<long> FrequencyThresholdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FrequencyThresholdSpecified;
        private string MessageNameField;
        private global::System.Nullable<long> TimeThresholdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TimeThresholdSpecified;
        /// <summary>
        /// Destinations to add. A destination is made of a destinationType and a destinationFilter.
        /// There are three destination types :
        /// - console   : Send matching events to all currently active serial consoles.
        /// - snmp      : Send matching events to the designated SNMP destination.
        ///               Identify it by its host name,
        ///               it is not possible to specify the port number.
        ///               After its creation, an SNMP destination can be seen with
        ///               the CLI command :
        ///               cluster::&gt; cluster log-forwarding show -protocol snmp
        ///               Multiple SNMP destinations can be configured at the same time
        /// - syslog    : Send matching events to the syslog destination.
        ///               Specify the syslog destination with its IP address and/or the syslog facility.
        ///               IP address is mandatory, the syslog facility is optional
        ///               and can be specified with the keyword :
        ///               syslog://&lt;address&gt; ...  syslog facility = local0
        ///               syslog://&lt;address&gt;/auth ... syslog facility = auth
        ///
        /// The list of allowable facilities
        /// can be seen by running :
        ///
        /// cluster::&gt; cluster log-forwarding modify ?  ...
        ///
        /// Transformation of port-list element into destination element:
        /// The port-list is internally converted into a destination with the port numbers listed
        /// represented as a bit-map.  The resulting destination is applied to all destination
        /// filters that contain the snmp destination.
        ///
        /// Per-destination EMS filtering is on longer supported.  All existing
        /// destination-filters will be deleted during the upgrade.
        ///
        /// Only one of the parameters (destinationType and destinationFilter or port-list) can be used.
        /// A combination of port-list and destiantionType/destinationFilter is not possible.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("destinations")]
        [System.Xml.Serialization.XmlArrayItemAttribute("ems-destination")]
        public string[] Destinations {
            // Each string is one ems-destination. A null array omits the destinations element, and
            // an empty array sends the element with no items. Per the note above, port-list and
            // destination type/filter cannot be mixed in one call.
            get {
                return this.DestinationsField;
            }
            set {
                this.DestinationsField = value;
            }
        }
        
        /// <summary>
        /// The number of events that cannot exceed to in the specified time-threshold.  If not specified,
        /// the previous value will be retained.  It is possible
        /// to retain the frequency-threshold while changing the time-threshold, and vice versa.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("frequency-threshold")]
        public System.Nullable<long> FrequencyThreshold {
            get {
                return this.FrequencyThresholdField;
            }
            set {
                this.FrequencyThresholdField = value;
                // Assign only the threshold being changed. An untouched property stays
                // unspecified, so the server keeps its current value, while any assignment, null
                // included, sets FrequencyThresholdSpecified.
                FrequencyThresholdSpecified = true;
            }
        }
        
        /// <summary>
        /// Name of the message.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("message-name")]
        public string MessageName {
            get {
                return this.MessageNameField;
            }
            set {
                this.MessageNameField = value;
            }
        }
        
        /// <summary>
        /// Number of seconds during which the number of frequency-threshold events cannot be exceeded.  If
        /// the time-threshold be exceeded a destination-filter will be created which suppresses all events satisfying
        /// the message.
        /// If not specified, the currently-defined value will be kept
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("time-threshold")]
        public System.Nullable<long> TimeThreshold {
            get {
                return this.TimeThresholdField;
            }
            set {
                this.TimeThresholdField = value;
                // Example with FrequencyThreshold 10 and TimeThreshold 60: more than 10 matching
                // events within 60 seconds triggers the suppressing destination filter. Setting
                // only this member keeps the existing frequency value.
                TimeThresholdSpecified = true;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute(ElementName="results")]
    public partial class EmsRoutingModifyResult : ApiResult {
    }
}
