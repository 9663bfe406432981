namespace GaldaLor.Filer.Cluster.Metrocluster {
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// The XML returned by the server for this call
    ///&lt;results status="passed"&gt;
    ///  &lt;result-error-code&gt;An error code, if an error occurred. If the value
    /// of this field is '0', the API succeeded.&lt;/result-error-code&gt;
    ///  &lt;result-error-message&gt;An error message; if no errors are reported,
    /// this is an empty string.&lt;/result-error-message&gt;
    ///  &lt;result-jobid&gt;Job identifier of the background job started to
    /// unconfigure MetroCluster.&lt;/result-jobid&gt;
    ///  &lt;result-status&gt;Status 'In-progress'.&lt;/result-status&gt;
    ///&lt;/results&gt;
    ///
    /// La acción Metrocluster-unconfigure deshace la configuración aplicada al clúster
    /// de Metrocluster. Este comando también puede retirar un grupo específico de
    /// Disaster Recovery en la configuración de Metrocluster. El parámetro
    /// «dr-group-id» identifica de forma única un grupo de Disaster Recovery.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("metrocluster-unconfigure")]
    public partial class MetroclusterUnconfigure : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Metrocluster.MetroclusterUnconfigureResult> {
        private global::System.Nullable<long> DrGroupIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DrGroupIdSpecified;
        
        /// <summary>
        /// Disaster-recovery identifier.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("dr-group-id")]
        public System.Nullable<long> DrGroupId {
            // Set this to act on a single disaster-recovery group. Until it is assigned, the
            // element is not sent, and the call applies to the MetroCluster configuration as a
            // whole.
            get {
                return this.DrGroupIdField;
            }
            set {
                this.DrGroupIdField = value;
                this.DrGroupIdSpecified = true;
            }
        }
    }
    
    /// <summary>
    /// The XML returned by the server for this call
    ///&lt;results status="passed"&gt;
    ///  &lt;result-error-code&gt;An error code, if an error occurred. If the value
    /// of this field is '0', the API succeeded.&lt;/result-error-code&gt;
    ///  &lt;result-error-message&gt;An error message; if no errors are reported,
    /// this is an empty string.&lt;/result-error-message&gt;
    ///  &lt;result-jobid&gt;Job identifier of the background job started to
    /// unconfigure MetroCluster.&lt;/result-jobid&gt;
    ///  &lt;result-status&gt;Status 'In-progress'.&lt;/result-status&gt;
    ///&lt;/results&gt;
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class MetroclusterUnconfigureResult : GaldaLor.ApiResult {
        private global::System.Nullable<long> ResultErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
        private string ResultErrorMessageField;
        private global::System.Nullable<decimal> ResultJobidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
        private string ResultStatusField;
        
        /// <summary>
        /// An error code, if an error occurred. If the value
        /// of this field is '0', the API succeeded.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("result-error-code")]
        public System.Nullable<long> ResultErrorCode {
            // A reply with status passed can still carry a nonzero code here; only 0 means the
            // call succeeded. Null means the element was absent.
            get {
                return this.ResultErrorCodeField;
            }
            set {
                this.ResultErrorCodeField = value;
                this.ResultErrorCodeSpecified = true;
            }
        }
        
        /// <summary>
        /// An error message; if no errors are reported, this
        /// is an empty string.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("result-error-message")]
        public string ResultErrorMessage {
            // Judge success by ResultErrorCode, not by whether this text has content.
            get {
                return this.ResultErrorMessageField;
            }
            set {
                this.ResultErrorMessageField = value;
            }
        }
        
        /// <summary>
        /// Job identifier of the background job started to
        /// unconfigure MetroCluster.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("result-jobid")]
        public System.Nullable<decimal> ResultJobid {
            // Held as decimal, which can store integers above long.MaxValue, e.g.
            // 18446744073709551615, where long would overflow. Use it to follow the background
            // job.
            get {
                return this.ResultJobidField;
            }
            set {
                this.ResultJobidField = value;
                this.ResultJobidSpecified = true;
            }
        }
        
        /// <summary>
        /// Status 'In-progress'.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("result-status")]
        public string ResultStatus {
            // The work runs in a background job after the reply arrives. 'In-progress' means the
            // job has started, not that it is finished. Follow the job by ResultJobid.
            get {
                return this.ResultStatusField;
            }
            set {
                this.ResultStatusField = value;
            }
        }
    }
}
