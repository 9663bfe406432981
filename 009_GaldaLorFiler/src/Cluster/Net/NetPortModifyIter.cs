namespace GaldaLor.Filer.Cluster.Net {
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// The XML returned by the server for this call
    ///&lt;results status="passed"&gt;
    ///  &lt;failure-list&gt;
    ///    &lt;net-port-modify-iter-info&gt;
    ///      &lt;node&gt;Name of the node for which the network port is being
    /// modified.&lt;/node&gt;
    ///      &lt;port&gt;Name of the network port being modified.&lt;/port&gt;
    ///      &lt;error-code&gt;If the API could not modify this network port, the reason
    /// can be found in this error code.&lt;/error-code&gt;
    ///      &lt;error-message&gt;Error message associated with the error code.&lt;/error-message&gt;
    ///    &lt;/net-port-modify-iter-info&gt;
    ///    &lt;net-port-modify-iter-info&gt;
    ///      &lt;node&gt;Name of the node for which the network port is being
    /// modified.&lt;/node&gt;
    ///      &lt;port&gt;Name of the network port being modified.&lt;/port&gt;
    ///      &lt;error-code&gt;If the API could not modify this network port, the reason
    /// can be found in this error code.&lt;/error-code&gt;
    ///      &lt;error-message&gt;Error message associated with the error code.&lt;/error-message&gt;
    ///    &lt;/net-port-modify-iter-info&gt;
    ///  &lt;/failure-list&gt;
    ///  &lt;num-failed&gt;Number of network ports that could not be modified.&lt;/num-failed&gt;
    ///  &lt;num-succeeded&gt;Number of network ports that are successfully modified by the API.&lt;/num-
    /// succeeded&gt;
    ///  &lt;success-list&gt;
    ///    &lt;net-port-modify-iter-info&gt;
    ///      &lt;node&gt;Name of the node for which the network port is being
    /// modified.&lt;/node&gt;
    ///      &lt;port&gt;Name of the network port being modified.&lt;/port&gt;
    ///      &lt;error-code&gt;If the API could not modify this network port, the reason
    /// can be found in this error code.&lt;/error-code&gt;
    ///      &lt;error-message&gt;Error message associated with the error code.&lt;/error-message&gt;
    ///    &lt;/net-port-modify-iter-info&gt;
    ///    &lt;net-port-modify-iter-info&gt;
    ///      &lt;node&gt;Name of the node for which the network port is being
    /// modified.&lt;/node&gt;
    ///      &lt;port&gt;Name of the network port being modified.&lt;/port&gt;
    ///      &lt;error-code&gt;If the API could not modify this network port, the reason
    /// can be found in this error code.&lt;/error-code&gt;
    ///      &lt;error-message&gt;Error message associated with the error code.&lt;/error-message&gt;
    ///    &lt;/net-port-modify-iter-info&gt;
    ///  &lt;/success-list&gt;
    ///&lt;/results&gt;
    ///
    /// The input to set new network port attributes and query
    /// to specify the network ports that should be modified.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("net-port-modify-iter")]
    public partial class NetPortModifyIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Net.NetPortModifyIterResult> {
        private GaldaLor.Filer.Cluster.Net.NetPortInfo AttributesField;
        private global::System.Nullable<bool> ContinueOnFailureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        private global::System.Nullable<long> MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.Net.NetPortInfo QueryField;
        private global::System.Nullable<bool> ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private global::System.Nullable<bool> ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        private string TagField;
        
        /// <summary>
        /// New values written into each port that Query selects. It is the same NetPortInfo type as
        /// Query. Swapping the two changes both which ports are hit and what they receive.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public GaldaLor.Filer.Cluster.Net.NetPortInfo Attributes {
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
        
        /// <summary>
        /// Whether the call keeps going over the remaining matched ports after one of them fails.
        /// The element is left out of the request until this is assigned.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("continue-on-failure")]
        public System.Nullable<bool> ContinueOnFailure {
            get {
                return this.ContinueOnFailureField;
            }
            set {
                this.ContinueOnFailureField = value;
                // Assigning also raises the Specified flag that XmlSerializer checks before
                // writing this element. Without that step the value would never be sent.
                this.ContinueOnFailureSpecified = true;
            }
        }
        
        /// <summary>
        /// Upper bound on failures for the call, read together with ContinueOnFailure. It is sent
        /// only once assigned, through the same Specified flag as the other nullable options.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("max-failure-count")]
        public System.Nullable<long> MaxFailureCount {
            get {
                return this.MaxFailureCountField;
            }
            set {
                this.MaxFailureCountField = value;
                this.MaxFailureCountSpecified = true;
            }
        }
        
        /// <summary>
        /// The most ports handled in one iteration. When more ports match, the result's NextTag is
        /// used to continue the run.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// Selects which ports are modified. Attributes holds what is written into them, so a broad
        /// query applies those values to every match.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public GaldaLor.Filer.Cluster.Net.NetPortInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// Asks for FailureList in the result. Each entry there names the node and port, with an
        /// error code and message.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("return-failure-list")]
        public System.Nullable<bool> ReturnFailureList {
            get {
                return this.ReturnFailureListField;
            }
            set {
                this.ReturnFailureListField = value;
                this.ReturnFailureListSpecified = true;
            }
        }
        
        /// <summary>
        /// Asks for SuccessList in the result. Its entries use the same NetPortModifyIterInfo shape
        /// as the failures.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("return-success-list")]
        public System.Nullable<bool> ReturnSuccessList {
            get {
                return this.ReturnSuccessListField;
            }
            set {
                this.ReturnSuccessListField = value;
                this.ReturnSuccessListSpecified = true;
            }
        }
        
        /// <summary>
        /// Leave this null on the first call. On later calls, pass NextTag from the previous result
        /// to resume where that page stopped.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    /// <summary>
    /// The XML returned by the server for this call
    ///&lt;results status="passed"&gt;
    ///  &lt;failure-list&gt;
    ///    &lt;net-port-modify-iter-info&gt;
    ///      &lt;node&gt;Name of the node for which the network port is being
    /// modified.&lt;/node&gt;
    ///      &lt;port&gt;Name of the network port being modified.&lt;/port&gt;
    ///      &lt;error-code&gt;If the API could not modify this network port, the reason
    /// can be found in this error code.&lt;/error-code&gt;
    ///      &lt;error-message&gt;Error message associated with the error code.&lt;/error-message&gt;
    ///    &lt;/net-port-modify-iter-info&gt;
    ///    &lt;net-port-modify-iter-info&gt;
    ///      &lt;node&gt;Name of the node for which the network port is being
    /// modified.&lt;/node&gt;
    ///      &lt;port&gt;Name of the network port being modified.&lt;/port&gt;
    ///      &lt;error-code&gt;If the API could not modify this network port, the reason
    /// can be found in this error code.&lt;/error-code&gt;
    ///      &lt;error-message&gt;Error message associated with the error code.&lt;/error-message&gt;
    ///    &lt;/net-port-modify-iter-info&gt;
    ///  &lt;/failure-list&gt;
    ///  &lt;num-failed&gt;Number of network ports that could not be modified.&lt;/num-failed&gt;
    ///  &lt;num-succeeded&gt;Number of network ports that are successfully modified by the API.&lt;/num-
    /// succeeded&gt;
    ///  &lt;success-list&gt;
    ///    &lt;net-port-modify-iter-info&gt;
    ///      &lt;node&gt;Name of the node for which the network port is being
    /// modified.&lt;/node&gt;
    ///      &lt;port&gt;Name of the network port being modified.&lt;/port&gt;
    ///      &lt;error-code&gt;If the API could not modify this network port, the reason
    /// can be found in this error code.&lt;/error-code&gt;
    ///      &lt;error-message&gt;Error message associated with the error code.&lt;/error-message&gt;
    ///    &lt;/net-port-modify-iter-info&gt;
    ///    &lt;net-port-modify-iter-info&gt;
    ///      &lt;node&gt;Name of the node for which the network port is being
    /// modified.&lt;/node&gt;
    ///      &lt;port&gt;Name of the network port being modified.&lt;/port&gt;
    ///      &lt;error-code&gt;If the API could not modify this network port, the reason
    /// can be found in this error code.&lt;/error-code&gt;
    ///      &lt;error-message&gt;Error message associated with the error code.&lt;/error-message&gt;
    ///    &lt;/net-port-modify-iter-info&gt;
    ///  &lt;/success-list&gt;
    ///&lt;/results&gt;
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NetPortModifyIterResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.Net.NetPortModifyIterInfo[] FailureListField;
        private string NextTagField;
        private global::System.Nullable<long> NumFailedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private global::System.Nullable<long> NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        private GaldaLor.Filer.Cluster.Net.NetPortModifyIterInfo[] SuccessListField;
        
        /// <summary>
        /// Ports that could not be modified. This stays null when the reply carries no failure-list
        /// element, so test for null before iterating.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("failure-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("net-port-modify-iter-info")]
        public GaldaLor.Filer.Cluster.Net.NetPortModifyIterInfo[] FailureList {
            get {
                return this.FailureListField;
            }
            set {
                this.FailureListField = value;
            }
        }
        
        /// <summary>
        /// Copy this into Tag of the next request to continue past the MaxRecords limit.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// Null means num-failed was absent from the reply. It does not mean that no port failed.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("num-failed")]
        public System.Nullable<long> NumFailed {
            get {
                return this.NumFailedField;
            }
            set {
                this.NumFailedField = value;
                this.NumFailedSpecified = true;
            }
        }
        
        /// <summary>
        /// Null means num-succeeded was absent from the reply. It does not mean zero successes.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("num-succeeded")]
        public System.Nullable<long> NumSucceeded {
            get {
                return this.NumSucceededField;
            }
            set {
                this.NumSucceededField = value;
                this.NumSucceededSpecified = true;
            }
        }
        
        /// <summary>
        /// Uses the same item element name as FailureList. Only the wrapper element tells the two
        /// arrays apart when reading the reply.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("success-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("net-port-modify-iter-info")]
        public GaldaLor.Filer.Cluster.Net.NetPortModifyIterInfo[] SuccessList {
            get {
                return this.SuccessListField;
            }
            set {
                this.SuccessListField = value;
            }
        }
    }
}
