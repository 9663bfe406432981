namespace GaldaLor.Filer.Fcp {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Change the storage system's worldwide node name to the user
    /// specified value. The storage system's worldwide node name is a
    /// 16-hexadecimal digit number in the form
    /// \"20:00:00:a0:98:00:00:06\". For fabric environment, the given node
    /// name must be unique, otherwise the FCP service will not be online.
    /// </summary>
    [XmlRoot("fcp-node-set-name")]
    public class FcpNodeSetName : NaApi<FcpNodeSetNameResult> {
        /// <summary>
        /// Specifies whether to change the local adapter's node name. If
        /// not, the command will indicate an error if it would require a
        /// change.
        /// 
        /// </summary>
        private bool? force;

        /// <summary>
        /// The setter raises this flag. Without it, force is not sent, and a name change that needs
        /// a local adapter change comes back as an error.
        /// </summary>
        [XmlIgnore]
        public bool ForceSpecified;

        [XmlElement("force")]
        public bool? Force {
            get {
                return this.force;
            }
            set {
                this.force = value;
                ForceSpecified = true;
            }
        }

        /// <summary>
        /// New worldwide node name of the storage system. Use the fcp show
        /// nodename command to discover the configured names of the
        /// physical ports of the storage system.
        /// 
        /// </summary>
        private string nodeName;

        /// <summary>
        /// Expected as 16 hex digits in colon-separated pairs, as in 20:00:00:a0:98:00:00:06. The
        /// format is not checked here.
        /// </summary>
        [XmlElement("node-name")]
        public string NodeName {
            get {
                return this.nodeName;
            }
            set {
                this.nodeName = value;
            }
        }
    }
}
