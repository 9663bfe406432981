namespace GaldaLor.Filer.Cluster.Ems {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// This API removes a destination for a specific filter. The destination must exist before removing it
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("ems-routing-remove-destination")]
    public partial class EmsRoutingRemoveDestination : GaldaLor.NaApi<EmsRoutingRemoveDestinationResult> {
        private string[] DestinationsField;
        private string MessageNameField;
        /// <summary>
        /// Destinations to add. A destination is made of a destinationType and a destinationFilter.
        /// There are three destination types :
        /// - console   : Send matching events to all currently active serial console
        ///               Currently, it's not allowed to setup a filter for console.
        /// - snmp      : Send matching events to the designated SNMP destination.
        ///               Identify it by its host name,
        ///               it's not possible to specify the port number.
        ///               After its creation, an SNMP destination can be seen with
        ///               the CLI command :
        ///               cluster::> cluster log-forwarding show -protocol snmp
        ///               Multiple SNMP destinations can be configured per node.
        /// - syslog    : Send matching events to the syslog destination.
        ///               Specify the syslog destination with its IP address and/or the syslog facility
        ///               IP address is mandatory, the syslog facility is optional
        ///               and can be specified with the keyword :
        ///               syslog://&lt;address&gt; ...  syslog facility = local0
        ///               syslog://&lt;address&gt;/auth ... syslog facility = auth
        ///
        /// The List of allowable facilities can be seen by running
        /// cluster log-forwarding modify ?  ...
        /// Usually, there is only one syslog destination and
        /// the desired facility's parameter is defined at the destination creation.
        ///
        /// Per-destination EMS filtering is on longer supported.  All existing
        /// destination-filters will be deleted during the upgrade.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("destinations")]
        [System.Xml.Serialization.XmlArrayItemAttribute("ems-destination")]
        public string[] Destinations {
            // XmlSerializer writes no destinations element when this is null, and an empty
            // destinations element for a zero-length array. Each string becomes one
            // ems-destination item. Per the summary, every destination named here must already
            // exist.
            get {
                return this.DestinationsField;
            }
            set {
                this.DestinationsField = value;
            }
        }
        
        /// <summary>
        /// Name of the message.
        /// Specify a message name to remove the destination for all destination filters that define
        /// the access to the message.
        /// Wild cards (*) are not allowed
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("message-name")]
        public string MessageName {
            // The removal applies to every destination filter that covers this message, so one
            // call can affect several filters at once.
            get {
                return this.MessageNameField;
            }
            set {
                this.MessageNameField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute(ElementName="results")]
    public partial class EmsRoutingRemoveDestinationResult : ApiResult {
    }
}
