/*
 * Defines Metrocluster shapes: a record describing a remote interconnect adapter, a heal request
 * with its result, and a check-run request and result that declare no members of their own. The
 * heal request sends one healing-phase string, and its result reports an error code, an error
 * message, a job id and a status. Value-typed members in the adapter record and the heal result
 * follow the Specified pattern and are written only after their setters run, while string members
 * are omitted when null.
 */
using System.Xml.Serialization;
using GaldaLor;
using System.Xml;
namespace GaldaLor.Filer.Cluster.Metrocluster {
    //===========================================================================
    // Custom data types defined for this wsdl
    /// <summary>
    /// &lt;metrocluster-interconnect-remote-adapter&gt;
    /// </summary>
    [XmlRootAttribute("metrocluster-interconnect-remote-adapter")]
    public partial class MetroclusterInterconnectRemoteAdapter :
        GaldaLor.NaSerializable {
        /// <summary>
        /// Apart from the port id, every adapter property is a string, so only RemoteAdapterPortId
        /// needs a flag to control its output.
        /// </summary>
        private string RemoteAdapterNameField;
        private long? RemoteAdapterPortIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RemoteAdapterPortIdSpecified;
        private string RemoteAdapterPortNameField;
        private string RemoteAdapterPortWwnField;
        private string RemotePartnerNodeNameField;
  
        /// <summary>
        /// &lt;remote-adapter-name&gt;
        /// </summary>
        [XmlElement("remote-adapter-name")]
        public string RemoteAdapterName {
            get { return this.RemoteAdapterNameField; }
            set { this.RemoteAdapterNameField = value; }
        }
  
        /// <summary>
        /// &lt;remote-adapter-port-id&gt;
        /// </summary>
        [XmlElement("remote-adapter-port-id")]
        public long? RemoteAdapterPortId {
            get { return this.RemoteAdapterPortIdField; }
            // The port id is a nullable long. When reading a reply, text that does not parse as a
            // 64-bit integer makes XmlSerializer throw rather than store a truncated value.
            set { this.RemoteAdapterPortIdField = value; this.RemoteAdapterPortIdSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;remote-adapter-port-name&gt;
        /// </summary>
        [XmlElement("remote-adapter-port-name")]
        public string RemoteAdapterPortName {
            get { return this.RemoteAdapterPortNameField; }
            set { this.RemoteAdapterPortNameField = value; }
        }
  
        /// <summary>
        /// &lt;remote-adapter-port-wwn&gt;
        /// </summary>
        [XmlElement("remote-adapter-port-wwn")]
        public string RemoteAdapterPortWwn {
            get { return this.RemoteAdapterPortWwnField; }
            set { this.RemoteAdapterPortWwnField = value; }
        }
  
        /// <summary>
        /// &lt;remote-partner-node-name&gt;
        /// </summary>
        [XmlElement("remote-partner-node-name")]
        public string RemotePartnerNodeName {
            get { return this.RemotePartnerNodeNameField; }
            set { this.RemotePartnerNodeNameField = value; }
        }
    }
  
    //===========================================================================
    // Custom APIs defined for this wsdl
    /// <summary>
    /// &lt;metrocluster-heal&gt;
    /// </summary>
    [XmlRootAttribute("metrocluster-heal")]
    public partial class MetroclusterHeal :
        NaApi<MetroclusterHealResult> {
        /// <summary>
        /// The healing phase is sent as the only child of &lt;metrocluster-heal&gt;. A null phase
        /// sends the root element with no children.
        /// </summary>
        private string HealingPhaseField;
  
        /// <summary>
        /// &lt;healing-phase&gt;
        /// </summary>
        [XmlElement("healing-phase")]
        public string HealingPhase {
            get { return this.HealingPhaseField; }
            set { this.HealingPhaseField = value; }
        }
    }
  
    /// <summary>
    /// Result for &lt;metrocluster-heal&gt;
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class MetroclusterHealResult :
        ApiResult {
        /// <summary>
        /// The error code and job id are flagged value types; the message and status are strings. A
        /// reply that lacks result-error-code leaves ResultErrorCodeSpecified false, which
        /// separates a missing code from one that is present.
        /// </summary>
        private long? ResultErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
        private string ResultErrorMessageField;
        /// <summary>
        /// The job id is a decimal, not a long. It therefore accepts fractional XML text such as
        /// 1.5 and integers beyond the 64-bit range, up to decimal's limit.
        /// </summary>
        private decimal? ResultJobidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
        private string ResultStatusField;
  
        /// <summary>
        /// &lt;result-error-code&gt;
        /// </summary>
        [XmlElement("result-error-code")]
        public long? ResultErrorCode {
            get { return this.ResultErrorCodeField; }
            set { this.ResultErrorCodeField = value; this.ResultErrorCodeSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;result-error-message&gt;
        /// </summary>
        [XmlElement("result-error-message")]
        public string ResultErrorMessage {
            get { return this.ResultErrorMessageField; }
            set { this.ResultErrorMessageField = value; }
        }
  
        /// <summary>
        /// &lt;result-jobid&gt;
        /// </summary>
        [XmlElement("result-jobid")]
        public decimal? ResultJobid {
            get { return this.ResultJobidField; }
            // Reading result-jobid from a reply sets ResultJobidSpecified through this setter, so
            // callers can test the flag before using ResultJobid.
            set { this.ResultJobidField = value; this.ResultJobidSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;result-status&gt;
        /// </summary>
        [XmlElement("result-status")]
        public string ResultStatus {
            get { return this.ResultStatusField; }
            set { this.ResultStatusField = value; }
        }
    }
  
    /// <summary>
    /// &lt;metrocluster-check-run&gt;
    /// </summary>
    [XmlRootAttribute("metrocluster-check-run")]
    public class MetroclusterCheckRun :
        NaApi<MetroclusterCheckRunResult> {
  
    }
  
    /// <summary>
    /// Result for &lt;metrocluster-check-run&gt;
    /// </summary>
    [XmlRootAttribute("results")]
    public class MetroclusterCheckRunResult :
        ApiResult {
    }
}
