/*
 * Declares the radius-service-start request, which carries no parameters, and its results type,
 * which has no members of its own.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Radius {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("radius-service-start", Namespace="", IsNullable=false)]
    public class RadiusServiceStart : NaApi<RadiusServiceStartResult> {
    }

    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public class RadiusServiceStartResult : ApiResult {
    }
}
