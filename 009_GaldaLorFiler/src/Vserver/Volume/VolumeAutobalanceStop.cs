/*
 * Builds the volume-autobalance-stop request, whose two optional string parameters go out as
 * storage-service and volume-name child elements. It also names an empty result type read from a
 * results element. Neither property validates its value.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using GaldaLor;
using GaldaLor.Filer;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Fpolicy;
using GaldaLor.Filer.Lun;
using GaldaLor.Filer.Net;
using GaldaLor.Filer.Nfs;
using GaldaLor.Filer.Perf;
using GaldaLor.Filer.Qtree;
using GaldaLor.Filer.Quota;
using GaldaLor.Filer.Snaplock;
using GaldaLor.Filer.Snapmirror;
using GaldaLor.Filer.Snapshot;
using GaldaLor.Filer.System;
using GaldaLor.Filer.Vfiler;
using GaldaLor.Filer.Volume;
using GaldaLor.Filer.Vserver;

namespace GaldaLor.Filer.Vserver.Volume {
    [XmlRoot("volume-autobalance-stop")]
    public partial class VolumeAutobalanceStop : NaApi<VolumeAutobalanceStopResult> {
        /// <summary>
        /// A null string leaves its element out of the request, so an unset parameter is absent
        /// rather than sent empty.
        /// </summary>
        private string StorageServiceField;
        private string VolumeNameField;
        [XmlElement("storage-service")]
        public string StorageService {
            get {
                return StorageServiceField;
            }
            set {
                StorageServiceField = value;
            }
        }
        [XmlElement("volume-name")]
        public string VolumeName {
            get {
                return VolumeNameField;
            }
            set {
                VolumeNameField = value;
            }
        }
    }
    /// <summary>
    /// The result type declares no members of its own.
    /// </summary>
    [XmlRoot("results")]
    public class VolumeAutobalanceStopResult : ApiResult {
    }
}
