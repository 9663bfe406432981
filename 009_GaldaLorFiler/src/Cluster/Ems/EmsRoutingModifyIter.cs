/*
 * Maps ems-routing-modify-iter, a bulk request that sends two EmsRoutingInfo objects, as
 * attributes and as query, together with a tag. Five optional controls can be added: continue on
 * failure, a failure cap, a record limit, and whether to return failure and success lists. Each
 * control is a nullable private field whose setter raises a public XmlIgnore'd Specified flag, so
 * XmlSerializer writes only what a caller assigned. The reply reads back the succeeded and failed
 * counts, the two per-entry lists and a next-tag string.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Ems
{
    [XmlRoot(ElementName = "ems-routing-modify-iter")]
    public partial class EmsRoutingModifyIter : NaApi<EmsRoutingModifyIterResult>
    {
        /// <summary>
        /// A raised flag stays true until code writes false to it directly. Setting a property back
        /// to null does not clear it.
        /// </summary>
        private bool? ContinueOnFailureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        private long? MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private bool? ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private bool? ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        /// <summary>
        /// Attributes and Query share the EmsRoutingInfo type but are written under different
        /// element names, so swapping them changes the request; either one is omitted when null.
        /// </summary>
        [XmlElement(ElementName = "attributes")]
        public EmsRoutingInfo Attributes { get; set; }

        [XmlElement(ElementName = "continue-on-failure")]
        public bool? ContinueOnFailure
        {
            get { return ContinueOnFailureField; }
            set
            {
                ContinueOnFailureField = value;
                ContinueOnFailureSpecified = true;
            }
        }

        /// <summary>
        /// MaxFailureCount and MaxRecords are long?, so assigning 0 writes a 0 element, which
        /// differs from never assigning, where the element is omitted.
        /// </summary>
        [XmlElement(ElementName = "max-failure-count")]
        public long? MaxFailureCount
        {
            get { return MaxFailureCountField; }
            set
            {
                MaxFailureCountField = value;
                MaxFailureCountSpecified = true;
            }
        }

        [XmlElement(ElementName = "max-records")]
        public long? MaxRecords
        {
            get { return MaxRecordsField; }
            set
            {
                MaxRecordsField = value;
                MaxRecordsSpecified = true;
            }
        }

        [XmlElement(ElementName = "query")]
        public EmsRoutingInfo Query { get; set; }

        [XmlElement(ElementName = "return-failure-list")]
        public bool? ReturnFailureList
        {
            get { return ReturnFailureListField; }
            set
            {
                ReturnFailureListField = value;
                ReturnFailureListSpecified = true;
            }
        }

        [XmlElement(ElementName = "return-success-list")]
        public bool? ReturnSuccessList
        {
            get { return ReturnSuccessListField; }
            set
            {
                ReturnSuccessListField = value;
                ReturnSuccessListSpecified = true;
            }
        }

        [XmlElement(ElementName = "tag")]
        public string Tag { get; set; }
    }

    [XmlRoot(ElementName = "results")]
    public partial class EmsRoutingModifyIterResult : ApiResult
    {
        /// <summary>
        /// In the reply these flags show presence: num-failed or num-succeeded runs its setter only
        /// when the element is read, so a missing count leaves the value null and the flag false.
        /// </summary>
        private long? NumFailedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private long? NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        /// <summary>
        /// failure-list and success-list share the ems-routing-modify-iter-info item name but have
        /// separate wrappers, so their entries never mix; each array stays null when its wrapper is
        /// absent.
        /// </summary>
        [XmlArray("failure-list")]
        [XmlArrayItem("ems-routing-modify-iter-info")]
        public EmsRoutingModifyIterInfo[] FailureList { get; set; }

        [XmlElement("next-tag")]
        public string NextTag { get; set; }

        [XmlElement(ElementName = "num-failed")]
        public long? NumFailed
        {
            get { return NumFailedField; }
            set
            {
                NumFailedField = value;
                NumFailedSpecified = true;
            }
        }

        [XmlElement(ElementName = "num-succeeded")]
        public long? NumSucceeded
        {
            get { return NumSucceededField; }
            set
            {
                NumSucceededField = value;
                NumSucceededSpecified = true;
            }
        }

        [XmlArray("success-list")]
        [XmlArrayItem("ems-routing-modify-iter-info")]
        public EmsRoutingModifyIterInfo[] SuccessList { get; set; }
        
    }
}
