/*
 * Declares the disk-zero-spares request, which carries no parameters, and its results type, which
 * has no members of its own; the request's generic argument ties the two together.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Disk {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("disk-zero-spares", Namespace="", IsNullable=false)]
    public class DiskZeroSpares : NaApi<DiskZeroSparesResult> {
    }

    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public class DiskZeroSparesResult : ApiResult {
    }
}
