/*
 * Sends the quota-report-iter-end request, whose only parameter is a tag string written unchanged
 * into the tag element, and receives a results type with no members of its own. A null tag omits
 * the element.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Quota {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("quota-report-iter-end", Namespace="", IsNullable=false)]
    public partial class QuotaReportIterEnd : NaApi<QuotaReportIterEndResult> {
        private string TagField;
        [System.Xml.Serialization.XmlElement("tag", typeof(string))]
        public string Tag
        {
            get { return TagField; }
            set { TagField = value; }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public class QuotaReportIterEndResult : ApiResult {
    }
}
