/*
 * Declares a parameterless system-get-version request and the results element it expects back,
 * paired through the NaApi generic argument. The result carries a build timestamp, a clustered
 * flag, a version string and a nested SystemVersionTuple, each bound to its own child element.
 * Only BuildTimestamp has a Specified flag, which its setter raises.
 */
using System;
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

namespace GaldaLor.Filer.Vserver.System {
    [XmlRoot("system-get-version")]
    public class SystemGetVersion : NaApi<SystemGetVersionResult> {
    }
    [XmlRoot("results")]
    public partial class SystemGetVersionResult : ApiResult {
        private long? BuildTimestampField;
        /// <summary>
        /// XmlSerializer pairs this public flag with BuildTimestamp by its name: false keeps
        /// build-timestamp out of the output, and XmlIgnore stops the flag itself from being
        /// written as an element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BuildTimestampSpecified;
        private bool? IsClusteredField;
        private string VersionField;
        private SystemVersionTuple VersionTupleField;
        [XmlElement("build-timestamp")]
        public long? BuildTimestamp {
            get {
                return BuildTimestampField;
            }
            set {
                BuildTimestampField = value;
                // Any assignment, null included, sets the flag, so once set it stays true until a
                // caller clears it by hand.
                BuildTimestampSpecified = true;
            }
        }
        [XmlElement("is-clustered")]
        public bool? IsClustered {
            get {
                return IsClusteredField;
            }
            set {
                IsClusteredField = value;
            }
        }
        [XmlElement("version")]
        public string Version {
            get {
                return VersionField;
            }
            set {
                VersionField = value;
            }
        }
        [XmlElement("version-tuple")]
        public SystemVersionTuple VersionTuple {
            get {
                return VersionTupleField;
            }
            set {
                VersionTupleField = value;
            }
        }
    }
}
