using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
    /// <summary>
    /// <para>Creates a SnapMirror relationship between a source
    /// (SnapMirror source volume or qtree) and a destination (SnapMirror
    /// destination volume or qtree). An existing SnapMirror relationship
    /// is identified by its destination.</para>
    ///</summary>
    
    [XmlRoot("snapmirror-create")]
    public partial class SnapmirrorCreate : NaApi<GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorCreateResult>
    {
        private string DestinationClusterField;
        private string DestinationLocationField;
        private string DestinationVolumeField;
        private string DestinationVserverField;
        private bool? IdentityPreserveField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IdentityPreserveSpecified;
        private long? MaxTransferRateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
        private string PolicyField;
        private string RelationshipTypeField;
        private bool? ReturnRecordField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
        private string ScheduleField;
        private string SourceClusterField;
        private string SourceLocationField;
        private string SourceVolumeField;
        private string SourceVserverField;
        private string TriesField;
        private string VserverField;
        /// <summary>
        /// <para>The "destination-cluster" parameter specifies the
        /// destination cluster for a cluster peer relationship.</para>
        ///</summary>
        [XmlElement("destination-cluster")]
        public string DestinationCluster
        {
            // Names the cluster only. The volume and vserver come from the location or from their
            // own fields.
            get { return DestinationClusterField; }
            set { DestinationClusterField = value; }
        }
    
        /// <summary>
        /// <para>The "destination-location" parameter specifies the
        /// destination endpoint for a peer relationship, and can be a volume
        /// or a qtree.</para>
        /// <para>A volume destination is specified as
        /// [<code>&lt;cluster&gt;:][//&lt;vserver&gt;/]&lt;volume&gt;</code>.
        /// If <code>cluster</code> and <code>vserver</code>
        /// are not
        /// specified, a relationship between volumes is established
        /// in the same <code>cluster</code> and in the same
        /// <code>vserver</code> by default.</para>
        ///</summary>
        [XmlElement("destination-location")]
        public string DestinationLocation
        {
            get { return DestinationLocationField; }
            set { DestinationLocationField = value; }
        }
    
        /// <summary>
        /// <para>The SnapMirror destination volume (RW volume for vault).
        /// Must be specified if it is not in the endpoint defined by the
        /// "destination-location" parameter.</para>
        ///</summary>
        [XmlElement("destination-volume")]
        public string DestinationVolume
        {
            // Needed only when DestinationLocation does not already carry the volume.
            get { return DestinationVolumeField; }
            set { DestinationVolumeField = value; }
        }
    
        /// <summary>
        /// <para>The SnapMirror destination Vserver for intercluster SnapMirror
        /// relationship. Must be specified if it is not in the endpoint
        /// defined by the "destination-location" parameter.
        /// Not allowed for a SnapVault relationship.</para>
        ///</summary>
        [XmlElement("destination-vserver")]
        public string DestinationVserver
        {
            // Must be left null for a SnapVault relationship, per the summary.
            get { return DestinationVserverField; }
            set { DestinationVserverField = value; }
        }

        /// <summary>
        /// <para>The identity-preserve parameter indicates whether to preserve
        /// the Vserver configuration information in the destination volume when
        /// creating or resyncing a SnapMirror Vserver relationship.
        /// NOTE: We recommend that you set it to true, in order to mirror
        /// the Vserver configuration information.
        /// Default: true</para>
        ///</summary>
        [XmlElement("identity-preserve")]
        public bool? IdentityPreserve
        {
            get { return IdentityPreserveField; }
            // Assignment sets IdentityPreserveSpecified. The summary gives true as the default
            // when the element is not sent.
            set { IdentityPreserveField = value; IdentityPreserveSpecified = true;  }
        }

        /// <summary>
        /// <para>Maximum transfer rate in kilobytes per second that the
        /// cluster can use to transfer data. This has no effect on a load-share
        /// mirror. Maximum is 2147483647. Minimum value is 0 to indicate no limit.
        /// Default value is 0, representing unlimited.</para>
        ///</summary>
        [XmlElement("max-transfer-rate")]
        public long? MaxTransferRate
        {
            // Given in kilobytes per second, where 0 means unlimited. For example, 10240 caps
            // transfers at 10 MB per second. The type holds values above the stated maximum of
            // 2147483647, and nothing here clamps them.
            get { return MaxTransferRateField; }
            // Assignment sets MaxTransferRateSpecified, so max-transfer-rate is written.
            set { MaxTransferRateField = value; MaxTransferRateSpecified = true;  }
        }

        /// <summary>
        /// <para>The name of the policy used with the SnapMirror
        /// relationship being created.
        /// <li>Using the "vserver-dr" type SnapMirror policy,
        /// a disaster recovery SnapMirror relationship is created 
        /// between two Vservers.
        /// </li>
        /// <li>Using the "async-mirror" type SnapMirror policy,
        /// an asynchronous SnapMirror relationship is created 
        /// between two data protection volumes or qtrees.
        /// </li>
        /// <li>Using the "mirror-vault" type SnapMirror policy,
        /// a SnapVault relationship is created between data protection
        /// volumes or qtrees. 
        /// </li>
        /// <li>Using the "load-share" type SnapMirror policy,
        /// a load balancing mirror is created between read-only
        /// volumes or read-only qtrees serving the same content.
        /// </li>
        /// Default(s): <li>The default policy for creating a disaster recovery relationship is vserver-dr.</li>
        /// <li>The default policy for creating a SnapMirror relationship is async-mirror.</li>
        /// <li>The default policy for creating a SnapVault relationship is mirror-vault.</li>
        /// <li>The default policy for creating a load-sharing relationship is load-sharing.</li></para>
        ///</summary>
        [XmlElement("policy")]
        public string Policy
        {
            // Sent as text. When null, the system picks a default that depends on the relationship
            // type.
            get { return PolicyField; }
            set { PolicyField = value; }
        }
    
        /// <summary>
        /// <para>Type of the relationship that will be created between the
        /// source and destination endpoints. Valid relationships
        /// are:
        ///       <li>Data protection (DP) relationship
        ///           A DP mirror is an asynchronous mirror that can be
        ///           transitioned to a read-write volume in the event of
        ///           a source volume failure. A DP mirror captures and
        ///           retains only those Snapshot copies that are specifically
        ///           configured for backup.
        ///       </li>
        ///       <li>Read-only mirror relationship
        ///           A LSM relationship is an asynchronous mirror of read-only
        ///           volumes or read-only qtrees that provide read load balancing.
        ///           A load sharing mirror does not capture Snapshot copies and must
        ///           be promoted by using the "volume make-vsroot" command for the
        ///           Vserver root volume, or the "snapmirror promote" command
        ///           for a read-only qtree.
        ///       </li>
        ///       <li>Version-Flexible (XDP or unified) 
        ///           The scope of XDP relationships can be a volume or a qtree.
        ///           XDP relationship can have a replication relationship between
        ///           a system running Data ONTAP 8.2 or later versions.
        ///           Use the "policy" parameter to specify "MirrorAllSnapshots" to 
        ///           transfer and retain all source Snapshot copies and to update the 
        ///           active file system. Use "vault" to transfer and retain only the 
        ///           Snapshot copies that match a Snapshot policy rule.
        ///       </li>
        /// Possible values : <li> "dp_protection"  If either an SVM or a volume is provided, will result in a DP
        /// (mirror) relationship </li>
        /// <li> "restore_backup" If a DP relationship exists between the primary volume (source) and
        /// the secondary volume (destination), the "restore_backup" type will restore the contents from the
        /// secondary volume (destination) to an empty and offline volume(restore_destination volume) </li>
        /// <li> "restore_mirror" If a DP (mirror) relationship exists between the primary volume (source) and
        /// the secondary volume (destination), the "restore_mirror" type will restore the contents from the
        /// primary volume (restore_source volume) to an empty and offline volume(destination volume). </li>
        /// <li> "load_sharing" If both SVM or a volume is provided, will result in a load-sharing (LS)      
        /// mirror relationship </li>
        /// <li> "vault" If both SVM or a volume is provided, will result in a SnapVault or backup
        /// (XDP mirror) relationship </li>
        /// <li> "extended_data_protection" If the value of the "policy" is "MirrorAllSnapshots", will
        /// result in a SnapMirror XDP (mirror) relationship. Please note that the
        /// XDP relationship will be selected by default if the "policy" is not provided, or the
        /// type of policy is "async_mirror" or "continuous" </li>
        /// <li> "strict_sync_mirror"  Creates a relationship that uses the strict synchronous
        /// mirror policy. This policy requires that any write operation at the source volume must succeed
        /// at the destination volume before the write operation is acknowledged as complete to the client. If the synchronous
        /// destination volume or the network connection to it is unavailable, clients attempting to write data to the
        /// synchronous source volume receive an error message, and the write operation is not performed.</li>
        /// <li> "sync_mirror"  Creates a relationship that uses the synchronous mirror policy.
        /// This policy requires that most write operations to the source volume succeed at the
        /// destination volume before the write operation is acknowledged as complete to the client.
        /// If the synchronous destination volume or the network
        /// connection to it is unavailable, clients attempting to write data to the synchronous source volume
        /// receive an error message and the write operation is not performed.
        /// Certain NAS write operations, including file creation
        /// and attribute changes, create a window where an acknowledged write operation at the source
        /// is not reflected at the destination. When the asynchronous data protection volume or qtree
        /// is the source for a subsequent synchronous SnapMirror relationship, make sure that any attribute
        /// changes have been replicated before state changes are made at the new synchronous source.
        /// LUN operations are not prone to this small window.</li>
        /// <li> "continuous"  Creates a relationship that uses the StrictSync policy by
        /// default. However, if a volume is included in the relationship, you can
        /// change the policy to Sync by using the Sync value.</li></para>
        ///</summary>
        [XmlElement("relationship-type")]
        public string RelationshipType
        {
            // Sent unchecked as text; values use underscores, such as "extended_data_protection"
            // or "load_sharing".
            get { return RelationshipTypeField; }
            set { RelationshipTypeField = value; }
        }

        /// <summary>
        /// <para>Whether or not to return the SnapMirror relationshp record.
        /// If <code>false</code>, no record will be returned.
        /// Default: true</para>
        ///</summary>
        [XmlElement("return-record")]
        public bool? ReturnRecord
        {
            // When false, SnapmirrorCreateResult.Result is not filled. The summary gives true as
            // the default.
            get { return ReturnRecordField; }
            set { ReturnRecordField = value; ReturnRecordSpecified = true;  }
        }
    
        /// <summary>
        /// <para>Name of a schedule that is used to update the
        /// SnapMirror destination according to the schedule.
        /// Using no schedule indicates that updates will be triggered
        /// manually.</para>
        ///</summary>
        [XmlElement("schedule")]
        public string Schedule
        {
            // Null means no schedule, so updates are triggered manually.
            get { return ScheduleField; }
            set { ScheduleField = value; }
        }

        /// <summary>
        /// <para>The "source-cluster" parameter specifies the source
        /// cluster for cluster peer relationship.</para>
        ///</summary>
        [XmlElement("source-cluster")]
        public string SourceCluster
        {
            get { return SourceClusterField; }
            set { SourceClusterField = value; }
        }

        /// <summary>
        /// <para>The "source-location" parameter determines the
        /// source for a SnapMirror relationship, and can be a volume or a qtree.</para>
        /// <para>A volume source is specified as [&lt;cluster&gt;:][//&lt;vserver&gt;/]&lt;volume&gt;.
        /// For a load-sharing SnapMirror relationship, the source is specified
        /// as [&lt;cluster&gt;:][//&lt;vserver&gt;/]&lt;volume&gt;.&lt;Snapshot_copy_or_CG_name&gt;.
        /// To set up a load-sharing mirror, the source volume should be in
        /// the form of "cluster:/vserver/root_volume_name" or "vserver:root_volume_name".</para>
        ///</summary>
        [XmlElement("source-location")]
        public string SourceLocation
        {
            get { return SourceLocationField; }
            set { SourceLocationField = value; }
        }

        /// <summary>
        /// <para>The SnapMirror source volume (for vault). Must be specified
        /// if it is not in the endpoint defined by the "source-location" parameter.</para>
        ///</summary>
        [XmlElement("source-volume")]
        public string SourceVolume
        {
            // Needed only when SourceLocation does not already carry the volume.
            get { return SourceVolumeField; }
            set { SourceVolumeField = value; }
        }

        /// <summary>
        /// <para>The SnapMirror source Vserver for an intercluster
        /// SnapMirror relationship. Must be specified if it is not in the
        /// endpoint defined by the "source-location" parameter.</para>
        ///</summary>
        [XmlElement("source-vserver")]
        public string SourceVserver
        {
            get { return SourceVserverField; }
            set { SourceVserverField = value; }
        }
    
        /// <summary>
        /// <para>Specify the number of attempts for a SnapMirror transfer.
        /// The cluster will attempt this many updates, in addition to
        /// scheduled updates before an alert is created (and repeated)
        /// notifying the admin that the replica is out of date.
        /// Maximum is 2147483647. Minimum is 0.
        /// Default value is 8.</para>
        ///</summary>
        [XmlElement("tries")]
        public string Tries
        {
            // A count kept as text, so send digits only, for example "8" for the stated default.
            get { return TriesField; }
            set { TriesField = value; }
        }
    
        /// <summary>
        /// <para>The SnapMirror destination Vserver. Specify the
        /// destination Vserver when creating/resyncing the Vserver relationship.
        /// Not allowed for any other type of SnapMirror relationship.</para>
        ///</summary>
        [XmlElement("vserver")]
        public string Vserver
        {
            // Only for Vserver relationships; the summary forbids it for every other type.
            get { return VserverField; }
            set { VserverField = value; }
        }
    
    }
    
    /// <summary>
    /// ZAPI response .. </summary>
    [XmlRoot("results")]
    public partial class SnapmirrorCreateResult : ApiResult
    {
        private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorInfo ResultField;
        /// <summary>
        /// <para>Information about the new relationship is returned
        /// if "return-record" is true.</para>
        ///</summary>
        [XmlElement("result")]
        public GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorInfo Result
        {
            // Filled only when return-record was true or not sent. Otherwise this is not assigned.
            get { return ResultField; }
            set { ResultField = value; }
        }
   }
}
