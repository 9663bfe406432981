namespace GaldaLor.Filer.Vserver.Volume
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// Volume security configuration, including unix-attributes for NTFS
    /// security style for multi-protocol environments.
    /// </summary>
    [XmlRoot("volume-security-attributes")]
    public partial class VolumeSecurityAttributes : NaSerializable
    {
        
        /// <summary>
        /// style of type SecurityStyle.
        /// </summary>
        [XmlElement("style")]
        public string Style
        {
            // The security style is held as a plain string with no enum, so any style name sent by
            // the system is kept as-is.
            get { return StyleField; }
            set { StyleField = value; }
        }
        protected string StyleField;
        
        /// <summary>
        /// <para>
        /// Volume unix security attributes
        /// </para>
        /// <para>
        /// Only displayed for NTFS security style
        /// </para>
        /// </summary>
        [XmlElement("volume-security-unix-attributes")]
        public VolumeSecurityUnixAttributes VolumeSecurityUnixAttributes
        {
            // Only filled for NTFS security style. Expect null for every other style.
            get { return VolumeSecurityUnixAttributesField; }
            set { VolumeSecurityUnixAttributesField = value; }
        }
        protected VolumeSecurityUnixAttributes VolumeSecurityUnixAttributesField;
    }
}
