/*
 * Defines the vserver-modify request and an empty result type. The request names the target
 * through VserverName and sends only the settings the caller assigns. Strings and arrays left null
 * are omitted by XmlSerializer, and the single numeric setting uses a Specified flag for the same
 * purpose.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Vserver
{
    [XmlRoot("vserver-modify")]
    public class VserverModify : NaApi<VserverModifyResult> {
        [XmlArray("aggr-list")]
        [XmlArrayItem("aggr-name")]
        public string[] AggrList { get; set; }

        /// <summary>
        /// AllowedProtocols and DisallowedProtocols both use protocol as the item name, and only
        /// the wrapper element tells the two lists apart.
        /// </summary>
        [XmlArray("allowed-protocols")]
        [XmlArrayItem("protocol")]
        public string[] AllowedProtocols { get; set; }

        [XmlElement("antivirus-on-access-policy")]
        public string AntivirusOnAccessPolicy { get; set; }

        [XmlElement("comment")]
        public string Comment { get; set; }

        [XmlArray("disallowed-protocols")]
        [XmlArrayItem("protocol")]
        public string[] DisallowedProtocols { get; set; }

        [XmlElement("language")]
        public string Language { get; set; }

        /// <summary>
        /// MaxVolumes is carried as text, so its value is written exactly as the caller gives it,
        /// with no numeric conversion in this class.
        /// </summary>
        [XmlElement("max-volumes")]
        public string MaxVolumes { get; set; }

        /// <summary>
        /// An empty array still writes an empty name-mapping-switch wrapper, which differs on the
        /// wire from leaving the array null.
        /// </summary>
        [XmlArray("name-mapping-switch")]
        [XmlArrayItem("nmswitch")]
        public string[] NameMappingSwitch { get; set; }

        [XmlArray("name-server-switch")]
        [XmlArrayItem("nsswitch")]
        public string[] NameServerSwitch { get; set; }

        [XmlElement("qos-policy-group")]
        public string QosPolicyGroup { get; set; }

        [XmlElement("quota-policy")]
        public string QuotaPolicy { get; set; }

        [XmlElement("snapshot-policy")]
        public string SnapshotPolicy { get; set; }

        [XmlElement("state")]
        public string State { get; set; }

        [XmlElement("volume-delete-retention-hours")]
        public long? VolumeDeleteRetentionHours {
            get { return volumeDeleteRetentionHours; }
            // Assigning any value, including null, marks volume-delete-retention-hours as
            // specified.
            set { volumeDeleteRetentionHours = value; VolumeDeleteRetentionHoursSpecified = true; }
        }
        private long? volumeDeleteRetentionHours;
        public bool VolumeDeleteRetentionHoursSpecified { get; set; }

        [XmlElement("vserver-name")]
        public string VserverName { get; set; }
    }

    /// <summary>
    /// The result declares no members of its own, so it exposes only what ApiResult provides.
    /// </summary>
    [XmlRoot("results")]
    public class VserverModifyResult : ApiResult {
    }
}
