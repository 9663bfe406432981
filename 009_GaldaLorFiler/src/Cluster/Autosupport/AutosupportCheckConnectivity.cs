using GaldaLor.Filer.Cluster.Autosupport;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Autosupport {
    /// <summary>
    /// Tests each URL for connectivity and Apply Operator Digital
    ///             Certificate (in the case of HTTPS) to a test file and report transaction
    ///             status on the object store server for each protocol (HTTP, HTTPS, PUT and
    ///             POST).
    /// </summary>
    [XmlRoot("autosupport-check-connectivity")]
    public partial class AutosupportCheckConnectivity : NaApi<AutosupportCheckConnectivityResult>{
        private bool? ForceField;
        private string NodeNameField;


        /// <summary>
        /// If "true" and if PUT or POST is enabled,
            /// an AutoSupport message is sent to verify object store connection even
            /// when there is data is the spool directory to be sent. If "false",
            /// no such message is sent when there is data pending in the spool directory.
        /// </summary>
        [XmlElement("force")]
        public bool? Force { 
            // Only matters when PUT or POST is enabled. With false, pending data in the spool
            // directory suppresses the test message.
            get { return this.ForceField; }
            set {
            	// Any assignment, null included, sets the flag, and the setter never clears it.
            	this.ForceField = value;
				this.ForceSpecified = true;
            }
        }
		bool ForceSpecified;


        /// <summary>
        /// Element node-name (string) nodeName
        /// </summary>
        [XmlElement("node-name")]
        public string NodeName { 
            get { return this.NodeNameField; }
            set { this.NodeNameField = value; }
        }
    }

    [XmlRoot("results")]
    public partial class AutosupportCheckConnectivityResult : ApiResult {
        private string AodStatusField;
        private string PostUrlStatusField;
        private string PutUrlStatusField;


        /// <summary>
        /// Element aod-status (string) aodStatus
        /// </summary>
        [XmlElement("aod-status")]
        public string AodStatus { 
            // Each status is kept as the raw string reported. A target the reply leaves out stays
            // null.
            get { return this.AodStatusField; }
            set { this.AodStatusField = value; }
        }


        /// <summary>
        /// Element post-url-status (string) postUrlStatus
        /// </summary>
        [XmlElement("post-url-status")]
        public string PostUrlStatus { 
            get { return this.PostUrlStatusField; }
            set { this.PostUrlStatusField = value; }
        }
	
        /// <summary>
        /// Element put-url-status (string) putUrlStatus
        /// </summary>
        [XmlElement("put-url-status")]
        public string PutUrlStatus { 
            get { return this.PutUrlStatusField; }
            set { this.PutUrlStatusField = value; }
        }
    }
}
