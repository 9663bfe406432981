/*
 * Request that writes <fpolicy-operations-list-set> with a policy name, lists of operations and
 * protocols, and two optional flags. Both flags follow the Specified pattern: each setter also
 * sets its XmlIgnore'd companion to true, and XmlSerializer writes the element only while that
 * companion is true. A freshly built request therefore sends neither <force> nor <offline-only>.
 * Any assignment, even of null, marks the element for output, and setting the companion back to
 * false suppresses it again.
 */
using System;
using System.Xml.Serialization;


namespace GaldaLor.Filer.Fpolicy {
    using System = global::System;
    /// <summary>
    /// Sets the list of operations and protocols for the specified FPolicy
    /// policy.
    /// </summary>
    [XmlRoot("fpolicy-operations-list-set")]
    public partial class FpolicyOperationsListSet : NaApi<FpolicyOperationsListSetResult> {
        
        
        private System.Nullable<bool> ForceField;
        
        /// <remarks/>
        [XmlElement("force")]
        public System.Nullable<bool> Force {
            get {
                return this.ForceField;
            }
            set {
                this.ForceField = value;
                this.ForceSpecified = true;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool ForceSpecified {
            // Auto-property that starts false; XmlSerializer reads it to decide whether <force> is
            // written.
            get;
            set;
        }

        /// <summary>
        /// A null array leaves &lt;monitored-operations&gt; out entirely, while an empty array
        /// writes the wrapper with no &lt;monitored-operation-info&gt; children.
        /// </summary>
        private MonitoredOperationInfo[] MonitoredOperationsField;
        
        /// <remarks/>
        [XmlArray("monitored-operations")]
        [XmlArrayItem("monitored-operation-info")]
        public MonitoredOperationInfo[] MonitoredOperations {
            get {
                return this.MonitoredOperationsField;
            }
            set {
                this.MonitoredOperationsField = value;
            }
        }
        
        /// <summary>
        /// The same null-versus-empty rule applies to the &lt;monitored-protocols&gt; wrapper.
        /// </summary>
        private MonitoredProtocolInfo[] MonitoredProtocolsField;
        
        /// <remarks/>
        [XmlArray("monitored-protocols")]
        [XmlArrayItem("monitored-protocol-info")]
        public MonitoredProtocolInfo[] MonitoredProtocols {
            get {
                return this.MonitoredProtocolsField;
            }
            set {
                this.MonitoredProtocolsField = value;
            }
        }
        
        private System.Nullable<bool> OfflineOnlyField;
        
        /// <remarks/>
        [XmlElement("offline-only")]
        public System.Nullable<bool> OfflineOnly {
            get {
                return this.OfflineOnlyField;
            }
            set {
                this.OfflineOnlyField = value;
                this.OfflineOnlySpecified = true;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool OfflineOnlySpecified {
            get;
            set;
        }

        /// <summary>
        /// Plain string with no Specified companion, so &lt;policy-name&gt; is written whenever the
        /// value is non-null.
        /// </summary>
        private string PolicyNameField;
        
        /// <remarks/>
        [XmlElement("policy-name")]
        public string PolicyName {
            get {
                return this.PolicyNameField;
            }
            set {
                this.PolicyNameField = value;
            }
        }
    }
}
