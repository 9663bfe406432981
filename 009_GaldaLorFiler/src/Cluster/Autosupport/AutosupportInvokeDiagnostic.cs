using System;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Autosupport
{
    /// <summary>
    /// Invokes an AutoSupport diagnostic gather for all subsystems or for the specified subsystem.
    /// AutoSupport maintenance jobs are created and the gathered diagnostics are sent
    /// to the destinations specified by the AutoSupport configuration.
    /// </summary>
    [XmlRoot("autosupport-invoke-diagnostic")]
    public partial class AutosupportInvokeDiagnostic : NaApi<AutosupportInvokeDiagnosticResult>
    {
        private bool? ForceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        private string MessageSubjectField;
        private string NodeNameField;
        private string[] SubsystemsField;
        private string UriField;
        /// <summary>
        /// Sends diagnostics even if the subsystem is disabled in the AutoSupport configuration.
        /// </summary>
        [XmlElement("force")]
        public bool? Force
        {
            get { return this.ForceField;}
            // Setting Force, to either value or to null, marks ForceSpecified. An untouched
            // request omits force entirely.
            set { this.ForceField = value; ForceSpecified = true;}
        }
        
        /// <summary>
        /// For an AutoSupport message to the technical support via email transport protocol, 
        /// this is an optional subject line to be used for the AutoSupport diagnostic message.
        /// </summary>
        [XmlElement("message-subject")]
        public string MessageSubject
        {
            // Null omits message-subject.
            get { return this.MessageSubjectField;}
            set { this.MessageSubjectField = value;}
        }
        
        /// <summary>
        /// This parameter should be set to "local".
        /// </summary>
        [XmlElement("node-name")]
        public string NodeName
        {
            get { return this.NodeNameField;}
            // The text is sent as given; nothing here checks for the value named above.
            set { this.NodeNameField = value;}
        }
        
        /// <summary>
        /// Specifies the subsystem for which AutoSupport diagnostics were gathered. 
        /// If not specified then diagnostics will be gathered for all subsystems that are enabled in 
        /// the AutoSupport configuration unless the "force" parameter is specified, in which case diagnostics 
        /// are gathered for all subsystems.
        /// </summary>
        [XmlArray("subsystems")]
        [XmlArrayItem("asup-subsystems")]
        public string[] Subsystems
        {
            // Serialized as a subsystems wrapper holding one asup-subsystems element per entry.
            // Null omits the wrapper, while an empty array still writes an empty one.
            get { return this.SubsystemsField;}
            set { this.SubsystemsField = value;}
        }
        
        /// <summary>
        /// An alternate URI to which the AutoSupport message is sent instead of the technical
        /// support. Supported formats: "file://" URI of destination host directory path,
        /// "http://" URI, "mailto:" URI. 
        /// </summary>
        [XmlElement("uri")]
        public string Uri
        {
            // Passed through as plain text; the URI scheme is not checked here. Null omits uri.
            get { return this.UriField;}
            set { this.UriField = value;}
        }
        
    }

    ///<summary>Results for the autosupport-invoke-diagnostic API</summary>
    [XmlRoot("results")]
    public partial class AutosupportInvokeDiagnosticResult : ApiResult
    {
    }
}
