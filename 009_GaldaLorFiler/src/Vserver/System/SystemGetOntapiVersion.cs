/*
 * Declares a request whose root element is system-get-ontapi-version and which carries no
 * parameters. The NaApi generic argument pairs it with the result type it expects back. That
 * result is read from a results element and holds two optional whole numbers, major-version and
 * minor-version.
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

namespace GaldaLor.Filer.Vserver.System {
    [XmlRoot("system-get-ontapi-version")]
    public class SystemGetOntapiVersion : NaApi<SystemGetOntapiVersionResult> {
    }
    [XmlRoot("results")]
    public partial class SystemGetOntapiVersionResult : ApiResult {
        /// <summary>
        /// Nullable, so a reply without the element leaves the property null, which a caller can
        /// tell apart from a reported 0; neither version field has a Specified flag.
        /// </summary>
        private long? MajorVersionField;
        private long? MinorVersionField;
        [XmlElement("major-version")]
        public long? MajorVersion {
            get {
                return MajorVersionField;
            }
            set {
                MajorVersionField = value;
            }
        }
        [XmlElement("minor-version")]
        public long? MinorVersion {
            get {
                return MinorVersionField;
            }
            set {
                MinorVersionField = value;
            }
        }
    }
}
