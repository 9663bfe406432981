/*
 * Serializable set of snapshot settings for a volume under the volume-snapshot-attributes root,
 * derived from NaSerializable. Three nullable booleans and a nullable int count each pair with a
 * Specified flag that XmlSerializer checks on write and sets on read, and a policy string is
 * written when non-null. Because only flagged members are written, one instance can carry a
 * partial set of settings.
 */
namespace GaldaLor.Filer.Vserver.Volume
{
	using global::System;
	using global::System.IO;
	using global::System.Xml.Serialization;
	using global::System.Xml;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;
    
    
    [XmlRoot("volume-snapshot-attributes")]
    public partial class VolumeSnapshotAttributes : NaSerializable
    {
        /// <summary>
        /// The flags are independent; setting one boolean leaves the others unwritten.
        /// </summary>
        private Nullable<bool> AutoSnapshotsEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AutoSnapshotsEnabledSpecified;
        private Nullable<bool> SnapdirAccessEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapdirAccessEnabledSpecified;
        private Nullable<bool> SnapshotCloneDependencyEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapshotCloneDependencyEnabledSpecified;
        /// <summary>
        /// Nullable int with no range check; a negative count is sent as given once flagged.
        /// </summary>
        private Nullable<int> SnapshotCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapshotCountSpecified;
        /// <summary>
        /// The policy is given as a plain string, and null omits it.
        /// </summary>
        private string SnapshotPolicyField;

        /// <summary>
        ///Attribute: auto-snapshots-enabled
        /// </summary>
        [XmlElement("auto-snapshots-enabled")]
        public Nullable<bool> AutoSnapshotsEnabled
        {
            get { return this.AutoSnapshotsEnabledField; }
            set
            {
                this.AutoSnapshotsEnabledField = value;
                // Raised on any assignment, null included.
                this.AutoSnapshotsEnabledSpecified = true;
            }
        }


        /// <summary>
        ///Attribute: snapdir-access-enabled
        /// </summary>
        [XmlElement("snapdir-access-enabled")]
        public Nullable<bool> SnapdirAccessEnabled
        {
            get { return this.SnapdirAccessEnabledField; }
            set
            {
                this.SnapdirAccessEnabledField = value;
                this.SnapdirAccessEnabledSpecified = true;
            }
        }


        /// <summary>
        ///Attribute: snapshot-clone-dependency-enabled
        /// </summary>
        [XmlElement("snapshot-clone-dependency-enabled")]
        public Nullable<bool> SnapshotCloneDependencyEnabled
        {
            get { return this.SnapshotCloneDependencyEnabledField; }
            set
            {
                this.SnapshotCloneDependencyEnabledField = value;
                this.SnapshotCloneDependencyEnabledSpecified = true;
            }
        }


        /// <summary>
        ///Attribute: snapshot-count
        /// </summary>
        [XmlElement("snapshot-count")]
        public Nullable<int> SnapshotCount
        {
            get { return this.SnapshotCountField; }
            set
            {
                this.SnapshotCountField = value;
                this.SnapshotCountSpecified = true;
            }
        }


        /// <summary>
        ///Attribute: snapshot-policy
        /// </summary>
        [XmlElement("snapshot-policy")]
        public string SnapshotPolicy
        {
            get { return this.SnapshotPolicyField; }
            set { this.SnapshotPolicyField = value; }
        }


	}


}
