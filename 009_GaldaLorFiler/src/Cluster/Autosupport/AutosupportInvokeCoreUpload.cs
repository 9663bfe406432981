namespace GaldaLor.Filer.Cluster.Autosupport
{
    using System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// The autosupport-invoke-core-upload API generates and sends an ondemand core file upload-only AutoSupport message using the specified response URI. An kernel core file is typically the whole memory image of kernel memory; it is usually created on takeover in order to capture the problem that triggered the takeover.
    /// </summary>
    [XmlRoot("autosupport-invoke-core-upload")]
    public partial class AutosupportInvokeCoreUpload : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Autosupport.AutosupportInvokeCoreUploadResult>
    {
        private string CaseNumberField;
        private string CoreFilenameField;
        private bool? ForceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        private string MessageField;
        private string NodeNameField;
        private string UriField;
        /// <summary>
        /// Case Number
        /// </summary>
        [XmlElement("case-number")]
        public string CaseNumber
        {
            // The string members here carry no Specified flag. A null value drops the element from
            // the request, while an empty string still sends an empty element.
            get
            {
                return this.CaseNumberField;
            }
            set
            {
                this.CaseNumberField = value;
            }
        }
        
        /// <summary>
        /// Name of the core file.
        /// </summary>
        [XmlElement("core-filename")]
        public string CoreFilename
        {
            get
            {
                return this.CoreFilenameField;
            }
            set
            {
                this.CoreFilenameField = value;
            }
        }
        
        /// <summary>
        /// Generate and send the AutoSupport message(s), even if AutoSupport system is "off" or AutoSupport subsystem is not enabled to send messages to the specified response URI.
        /// Default: false
        /// </summary>
        [XmlElement("force")]
        public bool? Force
        {
            get
            {
                return this.ForceField;
            }
            set
            {
                this.ForceField = value;
                // Any assignment, including null, marks force as supplied. This setter never sets
                // the flag back to false, so it stays set after later assignments.
                this.ForceSpecified = true;
            }
        }
        
        /// <summary>
        /// Brief message to include in the AutoSupport.
        /// </summary>
        [XmlElement("message")]
        public string Message
        {
            get
            {
                return this.MessageField;
            }
            set
            {
                this.MessageField = value;
            }
        }
        
        /// <summary>
        /// Generate core file upload AutoSupport message only on particular node(s) or none.
        /// </summary>
        [XmlElement("node-name")]
        public string NodeName
        {
            // The node name is a single string, passed through without being matched against known
            // nodes on this side.
            get
            {
                return this.NodeNameField;
            }
            set
            {
                this.NodeNameField = value;
            }
        }
        
        /// <summary>
        /// The URI to send the AutoSupport messages. This should be of the form "file:///&lt;filesystem&gt;" where &lt;filesystem&gt; is a path to a file system on the filer. If a directory is given, the AutoSupport message will be created with a unique file name. Or you can specify a file name.
        /// </summary>
        [XmlElement("uri")]
        public string Uri
        {
            get
            {
                return this.UriField;
            }
            set
            {
                this.UriField = value;
            }
        }
    }
}
