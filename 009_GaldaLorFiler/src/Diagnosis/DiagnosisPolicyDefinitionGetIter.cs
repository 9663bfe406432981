/*
 * Request and result types for diagnosis-policy-definition-get-iter. The request takes a query and
 * a desired-attributes template, both of type DiagnosisPolicyDefinitionInfo, plus a tag and an
 * optional max-records count. The result returns matching records in an attributes-list array,
 * along with next-tag and num-records.
 */
using System.Xml.Serialization;
using System;

namespace GaldaLor.Filer.Diagnosis
{
    using System = global::System;
    [XmlRoot("diagnosis-policy-definition-get-iter")]
    public partial class DiagnosisPolicyDefinitionGetIter : NaApi<DiagnosisPolicyDefinitionGetIterResult>
    {
        /// <summary>
        /// MaxRecords is sent only after it has been assigned, which the setter records through
        /// MaxRecordsSpecified.
        /// </summary>
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        [XmlElement("desired-attributes")]
        public DiagnosisPolicyDefinitionInfo DesiredAttributes { get; set; }

        [XmlElement("max-records")]
        public System.Nullable<long> MaxRecords
        {
            get { return MaxRecordsField; }
            set
            {
                MaxRecordsField = value;
                MaxRecordsSpecified = true;
            }
        }

        [XmlElement("query")]
        public DiagnosisPolicyDefinitionInfo Query { get; set; }

        [XmlElement("tag")]
        public String Tag { get; set; }

    }

    [XmlRoot("results")]
    public class DiagnosisPolicyDefinitionGetIterResult : ApiResult
    {
        /// <summary>
        /// Each diagnosis-policy-definition-info element becomes one entry; the array is null when
        /// attributes-list is absent.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("diagnosis-policy-definition-info")]
        public DiagnosisPolicyDefinitionInfo[] AttributesList { get; set; }

        [XmlElement("next-tag")]
        public String NextTag { get; set; }

        /// <summary>
        /// Null when the response omits num-records.
        /// </summary>
        [XmlElement("num-records")]
        public System.Nullable<long> NumRecords { get; set; }

    }

}
