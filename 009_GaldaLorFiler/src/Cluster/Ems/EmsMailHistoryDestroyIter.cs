/*
 * Maps ems-mail-history-destroy-iter, a bulk request that selects records through an
 * EmsMailHistoryInfo query and sends a tag. It also carries five optional controls: continue on
 * failure, a failure cap, a record limit, and whether to return the failure and success lists.
 * Each control is a nullable private field with a public XmlIgnore'd Specified flag that its
 * setter raises, so XmlSerializer writes only the controls a caller assigned. The reply type reads
 * back the succeeded and failed counts, the two per-record lists and a next-tag string.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Ems
{
    [XmlRoot(ElementName = "ems-mail-history-destroy-iter")]
    public partial class EmsMailHistoryDestroyIter : NaApi<EmsMailHistoryDestroyIterResult>
    {
        /// <summary>
        /// The same pattern repeats for all five controls. The private field holds the value and
        /// the public flag decides whether the element is written. Once raised, the flag stays true
        /// until code writes false to it directly, even if the property is later set to null.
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

        /// <summary>
        /// Query has no flag; a null Query is simply not written.
        /// </summary>
        [XmlElement(ElementName = "query")]
        public EmsMailHistoryInfo Query { get; set; }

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
    public partial class EmsMailHistoryDestroyIterResult : ApiResult
    {
        /// <summary>
        /// In the reply these flags record presence. The setter runs only when num-failed or
        /// num-succeeded is read, so a missing count leaves the value null and its flag false.
        /// </summary>
        private long? NumFailedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private long? NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        /// <summary>
        /// failure-list and success-list use the same item element name under separate wrappers, so
        /// each wrapper's children land in their own array. Either array stays null when its
        /// wrapper is absent.
        /// </summary>
        [XmlArray("failure-list")]
        [XmlArrayItem("ems-mail-history-destroy-iter-info")]
        public EmsMailHistoryDestroyIterInfo[] FailureList { get; set; }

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
        [XmlArrayItem("ems-mail-history-destroy-iter-info")]
        public EmsMailHistoryDestroyIterInfo[] SuccessList { get; set; }
        
    }
}
