using System;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.Volume
{
    [XmlRoot("volume-id-attributes")]
    public partial class VolumeIdAttributes : GaldaLor.NaSerializable
    {
        private string CommentField;
        private string ContainingAggregateNameField;
        private string ContainingAggregateUuidField;
        private int? CreationTimeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CreationTimeSpecified;
        private decimal? DsidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DsidSpecified;
        private string FsidField;
        private string InstanceUuidField;
        private string JunctionParentNameField;
        private string JunctionPathField;
        private decimal? MsidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MsidSpecified;
        private string NameField;
        private string NameOrdinalField;
        private string NodeField;
        private string OwningVserverNameField;
        private string OwningVserverUuidField;
        private string ProvenanceUuidField;
        private string StyleField;
        private string TypeField;
        private string UuidField;
        /// <summary>
        /// <para>Volume Comment. Allows a character string to be
        /// associated with a volume.</para>
        /// </summary>
        
        [XmlElement("comment")]
        public string Comment
        {
            get { return this.CommentField; }
            set { this.CommentField = value; }
        }
        
        /// <summary>
        /// <para>The name of the aggregate in which the volume is
        /// contained</para>
        /// </summary>
        
        [XmlElement("containing-aggregate-name")]
        public string ContainingAggregateName
        {
            get { return this.ContainingAggregateNameField; }
            set { this.ContainingAggregateNameField = value; }
        }
        
        /// <summary>
        /// <para>The UUID of the aggregate in which the volume is
        /// contained.</para>
        /// </summary>
        
        [XmlElement("containing-aggregate-uuid")]
        public string ContainingAggregateUuid
        {
            get { return this.ContainingAggregateUuidField; }
            set { this.ContainingAggregateUuidField = value; }
        }
        
        /// <summary>
        /// <para>Timestamp of when the volume was created.</para>
        /// </summary>
        
        [XmlElement("creation-time")]
        public int? CreationTime
        {
            // This is a plain int timestamp. It stays null when creation-time is absent, so check
            // HasValue before converting it.
            get { return this.CreationTimeField; }
            set { this.CreationTimeField = value; CreationTimeSpecified=true; }
        }
        
        /// <summary>
        /// <para>Data Storage ID (DSID) of the volume. Will be
        /// absent for non-Infinite Volumes. System Generated.</para>
        /// </summary>
        
        [XmlElement("dsid")]
        public decimal? Dsid
        {
            // This stays null for non-Infinite Volumes. Test HasValue rather than comparing with
            // zero.
            get { return this.DsidField; }
            set { this.DsidField = value; DsidSpecified=true; }
        }
        
        /// <summary>
        /// <para>SnapDiff file system ID for the volume. System Generated.</para>
        /// </summary>
        
        [XmlElement("fsid")]
        public string Fsid
        {
            // The file system ID arrives as text, unlike dsid and msid, which parse as decimals.
            // Do not assume it is numeric.
            get { return this.FsidField; }
            set { this.FsidField = value; }
        }
        
        /// <summary>
        /// <para>Specifies the UUID of the volume in an 8-4-4-4-12
        /// byte-couplet format which uniquely identifies the
        /// volume. System Generated.</para>
        /// </summary>
        
        [XmlElement("instance-uuid")]
        public string InstanceUuid
        {
            // This is a separate identifier from Uuid. Keep the two apart when matching volumes.
            get { return this.InstanceUuidField; }
            set { this.InstanceUuidField = value; }
        }
        
        /// <summary>
        /// <para>The name of the parent volume that contains the
        /// junction path under which this volume is mounted. If the
        /// field is absent, this volume is not currently mounted.</para>
        /// </summary>
        
        [XmlElement("junction-parent-name")]
        public string JunctionParentName
        {
            get { return this.JunctionParentNameField; }
            set { this.JunctionParentNameField = value; }
        }
        
        /// <summary>
        /// <para>The pathname under which a volume is mounted.</para>
        /// </summary>
        
        [XmlElement("junction-path")]
        public string JunctionPath
        {
            get { return this.JunctionPathField; }
            set { this.JunctionPathField = value; }
        }
        
        /// <summary>
        /// <para>Mirror ID (MSID) of the volume. Will be absent for
        /// non-Infinite Volumes. System Generated.</para>
        /// </summary>
        
        [XmlElement("msid")]
        public decimal? Msid
        {
            // Like Dsid, this is null when the element is absent. Any assignment sets
            // MsidSpecified.
            get { return this.MsidField; }
            set { this.MsidField = value; MsidSpecified=true; }
        }
        
        /// <summary>
        /// <para>Volume name. This is the volume name as seen by
        /// external NAS protocols and commands like exportfs and
        /// sharemgr. For example, if a volume were to be named
        /// "vol_foo" at ONTAP layer, then "/vol/vol_foo" would be its
        /// path.</para>
        /// </summary>
        
        [XmlElement("name")]
        public string Name
        {
            get { return this.NameField; }
            set { this.NameField = value; }
        }
        
        /// <summary>
        /// <para>Name ordinal for a component of a volume. This field
        /// corresponds to naming conventions for each component in an
        /// Infinite Volume. Will be absent for non-Infinite Volumes.</para>
        /// </summary>
        
        [XmlElement("name-ordinal")]
        public string NameOrdinal
        {
            // This is null for non-Infinite Volumes, so callers must handle a missing ordinal.
            get { return this.NameOrdinalField; }
            set { this.NameOrdinalField = value; }
        }
        
        /// <summary>
        /// <para>The node name on which the volume is present.</para>
        /// </summary>
        
        [XmlElement("node")]
        public string Node
        {
            get { return this.NodeField; }
            set { this.NodeField = value; }
        }
        
        /// <summary>
        /// <para>Name of the owning Vserver. System Generated.</para>
        /// </summary>
        
        [XmlElement("owning-vserver-name")]
        public string OwningVserverName
        {
            get { return this.OwningVserverNameField; }
            set { this.OwningVserverNameField = value; }
        }
        
        /// <summary>
        /// <para>UUID of the owning Vserver. System Generated.</para>
        /// </summary>
        
        [XmlElement("owning-vserver-uuid")]
        public string OwningVserverUuid
        {
            // This is the current owner. For the original owner, use ProvenanceUuid if it is
            // present, otherwise this value.
            get { return this.OwningVserverUuidField; }
            set { this.OwningVserverUuidField = value; }
        }
        
        /// <summary>
        /// <para>UUID of the Vserver that originally owned the
        /// volume. Will be absent if it is identical to
        /// owning-vserver-uuid.</para>
        /// </summary>
        
        [XmlElement("provenance-uuid")]
        public string ProvenanceUuid
        {
            // A null value means the original owner is the same as OwningVserverUuid. Falling back
            // to that field gives the original owner in every case.
            get { return this.ProvenanceUuidField; }
            set { this.ProvenanceUuidField = value; }
        }
        
        /// <summary>
        /// <para>Volume style. Possible values include:
        /// &lt;ul&gt;&lt;li&gt;  "flex" Flexible volume. This is
        /// typical Data ONTAP volume.  &lt;li&gt;  "flexgroup"
        /// FlexGroup volume.  &lt;li&gt;  "infinitevol" Infinite
        /// Volume. &lt;/ul&gt;</para>
        /// </summary>
        
        [XmlElement("style")]
        public string Style
        {
            // This is a free string, not an enum, so values outside the listed set still
            // deserialize. Compare against the literal strings.
            get { return this.StyleField; }
            set { this.StyleField = value; }
        }
        
        /// <summary>
        /// <para>Volume type. Possible values include:
        /// &lt;ul&gt;&lt;li&gt;  "data" Data volume.  &lt;li&gt; 
        /// "dp" Data-protection volume.  &lt;li&gt;  "tmp"
        /// Temporary volume used for some internal
        /// operations.  &lt;li&gt;  "sync_dest" Synchronous mirror
        /// destination.  &lt;/ul&gt;</para>
        /// </summary>
        
        [XmlElement("type")]
        public string Type
        {
            // This is also a plain string. Code that switches on it needs a default branch for
            // unlisted values.
            get { return this.TypeField; }
            set { this.TypeField = value; }
        }
        
        /// <summary>
        /// <para>This is the ONTAP identifier for the volume. It is
        /// an 8-4-4-4-12 byte-couplet format uuid that uniquely
        /// identifies a volume across different Vservers within a
        /// given cluster.</para>
        /// </summary>
        
        [XmlElement("uuid")]
        public string Uuid
        {
            // This ID is unique across Vservers in one cluster. InstanceUuid is a different value.
            get { return this.UuidField; }
            set { this.UuidField = value; }
        }
    }
}
