using System;
using System.Xml.Serialization;
using System.Xml;

using GaldaLor;

namespace GaldaLor.Filer.Vserver.Snapmirror {
    /// <summary>
    /// For the specified volume, list the snapshots present that have
    /// snapmirror as part of the owners.
    /// </summary>
    [XmlRootAttribute("snapmirror-snapshot-owner-get-snapshots")]
    public partial class SnapmirrorSnapshotOwnerGetSnapshots : NaApi<SnapmirrorSnapshotOwnerGetSnapshotsResult> {
        // The volume for which snapshots are queried.
        //      This field is required.
private string VolumeField;
        /// <summary>
        /// Required even when Vserver is given.
        /// </summary>
        [XmlElementAttribute("volume")]
        public string Volume {
            get {
                return VolumeField;
            }
            set {
                VolumeField = value;
            }
        }

        // If specified, lists the snapshots in the given vserver's volume
        // only.
private string VserverField;
        /// <summary>
        /// Optional narrowing to one vserver's volume. Null omits the element.
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver {
            get {
                return VserverField;
            }
            set {
                VserverField = value;
            }
        }
    }

    [XmlRootAttribute("results")]
    public partial class SnapmirrorSnapshotOwnerGetSnapshotsResult : ApiResult {
        // Single level list of snapshot ids with snapmirror snapshot-owner.
        private string[] SnapshotsField;
        /// <summary>
        /// Flat list of snapshot-id strings inside a snapshots wrapper. A missing wrapper leaves
        /// null rather than an empty array.
        /// </summary>
        [XmlArray("snapshots")]
        [XmlArrayItem("snapshot-id")]
        public string[] Snapshots {
            get {
                return SnapshotsField;
            }
            set {
                SnapshotsField = value;
            }
        }
    }
}
