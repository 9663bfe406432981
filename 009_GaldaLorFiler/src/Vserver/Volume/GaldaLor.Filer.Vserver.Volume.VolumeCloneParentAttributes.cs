namespace GaldaLor.Filer.Vserver.Volume
{
    using global::System.Xml.Serialization;
    using global::System.ComponentModel;

    /// <summary>
    /// Information about the snapshot this volume was cloned from.
    /// </summary>
    [XmlRoot("volume-clone-parent-attributes")]
    public partial class VolumeCloneParentAttributes : NaSerializable
    {
        
        /// <summary>
        /// <para>
        /// Parent dataset ID.
        /// </para>
        /// </summary>
        [XmlElement("dsid")]
        public decimal? Dsid
        {
            // Dsid, Msid and SnapshotId are decimal rather than long, so ids above long.MaxValue
            // still parse. Each one raises its Specified flag on assignment.
            get { return DsidField; }
            set 
            { 
                DsidField = value;
                // Raised on read when the element is present. A false flag means the parent
                // dataset id was not reported.
                DsidSpecified = true;
            }
        }
        protected decimal? DsidField;
        /// <summary>
        /// Indicates whether the
        /// Dsid element is specified in the instance XML.
        /// <para>
        /// Parent dataset ID.
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool DsidSpecified;
        
        /// <summary>
        /// <para>
        /// Parent master set ID.
        /// </para>
        /// </summary>
        [XmlElement("msid")]
        public decimal? Msid
        {
            get { return MsidField; }
            set 
            { 
                MsidField = value;
                // Raised only when a master set id is present. Null and false both mean it was
                // absent.
                MsidSpecified = true;
            }
        }
        protected decimal? MsidField;
        /// <summary>
        /// Indicates whether the
        /// Msid element is specified in the instance XML.
        /// <para>
        /// Parent master set ID.
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool MsidSpecified;
        
        /// <summary>
        /// <para>
        /// Parent name.
        /// </para>
        /// </summary>
        [XmlElement("name")]
        public string Name
        {
            // Name of the parent volume. Uuid identifies the same parent.
            get { return NameField; }
            set { NameField = value; }
        }
        protected string NameField;
        
        /// <summary>
        /// <para>
        /// The snapshot ID on the parent volume used for cloning.
        /// </para>
        /// </summary>
        [XmlElement("snapshot-id")]
        public decimal? SnapshotId
        {
            // Numeric id of the parent snapshot. SnapshotName gives its name.
            get { return SnapshotIdField; }
            set 
            { 
                SnapshotIdField = value;
                // Raised even if null is assigned.
                SnapshotIdSpecified = true;
            }
        }
        protected decimal? SnapshotIdField;
        /// <summary>
        /// Indicates whether the
        /// SnapshotId element is specified in the instance XML.
        /// <para>
        /// The snapshot ID on the parent volume used for cloning.
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool SnapshotIdSpecified;
        
        /// <summary>
        /// <para>
        /// The name of the snapshot on the parent volume used for cloning.
        /// </para>
        /// </summary>
        [XmlElement("snapshot-name")]
        public string SnapshotName
        {
            get { return SnapshotNameField; }
            set { SnapshotNameField = value; }
        }
        protected string SnapshotNameField;
        
        /// <summary>
        /// <para>
        /// The UUID of the parent volume.
        /// </para>
        /// </summary>
        [XmlElement("uuid")]
        public string Uuid
        {
            // UUID of the parent volume, held as text with no format check.
            get { return UuidField; }
            set { UuidField = value; }
        }
        protected string UuidField;
    }
}
