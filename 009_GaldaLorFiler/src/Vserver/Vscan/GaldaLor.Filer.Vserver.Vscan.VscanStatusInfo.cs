namespace GaldaLor.Filer.Vserver.Vscan
{
    using global::System.Xml.Serialization;
    using global::System.ComponentModel;

    /// <summary>
    /// GaldaLor Vscan Status Info.
    /// </summary>
    [XmlRoot("vscan-status-info")]
    public partial class VscanStatusInfo : NaSerializable
    {
        
        /// <summary>
        /// <para>
        /// Indicates whether a Vscan I/F is enabled for a Vserver in Cluster
        /// Mode.
        /// </para>
        /// </summary>
        [XmlElement("is-vscan-enabled")]
        public bool? IsVscanEnabled
        {
            // This is a record nested in other messages, not a call of its own: it derives from
            // NaSerializable rather than NaApi. The setter raises IsVscanEnabledSpecified as in
            // the request types.
            get { return IsVscanEnabledField; }
            set 
            { 
                IsVscanEnabledField = value;
                // False is a real answer here. Null together with a false Specified flag is what
                // marks an absent element.
                IsVscanEnabledSpecified = true;
            }
        }
        protected bool? IsVscanEnabledField;
        /// <summary>
        /// Indicates whether the
        /// IsVscanEnabled element is specified in the instance XML.
        /// <para>
        /// Indicates whether a Vscan I/F is enabled for a Vserver in Cluster
        /// Mode.
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool IsVscanEnabledSpecified;
        
        /// <summary>
        /// vserver of type VserverNameString.
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver
        {
            get { return VserverField; }
            set { VserverField = value; }
        }
        protected string VserverField;
    }
}
