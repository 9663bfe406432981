/*
 * Describes a paged query over the mail history. The request carries a template of fields to
 * match, a template of fields to return, a page size and a continuation tag. The result returns a
 * page of matching entries with a record count and the next tag. The paired Tag and NextTag
 * members carry the continuation from one call to the next.
 */
namespace GaldaLor.Filer.Cluster.Ems
{
    /// <summary>
    /// Get an entry in the mail history.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("ems-mail-history-get-iter")]
    public partial class EmsMailHistoryGetIter : GaldaLor.NaApi<EmsMailHistoryGetIterResult>
    {
        /// <summary>
        /// MaxRecords is the only value-typed input, so it alone has a Specified flag. Its setter
        /// raises the flag, so leaving the property unassigned keeps max-records out of the
        /// request.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;

        private EmsMailHistoryInfo DesiredAttributesField;

        private long? MaxRecordsField;

        /// <summary>
        /// Both templates use the record type itself, so any field left null is omitted from the
        /// XML.
        /// </summary>
        private EmsMailHistoryInfo QueryField;

        /// <summary>
        /// Null on a first call, so no tag element is sent.
        /// </summary>
        private string TagField;

        /// <summary>
        /// The fields to return.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public EmsMailHistoryInfo DesiredAttributes
        {
            get
            {
                return this.DesiredAttributesField;
            }
            set
            {
                this.DesiredAttributesField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("max-records")]
        public long? MaxRecords
        {
            get
            {
                return this.MaxRecordsField;
            }
            set
            {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        /// The fields to match.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("query")]
        public EmsMailHistoryInfo Query
        {
            get
            {
                return this.QueryField;
            }
            set
            {
                this.QueryField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag
        {
            get
            {
                return this.TagField;
            }
            set
            {
                this.TagField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class EmsMailHistoryGetIterResult : GaldaLor.ApiResult
    {

        /// <summary>
        /// Read from an attributes-list wrapper that holds ems-mail-history-info children. It stays
        /// null, not empty, when the wrapper is absent, so check it before iterating.
        /// </summary>
        private EmsMailHistoryInfo[] AttributesListField;

        private string NextTagField;

        /// <summary>
        /// Unlike MaxRecords, it has no Specified flag; it is null when the response carries no
        /// num-records element.
        /// </summary>
        private long? NumRecordsField;

        [global::System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("ems-mail-history-info")]
        public EmsMailHistoryInfo[] AttributesList
        {
            get
            {
                return this.AttributesListField;
            }
            set
            {
                this.AttributesListField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag
        {
            get
            {
                return this.NextTagField;
            }
            set
            {
                this.NextTagField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("num-records")]
        public long? NumRecords
        {
            get
            {
                return this.NumRecordsField;
            }
            set
            {
                this.NumRecordsField = value;
            }
        }
    }
}
