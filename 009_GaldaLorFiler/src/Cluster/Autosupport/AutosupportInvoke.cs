namespace GaldaLor.Filer.Cluster.Autosupport
{
    using System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// This API invokes an AutoSupport message based on the trigger for distribution to the response URI.
    /// </summary>
    [XmlRoot("autosupport-invoke")]
    public partial class AutosupportInvoke : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Autosupport.AutosupportInvokeResult>
    {
        private bool? ForceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        private string MessageField;
        private string NodeNameField;
        private string TypeField;
        private string UriField;
        /// <summary>
        /// Generate and send the AutoSupport message(s), even if AutoSupport system is "off" or AutoSupport subsystem is not enabled to send messages to the specified response URI.
        /// </summary>
        [XmlElement("force")]
        public bool? Force
        {
            // Force is nullable so that leaving it unassigned can be told apart from an explicit
            // false.
            get
            {
                return this.ForceField;
            }
            set
            {
                this.ForceField = value;
                // Every assignment, including null, sets ForceSpecified, and this setter never
                // resets it.
                this.ForceSpecified = true;
            }
        }
        
        /// <summary>
        /// An AutoSupport trigger that is displayed in the HTML and XML. Putting the string "test" in this parameter results in the value of the subject tag in the XML message being "Test Message: &lt;message&gt;", and the text "Testing AutoSupport." in the 'header' section of the XML message.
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
        /// Generate and send an AutoSupport message from a particular node or the clustershell.
        /// </summary>
        [XmlElement("node-name")]
        public string NodeName
        {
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
        /// An AutoSupport message type that will be attached to the AutoSupport message when it is sent to the appropriate mailbox. Examples of AutoSupport subject types are: "wafl.root.missingBlks", "wafl.umount.inconsistent", "callhome.hm.soft.fan" and "callhome.hm.test" etc.
        /// </summary>
        [XmlElement("type")]
        public string Type
        {
            // The type is sent verbatim. The example subject types are not enforced as a fixed
            // list here.
            get
            {
                return this.TypeField;
            }
            set
            {
                this.TypeField = value;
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
