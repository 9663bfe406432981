namespace GaldaLor.Filer.Vserver.Volume
{
    using global::System.Xml.Serialization;
    using global::System.ComponentModel;

    /// <summary>
    /// UNIX security descriptor (NTFS security style only).
    /// </summary>
    [XmlRoot("volume-security-unix-attributes")]
    public partial class VolumeSecurityUnixAttributes : NaSerializable
    {
        
        /// <summary>
        /// <para>
        /// GID for a UNIX security style mapped Vserver
        /// </para>
        /// </summary>
        [XmlElement("group-id")]
        public long? GroupId
        {
            // GroupId and UserId use the Specified pattern.
            get { return GroupIdField; }
            set 
            { 
                // The value 0 is a valid id (root). Test for null or GroupIdSpecified, not the
                // number itself, to see whether an id was given.
                GroupIdField = value;
                GroupIdSpecified = true;
            }
        }
        protected long? GroupIdField;
        /// <summary>
        /// Indicates whether the
        /// GroupId element is specified in the instance XML.
        /// <para>
        /// GID for a UNIX security style mapped Vserver
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool GroupIdSpecified;
        
        /// <summary>
        /// <para>
        /// For a UNIX security style attribute, this is a comma separated list
        /// of access permissions; for example: "rw-,rwx,r-x"
        /// </para>
        /// </summary>
        [XmlElement("permissions")]
        public string Permissions
        {
            // Holds three comma-separated triplets, for owner, group and others. For example,
            // "rw-,rwx,r-x" reads as octal 675.
            get { return PermissionsField; }
            set { PermissionsField = value; }
        }
        protected string PermissionsField;
        
        /// <summary>
        /// <para>
        /// UID for a UNIX security style mapped Vserver
        /// </para>
        /// </summary>
        [XmlElement("user-id")]
        public long? UserId
        {
            get { return UserIdField; }
            set 
            { 
                // As with GroupId, 0 is a valid uid. Presence shows in UserIdSpecified, not in the
                // value.
                UserIdField = value;
                UserIdSpecified = true;
            }
        }
        protected long? UserIdField;
        /// <summary>
        /// Indicates whether the
        /// UserId element is specified in the instance XML.
        /// <para>
        /// UID for a UNIX security style mapped Vserver
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool UserIdSpecified;
    }
}
