/*
 * Sends the license-delete request, which names the service in a single service string element,
 * written unchanged or omitted when null. The reply maps to a results type with no members of its
 * own.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.License {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("license-delete", Namespace="", IsNullable=false)]
    public partial class LicenseDelete : NaApi<LicenseDeleteResult> {
        private string ServiceField;
        [System.Xml.Serialization.XmlElement("service", typeof(string))]
        public string Service
        {
            get { return ServiceField; }
            set { ServiceField = value; }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public class LicenseDeleteResult : ApiResult {
    }
}
